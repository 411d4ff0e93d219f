// Stand-in for the ADOX COM library (ADO Extensions for DDL and Security) and the Jet/ACE engine
// behind it, which cannot be had here: only the members the program calls. The catalog is an
// SQLite file. Each table's columns (with type, size, Nullable, AutoIncrement, Default, validation
// rule and Seed), its primary key and its indexes are kept in the tables adox_columns and
// adox_indexes; every change to them builds the SQLite table anew from them and copies its rows, so
// the data keeps the column types, NOT NULL, defaults and unique keys; a primary key holds no nulls.
// A table with no columns yet holds one placeholder column named "~". Index names belong to their
// table, as in Jet.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Mono.Data.Sqlite;

namespace ADOX
{
    public enum DataTypeEnum { adInteger = 3, adCurrency = 6, adDate = 7, adBoolean = 11, adBinary = 128, adVarChar = 200, adVarWChar = 202 }

    public enum KeyTypeEnum { adKeyPrimary = 1 }

    public enum AllowNullsEnum { adIndexNullsIgnore = 2 }

    public class Catalog
    {
        private object activeConnection;

        public object ActiveConnection
        {
            get { return activeConnection; }
            // Unlike ADOX, which also accepts a connection string and opens it, this stub works
            // only with an ADODB.Connection: any other value is stored, but the cast in Connection
            // fails once the catalog is used.
            set
            {
                activeConnection = value;
                Tables = new Tables(this);
                Views = new Views(this);
            }
        }

        public Tables Tables { get; private set; }

        public Views Views { get; private set; }

        internal ADODB.Connection Connection
        {
            get { return (ADODB.Connection)activeConnection; }
        }

        public object Create(string connectString)
        {
            string path = ADODB.Connection.DataSource(connectString);
            if (File.Exists(path))
            {
                throw new IOException("Database '" + path + "' already exists.");
            }
            SqliteConnection.CreateFile(path);
            ADODB.Connection connection = new ADODB.Connection();
            connection.Open(connectString, null, null, 0);
            ActiveConnection = connection;
            return connection;
        }

        internal static string Quote(string name)
        {
            return "\"" + name.Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// Runs change on the adox_ tables, then builds the SQLite table tableName anew from them
        /// with the rows of oldName (oldColumn's values going to newColumn), all in one
        /// transaction, so a failure leaves the file as it was.
        /// </summary>
        internal void Alter(string oldName, string tableName, string oldColumn, string newColumn, string change, params object[] values)
        {
            using (SqliteTransaction transaction = Connection.Db.BeginTransaction())
            {
                if (change != null)
                {
                    Connection.Execute(change, values);
                }
                if (tableName == null)
                {
                    Connection.Execute("DROP TABLE " + Quote(oldName));
                    transaction.Commit();
                    return;
                }

                List<string> definitions = new List<string>(), targets = new List<string>(), sources = new List<string>();
                List<string> oldColumns = ReadColumn("SELECT name FROM pragma_table_info(@p0)", oldName ?? "");
                using (SqliteDataReader reader = Connection.Command("SELECT name, type, size, nullable, def FROM adox_columns WHERE tbl=@p0 ORDER BY pos", tableName).ExecuteReader())
                {
                    while (reader.Read())
                    {
                        string name = reader.GetString(0);
                        if (name.Trim() == "")
                        {
                            // As Jet, a column without a name is refused.
                            throw new ArgumentException("A column must have a name.");
                        }
                        string type = ((DataTypeEnum)reader.GetInt32(1)).ToString().Substring(2);
                        string definition = Quote(name) + " " + type + (type.EndsWith("Char") || type == "Binary" ? "(" + reader.GetInt32(2) + ")" : "");
                        definition += Convert.ToBoolean(reader.GetValue(3)) ? "" : " NOT NULL";
                        string defaultValue = reader.IsDBNull(4) ? "" : reader.GetString(4);
                        // DDL takes no parameters, so the default goes in as a quoted literal.
                        definitions.Add(definition + (defaultValue == "" ? "" : " DEFAULT '" + defaultValue.Replace("'", "''") + "'"));
                        string source = name == newColumn ? oldColumn : name;
                        if (oldColumns.Contains(source))
                        {
                            targets.Add(Quote(name));
                            sources.Add(Quote(source));
                        }
                    }
                }

                Connection.Execute("CREATE TABLE \"~rebuild\" (" + (definitions.Count == 0 ? "\"~\"" : String.Join(", ", definitions)) + ")");
                if (targets.Count > 0)
                {
                    Connection.Execute(String.Format("INSERT INTO \"~rebuild\" ({0}) SELECT {1} FROM {2}", String.Join(", ", targets), String.Join(", ", sources), Quote(oldName)));
                }
                if (oldName != null)
                {
                    Connection.Execute("DROP TABLE " + Quote(oldName));
                }
                Connection.Execute("ALTER TABLE \"~rebuild\" RENAME TO " + Quote(tableName));

                foreach (Index index in new Indexes(this, tableName))
                {
                    List<string> columns = new List<string>();
                    foreach (Column column in index.Columns)
                    {
                        columns.Add(Quote(column.Name));
                    }
                    Connection.Execute(String.Format("CREATE {0}INDEX {1} ON {2} ({3})", index.Unique ? "UNIQUE " : "",
                        Quote(tableName + "|" + index.Name), Quote(tableName), String.Join(", ", columns)));
                    // As in Jet, a primary key column holds no nulls.
                    if (index.PrimaryKey && Convert.ToInt64(Connection.Command(String.Format("SELECT COUNT(*) FROM {0} WHERE {1} IS NULL",
                        Quote(tableName), String.Join(" IS NULL OR ", columns))).ExecuteScalar()) > 0)
                    {
                        throw new InvalidOperationException("A primary key column cannot hold nulls.");
                    }
                }
                transaction.Commit();
            }
        }

        internal void AppendIndexColumn(string table, string index, string column, bool primaryKey, bool unique)
        {
            Alter(table, table, null, null, "INSERT INTO adox_indexes SELECT @p0, @p1, IFNULL(MAX(pos), -1) + 1, @p2, @p3, @p4 FROM adox_indexes WHERE tbl=@p0 AND name=@p1",
                table, index, column, primaryKey, unique);
        }

        internal List<string> ReadColumn(string query, params object[] values)
        {
            List<string> result = new List<string>();
            using (SqliteDataReader reader = Connection.Command(query, values).ExecuteReader())
            {
                while (reader.Read())
                {
                    result.Add(reader.GetString(0));
                }
            }
            return result;
        }
    }

    public class Tables : IEnumerable
    {
        private readonly Catalog catalog;
        private List<Table> items;

        internal Tables(Catalog catalog)
        {
            this.catalog = catalog;
        }

        private List<Table> Items
        {
            get
            {
                if (items == null)
                {
                    Refresh();
                }
                return items;
            }
        }

        /// <summary>Returns null when no table has the name.</summary>
        public Table this[object item]
        {
            // A name that no table has gives null here, as it does in the Columns and Keys
            // indexers, unlike ADOX, whose collections raise an error for an unknown name.
            get { return item is string ? Items.Find(t => t.Name == (string)item) : Items[Convert.ToInt32(item)]; }
        }

        public IEnumerator GetEnumerator()
        {
            return Items.GetEnumerator();
        }

        public void Append(object item)
        {
            Table table = (Table)item;
            // Columns appended to the Table before this call are not written to the file, unlike
            // ADOX, which creates the table with them. Here the table starts with only its
            // placeholder column, and only columns appended after this call reach adox_columns.
            catalog.Alter(null, table.Name, null, null, null);
            table.Catalog = catalog;
            Items.Add(table);
        }

        public void Delete(object item)
        {
            string name = item.ToString();
            catalog.Alter(name, null, null, null, "DELETE FROM adox_columns WHERE tbl=@p0; DELETE FROM adox_indexes WHERE tbl=@p0", name);
            Items.Remove(this[name]);
        }

        public void Refresh()
        {
            items = new List<Table>();
            foreach (string name in catalog.ReadColumn("SELECT name FROM sqlite_master WHERE type='table' ORDER BY name"))
            {
                items.Add(new Table { Name = name, Catalog = catalog });
            }
        }
    }

    public class Table
    {
        private string name;

        public Table()
        {
            Columns = new Columns(this);
        }

        internal Catalog Catalog { get; set; }

        /// <summary>Setting it renames the table in the file once the table is in a catalog.</summary>
        public string Name
        {
            get { return name; }
            set
            {
                if (Catalog != null)
                {
                    Catalog.Alter(name, value, null, null, "UPDATE adox_columns SET tbl=@p1 WHERE tbl=@p0; UPDATE adox_indexes SET tbl=@p1 WHERE tbl=@p0", name, value);
                }
                name = value;
            }
        }

        /// <summary>The catalog's own tables and SQLite's are system tables.</summary>
        public string Type
        {
            get { return TypeOf(name); }
        }

        internal static string TypeOf(string name)
        {
            return name.StartsWith("adox_") || name.StartsWith("sqlite_") ? "SYSTEM TABLE" : "TABLE";
        }

        public Columns Columns { get; private set; }

        public Keys Keys
        {
            get { return new Keys(this); }
        }

        public Indexes Indexes
        {
            get { return Catalog == null ? null : new Indexes(Catalog, name); }
        }
    }

    /// <summary>
    /// The columns of a table, or of a key or an index (then Appended, when set, makes an
    /// appended column part of the key in the file).
    /// </summary>
    public class Columns : IEnumerable
    {
        private readonly Table table;
        private List<Column> items;
        internal Action<Column> Appended;

        internal Columns(Table table)
        {
            this.table = table;
        }

        internal List<Column> Items
        {
            get
            {
                if (items == null)
                {
                    Refresh();
                }
                return items;
            }
        }

        private bool InCatalog
        {
            get { return table != null && table.Catalog != null; }
        }

        public int Count
        {
            get { return Items.Count; }
        }

        /// <summary>Returns null when no column has the name.</summary>
        public Column this[object item]
        {
            get { return item is string ? Items.Find(c => c.Name == (string)item) : Items[Convert.ToInt32(item)]; }
        }

        public IEnumerator GetEnumerator()
        {
            return Items.GetEnumerator();
        }

        public void Append(object item, DataTypeEnum type = DataTypeEnum.adVarWChar, int definedSize = 0)
        {
            List<Column> columns = Items;
            Column column = item as Column ?? new Column { Name = item.ToString() };
            column.Type = type;
            column.DefinedSize = definedSize;
            if (InCatalog)
            {
                table.Catalog.Alter(table.Name, table.Name, null, null,
                    "INSERT INTO adox_columns SELECT @p0, IFNULL(MAX(pos), -1) + 1, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8 FROM adox_columns WHERE tbl=@p0",
                    table.Name, column.Name, (int)type, definedSize, column.Values["Nullable"], column.Values["AutoIncrement"],
                    column.Values["Default"], column.Values["Jet OLEDB:Column Validation Rule"], column.Values["Seed"]);
                column.Table = table;
            }
            else if (Appended != null)
            {
                Appended(column);
            }
            columns.Add(column);
        }

        /// <summary>A deleted column leaves the key and the indexes that held it.</summary>
        public void Delete(object item)
        {
            string name = item.ToString();
            table.Catalog.Alter(table.Name, table.Name, null, null, "DELETE FROM adox_columns WHERE tbl=@p0 AND name=@p1; DELETE FROM adox_indexes WHERE tbl=@p0 AND col=@p1", table.Name, name);
            Items.Remove(this[name]);
        }

        public void Refresh()
        {
            items = new List<Column>();
            if (!InCatalog)
            {
                return;
            }
            using (SqliteDataReader reader = table.Catalog.Connection.Command(
                "SELECT name, type, size, nullable, autoinc, def, rule, seed FROM adox_columns WHERE tbl=@p0 ORDER BY pos", table.Name).ExecuteReader())
            {
                while (reader.Read())
                {
                    Column column = new Column { Name = reader.GetString(0), Type = (DataTypeEnum)reader.GetInt32(1), DefinedSize = reader.GetInt32(2), ParentCatalog = table.Catalog };
                    column.Values["Nullable"] = Convert.ToBoolean(reader.GetValue(3));
                    column.Values["AutoIncrement"] = Convert.ToBoolean(reader.GetValue(4));
                    column.Values["Default"] = reader.IsDBNull(5) ? null : reader.GetValue(5);
                    column.Values["Jet OLEDB:Column Validation Rule"] = reader.IsDBNull(6) ? null : reader.GetValue(6);
                    column.Values["Seed"] = reader.IsDBNull(7) ? null : reader.GetValue(7);
                    column.Table = table;
                    items.Add(column);
                }
            }
        }
    }

    public class Column
    {
        private static readonly Dictionary<string, string> Fields = new Dictionary<string, string>
        {
            { "Nullable", "nullable" }, { "AutoIncrement", "autoinc" }, { "Default", "def" },
            { "Jet OLEDB:Column Validation Rule", "rule" }, { "Seed", "seed" }
        };

        private string name;
        internal Table Table;
        internal readonly Dictionary<string, object> Values = new Dictionary<string, object>
        {
            { "Nullable", true }, { "AutoIncrement", false }, { "Default", null },
            { "Jet OLEDB:Column Validation Rule", null }, { "Seed", null }
        };

        public Column()
        {
            Type = DataTypeEnum.adVarWChar;
            Properties = new Properties(this);
        }

        /// <summary>Setting it renames the column in the file once the column is in a table.</summary>
        public string Name
        {
            get { return name; }
            set
            {
                if (Table != null)
                {
                    Table.Catalog.Alter(Table.Name, Table.Name, name, value,
                        "UPDATE adox_columns SET name=@p2 WHERE tbl=@p0 AND name=@p1; UPDATE adox_indexes SET col=@p2 WHERE tbl=@p0 AND col=@p1", Table.Name, name, value);
                }
                name = value;
            }
        }

        /// <summary>
        /// Only stored. The Properties here work whether or not it is set, while ADOX needs
        /// ParentCatalog set on a new column before provider properties such as AutoIncrement can
        /// be used.
        /// </summary>
        public object ParentCatalog { get; set; }

        public DataTypeEnum Type { get; set; }

        public int DefinedSize { get; set; }

        public Properties Properties { get; private set; }

        internal void SetProperty(string property, object value)
        {
            if (Table != null)
            {
                Table.Catalog.Alter(Table.Name, Table.Name, null, null,
                    "UPDATE adox_columns SET " + Fields[property] + "=@p2 WHERE tbl=@p0 AND name=@p1", Table.Name, name, value);
            }
            Values[property] = value;
        }
    }

    public class Properties
    {
        private readonly Column column;

        internal Properties(Column column)
        {
            this.column = column;
        }

        public Property this[object name]
        {
            get { return new Property(column, name.ToString()); }
        }
    }

    public class Property
    {
        private readonly Column column;
        private readonly string name;

        internal Property(Column column, string name)
        {
            this.column = column;
            this.name = name;
        }

        public object Value
        {
            get { return column.Values[name]; }
            set { column.SetProperty(name, value); }
        }
    }

    public class Keys : IEnumerable
    {
        private readonly Table table;
        private readonly List<Key> items = new List<Key>();

        internal Keys(Table table)
        {
            this.table = table;
            if (table.Catalog == null)
            {
                return;
            }
            // Only primary keys are listed here, while ADOX lists unique and foreign keys as well.
            foreach (Index index in table.Indexes)
            {
                if (index.PrimaryKey)
                {
                    items.Add(NewKey(index.Name, index.Columns.Items));
                }
            }
        }

        private Key NewKey(string name, List<Column> columns)
        {
            Key key = new Key { Name = name, Type = KeyTypeEnum.adKeyPrimary };
            key.Columns.Items.AddRange(columns);
            key.Columns.Appended = column => table.Catalog.AppendIndexColumn(table.Name, name, column.Name, true, true);
            return key;
        }

        public int Count
        {
            get { return items.Count; }
        }

        /// <summary>Returns null when no key has the name.</summary>
        public Key this[object item]
        {
            get { return item is string ? items.Find(k => k.Name == (string)item) : items[Convert.ToInt32(item)]; }
        }

        public IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }

        public void Append(object key, KeyTypeEnum type, object column, string relatedTable, string relatedColumn)
        {
            // Type, relatedTable and relatedColumn are ignored, so every appended key becomes a
            // unique primary key on the one named column, while ADOX makes a foreign key when
            // given adKeyForeign and a related table.
            Key newKey = NewKey(key.ToString(), new List<Column>());
            newKey.Columns.Append(column.ToString());
            items.Add(newKey);
        }

        public void Delete(object key)
        {
            table.Catalog.Alter(table.Name, table.Name, null, null, "DELETE FROM adox_indexes WHERE tbl=@p0 AND name=@p1", table.Name, key.ToString());
            items.Remove(this[key.ToString()]);
        }

        /// <summary>
        /// Does nothing in this stub, unlike ADOX, which re-reads the keys from the provider;
        /// Table.Keys builds a new list on each call instead.
        /// </summary>
        public void Refresh()
        {
        }
    }

    public class Key
    {
        public Key()
        {
            Columns = new Columns(null);
        }

        public string Name { get; set; }

        public KeyTypeEnum Type { get; set; }

        public Columns Columns { get; private set; }
    }

    /// <summary>A table's indexes, its primary key among them, as Jet lists them.</summary>
    public class Indexes : IEnumerable
    {
        private readonly Catalog catalog;
        private readonly string tableName;
        private readonly List<Index> items = new List<Index>();

        internal Indexes(Catalog catalog, string tableName)
        {
            this.catalog = catalog;
            this.tableName = tableName;
            using (SqliteDataReader reader = catalog.Connection.Command("SELECT name, col, pk, uniq FROM adox_indexes WHERE tbl=@p0 ORDER BY name, pos", tableName).ExecuteReader())
            {
                while (reader.Read())
                {
                    if (items.Count == 0 || items[items.Count - 1].Name != reader.GetString(0))
                    {
                        items.Add(new Index { Name = reader.GetString(0), PrimaryKey = Convert.ToBoolean(reader.GetValue(2)), Unique = Convert.ToBoolean(reader.GetValue(3)) });
                    }
                    items[items.Count - 1].Columns.Items.Add(new Column { Name = reader.GetString(1) });
                }
            }
        }

        public IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }

        /// <summary>
        /// The columns argument is ignored, and only the columns already in the Index's own Columns
        /// are stored, while ADOX also takes the column name from this argument.
        /// </summary>
        public void Append(object item, object columns)
        {
            Index index = (Index)item;
            foreach (Column column in index.Columns)
            {
                catalog.AppendIndexColumn(tableName, index.Name, column.Name, index.PrimaryKey, index.Unique);
            }
            items.Add(index);
        }

        public void Delete(object item)
        {
            catalog.Alter(tableName, tableName, null, null, "DELETE FROM adox_indexes WHERE tbl=@p0 AND name=@p1", tableName, item.ToString());
        }
    }

    public class Index
    {
        public Index()
        {
            Columns = new Columns(null);
        }

        public string Name { get; set; }

        public Columns Columns { get; private set; }

        /// <summary>
        /// Kept but never written to the file, so it has no effect here, unlike ADOX, where
        /// adIndexNullsIgnore leaves entries with null keys out of the index.
        /// </summary>
        public AllowNullsEnum IndexNulls { get; set; }

        public bool PrimaryKey { get; set; }

        public bool Unique { get; set; }
    }

    public class Views : IEnumerable
    {
        private readonly Catalog catalog;
        private List<View> items;

        internal Views(Catalog catalog)
        {
            this.catalog = catalog;
        }

        public IEnumerator GetEnumerator()
        {
            if (items == null)
            {
                Refresh();
            }
            return items.GetEnumerator();
        }

        public void Append(string name, object command)
        {
            catalog.Connection.Execute(View.Create(name, command));
            Refresh();
        }

        public void Delete(object name)
        {
            catalog.Connection.Execute("DROP VIEW " + Catalog.Quote(name.ToString()));
            Refresh();
        }

        public void Refresh()
        {
            items = new List<View>();
            foreach (string name in catalog.ReadColumn("SELECT name FROM sqlite_master WHERE type='view' ORDER BY name"))
            {
                items.Add(new View { Name = name, catalog = catalog });
            }
        }
    }

    public class View
    {
        internal Catalog catalog;

        public string Name { get; internal set; }

        internal static string Create(string name, object command)
        {
            return "CREATE VIEW " + Catalog.Quote(name) + " AS " + ((ADODB.Command)command).CommandText;
        }

        /// <summary>An ADODB.Command holding the view's SQL; setting it gives the view new SQL.</summary>
        public object Command
        {
            get
            {
                string sql = catalog.ReadColumn("SELECT sql FROM sqlite_master WHERE type='view' AND name=@p0", Name)[0];
                return new ADODB.Command { CommandText = sql.Substring(Create(Name, new ADODB.Command { CommandText = "" }).Length) };
            }
            set
            {
                using (SqliteTransaction transaction = catalog.Connection.Db.BeginTransaction())
                {
                    catalog.Connection.Execute("DROP VIEW " + Catalog.Quote(Name));
                    catalog.Connection.Execute(Create(Name, value));
                    transaction.Commit();
                }
            }
        }
    }
}
