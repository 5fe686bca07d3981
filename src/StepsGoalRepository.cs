/*
 * Keeps the steps of each goal over one SQLite connection and ties them to a goal by GoalName.
 * Besides listing steps, deleting them and marking them done, it counts a goal's steps with a
 * scalar query.
 */
using System;
using SQLite;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace GoalAchieverThree
{
	public class StepsGoalRepository
	{
		SQLiteAsyncConnection conn;

		public string StatusMessage{ get; set;}

		public StepsGoalRepository(string dbPath) {
			conn = new SQLiteAsyncConnection(dbPath);
			conn.CreateTableAsync<StepsGoal>().Wait ();
		}
		//add record of goal steps
		public async Task AddNewStepGoalAsync (StepsGoal stepsGoal) {
			// Only Step is checked; failures are reported in StatusMessage.
			try{
				if (string.IsNullOrEmpty (stepsGoal.Step)) {
					throw new Exception ("Valid name required");
				}
				var result = await conn.InsertAsync (stepsGoal).ConfigureAwait(false);
				StatusMessage = string.Format ("{0} record(s) added: {1}", result, stepsGoal.Step);
			}
			catch(Exception ex){
				StatusMessage = string.Format ("Failed to add {0}: {1}", stepsGoal.Step, ex.Message);
			}
		}

		public Task<List<StepsGoal>> GetAllStepsGoalAsync(){
			return conn.Table<StepsGoal> ().ToListAsync ();
		}

		public Task<List<StepsGoal>> GetStepGoalAsync(string name){
			// The query has no ORDER BY, so the rows are not sorted by OrderNumber.
			return conn.QueryAsync<StepsGoal>("SELECT * FROM stepsGoal WHERE GoalName=?", name);
		}


		public Task<List<StepsGoal>> updateIsDone(Boolean done, string name, int orderNumber){
			// All rows sharing name and order number change together.
			return conn.QueryAsync<StepsGoal> ("UPDATE stepsGoal SET IsDone=? WHERE GoalName=? and OrderNumber=?", done, name, orderNumber);
		}

		public Task<int> GetNumberOfSteps(string name){
		// count(*) always returns one row, so a goal with no steps gives 0 rather than an error.
		return conn.ExecuteScalarAsync<int> ("SELECT count(*) FROM stepsGoal WHERE GoalName=?", name);
	}

		public Task<List<StepsGoal>> deleteAllStepsGoalAsync(){
			// Removes the steps of every goal; the goals page runs it right after deleting all
			// goals.
			return conn.QueryAsync<StepsGoal>("DELETE FROM stepsGoal");
		}


		public Task<List<StepsGoal>> deleteStepsGoalAsync(string name){
		return conn.QueryAsync<StepsGoal>("DELETE FROM stepsGoal WHERE GoalName=?", name);
	}
	}
}
