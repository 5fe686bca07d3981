using SQLite;


namespace GoalAchieverThree
{
	[Table("ideas")]
	public class Idea
	{
		[PrimaryKey,AutoIncrement]
		public int Id {get;set;}
		/// <summary>
		/// Unique, so a duplicate idea is rejected and silently dropped on add.
		/// </summary>
		[MaxLength(1024),Unique]
		public string Description {get;set;}
	}
}
