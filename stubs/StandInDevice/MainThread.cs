// Stands in for the phone that Xamarin.Forms would render to: the device's one main thread,
// where the pages' code and the continuations of their async code run.
using System;
using System.Collections.Concurrent;
using System.Threading;

namespace StandInDevice
{
	public class MainThread : SynchronizationContext
	{
		readonly ConcurrentQueue<Action> work = new ConcurrentQueue<Action> ();
		readonly AutoResetEvent posted = new AutoResetEvent (false);
		readonly Thread thread = Thread.CurrentThread;
		int running;

		public bool IsCurrent => Thread.CurrentThread == thread;

		public override void Post (SendOrPostCallback callback, object state)
		{
			work.Enqueue (() => callback (state));
			posted.Set ();
		}

		public override void OperationStarted ()
		{
			Interlocked.Increment (ref running);
		}

		public override void OperationCompleted ()
		{
			Interlocked.Decrement (ref running);
		}

		/// <summary>
		/// Runs the posted work until none is left: no async method of the pages is still running,
		/// unless one waits for the user, the thread pool has nothing queued, and nothing new has
		/// been posted for a short while.
		/// </summary>
		public void Settle (Func<bool> waitsForUser)
		{
			int quietRounds = 0;
			while (quietRounds < 5) {
				if (work.TryDequeue (out Action next)) {
					next ();
					quietRounds = 0;
				} else {
					bool busy = running > 0 && !waitsForUser () || ThreadPool.PendingWorkItemCount > 0;
					quietRounds = busy ? 0 : quietRounds + 1;
					posted.WaitOne (10);
				}
			}
		}
	}
}
