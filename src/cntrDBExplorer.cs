/*
 * Shows an Access database catalog, reached through ADOX, as a tree of tables with their columns
 * and a list of views, and lets the user create, edit, rename, copy and delete them from per-node
 * context menus. The catalog comes in through CurrentCatalog, and LoadData rebuilds the tree from
 * it on load and after most changes. A mouse click on a node stores that node and its table,
 * column or view in fields that the menu handlers then read, so each handler acts on the node
 * clicked last. Table edits work on a copy made by CopyCurrentTable under a generated temporary
 * name, and the copy replaces the original only when the designer dialog returns OK.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ADOX;
using System.Data.OleDb;
using ADODB;

namespace AccessDBGenerator
{
    public partial class cntrDBExplorer : UserControl
    {
        ADOX.Catalog currentCatalog = null;

        /// <summary>
        /// Must be assigned before the control loads, because the Load handler lists its tables and
        /// views straight away.
        /// </summary>
        public ADOX.Catalog CurrentCatalog
        {
            get { return currentCatalog; }
            set { currentCatalog = value; }
        }

        /// <summary>
        /// Set by treeViewDbExplorer_NodeMouseClick from the clicked node's Tag. A click on a view
        /// leaves currentTable and currentColumn as they were.
        /// </summary>
        private ADOX.Table currentTable = null;
        private ADOX.Column currentColumn = null;
        private ADOX.View currentView = null;

        /// <summary>
        /// The node clicked last. The delete handlers remove it directly, so the tree need not be
        /// rebuilt.
        /// </summary>
        private TreeNode currentNode = null;

        private enum TagValue
        {
            Table,
            View,
            Column
        }

        public cntrDBExplorer()
        {
            InitializeComponent();
        }

        private void cntrDBExplorer_Load(object sender, EventArgs e)
        {
            LoadData();
        }

        #region Private Methods

        /// <summary>
        /// Rebuilds both branches from scratch. Child nodes are cleared first, so calling it again
        /// never duplicates entries. Each node's Tag holds the ADOX object it shows, and the click,
        /// select and drag handlers test that Tag.
        /// </summary>
        internal void LoadData()
        {
            /////////////////// System Tables Listing

            TreeNode tnTables = treeViewDbExplorer.Nodes["nodeTables"];
            tnTables.ContextMenuStrip = contextMenuStripNewTable;

            tnTables.Nodes.Clear();

            // Re-reads the table list so that tables added, renamed or deleted since the last
            // listing are shown correctly.
            currentCatalog.Tables.Refresh();

            foreach (ADOX.Table tblCurrent in currentCatalog.Tables)
            {
                // Only entries whose type is TABLE are listed. Other catalog table types, such as
                // system tables, are skipped.
                if (!tblCurrent.Type.Equals("TABLE"))
                    continue;

                TreeNode tnTableCurrent = new TreeNode(tblCurrent.Name);
                tnTableCurrent.Tag = tblCurrent;
                tnTableCurrent.ContextMenuStrip = contextMenuStripNewColumn;

                foreach (ADOX.Column colCurrent in tblCurrent.Columns)
                {
                    // The label strips "ad" from the type's enum name, so a column Qty of type
                    // adInteger reads "Qty (Integer)".
                    TreeNode tnColumnCurrent = new TreeNode(colCurrent.Name + " (" + colCurrent.Type.ToString().Replace("ad", string.Empty) + ")");
                    tnColumnCurrent.Tag = colCurrent;
                    // A column named autoPK gets no edit menu, so it cannot be edited or deleted
                    // from the tree.
                    if (colCurrent.Name != "autoPK") 
                    tnColumnCurrent.ContextMenuStrip = contextMenuStripEditColumn;
                    tnTableCurrent.Nodes.Add(tnColumnCurrent);
                }

                tnTables.Nodes.Add(tnTableCurrent);
            }

            /////////////////// Views Listing

            TreeNode tnViews = treeViewDbExplorer.Nodes["nodeViews"];
            tnViews.ContextMenuStrip = contextMenuStripNewView;

            tnViews.Nodes.Clear();

            foreach (ADOX.View viewCurrent in currentCatalog.Views)
            {
                TreeNode tnViewCurrent = new TreeNode(viewCurrent.Name);
                tnViewCurrent.Tag = viewCurrent;
                tnViewCurrent.ContextMenuStrip = contextMenuStripEditView;
                tnViews.Nodes.Add(tnViewCurrent);
            }
        }

        /// <summary>
        /// Fills the properties box only when the user makes the selection by mouse or keyboard. A
        /// view shows the SQL text of its ADODB command. Any other node, and any selection made in
        /// code, empties the box.
        /// </summary>
        private void treeViewDbExplorer_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Action == TreeViewAction.ByKeyboard || e.Action == TreeViewAction.ByMouse)
            {
                if (e.Node.Tag != null)
                {
                    if (e.Node.Tag is ADOX.View)
                        txtProperties.Text = ((ADODB.Command)((ADOX.View)e.Node.Tag).Command).CommandText;
                    else
                        txtProperties.Text = string.Empty;
                }
                else
                {
                    txtProperties.Text = string.Empty;
                }
            }
            else
            {
                txtProperties.Text = String.Empty;
            }
        }

        /// <summary>
        /// Opens the view dialog in create mode and reloads the tree only on OK. The form is
        /// disposed either way.
        /// </summary>
        private void newViewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmCreateView frm = new frmCreateView();
            frm.ViewGenerationMode = frmMain.GenerationMode.Create;
            frm.CurrentCatalog = currentCatalog;

            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                LoadData();
            }
            frm.Dispose();
        }

        /// <summary>
        /// Hands the clicked column to the column dialog in edit mode and reloads the tree on OK.
        /// </summary>
        private void editColumnToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmEditColumn frm = new frmEditColumn();
            frm.CurrentCatalog = currentCatalog;
            frm.ColumnGenerationMode = frmMain.GenerationMode.Edit;
            frm.EditColumn = currentColumn;

            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                LoadData();
            }
            frm.Dispose();
        }

        /// <summary>
        /// The new table is appended to the catalog under a free temporary name before the designer
        /// opens, because the designer is given the catalog's own table object. With an empty
        /// prefix the name is Temp0, or Temp1, Temp2 and so on if those are taken. OK renames the
        /// table to the name entered in the designer, and Cancel deletes it. If the append fails,
        /// the error is shown and the method stops.
        /// </summary>
        private void addNewTableToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (frmDesignTable frm = new frmDesignTable(frmMain.GenerationMode.Create))
            {
                string tableName = GenerateTempTableName("").Trim();

                ADOX.Table tbl = new ADOX.Table() as ADOX.Table;
                tbl.Name = tableName;

                try
                {
                    currentCatalog.Tables.Append(tbl);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, "Table creation failed.\r\n" + ex.Message, "Table Create", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                frm.TableName = "";
                frm.CurrentCatalog = currentCatalog;
                frm.CurrentTable = currentCatalog.Tables[tableName];

                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    currentCatalog.Tables[tableName].Name = frm.TableName;
                }
                else
                {
                    currentCatalog.Tables.Delete(tableName);
                }

                LoadData();
            }
        }

        /// <summary>
        /// The designer edits a copy named after the original plus a Temp suffix, so the original
        /// table stays untouched until OK. On OK ReplaceTable swaps the copy in; on Cancel the copy
        /// is deleted. If the copy cannot be made, CopyCurrentTable has already reported it and
        /// nothing else happens.
        /// </summary>
        private void editTableToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (frmDesignTable frm = new frmDesignTable(frmMain.GenerationMode.Edit))
            {
                string tempTblName = GenerateTempTableName(currentTable.Name);
                if (CopyCurrentTable(tempTblName))
                {
                    frm.TableName = tempTblName;
                    frm.CurrentCatalog = currentCatalog;
                    frm.CurrentTable = currentCatalog.Tables[tempTblName];

                    if (frm.ShowDialog(this) == DialogResult.OK)
                    {
                        ReplaceTable(currentTable.Name, tempTblName);
                    }
                    else
                    {
                        currentCatalog.Tables.Delete(tempTblName);
                    }

                    LoadData();
                }
            }
        }

        /// <summary>
        /// The dialog receives only the table's name and the catalog, not a column.
        /// </summary>
        private void addNewColumnToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmEditColumn frm = new frmEditColumn();
            frm.TableName = currentTable.Name;
            frm.CurrentCatalog = currentCatalog;
            frm.ColumnGenerationMode = frmMain.GenerationMode.Create;

            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                LoadData();
            }
            frm.Dispose();
        }

        /// <summary>
        /// The view dialog opens modeless, so the tree is not reloaded here after the view is
        /// changed.
        /// </summary>
        private void editViewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmCreateView frm = new frmCreateView();
            frm.ViewGenerationMode = frmMain.GenerationMode.Edit;
            frm.CurrentView = currentView;
            frm.CurrentCatalog = currentCatalog;

            frm.Show(this);
        }

        /// <summary>
        /// After the user confirms, the column is dropped from currentTable and only its node is
        /// removed, with no full reload.
        /// </summary>
        private void deleteColumnToolStripMenuItem_Click(object sender, EventArgs e)
        {

            if (MessageBox.Show(this, "Are you sure you want to delete " + currentColumn.Name + " column?", "delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                currentTable.Columns.Delete(currentColumn.Name);
                currentTable.Columns.Refresh();
                currentNode.Remove();
            }
        }

        /// <summary>
        /// Runs on any mouse click on a node and records the state that the context-menu handlers
        /// use. The Tag type decides which fields change. A column click also takes its table from
        /// the parent node's Tag.
        /// </summary>
        private void treeViewDbExplorer_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            currentNode = e.Node;
            if (e.Node.Tag == null)
            {
                currentColumn = null;
                currentTable = null;
            }
            else if (e.Node.Tag is ADOX.Column)
            {
                currentColumn = e.Node.Tag as ADOX.Column;
                currentTable = e.Node.Parent.Tag as ADOX.Table;
            }
            else if (e.Node.Tag is ADOX.Table)
            {
                currentColumn = null;
                currentTable = e.Node.Tag as ADOX.Table;
            }
            else if (e.Node.Tag is ADOX.View)
            {
                currentView = e.Node.Tag as ADOX.View;
            }

        }

        /// <summary>
        /// Deletes the table from the catalog, refreshes the collection and removes just the
        /// clicked node.
        /// </summary>
        private void deleteTableToolStripMenuItem_Click(object sender, EventArgs e)
        {

            if (MessageBox.Show(this, "Are you sure you want to delete " + currentTable.Name + " table?", "delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                currentCatalog.Tables.Delete(currentTable.Name);
                currentCatalog.Tables.Refresh();
                currentNode.Remove();
            }
        }

        /// <summary>
        /// A view's data is shown by passing the view's name as TableName to the same data form
        /// that the table menu uses.
        /// </summary>
        private void showDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmShowData frm = new frmShowData();
            frm.CurrentCatalog = currentCatalog;
            frm.TableName = currentView.Name;

            frm.Show(this);
        }

        private void showTableDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmShowData frm = new frmShowData();
            frm.CurrentCatalog = currentCatalog;
            frm.TableName = currentTable.Name;

            frm.Show(this);
        }

        private void treeViewDbExplorer_MouseDown(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Only nodes tagged with a table, column or view can be dragged, and the dragged data is
        /// the node's text as a string. For a column, that text includes the type suffix added by
        /// LoadData, such as "Qty (Integer)".
        /// </summary>
        private void treeViewDbExplorer_ItemDrag(object sender, ItemDragEventArgs e)
        {
            if (!(e.Item is TreeNode)) return;
            TreeNode node = (TreeNode)e.Item;

            if (node.Tag is ADOX.Column
              || node.Tag is ADOX.Table
              || node.Tag is ADOX.View)
            {
                treeViewDbExplorer.DoDragDrop(node.Text, DragDropEffects.Copy);
            }
        }

        #region Support Methods

        /// <summary>
        /// Deletes the original first and then renames the copy to the freed name, because the
        /// rename needs that name to be free.
        /// </summary>
        private void ReplaceTable(string oldTblName, string newTblName)
        {
            currentCatalog.Tables.Delete(oldTblName);

            currentCatalog.Tables[newTblName].Name = oldTblName;
        }

        /// <summary>
        /// Starts from prefix plus "Temp0" and counts up until no table in the catalog has the
        /// name. For example, prefix "Orders" gives OrdersTemp0, then OrdersTemp1 if that is taken.
        /// </summary>
        private string GenerateTempTableName(string prefix)
        {
            string tempTableName = prefix + "Temp0";
            int iteration = 1;

            while (TableExists(tempTableName))
            {
                // Cutting at the last "Temp" keeps the prefix intact even when the prefix itself
                // contains "Temp". For example, "OrdersTemp0" gives "Orders" plus "Temp1".
                tempTableName = String.Format("{0}Temp{1}", tempTableName.Substring(0, tempTableName.LastIndexOf("Temp")), iteration++);
            }

            return tempTableName;
        }

        #endregion

        /// <summary>
        /// The new name is trimmed. A blank name does nothing, and a name any catalog table already
        /// uses shows an error. A valid name is set on the ADOX table, and the tree is reloaded.
        /// </summary>
        private void renameTableToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            frmNewName frm = new frmNewName();

            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                if (frm.NewName.Trim() != string.Empty)
                {
                    if (!TableExists(frm.NewName.Trim()))
                    {
                        currentTable.Name = frm.NewName.Trim();
                        LoadData();
                    }
                    else
                    {
                        MessageBox.Show(this, String.Format("Table with this name '{0}' already exists!", frm.NewName.Trim()), "Rename Table", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            frm.Dispose();
        }

        /// <summary>
        /// Same checks as rename. The copy gets the schema and rows of currentTable, and the tree
        /// is reloaded even if CopyCurrentTable reports a failure.
        /// </summary>
        private void copyTableToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmNewName frm = new frmNewName();

            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                if (frm.NewName.Trim() != string.Empty)
                {
                    if (!TableExists(frm.NewName.Trim()))
                    {
                        CopyCurrentTable(frm.NewName.Trim());
                        LoadData();
                    }
                    else
                    {
                        MessageBox.Show(this, String.Format("Table with this name '{0}' already exists!", frm.NewName.Trim()), "Copy Table", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            frm.Dispose();
        }

        /// <summary>
        /// Opens a separate OLE DB connection to the database file and reads the column names of
        /// tableName in their ordinal order. On failure it returns null, with the error text in
        /// exceptionMessage. If no table matches, it returns an empty list. The connection is
        /// closed in every case.
        /// </summary>
        private List<string> GetTableColumnsSorted(string dbPath, string tableName, out string exceptionMessage)
        {
            List<string> colList = new List<string>();
            exceptionMessage = string.Empty;

            OleDbConnection connection = null;

            try
            {
                string exStr = DBHelper.CreateOleDbConnection(dbPath, out connection);
                if (!String.IsNullOrEmpty(exStr))
                    throw new Exception(exStr);

                connection.Open();

                // The restrictions follow the OLE DB schema order catalog, schema, name, type, so
                // only user tables are returned.
                string[] restrictions = { null, null, null, "TABLE" };
                DataTable dt1 = connection.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, restrictions);

                for (int i = 0; i < dt1.Rows.Count; i++)
                {
                    // Column 2 of the Tables schema rowset is TABLE_NAME. The comparison is exact
                    // and case-sensitive.
                    string strTable = dt1.Rows[i].ItemArray[2].ToString();

                    if (strTable.Equals(tableName))
                    {
                        string[] selRes = new string[] { null, null, strTable, null };
                        DataTable dt2 = connection.GetOleDbSchemaTable(OleDbSchemaGuid.Columns, selRes);

                        DataView dataView = new DataView(dt2);
                        // Sorting by ORDINAL_POSITION lists the columns in their order in the
                        // table.
                        dataView.Sort = "ORDINAL_POSITION";

                        for (int j = 0; j < dataView.Count; ++j)
                        {
                            DataRowView view = dataView[j];
                            // Column 3 of the Columns schema rowset is COLUMN_NAME.
                            colList.Add(view.Row.ItemArray[3].ToString());
                        }

                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                exceptionMessage = ex.Message;
                colList = null;
            }
            finally
            {
                if (connection != null)
                {
                    connection.Close();
                }
            }

            return colList;
        }

        /// <summary>
        /// Creates newName as a copy of currentTable: first an empty table, then its columns in
        /// original order, its primary key and its other indexes, and finally its rows through an
        /// INSERT ... SELECT. It returns false after showing an error, and any failure after the
        /// table is appended deletes the new table again.
        /// </summary>
        private bool CopyCurrentTable(string newName)
        {

            ADOX.Table tbl = new ADOX.Table() as ADOX.Table;
            tbl.Name = newName.Trim();

            try
            {
                currentCatalog.Tables.Append(tbl);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "Table copy failed.\r\n" + ex.Message, "Table Copy", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            try
            {
                string path = GetCurrentDbPath();

                string exceptionMessage = string.Empty;

                // The column order is taken from the OLE DB schema, sorted by position, rather
                // than from ADOX, so the copy keeps the original column order.
                List<string> columnsList = GetTableColumnsSorted(path, currentTable.Name, out exceptionMessage);

                if (columnsList == null)
                {
                    MessageBox.Show(this, "Table copy failed.\r\n" + exceptionMessage, "Table Copy", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    currentCatalog.Tables.Delete(tbl.Name);
                    return false;
                }

                foreach (string columnName in columnsList)
                {
                    ADOX.Column colOld = currentTable.Columns[columnName];

                    ADOX.Column col = new ADOX.Column();
                    col.Name = colOld.Name;
                    col.ParentCatalog = currentCatalog;
                    col.Type = colOld.Type;
                    col.Properties["AutoIncrement"].Value = colOld.Properties["AutoIncrement"].Value;

                    // The default value and validation rule are read here but written only after
                    // the column has been appended to the new table.
                    object defaultValue = colOld.Properties["Default"].Value;
                    object validationRule = colOld.Properties["Jet OLEDB:Column Validation Rule"].Value;

                    // An empty rule is turned into null, so no empty rule is written to the new
                    // column.
                    if (validationRule != null && String.IsNullOrEmpty(validationRule.ToString()))
                    {
                        validationRule = null;
                    }

                    col.DefinedSize = colOld.DefinedSize;

                    col.Properties["Nullable"].Value = colOld.Properties["Nullable"].Value;

                    tbl.Columns.Append(col, col.Type, col.DefinedSize);

                    col.Properties["Default"].Value = defaultValue;
                    col.Properties["Jet OLEDB:Column Validation Rule"].Value = validationRule;
                }

                // Only the first primary key found is used, with all its columns: the key is made
                // with the first and the others are appended to it. The loop stops at that key.
                foreach (ADOX.Key key in currentTable.Keys)
                {

                    if (key.Type == KeyTypeEnum.adKeyPrimary)
                    {
                        if (key.Columns.Count > 0)
                        {
                            tbl.Keys.Append(key.Name, KeyTypeEnum.adKeyPrimary, key.Columns[0].Name, "", "");
                            for (int i = 1; i < key.Columns.Count; i++)
                            {
                                tbl.Keys[key.Name].Columns.Append(key.Columns[i].Name, tbl.Columns[key.Columns[i].Name].Type, tbl.Columns[key.Columns[i].Name].DefinedSize);
                            }
                        }
                        break;
                    }
                }

                foreach (ADOX.Index oldColumnIndex in currentTable.Indexes)
                {
                    // Every non-primary index keeps its uniqueness and ignores nulls. A one-column
                    // index is named after its column plus "_IDX", so "CustID" gives "CustID_IDX";
                    // one of several columns keeps its own name, so two ending on one column do
                    // not clash.
                    if (oldColumnIndex.PrimaryKey != true)
                    {
                        Index newColumnIndex = new Index();

                        foreach (ADOX.Column indName in oldColumnIndex.Columns)
                        {
                            newColumnIndex.Columns.Append(indName.Name, tbl.Columns[indName.Name].Type, tbl.Columns[indName.Name].DefinedSize);
                            newColumnIndex.IndexNulls = AllowNullsEnum.adIndexNullsIgnore;
                            newColumnIndex.Name = oldColumnIndex.Columns.Count > 1 ? oldColumnIndex.Name : indName.Name + "_IDX";
                            newColumnIndex.PrimaryKey = false;
                            newColumnIndex.Unique = oldColumnIndex.Unique;
                        }
                        tbl.Indexes.Append(newColumnIndex, null);
                    }
                }

                // Joins the new table's column names in brackets, for example "[ID],[Name]".
                StringBuilder colStrBuilder = new StringBuilder();
                bool first = true;

                foreach (ADOX.Column column in tbl.Columns)
                {
                    if (!first)
                    {
                        colStrBuilder.Append(',');
                    }
                    else
                    {
                        first = false;
                    }
                    colStrBuilder.Append(String.Format("[{0}]", column.Name));
                }

                // The same list serves both sides, because the copy has the source's column names.
                // For example, copying Orders to Copy gives INSERT INTO [Copy] ([ID],[Name])
                // SELECT [ID],[Name] FROM [Orders].
                string insStr = String.Format("INSERT INTO [{0}] ({1}) SELECT {2} FROM [{3}]", newName, colStrBuilder.ToString(), colStrBuilder.ToString(), currentTable.Name);

                // The statement runs on the catalog's own ADODB connection. The records-affected
                // count comes back in x and is not used.
                ADODB.Connection con = (ADODB.Connection)currentCatalog.ActiveConnection;
                object x = new object();

                con.Execute(insStr, out x, 0);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "Table copying failed.\r\n" + ex.Message, "Table Copy", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Any failure while copying columns, keys, indexes or rows removes the partly
                // built table.
                currentCatalog.Tables.Delete(tbl.Name);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Takes the text between "Data Source=" and the next semicolon of the catalog's connection
        /// string. For example, "...;Data Source=sample.mdb;..." gives "sample.mdb".
        /// </summary>
        private string GetCurrentDbPath()
        {
            string connString = ((ADODB.Connection)CurrentCatalog.ActiveConnection).ConnectionString;
            int start = connString.IndexOf("Data Source=");
            start += "Data Source=".Length;
            int end = connString.IndexOf(";", start);
            return connString.Substring(start, end - start);
        }

        /// <summary>
        /// Exact, case-sensitive match against every catalog table, including the types that
        /// LoadData does not list.
        /// </summary>
        private bool TableExists(string name)
        {
            foreach (ADOX.Table tbl in currentCatalog.Tables)
            {
                if (tbl.Name.Equals(name))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// After the user confirms, the view is dropped from the catalog and only its node is
        /// removed.
        /// </summary>
        private void deleteViewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(this, "Are you sure you want to delete " + currentView.Name + " view?", "delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                currentCatalog.Views.Delete(currentView.Name);
                currentCatalog.Views.Refresh();
                currentNode.Remove();
            }
        }
        #endregion
    }
}
