/*
 * Opens the SQLite connection on first use and creates the EntityLanguageTable table there. Every
 * public method awaits Init before touching Database, so callers need no setup call or call order.
 */
using SQLite;
using TornMentEdition.Models;

namespace TornMentEdition.Classes
{
    /// <summary>
    /// The app's local SQLite store: the chosen language.
    /// </summary>
    public class TodoItemDatabase
    {
        SQLiteAsyncConnection Database;

        async Task Init()
        {
            // Once the connection exists, later calls skip opening it and creating the table.
            if (Database is not null)
                return;

            Database = new SQLiteAsyncConnection(Constants.DatabasePath, Constants.Flags);
            await Database.CreateTableAsync<EntityLanguageTable>();
        }

        public async Task<List<EntityLanguageTable>> GetItemsAsync()
        {
            await Init();
            return await Database.Table<EntityLanguageTable>().ToListAsync();
        }

        /// <summary>
        /// The row with that language id, or null when there is none.
        /// </summary>
        public async Task<EntityLanguageTable> GetItemAsync(string id)
        {
            await Init();
            return await Database.Table<EntityLanguageTable>().Where(i => i.LangId == id).FirstOrDefaultAsync();
        }

        public async Task<int> SaveItemAsync(EntityLanguageTable item)
        {
            await Init();
            // A row whose primary key matches the item's is replaced rather than duplicated; the
            // result is the affected row count.
            return await Database.InsertOrReplaceAsync(item);
        }

        public async Task<int> DeleteItemAsync(EntityLanguageTable item)
        {
            await Init();
            return await Database.DeleteAsync(item);
        }
    }
}
