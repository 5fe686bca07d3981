/*
 * Tests the repositories on their own, with no App or device: each repository opens its own new
 * .db3 file, and the tests check which adds are stored or dropped, how completion splits the
 * lists, that deletes and counts keep to one name, and Week's day names for picker indexes.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using GoalAchieverThree;
using Xunit;

namespace GoalAchieverThree.Tests
{
	public class RepositoryTests
	{
		static string NewDbPath ()
		{
			// A GUID in the file name keeps every repository in every test on a file no other one
			// uses.
			return Path.Combine (Path.GetTempPath (), "goalachiever-" + Guid.NewGuid () + ".db3");
		}

		[Fact]
		public async Task AddingWithoutTheRequiredTextStoresNothing ()
		{
			var goals = new GoalsRepository (NewDbPath ());
			var dreams = new DreamsRepository (NewDbPath ());
			var ideas = new IdeasRepository (NewDbPath ());
			var stepsGoal = new StepsGoalRepository (NewDbPath ());
			var stepsDream = new StepsDreamRepository (NewDbPath ());
			var timeline = new TimelineGoalRepository (NewDbPath ());

			// Each add lacks its required text: an empty or unset name, description or step, or a
			// time slot with a Time but no Day; none may be stored.
			await goals.AddNewGoalAsync (new Goal { Name = "" });
			await dreams.AddNewDreamAsync (new Dream ());
			await ideas.AddNewIdeaAsync (new Idea { Description = "" });
			await stepsGoal.AddNewStepGoalAsync (new StepsGoal { GoalName = "g", Step = "" });
			await stepsDream.AddNewStepDreamAsync (new StepsDream { DreamName = "d" });
			await timeline.AddNewTimelineGoalAsync (new TimelineGoal { GoalName = "g", Time = "09:00:00" });

			Assert.Empty (await goals.GetAllGoalAsync ());
			Assert.Empty (await dreams.GetAllDreamsAsync ());
			Assert.Empty (await ideas.GetAllIdeasAsync ());
			Assert.Empty (await stepsGoal.GetAllStepsGoalAsync ());
			Assert.Empty (await stepsDream.GetAllStepsDreamAsync ());
			Assert.Empty (await timeline.GetAllTimelinesOfGoalAsync ());
		}

		[Fact]
		public async Task ASecondEntryWithTheSameNameIsDroppedAndTheFirstStays ()
		{
			var goals = new GoalsRepository (NewDbPath ());
			var dreams = new DreamsRepository (NewDbPath ());
			var ideas = new IdeasRepository (NewDbPath ());

			await goals.AddNewGoalAsync (new Goal { Name = "Run", Description = "first" });
			// The same Name a second time is dropped, so "first" stays; for ideas an equal
			// Description alone is enough to drop the second.
			await goals.AddNewGoalAsync (new Goal { Name = "Run", Description = "second" });
			await dreams.AddNewDreamAsync (new Dream { Name = "Sea", Description = "first" });
			await dreams.AddNewDreamAsync (new Dream { Name = "Sea", Description = "second" });
			await ideas.AddNewIdeaAsync (new Idea { Description = "note" });
			await ideas.AddNewIdeaAsync (new Idea { Description = "note" });

			Assert.Equal ("first", Assert.Single (await goals.GetAllGoalAsync ()).Description);
			Assert.Equal ("first", Assert.Single (await dreams.GetAllDreamsAsync ()).Description);
			Assert.Single (await ideas.GetAllIdeasAsync ());
		}

		[Fact]
		public async Task CompletedGoalsAndDreamsMoveToTheCompleteLists ()
		{
			var goals = new GoalsRepository (NewDbPath ());
			var dreams = new DreamsRepository (NewDbPath ());
			await goals.AddNewGoalAsync (new Goal { Name = "Run" });
			await goals.AddNewGoalAsync (new Goal { Name = "Read" });
			await dreams.AddNewDreamAsync (new Dream { Name = "Sea" });

			// Completing moves a row by name from the uncomplete query to the complete one; Sea
			// was the only dream, so none stays open.
			await goals.completeGoal ("Run");
			await dreams.completeDream ("Sea");

			Assert.Equal ("Read", Assert.Single (await goals.GetAllUncompleteGoalAsync ()).Name);
			Assert.Equal ("Run", Assert.Single (await goals.GetAllCompleteGoalAsync ()).Name);
			Assert.Empty (await dreams.GetAllUncompleteDreamsAsync ());
			Assert.Equal ("Sea", Assert.Single (await dreams.GetAllCompleteDreamsAsync ()).Name);
		}

		[Fact]
		public async Task DeletingOneGoalsStepsAndTimelineLeavesAnothers ()
		{
			var steps = new StepsGoalRepository (NewDbPath ());
			var timeline = new TimelineGoalRepository (NewDbPath ());
			foreach (var name in new[] { "Run", "Read" }) {
				await steps.AddNewStepGoalAsync (new StepsGoal { GoalName = name, Step = "step", OrderNumber = 1 });
				await timeline.AddNewTimelineGoalAsync (new TimelineGoal { GoalName = name, Day = "Monday", Time = "09:00:00" });
			}

			// Deletes go by GoalName, so Read's step and slot must stay.
			await steps.deleteStepsGoalAsync ("Run");
			await timeline.deleteTimelineGoalAsync ("Run");

			Assert.Equal ("Read", Assert.Single (await steps.GetAllStepsGoalAsync ()).GoalName);
			Assert.Equal ("Read", Assert.Single (await timeline.GetAllTimelinesOfGoalAsync ()).GoalName);
		}

		[Fact]
		public async Task NumberOfStepsCountsOneGoalsSteps ()
		{
			var steps = new StepsGoalRepository (NewDbPath ());
			await steps.AddNewStepGoalAsync (new StepsGoal { GoalName = "Run", Step = "warm up", OrderNumber = 1 });
			await steps.AddNewStepGoalAsync (new StepsGoal { GoalName = "Run", Step = "5 km", OrderNumber = 2 });
			await steps.AddNewStepGoalAsync (new StepsGoal { GoalName = "Read", Step = "a book", OrderNumber = 1 });

			// Three steps are stored, but only the two under Run count.
			Assert.Equal (2, await steps.GetNumberOfSteps ("Run"));
		}

		[Theory]
		[InlineData (0, "Monday")]
		[InlineData (5, "Saturday")]
		[InlineData (6, "Sunday")]
		[InlineData (-1, "Sunday")]
		public void WeekGivesTheDayForAPickerIndex (int index, string day)
		{
			// Picker index 0 is Monday and 6 is Sunday; -1, the index of a Picker with nothing
			// selected, also gives Sunday.
			Assert.Equal (day, Week.getDayString (index));
		}
	}
}
