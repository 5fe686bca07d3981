/*
 * Row for the timelineGoal table: a Day and Time slot that belongs to the goal named in GoalName.
 */
using SQLite;

namespace GoalAchieverThree
{
	[Table("timelineGoal")]
	public class TimelineGoal
	{
		[AutoIncrement,PrimaryKey]
		public int Id {get;set;}
		[MaxLength(10)]
		public string GoalName {get;set;}
		[MaxLength(10)]
		public string Day {get;set;}
		[MaxLength(250)]
		public string Time {get;set;}
	}
}
