/*
 * Row type for the goals table, picked by its unique Name. In the repository queries complete is 0
 * for open goals and 1 for completed ones. PercentOfGoal is a fraction that the goals page turns
 * into PercentShow.
 */
using System;
using SQLite;

namespace GoalAchieverThree
{
	[Table("goals")]
	public class Goal
	{
		[AutoIncrement,PrimaryKey]
		public int Id {get;set;}
		[MaxLength(250),Unique]
		public string Name {get;set;}
		[MaxLength(250)]
		public string Description {get;set;}
		[MaxLength(250)]
		public string Motivation {get;set;}
		[MaxLength(25)]
		public DateTime Deadline {get;set;}
		[MaxLength(3)]
		public string DayEndShort {get;set;}
		[MaxLength(250)]
		public string Cathegory {get;set;}
		[MaxLength(3)]
		public double PercentOfGoal {get;set;}
		[MaxLength(10)]
		public bool IsDeadlineToday {get;set;}
		[MaxLength(10)]
		public string PercentShow {get;set;}
		[MaxLength(10)]
		public int complete {get;set;}
	}
}
