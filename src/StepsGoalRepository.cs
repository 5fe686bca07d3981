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

		/// <summary>
		/// Blocks until the table exists so queries can follow at once.
		/// </summary>
		public StepsGoalRepository(string dbPath) {
			conn = new SQLiteAsyncConnection(dbPath);
			conn.CreateTableAsync<StepsGoal>().Wait ();
		}
		//add record of stepsGoaltion
		public async Task AddNewStepGoalAsync (StepsGoal stepsGoal) {
			// Only Step is checked; failures are swallowed and not reported.
			try{
				if (string.IsNullOrEmpty (stepsGoal.Step)) {
					throw new Exception ("Valid name required");
				}
				var result = await conn.InsertAsync (stepsGoal).ConfigureAwait(false);
			}
			catch(Exception){
			}
		}

		public Task<List<StepsGoal>> GetAllStepsGoalAsync(){
			return conn.Table<StepsGoal> ().ToListAsync ();
		}

		public Task<List<StepsGoal>> GetStepGoalAsync(string name){
			return conn.QueryAsync<StepsGoal>("SELECT * FROM stepsGoal WHERE GoalName=?", name);
		}


		public void updateIsDone(Boolean done, string name, int orderNumber){
			// Not awaited; all rows sharing name and order number change together.
			conn.QueryAsync<StepsGoal> ("UPDATE stepsGoal SET IsDone=? WHERE GoalName=? and OrderNumber=?", done, name, orderNumber);
		}

		public Task<List<StepsGoal>> GetNumberOfSteps(string name){
		// count(*) does not map to StepsGoal columns, so the returned list carries no usable
		// count.
		return conn.QueryAsync<StepsGoal> ("SELECT count(*) FROM stepsGoal WHERE GoalName=?", name);
	}

		public Task<List<StepsGoal>> deleteAllStepsGoalAsync(){
			return conn.QueryAsync<StepsGoal>("DELETE FROM stepsGoal");
		}


		public Task<List<StepsGoal>> deleteStepsGoalAsync(string name){
		// Deletes all steps of one goal by name.
		return conn.QueryAsync<StepsGoal>("DELETE FROM stepsGoal WHERE GoalName=?", name);
	}
	}
}
