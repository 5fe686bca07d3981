using SQLite;


namespace GoalAchieverThree
{
	[Table("ideas")]
	public class Idea
	{
		[PrimaryKey,AutoIncrement]
		public int Id {get;set;}
		/// <summary>
		/// Unique, so a duplicate idea is rejected on add, which StatusMessage reports.
		/// </summary>
		[MaxLength(1024),Unique]
		public string Description {get;set;}
	}
}
