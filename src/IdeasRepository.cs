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

		/// <summary>
		/// Blocks on table creation so later calls can assume the table exists.
		/// </summary>
		public IdeasRepository(string dbPath) {
			conn = new SQLiteAsyncConnection(dbPath);
			conn.CreateTableAsync<Idea>().Wait ();
		}
		//add record of ideas
		public async Task AddNewIdeaAsync (Idea idea) {
			// Empty descriptions and duplicates are dropped silently because of the catch.
			try{
				if (string.IsNullOrEmpty (idea.Description)) {
					throw new Exception ("Valid name required");
				}
				var result = await conn.InsertAsync (idea).ConfigureAwait(false);
			}
			catch(Exception){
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
