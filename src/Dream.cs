using System;
using SQLite;

namespace GoalAchieverThree
{
	[Table("dreams")]
	public class Dream
	{
		[PrimaryKey,AutoIncrement]
		public int Id {get;set;}
		/// <summary>
		/// Unique means a second dream with the same name fails on insert, and the add method
		/// reports that in StatusMessage.
		/// </summary>
		[MaxLength(250),Unique]
		public string Name {get;set;}
		[MaxLength(250)]
		public string Description {get;set;}
		[MaxLength(25)]
		public DateTime Deadline {get;set;}
		[MaxLength(25)]
		public string DeadlineDayMonth {get;set;}
		[MaxLength(25)]
		public string DeadlineYear {get;set;}
		/// <summary>
		/// complete is 0 or 1; the repository queries filter on those values.
		/// </summary>
		[MaxLength(2)]
		public int complete {get;set;}
	}
}
