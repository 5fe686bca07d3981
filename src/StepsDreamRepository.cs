/*
 * Keeps the steps of each dream over one SQLite connection and ties them to a dream by DreamName,
 * not by an id. Steps are listed, deleted and marked done per dream name. A single step is picked
 * by dream name plus OrderNumber.
 */
using System;
using SQLite;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace GoalAchieverThree
{
	public class StepsDreamRepository
	{
		SQLiteAsyncConnection conn;

		public string StatusMessage{ get; set;}

		public StepsDreamRepository(string dbPath) {
			conn = new SQLiteAsyncConnection(dbPath);
			conn.CreateTableAsync<StepsDream>().Wait ();
		}
		//add record of dream steps
		public async Task AddNewStepDreamAsync (StepsDream stepsDream) {
			// A step with empty text is rejected; DreamName and OrderNumber are not checked before
			// the insert.
			try{
				if (string.IsNullOrEmpty (stepsDream.Step)) {
					throw new Exception ("Valid name required");
				}
				var result = await conn.InsertAsync (stepsDream).ConfigureAwait(false);
				StatusMessage = string.Format ("{0} record(s) added: {1}", result, stepsDream.Step);
			}
			catch(Exception ex){
				StatusMessage = string.Format ("Failed to add {0}: {1}", stepsDream.Step, ex.Message);
			}
		}

		public Task<List<StepsDream>> GetAllStepsDreamAsync(){
			return conn.Table<StepsDream> ().ToListAsync ();
		}

		public Task<List<StepsDream>> GetStepDreamAsync(string name){
			// The query has no ORDER BY, so the rows are not sorted by OrderNumber.
			return conn.QueryAsync<StepsDream>("SELECT * FROM stepsDream WHERE DreamName=?", name);
		}


		public Task<List<StepsDream>> deleteAllStepDreamsAsync(){
			return conn.QueryAsync<StepsDream>("DELETE FROM stepsDream");
		}

		public Task<List<StepsDream>> updateIsDone(Boolean done, string name, int orderNumber){
			// The pair of dream name and order number picks the step, so duplicate order numbers
			// are all updated.
			return conn.QueryAsync<StepsDream> ("UPDATE stepsDream SET IsDone=? WHERE DreamName=? and OrderNumber=?", done, name, orderNumber);
		}

		public Task<List<StepsDream>> deleteStepDreamAsync(string name){
			// Removes every step of one dream, after which GetStepDreamAsync for that name returns
			// an empty list.
			return conn.QueryAsync<StepsDream>("DELETE FROM stepsDream WHERE DreamName=?", name);
		}
	}
}
