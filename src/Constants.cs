using System;
using System.IO;
using SQLite;

namespace TornMentEdition
{
    public static class Constants
    {
        public const string DatabaseFilename = "MyLogBet.db3";

        /// <summary>
        /// Open flags for SQLite-net: ReadWrite with Create makes the file on first open;
        /// SharedCache lets connections share one cache.
        /// </summary>
        public const SQLite.SQLiteOpenFlags Flags =
            // open the database in read/write mode
            SQLite.SQLiteOpenFlags.ReadWrite |
            // create the database if it doesn't exist
            SQLite.SQLiteOpenFlags.Create |
            // enable multi-threaded database access
            SQLite.SQLiteOpenFlags.SharedCache;

        /// <summary>
        /// Resolved on each access under the app's private data directory, so the file lives per
        /// install.
        /// </summary>
        public static string DatabasePath =>
            System.IO.Path.Combine(Microsoft.Maui.Storage.FileSystem.AppDataDirectory, DatabaseFilename);
    }
}
