/*
 * Builds six SQLite repositories from named database paths and keeps them in static properties for
 * all pages to use, then shows the goals page. The repositories must exist before that page is
 * built, because its constructor starts reading from App.GoalsRepo.
 */
using System.Collections.Generic;
using Xamarin.Forms;

namespace GoalAchieverThree
{
	public partial class App : Application
	{
		/// <summary>
		/// Only the App constructor sets these properties, so they are null until it runs.
		/// </summary>
		public static GoalsRepository GoalsRepo
		{
			get;
			private set;
		}

		public static DreamsRepository DreamsRepo
		{
			get;
			private set;
		}

		public static StepsDreamRepository StepsDreamRepo 
		{
			get;
			private set;
		}

		public static StepsGoalRepository StepsGoalRepo 
		{
			get;
			private set;
		}

		public static TimelineGoalRepository TimelineGoalRepo 
		{
			get;
			private set;
		}

		public static IdeasRepository IdeasRepo
		{
			get;
			private set;
		}

		public App (Dictionary<string,string> dbPaths)
		{
			InitializeComponent();
		
			// Every key must be in dbPaths, or the indexer throws KeyNotFoundException; each
			// repository constructor blocks until its table exists.
			GoalsRepo = new GoalsRepository (dbPaths ["dbGoals"]);
			DreamsRepo = new DreamsRepository (dbPaths ["dbDreams"]);
			StepsDreamRepo = new StepsDreamRepository (dbPaths ["dbStepsDream"]);
			StepsGoalRepo = new StepsGoalRepository (dbPaths ["dbStepsGoal"]);
			TimelineGoalRepo= new TimelineGoalRepository (dbPaths ["dbTimelineGoal"]);
			IdeasRepo = new IdeasRepository (dbPaths ["dbIdeas"]);

			MainPage = new GoalAchieverThreePage ();

		}

		protected override void OnStart ()
		{
			// Handle when your app starts

		}

		protected override void OnSleep ()
		{
			// Handle when your app sleeps
		}

		protected override void OnResume ()
		{
			// Handle when your app resumes
		}
	}
}
