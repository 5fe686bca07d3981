using System;
using System.Collections.Generic;
using System.Linq;
using GoalAchieverThree.Start;
using Xunit;

namespace GoalAchieverThree.Tests
{
	/// <summary>
	/// One test a job: the app started through start/'s code on a fresh folder, driven through the
	/// stand-in device, checked on what the device prints and what the repositories hold.
	/// </summary>
	public class JobTests
	{
		/// <summary>
		/// The section buttons as Phone prints them: each button's text in brackets, all on one
		/// line because they share a Grid or horizontal StackLayout; GoalView's expected lines end
		/// with it.
		/// </summary>
		static readonly string Sections = "[Goals] [Dreams] [Ideas] [Network] [Achievements]";

		/// <summary>A folder whose goals each have two steps and a Monday time slot.</summary>
		static string StoredGoals (params string[] names)
		{
			// Seeds through new repository objects on the paths Program.DbPaths gives, which are
			// the files the App in Device.Run gets for this same folder.
			string folder = Device.NewFolder ();
			var paths = Program.DbPaths (folder);
			var goals = new GoalsRepository (paths ["dbGoals"]);
			var steps = new StepsGoalRepository (paths ["dbStepsGoal"]);
			var timeline = new TimelineGoalRepository (paths ["dbTimelineGoal"]);
			foreach (string name in names) {
				// Wait blocks until each row is written, so all rows are stored before the app
				// starts; the category food is what shows first in each list row.
				goals.AddNewGoalAsync (new Goal { Name = name, Description = name + " daily", Motivation = "health", Deadline = new DateTime (2027, 1, 6), Cathegory = "food" }).Wait ();
				for (int i = 1; i <= 2; i++)
					steps.AddNewStepGoalAsync (new StepsGoal { GoalName = name, Step = name + " step " + i, OrderNumber = i }).Wait ();
				// Time is kept as text; GoalView prints this slot as "Monday - 07:30:00".
				timeline.AddNewTimelineGoalAsync (new TimelineGoal { GoalName = name, Day = "Monday", Time = "07:30:00" }).Wait ();
			}
			return folder;
		}

		/// <summary>A folder whose dreams each have two steps.</summary>
		static string StoredDreams (params string[] names)
		{
			// The deadline 2027-03-05 prints as "05/03 2027" in the dream list and as "03/05/2027"
			// on DreamView.
			string folder = Device.NewFolder ();
			var paths = Program.DbPaths (folder);
			var dreams = new DreamsRepository (paths ["dbDreams"]);
			var steps = new StepsDreamRepository (paths ["dbStepsDream"]);
			foreach (string name in names) {
				dreams.AddNewDreamAsync (new Dream { Name = name, Description = name + " blue", Deadline = new DateTime (2027, 3, 5) }).Wait ();
				for (int i = 1; i <= 2; i++)
					steps.AddNewStepDreamAsync (new StepsDream { DreamName = name, Step = name + " step " + i, OrderNumber = i }).Wait ();
			}
			return folder;
		}

		static List<string> Lines (string page)
		{
			// TrimEnd drops any '\r' that a "\r\n" newline leaves before each '\n', and trailing
			// spaces; output that ends in a newline gives a last empty line.
			return page.Split ('\n').Select (l => l.TrimEnd ()).ToList ();
		}

		[Fact]
		public void NewGoalIsStoredWithItsStepsSlotsAndCategory ()
		{
			// The commands rely on the workoutImage button setting the category, Add step opening
			// a third step entry, and each Add time opening the next day and time picker pair,
			// numbered 1 and 2.
			string folder = Device.NewFolder ();
			string page = Device.LastPage (Device.Run (folder, "tap New goal", "type name Run", "type description Daily",
				"date deadline 2027-01-06", "type Motivation Health", "tap workoutImage", "type steps1 shoes",
				"type steps2 5 km", "tap Add step", "type steps3 10 km", "tap Add time", "pick dayPicker1 Tuesday",
				"time timePicker1 07:30", "tap Add time", "pick dayPicker2 Friday", "time timePicker2 18:05", "tap Create goal"));

			// Creating returns to the goal list, whose row shows category, name, the deadline's
			// weekday (2027-01-06 is a Wednesday, so "We") and two progress values at 0%.
			Assert.StartsWith ("== GoalAchieverThreePage", page);
			Assert.Contains ("0: workout Run We 0% 0%", Lines (page));
			Goal goal = Assert.Single (App.GoalsRepo.GetAllGoalAsync ().Result);
			Assert.Equal (("Daily", "Health", "workout", "We"), (goal.Description, goal.Motivation, goal.Cathegory, goal.DayEndShort));
			Assert.Equal (new DateTime (2027, 1, 6), goal.Deadline);
			// Each step keeps the number of the entry it came from as OrderNumber; the picked time
			// 18:05 is stored as 18:05:00.
			Assert.Equal (new[] { "1 shoes", "2 5 km", "3 10 km" }, App.StepsGoalRepo.GetStepGoalAsync ("Run").Result.Select (s => s.OrderNumber + " " + s.Step));
			Assert.Equal (new[] { "Tuesday 07:30:00", "Friday 18:05:00" }, App.TimelineGoalRepo.GetTimelineGoalAsync ("Run").Result.Select (t => t.Day + " " + t.Time));

			// Second run on a new, empty folder with no name typed: the page stays NewGoal with a
			// one-button alert, and neither the typed step nor the added time slot may be stored.
			page = Device.LastPage (Device.Run (Device.NewFolder (), "tap New goal", "type steps1 shoes", "tap Add time", "tap Create goal"));

			Assert.StartsWith ("== NewGoal", page);
			Assert.EndsWith ("ALERT Alert: Enter name of goal [OK]\n", page);
			Assert.Empty (App.GoalsRepo.GetAllGoalAsync ().Result);
			Assert.Empty (App.StepsGoalRepo.GetAllStepsGoalAsync ().Result);
			Assert.Empty (App.TimelineGoalRepo.GetAllTimelinesOfGoalAsync ().Result);
		}

		[Fact]
		public void GoalViewShowsTheGoalItsStepsAndItsTimeSlots ()
		{
			string page = Device.LastPage (Device.Run (StoredGoals ("Run"), "row 0"));

			var lines = Lines (page);
			Assert.Equal ("== GoalView", lines [0]);
			// Skip(2) drops the type line and the second line; a done button has no text, so it
			// prints as its StyleId in brackets with its image file, and the final "" comes from
			// the newline after the last line.
			Assert.Equal (new[] { "Run", "Run daily", "01/06/2027", "health", "Run step 1 [doneImage1] notDonebutt.png",
				"Run step 2 [doneImage2] notDonebutt.png", "Monday - 07:30:00", "[Complete]", "[Delete]", Sections, "" }, lines.Skip (2));
		}

		[Fact]
		public void StepDoneOnAGoalSetsItsProgress ()
		{
			string folder = StoredGoals ("Run");
			// Marking one of two steps done shows 50% on both values of the goal's row.
			string page = Device.LastPage (Device.Run (folder, "row 0", "tap doneImage1", "tap Goals"));

			Assert.Contains ("0: food Run 50% 50%", page);
			Assert.Equal (new[] { true, false }, App.StepsGoalRepo.GetStepGoalAsync ("Run").Result.Select (s => s.IsDone));

			// This run starts with step 1 already stored as done, so pages [2], GoalView, shows
			// donebutt.png, tapping it again undoes it, and pages [4], the list, is back at 0%.
			string[] pages = Device.Run (folder, "row 0", "tap doneImage1", "tap Goals").Split ("== ");

			Assert.Contains ("Run step 1 [doneImage1] donebutt.png", pages [2]);
			Assert.Contains ("0: food Run 0% 0%", pages [4]);
			Assert.False (App.StepsGoalRepo.GetStepGoalAsync ("Run").Result [0].IsDone);
		}

		[Fact]
		public void CompleteGoalLeavesTheListAndCountsOnAchievements ()
		{
			// Pages: 1 start, 2 GoalView, 3 after Complete with no list rows, 4 the All goals list
			// where the completed goal shows with a single percentage, 5 Achievements with one
			// star and 10 as the next target.
			string printed = Device.Run (StoredGoals ("Run"), "row 0", "tap Complete", "tap All goals", "tap Achievements");

			string[] pages = printed.Split ("== ");
			Assert.DoesNotContain ("0: ", pages [3]);
			Assert.Equal ("0: food Run 0%", Lines (pages [4]) [2]);
			Assert.Equal (new[] { "complete 10 goals", "staron.png staroff.png staroff.png" }, Lines (pages [5]).Skip (2).Take (2));
		}

		[Fact]
		public void DeleteGoalRemovesItsStepsAndTimeSlotsOnly ()
		{
			// Row 0 is Run, the first stored; afterwards only Read's goal, its two steps and its
			// one time slot may remain.
			string page = Device.LastPage (Device.Run (StoredGoals ("Run", "Read"), "row 0", "tap Delete"));

			Assert.Equal ("0: food Read 0% 0%", Lines (page) [2]);
			Assert.Equal ("Read", Assert.Single (App.GoalsRepo.GetAllGoalAsync ().Result).Name);
			Assert.All (App.StepsGoalRepo.GetAllStepsGoalAsync ().Result, s => Assert.Equal ("Read", s.GoalName));
			Assert.Equal (2, App.StepsGoalRepo.GetAllStepsGoalAsync ().Result.Count);
			Assert.Equal ("Read", Assert.Single (App.TimelineGoalRepo.GetAllTimelinesOfGoalAsync ().Result).GoalName);
		}

		[Fact]
		public void SwipeLeftDeletesAllGoalsOnlyWhenConfirmed ()
		{
			string folder = StoredGoals ("Run", "Read");
			// The swipe left on the goal list only raises a Yes/No question; this run ends with it
			// unanswered.
			string page = Device.LastPage (Device.Run (folder, "swipe left"));

			Assert.EndsWith ("ALERT Question?: Would you like to delete all goals? [Yes/No]\n", page);

			// Answering no must leave both goals, their two steps each and their one slot each.
			Device.Run (folder, "swipe left", "no");

			Assert.Equal (2, App.GoalsRepo.GetAllGoalAsync ().Result.Count);
			Assert.Equal (4, App.StepsGoalRepo.GetAllStepsGoalAsync ().Result.Count);
			Assert.Equal (2, App.TimelineGoalRepo.GetAllTimelinesOfGoalAsync ().Result.Count);

			page = Device.LastPage (Device.Run (folder, "swipe left", "yes"));

			Assert.DoesNotContain ("0: ", page);
			Assert.Empty (App.GoalsRepo.GetAllGoalAsync ().Result);
			Assert.Empty (App.StepsGoalRepo.GetAllStepsGoalAsync ().Result);
			Assert.Empty (App.TimelineGoalRepo.GetAllTimelinesOfGoalAsync ().Result);
		}

		[Fact]
		public void NewDreamIsListedWithItsStepsStored ()
		{
			// Tapping Start dreaming with no name raises a one-button alert, which "no" dismisses;
			// steps2 is left empty, so only OrderNumbers 1 and 3 are stored, without renumbering.
			string printed = Device.Run (Device.NewFolder (), "tap Dreams", "tap New dream", "tap Start dreaming", "no",
				"type Name Sea", "type Description Blue", "date Deadline 2027-03-05", "type steps1 boat", "type steps3 sail",
				"tap Start dreaming");

			string[] pages = printed.Split ("== ");
			Assert.EndsWith ("ALERT Alert: Enter name of dream [OK]\n", pages [4]);
			// The dream list row shows the name, "do" and the deadline 2027-03-05 as "05/03 2027".
			Assert.Equal ("0: Sea do 05/03 2027", Lines (Device.LastPage (printed)) [2]);
			Assert.Equal ("Blue", Assert.Single (App.DreamsRepo.GetAllDreamsAsync ().Result).Description);
			Assert.Equal (new[] { "1 boat", "3 sail" }, App.StepsDreamRepo.GetStepDreamAsync ("Sea").Result.Select (s => s.OrderNumber + " " + s.Step));
		}

		[Fact]
		public void DreamViewShowsTogglesCompletesDeletesAndSetsUpAGoal ()
		{
			string folder = StoredDreams ("Sea", "Sky");
			// Pages: 1 start, 2 MyDreams, 3 DreamView of Sea, 4 after toggling step 2, 5 NewGoal
			// filled from the dream.
			string printed = Device.Run (folder, "tap Dreams", "row 0", "tap doneImage2", "tap Set up goal");

			string[] pages = printed.Split ("== ");
			// The Where drops the page's second line, which the test leaves unchecked, before
			// comparing.
			Assert.Equal (new[] { "DreamView", "Sea", "Sea blue", "03/05/2027", "Sea step 1 [doneImage1] notDonebutt.png",
				"Sea step 2 [doneImage2] notDonebutt.png" }, Lines (pages [3]).Where ((l, i) => i != 1).Take (6));
			Assert.Equal (new[] { false, true }, App.StepsDreamRepo.GetStepDreamAsync ("Sea").Result.Select (s => s.IsDone));
			Assert.Equal (new[] { "NewGoal", "name: Sea", "description: Sea blue" }, Lines (pages [5]).Where ((l, i) => i != 1).Take (3));

			// Second run: completing Sea takes it off the list, so row 0 becomes Sky, which is
			// then deleted; Achievements then counts the one completed dream.
			printed = Device.Run (folder, "tap Dreams", "row 0", "tap Complete", "row 0", "tap Delete", "tap Achievements");

			pages = printed.Split ("== ");
			Assert.Equal ("0: Sky do 05/03 2027", Lines (pages [4]) [2]);
			Assert.DoesNotContain ("0: ", pages [6]);
			// Skip(4) passes the type line, the unchecked second line and the goal target with its
			// stars, leaving the dream target and its stars.
			Assert.Equal (new[] { "make 10 dream come true", "staron.png staroff.png staroff.png" }, Lines (pages [7]).Skip (4).Take (2));
			Assert.Equal ("Sea", Assert.Single (App.DreamsRepo.GetAllDreamsAsync ().Result).Name);
			Assert.All (App.StepsDreamRepo.GetAllStepsDreamAsync ().Result, s => Assert.Equal ("Sea", s.DreamName));
		}

		[Fact]
		public void SwipeLeftDeletesAllDreamsAndTheirSteps ()
		{
			string page = Device.LastPage (Device.Run (StoredDreams ("Sea", "Sky"), "tap Dreams", "swipe left", "yes"));

			Assert.StartsWith ("== MyDreams", page);
			Assert.DoesNotContain ("0: ", page);
			Assert.Empty (App.DreamsRepo.GetAllDreamsAsync ().Result);
			Assert.Empty (App.StepsDreamRepo.GetAllStepsDreamAsync ().Result);
		}

		[Fact]
		public void IdeaNoteIsSavedOnLeavingAndShownAgain ()
		{
			// Pages: 2 MyIdeas, 3 after typing, 4 MyNetwork, 5 MyIdeas again showing the note kept
			// on leaving, 7 the goal list; the second note must replace the first rather than add
			// a row.
			string printed = Device.Run (Device.NewFolder (), "tap Ideas", "type Description Learn Go", "tap Network",
				"tap Ideas", "type Description Learn Rust", "tap Goals");

			string[] pages = printed.Split ("== ");
			Assert.Equal ("Description: Learn Go", Lines (pages [5]) [2]);
			Assert.Equal ("Learn Rust", Assert.Single (App.IdeasRepo.GetAllIdeasAsync ().Result).Description);
		}

		[Fact]
		public void SectionButtonsOpenTheirPagesFromEveryPage ()
		{
			// Each key is a page and each value the commands that reach it from any page, since
			// every page is expected to carry the section buttons; Sea is seeded so row 0 on
			// MyDreams opens DreamView.
			var ways = new Dictionary<string, string[]> {
				{ "GoalAchieverThreePage", new[] { "tap Goals" } },
				{ "NewGoal", new[] { "tap Goals", "tap New goal" } },
				{ "GoalView", new[] { "tap Goals", "row 0" } },
				{ "MyDreams", new[] { "tap Dreams" } },
				{ "NewDream", new[] { "tap Dreams", "tap New dream" } },
				{ "DreamView", new[] { "tap Dreams", "row 0" } },
				{ "MyIdeas", new[] { "tap Ideas" } },
				{ "MyNetwork", new[] { "tap Network" } },
				{ "MyAchievments", new[] { "tap Achievements" } },
			};
			var sections = new[] { ("Goals", "GoalAchieverThreePage"), ("Dreams", "MyDreams"), ("Ideas", "MyIdeas"),
				("Network", "MyNetwork"), ("Achievements", "MyAchievments") };
			string folder = StoredGoals ("Run");
			new DreamsRepository (Program.DbPaths (folder) ["dbDreams"]).AddNewDreamAsync (new Dream { Name = "Sea" }).Wait ();

			var commands = new List<string> ();
			var expected = new List<string> ();
			foreach (var way in ways) {
				foreach (var (button, opens) in sections) {
					commands.AddRange (way.Value);
					commands.Add ("tap " + button);
					expected.Add (way.Key + " " + button + " " + opens);
				}
			}
			// Page type names in print order: Skip(1) drops the empty piece before the first "==
			// ", and each name ends at its first newline.
			var shown = Device.Run (folder, commands.ToArray ()).Split ("== ").Skip (1).Select (p => p.Substring (0, p.IndexOf ('\n'))).ToList ();

			var opened = new List<string> ();
			// at walks the same command list: after a way's commands shown [at] is the page they
			// reached and shown [at + 1] the page the section tap opened. For the first way (one
			// command), Goals uses shown [1] and shown [2], then Dreams shown [3] and shown [4]. A
			// failed command prints no page and shifts every later index.
			int at = 0;
			foreach (var way in ways) {
				foreach (var (button, opens) in sections) {
					at += way.Value.Length;
					opened.Add (shown [at] + " " + button + " " + shown [at + 1]);
					at++;
				}
			}
			Assert.Equal (expected, opened);
		}

		[Theory]
		[InlineData (0, "complete 1 goal", "make 1 dream come true", "staroff.png staroff.png staroff.png")]
		[InlineData (1, "complete 10 goals", "make 10 dream come true", "staron.png staroff.png staroff.png")]
		[InlineData (10, "complete 100 goals", "make 100 dream come true", "staron.png staron.png staroff.png")]
		[InlineData (100, "complete 100 goals", "make 100 dream come true", "staron.png staron.png staron.png")]
		public void AchievementsShowStarsAndTheNextTarget (int completed, string goalTarget, string dreamTarget, string stars)
		{
			string folder = Device.NewFolder ();
			var paths = Program.DbPaths (folder);
			var goals = new GoalsRepository (paths ["dbGoals"]);
			var dreams = new DreamsRepository (paths ["dbDreams"]);
			// One open goal and one open dream are added in every case, so targets and stars
			// follow only the complete flag: 0 completed gives target 1 and no star, 1 gives 10
			// and one star, 10 gives 100 and two, 100 keeps 100 with three.
			for (int i = 0; i < completed; i++) {
				goals.AddNewGoalAsync (new Goal { Name = "goal " + i, complete = 1 }).Wait ();
				dreams.AddNewDreamAsync (new Dream { Name = "dream " + i, complete = 1 }).Wait ();
			}
			goals.AddNewGoalAsync (new Goal { Name = "open goal" }).Wait ();
			dreams.AddNewDreamAsync (new Dream { Name = "open dream" }).Wait ();

			var lines = Lines (Device.LastPage (Device.Run (folder, "tap Achievements")));

			Assert.Equal (new[] { goalTarget, stars, dreamTarget, stars }, lines.Skip (2).Take (4));
		}
	}
}
