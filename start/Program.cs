using System;
using System.Collections.Generic;
using System.IO;
using StandInDevice;

namespace GoalAchieverThree.Start
{
	/// <summary>
	/// The app's start, as a phone head's main activity would be: the database paths, the App,
	/// and the device that shows it.
	/// </summary>
	public static class Program
	{
		public static void Main (string[] args)
		{
			string folder = args.Length > 0 ? args [0] : Environment.GetFolderPath (Environment.SpecialFolder.LocalApplicationData);
			Phone.Init ();
			Phone.Run (CreateApp (folder), Console.In, Console.Out);
		}

		/// <summary>
		/// One .db3 file a repository, under the keys that App reads, in the given folder.
		/// </summary>
		public static Dictionary<string,string> DbPaths (string folder)
		{
			Directory.CreateDirectory (folder);
			var dbPaths = new Dictionary<string,string> ();
			foreach (string key in new[] { "dbGoals", "dbDreams", "dbStepsDream", "dbStepsGoal", "dbTimelineGoal", "dbIdeas" })
				dbPaths [key] = Path.Combine (folder, key + ".db3");
			return dbPaths;
		}

		public static App CreateApp (string folder)
		{
			return new App (DbPaths (folder));
		}
	}
}
