/*
 * Gives pages async access to the goals table over one SQLite connection, and picks goals by their
 * unique Name. Only the add method writes StatusMessage. Progress is stored in PercentOfGoal,
 * which updatePercent sets. Completion is stored in the complete column, which completeGoal sets
 * to 1 and which the open and completed queries test for 0 and 1.
 */
using System;
using SQLite;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace GoalAchieverThree
{
	public class GoalsRepository
	{
		SQLiteAsyncConnection conn;

		public string StatusMessage{ get; set;}

		public GoalsRepository(string dbPath) {
			conn = new SQLiteAsyncConnection(dbPath);
			// Waits synchronously for table creation, so the constructor returns only once the
			// table is in place.
			conn.CreateTableAsync<Goal>().Wait ();
		}
		//add record of goals
		public async Task AddNewGoalAsync (Goal goal) {
			// Any failure, including a duplicate Name, is caught and reported in StatusMessage.
			try{
				if (string.IsNullOrEmpty (goal.Name)) {
					throw new Exception ("Valid name required");
				}
				var result = await conn.InsertAsync (goal).ConfigureAwait(false);
				StatusMessage = string.Format ("{0} record(s) added: {1}", result, goal.Name);
			}
			catch(Exception ex){
				StatusMessage = string.Format ("Failed to add {0}: {1}", goal.Name, ex.Message);
			}
		}

		public Task<List<Goal>> GetAllGoalAsync(){
			return conn.Table<Goal> ().ToListAsync ();
		}

		public Task<List<Goal>> GetGoalAsync(string name){
			// Name is unique, so the list holds at most one goal, and an unknown name gives an
			// empty list.
			return conn.QueryAsync<Goal>("SELECT * FROM goals WHERE Name=?", name);
		}

		public Task<List<Goal>> deleteGoalAsync(string name){
			return conn.QueryAsync<Goal>("DELETE FROM goals WHERE Name=?", name);
		}

		public Task<List<Goal>> deleteAllGoalsAsync(){
			return conn.QueryAsync<Goal>("DELETE FROM goals");
		}

		public Task<List<Goal>> updatePercent(double percent, string name){
			return conn.QueryAsync<Goal>("UPDATE goals SET PercentOfGoal=? WHERE Name=?", percent, name);
		}

		public Task<List<Goal>> GetAllCompleteGoalAsync(){
			return conn.QueryAsync<Goal> ("SELECT * FROM goals WHERE complete=1");
		}

		public Task<List<Goal>> GetAllUncompleteGoalAsync(){
			return conn.QueryAsync<Goal> ("SELECT * FROM goals WHERE complete=0");
		}

		public Task<List<Goal>> completeGoal(string name){
			return conn.QueryAsync<Goal> ("UPDATE goals SET complete=1 WHERE Name=?", name);
		}
	}
}
