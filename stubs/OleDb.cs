// Stand-in for the OLE DB data provider (System.Data.OleDb with a Jet/ACE provider): Mono's own
// classes throw "not supported on this platform", so these, compiled into the program, take their
// place (warning CS0436). Only the members the program calls; they read the SQLite file that the
// ADOX and ADODB stand-ins keep.
using System;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public static class OleDbSchemaGuid
    {
        public static readonly Guid Tables = Guid.NewGuid();
        public static readonly Guid Columns = Guid.NewGuid();
    }

    public class OleDbConnection
    {
        private readonly string connectionString;
        internal SqliteConnection Db;

        public OleDbConnection()
        {
        }

        public OleDbConnection(string connectionString)
        {
            this.connectionString = connectionString;
        }

        public void Open()
        {
            Db = ADODB.Connection.OpenFile(connectionString);
        }

        public void Close()
        {
            if (Db != null)
            {
                Db.Close();
            }
        }

        /// <summary>
        /// Tables: TABLE_CATALOG, TABLE_SCHEMA, TABLE_NAME, TABLE_TYPE, restricted by TABLE_TYPE
        /// (index 3). Columns: TABLE_CATALOG, TABLE_SCHEMA, TABLE_NAME, COLUMN_NAME,
        /// ORDINAL_POSITION of the table named at index 2.
        /// </summary>
        public DataTable GetOleDbSchemaTable(Guid schema, object[] restrictions)
        {
            DataTable result = new DataTable();
            result.Columns.Add("TABLE_CATALOG");
            result.Columns.Add("TABLE_SCHEMA");
            result.Columns.Add("TABLE_NAME");
            bool tables = schema == OleDbSchemaGuid.Tables;
            if (tables)
            {
                result.Columns.Add("TABLE_TYPE");
            }
            else
            {
                result.Columns.Add("COLUMN_NAME");
                result.Columns.Add("ORDINAL_POSITION", typeof(long));
            }

            string query = tables ? "SELECT name, type FROM sqlite_master WHERE type IN ('table', 'view')"
                : "SELECT name, cid + 1 FROM pragma_table_info(@p0) WHERE name <> '~'";
            using (SqliteCommand command = new SqliteCommand(query, Db))
            {
                command.Parameters.AddWithValue("@p0", restrictions[2] ?? "");
                using (SqliteDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        if (!tables)
                        {
                            result.Rows.Add(null, null, restrictions[2], reader.GetString(0), reader.GetInt64(1));
                            continue;
                        }
                        string type = reader.GetString(1) == "view" ? "VIEW" : ADOX.Table.TypeOf(reader.GetString(0));
                        if (restrictions[3] == null || restrictions[3].Equals(type))
                        {
                            result.Rows.Add(null, null, reader.GetString(0), type);
                        }
                    }
                }
            }
            return result;
        }
    }

    public class OleDbDataAdapter
    {
        private readonly string selectCommandText;
        private readonly OleDbConnection connection;

        public OleDbDataAdapter(string selectCommandText, OleDbConnection connection)
        {
            this.selectCommandText = selectCommandText;
            this.connection = connection;
        }

        /// <summary>Opens the connection for the query and closes it again.</summary>
        public int Fill(DataTable dataTable)
        {
            connection.Open();
            try
            {
                using (SqliteDataAdapter adapter = new SqliteDataAdapter(selectCommandText, connection.Db))
                {
                    return adapter.Fill(dataTable);
                }
            }
            finally
            {
                connection.Close();
            }
        }
    }
}
