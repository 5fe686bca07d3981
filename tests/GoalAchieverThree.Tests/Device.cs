using System;
using System.IO;
using System.Threading;
using GoalAchieverThree.Start;
using StandInDevice;
using Xunit;

// App keeps its repositories in static properties, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

namespace GoalAchieverThree.Tests
{
	/// <summary>
	/// Starts the app through start/'s code on the stand-in device and returns what it printed.
	/// </summary>
	static class Device
	{
		public static string NewFolder ()
		{
			return Path.Combine (Path.GetTempPath (), "goalachiever-" + Guid.NewGuid ());
		}

		public static string Run (string folder, params string[] commands)
		{
			var previous = SynchronizationContext.Current;
			var output = new StringWriter ();
			try {
				Phone.Init ();
				Phone.Run (Program.CreateApp (folder), new StringReader (string.Join ("\n", commands)), output);
			} finally {
				SynchronizationContext.SetSynchronizationContext (previous);
			}
			return output.ToString ();
		}

		/// <summary>The last page printed, from its "==" line on.</summary>
		public static string LastPage (string printed)
		{
			return printed.Substring (printed.LastIndexOf ("== ", StringComparison.Ordinal));
		}
	}
}
