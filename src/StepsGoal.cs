/*
 * Row for the stepsGoal table: one step of a goal, tied by GoalName, placed by OrderNumber, with a
 * done flag.
 */
using SQLite;

namespace GoalAchieverThree
{
	[Table("stepsGoal")]
	public class StepsGoal
	{
		[PrimaryKey,AutoIncrement]
		public int Id {get;set;}
		[MaxLength(50)]
		public string GoalName {get;set;}
		[MaxLength(2)]
		public int OrderNumber {get;set;}
		[MaxLength(250)]
		public string Step {get;set;}
		[MaxLength(10)]
		public bool IsDone {get;set;}
	}
}
