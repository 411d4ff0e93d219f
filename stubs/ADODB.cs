// Stand-in for the ADODB COM library (ActiveX Data Objects), which cannot be had here: only the
// members the program calls. The file named by "Data Source=" in the connection string is an
// SQLite database, opened through Mono.Data.Sqlite; the provider named in the string is ignored.
using System;
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace ADODB
{
    public class Connection
    {
        internal SqliteConnection Db;

        public string ConnectionString { get; set; }

        public void Open(string connectionString, string userId, string password, int options)
        {
            Db = OpenFile(connectionString);
            // The catalog keeps what SQLite cannot hold (the column properties, key and index
            // names) in two tables of its own; table renames leave views as they were written.
            Execute("PRAGMA legacy_alter_table=ON;" +
                "CREATE TABLE IF NOT EXISTS adox_columns (tbl TEXT, pos INTEGER, name TEXT, type INTEGER, size INTEGER, nullable INTEGER, autoinc INTEGER, def TEXT, rule TEXT, seed TEXT);" +
                "CREATE TABLE IF NOT EXISTS adox_indexes (tbl TEXT, name TEXT, pos INTEGER, col TEXT, pk INTEGER, uniq INTEGER)");
            ConnectionString = connectionString;
        }

        public void Execute(string commandText, out object recordsAffected, int options)
        {
            recordsAffected = Execute(commandText);
        }

        internal int Execute(string commandText, params object[] values)
        {
            using (SqliteCommand command = Command(commandText, values))
            {
                return command.ExecuteNonQuery();
            }
        }

        /// <summary>Values are handed on as parameters @p0, @p1 and so on.</summary>
        internal SqliteCommand Command(string commandText, params object[] values)
        {
            SqliteCommand command = new SqliteCommand(commandText, Db);
            for (int i = 0; i < values.Length; i++)
            {
                command.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
            }
            return command;
        }

        /// <summary>Opens the SQLite file named by "Data Source=", which must exist.</summary>
        internal static SqliteConnection OpenFile(string connectionString)
        {
            string path = DataSource(connectionString);
            if (!File.Exists(path))
            {
                throw new FileNotFoundException("Could not find file '" + path + "'.");
            }
            SqliteConnection db = new SqliteConnection("Data Source=" + path);
            db.Open();
            return db;
        }

        internal static string DataSource(string connectionString)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = connectionString;
            return builder["Data Source"].ToString();
        }
    }

    public class Command
    {
        public string CommandText { get; set; }
    }
}
