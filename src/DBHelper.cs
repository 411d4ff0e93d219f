/*
 * Builds, opens and restructures Access database files through ADOX catalogs over ADODB
 * connections, and reads schema details through separate OleDb connections. Every connection
 * string comes from GetConnectionString, so creating, opening and probing a file all pick the same
 * engine from its extension. A column is changed by copying: ChangeColumnInCopy fills a temporary
 * table (a free name comes from GenerateTempTableName) with the altered column, the primary key,
 * the other indexes and all rows, and ReplaceTable can then drop the original and give the copy
 * its name. The column order for the copy comes from GetTableColumnsSorted, and the file path is
 * read back out of the catalog's connection string by GetCurrentDbPath.
 */
using ADOX;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace AccessDBGenerator
{
    public static class DBHelper
    {
        /// <summary>
        /// Opens an ADODB connection to an existing file and binds it to a new catalog; the
        /// connection stays open behind the catalog, where GetCurrentDbPath and ChangeColumnInCopy
        /// later find it through ActiveConnection.
        /// </summary>
        public static ADOX.Catalog ConnectToMDB(String filePath)
        {
            ADODB.Connection connection = new ADODB.Connection();

            connection.Open(GetConnectionString(filePath), null, null, 0);

            // Catalog
            ADOX.Catalog aCatalog = new ADOX.Catalog();

            // Binding the connection is what lets the catalog read and change the schema, and
            // ChangeColumnInCopy casts this same object back to ADODB.Connection to run SQL.
            aCatalog.ActiveConnection = connection;

            return aCatalog;
        }

        /// <summary>
        /// Only a ".accdb" extension, in any case, selects ACE; every other path opens with Jet 4.0
        /// as engine type 5.
        /// </summary>
        public static String GetConnectionString(String filePath)
        {
            String connString;
            // A path with no extension gives an empty string, so it falls to Jet: "data.ACCDB"
            // selects ACE, while "data.mdb" and "data" both select Jet. Both strings end the path
            // with ";", which GetCurrentDbPath needs to find where the path stops.
            String extension = System.IO.Path.GetExtension(filePath);
            if (extension.Equals(".accdb", StringComparison.OrdinalIgnoreCase))
            {
                String fileConString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source={0};";
                connString = string.Format(fileConString, filePath);
            }
            else
            {
                String fileConString = "Provider=Microsoft.Jet.OLEDB.4.0; Data Source={0};Jet OLEDB:Engine Type=5";
                connString = String.Format(fileConString, filePath);
            }

            return connString;
        }

        /// <summary>
        /// Catalog.Create makes a new file at the path, with the engine GetConnectionString picks,
        /// and connects the returned catalog to it.
        /// </summary>
        public static ADOX.Catalog CreateMDB(String filePath)
        {
            String connString = GetConnectionString(filePath);

            // Catalog
            ADOX.Catalog aCatalog = new ADOX.Catalog();
            aCatalog.Create(connString);

            return aCatalog;
        }

        /// <summary>
        /// Tests that the file can be opened by opening and closing a connection; it returns the
        /// error text, or an empty string on success. The connection handed back is closed, so
        /// callers must open it again.
        /// </summary>
        public static String CreateOleDbConnection(String filePath, out OleDbConnection connection)
        {
            // Assigned first so the out parameter holds an object even when building the
            // connection from the string throws.
            connection = new OleDbConnection();

            try
            {
                connection = new OleDbConnection(GetConnectionString(filePath));
                connection.Open();
                connection.Close();
            }
            catch (Exception ex)
            {
                return ex.Message;
            }

            return String.Empty;
        }

        /// <summary>
        /// Creates an empty table named tempTableName, rebuilds each column of currentTable in its
        /// original order (the one named colName takes the new name, type, size, nullability and
        /// auto-increment), then the first primary key, the other indexes, and finally copies every
        /// row. On any failure it shows a message over sender, deletes the copy and returns false,
        /// so currentTable itself is never changed here.
        /// </summary>
        public static Boolean ChangeColumnInCopy(
            Form sender,
            Catalog currentCatalog,
            ADOX.Table currentTable,
            String tempTableName,
            String colName,
            String colNewName,
            int size,
            DataTypeEnum dataType,
            Boolean isnullable,
            Boolean autoIncrement)
        {
            ADOX.Table copyTable = new ADOX.Table();
            copyTable.Name = tempTableName.Trim();

            try
            {
                // Appending the empty table creates it in the file at once; if this fails no copy
                // exists yet, so there is nothing to delete.
                currentCatalog.Tables.Append(copyTable);
            }
            catch (Exception ex)
            {
                MessageBox.Show(sender, "Table copy failed.\r\n" + ex.Message, "Table Copy", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            try
            {
                String dbPath = GetCurrentDbPath(currentCatalog);
                String exceptionMsg = String.Empty;
                // A null list means the schema read failed; a table name that is not found gives
                // an empty list instead.
                List<String> fieldsSorted = GetTableColumnsSorted(dbPath, currentTable.Name, out exceptionMsg);
                if (fieldsSorted == null)
                {
                    MessageBox.Show(sender, "Table copy failed.\r\n" + exceptionMsg, "Table Copy", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Removes the empty copy so a failed attempt leaves no temporary table behind.
                    currentCatalog.Tables.Delete(copyTable.Name);
                    return false;
                }

                foreach (String field in fieldsSorted)
                {
                    ADOX.Column currentColumn = currentTable.Columns[field];
                    ADOX.Column newColumn = new ADOX.Column();

                    // Only the column whose name equals colName takes the new settings; each other
                    // column keeps its own name, type, size, nullability and auto-increment.
                    if (!String.IsNullOrEmpty(colName) && field != colName)
                    {
                        newColumn.Name = currentColumn.Name;
                    }
                    else
                    {
                        newColumn.Name = colNewName;
                    }

                    // ADOX lets a new column's provider properties, such as AutoIncrement and
                    // Nullable, be used only once the column is tied to a catalog, so this comes
                    // before the properties are set.
                    newColumn.ParentCatalog = currentCatalog;

                    if (!String.IsNullOrEmpty(colName) && field != colName)
                    {
                        newColumn.Type = currentColumn.Type;
                    }
                    else
                    {
                        newColumn.Type = dataType;
                    }

                    if (!String.IsNullOrEmpty(colName) && field != colName)
                    {
                        newColumn.Properties["AutoIncrement"].Value = currentColumn.Properties["AutoIncrement"].Value;
                    }
                    else
                    {
                        newColumn.Properties["AutoIncrement"].Value = autoIncrement;
                    }

                    // The default and validation rule always come from the original column, so the
                    // changed column keeps them as well; an empty validation rule is turned into
                    // null.
                    object defVal = currentColumn.Properties["Default"].Value;
                    object validationRule = currentColumn.Properties["Jet OLEDB:Column Validation Rule"].Value;
                    if (validationRule != null && String.IsNullOrEmpty(validationRule.ToString()))
                    {
                        validationRule = null;
                    }

                    if (!String.IsNullOrEmpty(colName) && field != colName)
                    {
                        newColumn.DefinedSize = currentColumn.DefinedSize;
                    }
                    else
                    {
                        newColumn.DefinedSize = size;
                    }

                    if (!String.IsNullOrEmpty(colName) && field != colName)
                    {
                        newColumn.Properties["Nullable"].Value = currentColumn.Properties["Nullable"].Value;
                    }
                    else
                    {
                        newColumn.Properties["Nullable"].Value = isnullable;
                    }

                    copyTable.Columns.Append(newColumn, newColumn.Type, newColumn.DefinedSize);
                    newColumn.Properties["Default"].Value = defVal;
                    newColumn.Properties["Jet OLEDB:Column Validation Rule"].Value = validationRule;
                }

                //keys
                foreach (Key curKey in currentTable.Keys)
                {
                    if (curKey.Type == KeyTypeEnum.adKeyPrimary)
                    {
                        if (curKey.Columns.Count > 0)
                        {
                            // The key is made with its first column and the others are appended to
                            // it, so a composite key stays composite; the loop stops at the first
                            // primary key found.
                            copyTable.Keys.Append(curKey.Name, KeyTypeEnum.adKeyPrimary, curKey.Columns[0].Name, "", "");
                            for (int k = 1; k < curKey.Columns.Count; k++)
                            {
                                copyTable.Keys[curKey.Name].Columns.Append(curKey.Columns[k].Name, copyTable.Columns[curKey.Columns[k].Name].Type, copyTable.Columns[curKey.Columns[k].Name].DefinedSize);
                            }
                        }
                        break;
                    }
                }

                //indexes
                foreach (ADOX.Index index in currentTable.Indexes)
                {
                    // The primary key index is skipped because the key appended above already
                    // makes it.
                    if (!index.PrimaryKey)
                    {
                        ADOX.Index copyIndex = new ADOX.Index();
                        foreach (ADOX.Column column in index.Columns)
                        {
                            // Type and size are read from the copy, so an index on the changed
                            // column uses its new type and size.
                            copyIndex.Columns.Append(column.Name, copyTable.Columns[column.Name].Type, copyTable.Columns[column.Name].DefinedSize);
                            copyIndex.IndexNulls = AllowNullsEnum.adIndexNullsIgnore;
                            // A one-column index is named after its column plus "_IDX", as the
                            // designer names and finds indexes; one of several columns keeps its
                            // own name, so two indexes ending on one column do not clash. Each
                            // keeps its uniqueness and ignores nulls, whatever the original did.
                            copyIndex.Name = index.Columns.Count > 1 ? index.Name : column.Name + "_IDX";
                            copyIndex.PrimaryKey = false;
                            copyIndex.Unique = index.Unique;
                        }
                        copyTable.Indexes.Append(copyIndex, null);
                    }
                }

                //copy the data from the original to the copy
                StringBuilder copyColNamesString = new StringBuilder();
                Boolean isFirst = true;
                // The names come from the copy's columns in the order they were appended, which is
                // the order of fieldsSorted; columns A and B give "[A],[B]".
                foreach (ADOX.Column col in copyTable.Columns)
                {
                    if (!isFirst)
                    {
                        copyColNamesString.Append(',');
                    }
                    else
                    {
                        isFirst = false;
                    }
                    copyColNamesString.Append(String.Format("[{0}]", col.Name));
                }
                // The SELECT reads the original names, in the same order, so a renamed column takes
                // its values from the column it replaces.
                String commandString = String.Format(
                    "INSERT INTO [{0}] ({1}) SELECT {2} FROM [{3}]",
                    tempTableName,
                    copyColNamesString.ToString(),
                    "[" + String.Join("],[", fieldsSorted) + "]",
                    currentTable.Name
                );
                ADODB.Connection cnn = (ADODB.Connection)currentCatalog.ActiveConnection;

                Object oFalse = new Object();
                // The insert runs on the catalog's own connection; the affected-row count written
                // to oFalse is not used.
                cnn.Execute(commandString, out oFalse, 0);
            }
            catch (Exception ex)
            {
                MessageBox.Show(sender, "Table copying failed.\r\n" + ex.Message, "Table Copy", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Any failure after the copy exists drops it again, leaving the file as it was
                // apart from rows never committed to the original.
                currentCatalog.Tables.Delete(copyTable.Name);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Opens its own OleDb connection on the path, finds the table among entries of type
        /// "TABLE" by exact, case-sensitive name, and lists its column names sorted by
        /// ORDINAL_POSITION. It returns null with the error text on failure, and an empty list when
        /// no table matches.
        /// </summary>
        public static List<String> GetTableColumnsSorted(String dbPath, String tableName, out String exceptionMessage)
        {
            List<String> tblColumns = new List<string>();

            OleDbConnection conn = null;
            try
            {
                String errorMsg = CreateOleDbConnection(dbPath, out conn);
                if (!String.IsNullOrEmpty(errorMsg))
                {
                    throw new Exception(errorMsg);
                }
                conn.Open();
                // The restrictions are catalog, schema, table name and table type, so only entries
                // of type "TABLE" are returned; item 2 of each row is the table name.
                DataTable tablesSchema = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new Object[] { null, null, null, "TABLE" });
                for (int c = 0; c < tablesSchema.Rows.Count; c++)
                {
                    String actualTblName = tablesSchema.Rows[c].ItemArray[2].ToString();
                    if (actualTblName.Equals(tableName))
                    {
                        // Restricting on the third entry, the table name, returns only this
                        // table's columns; item 3 of each row is the column name.
                        DataTable columnsSchema = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Columns, new Object[] { null, null, actualTblName, null });
                        DataView view = new DataView(columnsSchema);
                        view.Sort = "ORDINAL_POSITION";
                        for (int i = 0; i < view.Count; i++)
                        {
                            DataRowView drv = view[i];
                            tblColumns.Add(drv.Row.ItemArray[3].ToString());
                        }
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                exceptionMessage = ex.Message;
                return null;
            }
            finally
            {
                // Closes the connection on the success and failure paths alike, since
                // CreateOleDbConnection hands it back closed and it was opened again above.
                if (conn != null)
                {
                    conn.Close();
                }
            }

            exceptionMessage = String.Empty;
            return tblColumns;
        }

        /// <summary>
        /// Takes the text between "Data Source=" and the next ";" in the connection string:
        /// "Provider=X;Data Source=C:\db\a.mdb;Jet OLEDB:Engine Type=5" gives "C:\db\a.mdb".
        /// </summary>
        public static String GetCurrentDbPath(Catalog catalog)
        {
            ADODB.Connection cnn = (ADODB.Connection)catalog.ActiveConnection;

            String connection = cnn.ConnectionString;
            String fromString = "Data Source=";
            int startIndex = connection.IndexOf(fromString);
            startIndex += fromString.Length;
            int endIndex = connection.IndexOf(";", startIndex);

            return connection.Substring(startIndex, endIndex - startIndex);

        }

        /// <summary>
        /// Tries prefix plus "Temp0", then "Temp1", "Temp2" and so on until TableExists finds no
        /// such table: with prefix "Orders" and "OrdersTemp0" taken, it returns "OrdersTemp1".
        /// Cutting at the last "Temp" drops only the old number, so a prefix that itself contains
        /// "Temp" stays whole.
        /// </summary>
        public static String GenerateTempTableName(Catalog currentCatalog, String prefix)
        {
            String appizer = prefix + "Temp0";
            int i = 1;
            while (TableExists(currentCatalog, appizer))
            {
                appizer = String.Format("{0}Temp{1}", appizer.Substring(0, appizer.LastIndexOf("Temp")), i++);
            }

            return appizer;
        }

        /// <summary>
        /// The original is deleted first so its name is free for the rename; the ref parameter is
        /// then pointed at the renamed table, since the old Table object describes a table that no
        /// longer exists.
        /// </summary>
        public static void ReplaceTable(Catalog currentCatalog, ref ADOX.Table currentTable, String newTblName)
        {
            String tempTableName = currentTable.Name;
            currentCatalog.Tables.Delete(tempTableName);
            currentCatalog.Tables[newTblName].Name = tempTableName;
            currentTable = currentCatalog.Tables[tempTableName];
        }

        /// <summary>
        /// Compares names case-sensitively against every table entry the catalog lists, so "orders"
        /// does not match "Orders".
        /// </summary>
        public static Boolean TableExists(Catalog catalog, String name)
        {
            foreach (ADOX.Table cur in catalog.Tables)
            {
                if (cur.Name.Equals(name))
                {
                    return true;
                }
            }

            return false;
        }


    }
}
