/*
 * Stores the time slots of each goal over one SQLite connection and ties them to a goal by
 * GoalName. Slots can be added, listed for all goals or for one goal, and deleted for one goal or
 * for all of them. Only adding writes StatusMessage.
 */
using System;
using SQLite;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace GoalAchieverThree
{
	public class TimelineGoalRepository
	{
		SQLiteAsyncConnection conn;

		public string StatusMessage{ get; set;}

		public TimelineGoalRepository(string dbPath) {
			conn = new SQLiteAsyncConnection(dbPath);
			conn.CreateTableAsync<TimelineGoal>().Wait ();
		}
		//add record of goal time slots
		public async Task AddNewTimelineGoalAsync (TimelineGoal timelineGoal) {
			// Only Day is checked; a row with an empty goal name is still inserted, and failures
			// are reported in StatusMessage.
			try{
				if (string.IsNullOrEmpty (timelineGoal.Day)) {
					throw new Exception ("Valid name required");
				}
				var result = await conn.InsertAsync (timelineGoal).ConfigureAwait(false);
				// The status message names the slot by its Day, not by its goal.
				StatusMessage = string.Format ("{0} record(s) added: {1}", result, timelineGoal.Day);
			}
			catch(Exception ex){
				StatusMessage = string.Format ("Failed to add {0}: {1}", timelineGoal.Day, ex.Message);
			}
		}

		public Task<List<TimelineGoal>> GetAllTimelinesOfGoalAsync(){
			return conn.Table<TimelineGoal> ().ToListAsync ();
		}

		public Task<List<TimelineGoal>> GetTimelineGoalAsync(string name){
			return conn.QueryAsync<TimelineGoal>("SELECT * FROM timelineGoal WHERE GoalName=?", name);
		}

		public Task<List<TimelineGoal>> deleteAllTimelineGoalsAsync(){
			// The goals page calls this after it deletes all goals and their steps.
			return conn.QueryAsync<TimelineGoal>("DELETE FROM timelineGoal");
		}
		public Task<List<TimelineGoal>> deleteTimelineGoalAsync(string name){
		// Removes every slot of the named goal and leaves the slots of other goals in place.
		return conn.QueryAsync<TimelineGoal>("DELETE FROM timelineGoal WHERE GoalName=?", name);
	}

	}
}
