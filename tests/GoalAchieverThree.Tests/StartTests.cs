/*
 * Starts the app on one stored goal with no commands: the one page printed must be the goal list,
 * with a random quote (drawn 300 times to gather the possible set) and a row ending 50% for
 * PercentOfGoal 0.5.
 */
using System.Linq;
using GoalAchieverThree.Start;
using Xunit;

namespace GoalAchieverThree.Tests
{
	public class StartTests
	{
		[Fact]
		public void TheAppStartsOnTheGoalListWithAQuoteAndTheStoredGoals ()
		{
			string folder = Device.NewFolder ();
			var goals = new GoalsRepository (Program.DbPaths (folder) ["dbGoals"]);
			goals.AddNewGoalAsync (new Goal { Name = "Run", PercentOfGoal = 0.5, Cathegory = "food" }).Wait ();
			var quotes = Enumerable.Range (0, 300).Select (i => new Citates ().getRandomCitate ()).ToHashSet ();

			string[] lines = Device.Run (folder).Split ('\n');

			Assert.Equal ("== GoalAchieverThreePage", lines [0].TrimEnd ());
			Assert.Contains (lines [1].TrimEnd (), quotes);
			Assert.StartsWith ("0: food Run", lines [2]);
			Assert.EndsWith ("50%", lines [2].TrimEnd ());
		}
	}
}
