/*
 * Stores free-text ideas over one SQLite connection, keyed by a unique Description, and supports
 * adding, listing and deleting them all. Adding writes either a success line or the failure
 * message to StatusMessage.
 */
using System;
using SQLite;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace GoalAchieverThree
{
	public class IdeasRepository
	{
		SQLiteAsyncConnection conn;

		public string StatusMessage{ get; set;}

		public IdeasRepository(string dbPath) {
			conn = new SQLiteAsyncConnection(dbPath);
			conn.CreateTableAsync<Idea>().Wait ();
		}
		//add record of ideas
		public async Task AddNewIdeaAsync (Idea idea) {
			// Empty descriptions and duplicates are not added; StatusMessage tells why.
			try{
				if (string.IsNullOrEmpty (idea.Description)) {
					throw new Exception ("Valid name required");
				}
				var result = await conn.InsertAsync (idea).ConfigureAwait(false);
				// result is the row count that InsertAsync returns, so a success reads like "1
				// record(s) added: ...".
				StatusMessage = string.Format ("{0} record(s) added: {1}", result, idea.Description);
			}
			catch(Exception ex){
				StatusMessage = string.Format ("Failed to add {0}: {1}", idea.Description, ex.Message);
			}
		}

		public Task<List<Idea>> GetAllIdeasAsync(){
			return conn.Table<Idea> ().ToListAsync ();
		}

		public Task<List<Idea>> deleteAllIdeasAsync(){
			return conn.QueryAsync<Idea>("DELETE FROM ideas");
		}
	}
}
