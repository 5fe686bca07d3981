/*
 * Gives pages async access to the dreams table over one SQLite connection, and picks rows by their
 * unique Name. Only the add method writes StatusMessage; the other methods return the library's
 * task directly. Completion is kept in the complete column: completeDream sets it to 1, and the
 * open and completed queries test for 0 and 1.
 */
using System;
using SQLite;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace GoalAchieverThree
{
	public class DreamsRepository
	{
		SQLiteAsyncConnection conn;

		public string StatusMessage{ get; set;}

		/// <summary>
		/// Blocks on table creation, so the table exists before any query runs.
		/// </summary>
		public DreamsRepository(string dbPath) {
			conn = new SQLiteAsyncConnection(dbPath);
			conn.CreateTableAsync<Dream>().Wait ();
		}
		//add record of dreams
		public async Task AddNewDreamAsync (Dream dream) {
			// Empty names and insert failures, such as a duplicate Name, are caught and reported in
			// StatusMessage.
			try{
				if (string.IsNullOrEmpty (dream.Name)) {
					throw new Exception ("Valid name required");
				}
				// Because of ConfigureAwait(false), StatusMessage may be set on a worker thread
				// rather than the UI thread.
				var result = await conn.InsertAsync (dream).ConfigureAwait(false);
				StatusMessage = string.Format ("{0} record(s) added: {1}", result, dream.Name);
			}
			catch(Exception ex){
				StatusMessage = string.Format ("Failed to add {0}: {1}", dream.Name, ex.Message);
			}
		}

		public Task<List<Dream>> GetAllDreamsAsync(){
			return conn.Table<Dream> ().ToListAsync ();
		}

		public Task<List<Dream>> GetDreamAsync(string name){
			return conn.QueryAsync<Dream>("SELECT * FROM dreams WHERE Name=?", name);
		}

		public Task<List<Dream>> deleteDreamAsync(string name){
			return conn.QueryAsync<Dream>("DELETE FROM dreams WHERE Name=?", name);
		}

		public Task<List<Dream>> deleteAllDreamsAsync(){
			return conn.QueryAsync<Dream>("DELETE FROM dreams");
		}

		public Task<List<Dream>> GetAllCompleteDreamsAsync(){
			return conn.QueryAsync<Dream> ("SELECT * FROM dreams WHERE complete=1");
		}

		public Task<List<Dream>> GetAllUncompleteDreamsAsync(){
			return conn.QueryAsync<Dream> ("SELECT * FROM dreams WHERE complete=0");
		}

		public Task<List<Dream>> completeDream(string name){
			return conn.QueryAsync<Dream> ("UPDATE dreams SET complete=1 WHERE Name=?", name);
		}
	}
}
