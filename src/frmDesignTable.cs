/*
 * Lets a user lay out the columns of a database table in a grid and applies each change straight
 * to an ADOX catalog table as it is made. Rows of the DataColumsTable bound to the grid stand for
 * columns, and its row and column events are the only path to the schema. A new row appends a
 * column, a cell edit changes a property or key, and some edits rebuild the table through a copy.
 * LoadData fills the grid before it attaches those handlers. Extra handlers work around Mono's
 * grid and its new-row line.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace AccessDBGenerator
{
    public class frmDesignTable : Form
    {
        /// <summary>
        /// Create or Edit. It decides whether the table name can be typed, whether LoadData reads
        /// existing columns and whether Save checks the name.
        /// </summary>
        private frmMain.GenerationMode tableGenerationMode;
        /// <summary>
        /// Set while code writes into a row so DataColumsTable_ColumnChanged returns at once and
        /// the write does not change the schema again.
        /// </summary>
        private bool visualyChangingRowElement = false;
        /// <summary>
        /// Records the Indexed checkbox of the row still being typed.
        /// DataColumsTable_DataColumsTableRowChanged reads it when that row is added, and resets it
        /// after any row change.
        /// </summary>
        bool indexInNewRowSet = false;

        /// <summary>
        /// The text of the name box. It can only be typed in Create mode, and Save checks it only
        /// in that mode.
        /// </summary>
        public string TableName
        {
            get { return txtTableName.Text; }
            set { txtTableName.Text = value; }
        }

        private ADOX.Catalog currentCatalog = null;
        /// <summary>
        /// The catalog that new columns are bound to and where copied tables are made. It must be
        /// set before the form loads.
        /// </summary>
        public ADOX.Catalog CurrentCatalog
        {
            get { return currentCatalog; }
            set { currentCatalog = value; }
        }
        private ADOX.Table currentTable = null;
        /// <summary>
        /// The table that every grid change is applied to. Changes of type, size or required are
        /// made on a copy, and ReplaceTable gets currentTable by ref so that copy can take its
        /// place. Callers should therefore read this property after the form closes.
        /// </summary>
        public ADOX.Table CurrentTable
        {
            get { return currentTable; }
            set { currentTable = value; }
        }

        System.Windows.Forms.BindingSource colDataTypesTableBindingSource;
        /// <summary>
        /// Holds ColDataTypesTable, the list of type names for the type dropdown, and
        /// DataColumsTable, one row per table column bound to the grid.
        /// </summary>
        ColumnsTemplateDs columnsTemplateDs;
        DataGridView dataGridView1;
        System.Windows.Forms.BindingSource dataColumsTableBindingSource;
        DataGridViewCheckBoxColumn PK;
        DataGridViewTextBoxColumn ColName;
        DataGridViewComboBoxColumn ColDataType;
        DataGridViewTextBoxColumn colDataSizeDataGridViewTextBoxColumn;
        DataGridViewCheckBoxColumn allowNullDataGridViewCheckBoxColumn;
        DataGridViewTextBoxColumn defaultValueDataGridViewTextBoxColumn;
        DataGridViewCheckBoxColumn Indexed;
        DataGridViewTextBoxColumn validationRuleDataGridViewTextBoxColumn;
        Label label2;
        private TextBox txtTableName;
        private Label label1;
        private GroupBox groupBox1;
        private Button btnCancel;
        private Button btnSave;
        private Button btnAddMissingReserved;
        
        #region cool stuff

        /// <summary>
        /// The ADOX column of the row being edited. DataColumsTable_ColumnChanging looks it up by
        /// the row's name before the new value lands, so a rename still finds the column by its old
        /// name. DataColumsTable_ColumnChanged uses it and clears it when done.
        /// </summary>
        private ADOX.Column changingItem = null;

        // Mono's DataGridView mishandles the new-row line of a bound grid; see the OnMono handlers.
        private static readonly bool isMono = Type.GetType("Mono.Runtime") != null;
        /// <summary>
        /// Set by DataColumsTable_ColumnChangingOnMono for each change: true when the proposed
        /// value equals the stored one.
        /// </summary>
        private bool sameValueOnMono = false;

        private System.ComponentModel.IContainer components = null;

        #endregion


        /// <summary>
        /// Builds the controls, then fits them to the mode. The name box is enabled only when
        /// creating, and the caption is set to match.
        /// </summary>
        public frmDesignTable(frmMain.GenerationMode tableGenerationMode)
        {
            InitializeComponent();

            this.tableGenerationMode = tableGenerationMode;
            txtTableName.Enabled = tableGenerationMode == frmMain.GenerationMode.Create;
            this.Text = tableGenerationMode == frmMain.GenerationMode.Create ? "Create Table" : "Edit Table";
        }

        /// <summary>
        /// Fills the grid first and then hides a column, because HideDefaultValueCol reads the
        /// laid-out column width.
        /// </summary>
        private void frmDesignTable_Load(object sender, EventArgs e)
        {
            LoadData();

            HideDefaultValueCol();
        }

        /// <summary>
        /// The grid is anchored on all four sides. Taking the hidden column's width off the form's
        /// width shrinks the grid by the same amount, so no blank strip is left where the column
        /// was.
        /// </summary>
        private void HideDefaultValueCol()
        {
            //find default value column width:
            int defaultValueColWidth = dataGridView1.Columns["defaultValueDataGridViewTextBoxColumn"].Width;

            dataGridView1.Columns["defaultValueDataGridViewTextBoxColumn"].Visible = false;
            Width -= defaultValueColWidth;
        }

        /// <summary>
        /// Fills the type list and, in Edit mode, one row per existing column. It then accepts
        /// those rows and only after that attaches the schema handlers. Loading therefore never
        /// appends columns or keys.
        /// </summary>
        private void LoadData()
        {
            // Mono's grid shows one row too few after rows are added in code while it has a
            // new-row line, so the line is hidden until they are in.
            dataGridView1.AllowUserToAddRows = !isMono;
            // One dropdown entry per enum name, reserved names such as Photo included, so picking
            // one runs GetTypeValues.
            foreach (string typeName in Enum.GetNames(typeof(frmMain.DataTypes)))
            {
                // The id is the enum's numeric value. The dropdown itself binds on TypeDesc, not
                // on this id.
                int id = Convert.ToInt32(Enum.Parse(typeof(frmMain.DataTypes), typeName, true));
                string typeDescription;
                // The grid shows these two with a slash, for example "Yes_No" becomes "Yes/No".
                // TypeFromName and GetTypeValues turn the slash back before parsing.
                if (typeName.Equals(frmMain.DataTypes.Yes_No.ToString()) || typeName.Equals(frmMain.DataTypes.Date_Time.ToString()))
                {
                    typeDescription = typeName.Replace('_', '/');
                }
                else
                {
                    typeDescription = typeName;
                }
                ColumnsTemplateDs.ColDataTypesTableRow nextTypeRow = columnsTemplateDs.ColDataTypesTable.NewColDataTypesTableRow();
                nextTypeRow.TypeId = id;
                nextTypeRow.TypeDesc = typeDescription;
                columnsTemplateDs.ColDataTypesTable.AddColDataTypesTableRow(nextTypeRow);
            }
            // Defaults for rows created in the grid: a Text column of size 20, matching what
            // GetTypeValues gives for Text.
            columnsTemplateDs.DataColumsTable.ColDataSizeColumn.DefaultValue = 20;
            columnsTemplateDs.DataColumsTable.ColDataTypeColumn.DefaultValue = "Text";

            if (tableGenerationMode == frmMain.GenerationMode.Edit)
            {
                foreach (ADOX.Column cl in CurrentTable.Columns)
                {
                    bool foundInIndex = false;
                    ColumnsTemplateDs.DataColumsTableRow nextColDefRow = columnsTemplateDs.DataColumsTable.NewDataColumsTableRow();

                    // AllowNull is shown under the "Required" header. It is true when the column's
                    // Nullable property is set and false, and a missing value counts as not
                    // required.
                    nextColDefRow.AllowNull = cl.Properties["Nullable"].Value != null && !Convert.ToBoolean(cl.Properties["Nullable"].Value);
                    nextColDefRow.ColDataSize = cl.DefinedSize;
                    string type = GetDataTypeString(cl);
                    nextColDefRow.ColDataType = type;
                    nextColDefRow.ColName = cl.Name;

                    nextColDefRow.DefaultValue = cl.Properties["Default"].Value != null ? cl.Properties["Default"].Value.ToString() : null;
                    nextColDefRow.ValidationRule = cl.Properties["Jet OLEDB:Column Validation Rule"].Value != null ? cl.Properties["Jet OLEDB:Column Validation Rule"].Value.ToString() : null;

                    //check if is Indexed:
                    foreach (ADOX.Index ind in CurrentTable.Indexes)
                    {
                        foreach (ADOX.Column col in ind.Columns)
                        {
                            if (col.Name == cl.Name)
                            {
                                nextColDefRow.Indexed = true;
                                foundInIndex = true;
                                break;
                            }
                        }
                        if (foundInIndex)
                        {
                            // The flag is shared with the key search below, so it is cleared after
                            // each break.
                            foundInIndex = false;
                            break;
                        }
                    }

                    //check if is PK:
                    foreach (ADOX.Key key in CurrentTable.Keys)
                    {
                        // Only primary keys count. A column in a foreign or unique key is left
                        // with PK false.
                        if (key.Type == ADOX.KeyTypeEnum.adKeyPrimary)
                        {
                            foreach (ADOX.Column col in key.Columns)
                            {
                                if (col.Name == cl.Name)
                                {
                                    nextColDefRow.PK = true;
                                    foundInIndex = true;
                                    break;
                                }
                            }
                            if (foundInIndex)
                            {
                                foundInIndex = false;
                                break;
                            }
                        }
                    }

                    columnsTemplateDs.DataColumsTable.AddDataColumsTableRow(nextColDefRow);
                }
            }

            // Marks every loaded row Unchanged, so later edits start from these values and
            // RejectChanges can return to them.
            columnsTemplateDs.AcceptChanges();

            // These are attached only now, so the rows added above did not reach the handlers.
            columnsTemplateDs.DataColumsTable.ColumnChanging += DataColumsTable_ColumnChanging;
            columnsTemplateDs.DataColumsTable.ColumnChanged += DataColumsTable_ColumnChanged;
            columnsTemplateDs.DataColumsTable.DataColumsTableRowDeleting += DataColumsTable_DataColumsTableRowDeleting;
            columnsTemplateDs.DataColumsTable.DataColumsTableRowChanging += DataColumsTable_DataColumsTableRowChanging;
            columnsTemplateDs.DataColumsTable.DataColumsTableRowChanged += DataColumsTable_DataColumsTableRowChanged;
            // Under Mono, the new-row line hidden at the start is shown again once the rows are
            // in, and the Mono handlers are attached.
            if (isMono)
            {
                dataGridView1.AllowUserToAddRows = true;
                columnsTemplateDs.DataColumsTable.ColumnChanging += DataColumsTable_ColumnChangingOnMono;
                columnsTemplateDs.DataColumsTable.RowChanging += DataColumsTable_RowChangingOnMono;
                columnsTemplateDs.DataColumsTable.RowChanged += DataColumsTable_RowChangedOnMono;
                dataGridView1.CellEnter += dataGridView1_CellEnterOnMono;
                dataGridView1.MouseDown += dataGridView1_MouseDownOnMono;
                dataGridView1.Leave += dataGridView1_LeaveOnMono;
                dataGridView1.EditingControlShowing += dataGridView1_EditingControlShowingOnMono;
            }
        }

        /// <summary>
        /// Creates the ADOX column when a finished row enters the grid's table, in either mode,
        /// since rows loaded by LoadData come in before this handler is attached.
        /// </summary>
        void DataColumsTable_DataColumsTableRowChanged(object sender, ColumnsTemplateDs.DataColumsTableRowChangeEvent e)
        {
            if (e.Action == DataRowAction.Add)//only at table creation
            {
                #region create new column

                // Tells the catch whether a column was already appended, so a failure after the
                // append removes it again.
                bool appended = false;
                try
                {
                    bool autoIncrement = false;
                    ADOX.Column newColumn = new ADOX.Column();
                    newColumn.Name = e.Row.ColName;
                    newColumn.ParentCatalog = currentCatalog; 
                    newColumn.Type = TypeFromName(e.Row.ColDataType, out autoIncrement);
                    newColumn.Properties["AutoIncrement"].Value = autoIncrement;
                    // GetTypeValues gives size 0 for non-text types. Zero is skipped so only Text
                    // columns get a defined size, for example 20 or 30 for Photo.
                    if (e.Row.ColDataSize > 0)
                    {//do not set for decimal,int,bit
                        newColumn.DefinedSize = e.Row.ColDataSize;
                    }
                    // A row marked Required (AllowNull true) makes the column not nullable.
                    newColumn.Properties["Nullable"].Value = e.Row.AllowNull == false;

                    // Type and size are passed again here, as well as being set on the column
                    // above.
                    CurrentTable.Columns.Append(newColumn, newColumn.Type, newColumn.DefinedSize);
                    appended = true;

                    //!!!important: colunm changes only after appending to the table
                    if (string.IsNullOrEmpty(e.Row.DefaultValue.Trim()) == false)
                    {
                        newColumn.Properties["Default"].Value = e.Row.DefaultValue.Trim();
                    }
                    if (string.IsNullOrEmpty(e.Row.ValidationRule.Trim()) == false)
                    {
                        newColumn.Properties["Jet OLEDB:Column Validation Rule"].Value = e.Row.ValidationRule.Trim();
                    }

                    //deal with PrimaryKey: need to create PrimaryKey
                    if (e.Row.PK)//if pk is checked
                    {
                        // A single key named "PrimaryKey" is used. A further PK row adds its
                        // column to that key and does not make a second key.
                        if (CurrentTable.Keys.Count > 0 && CurrentTable.Keys["PrimaryKey"] != null)
                        {//if PrimaryKey has already been set -append column
                            CurrentTable.Keys["PrimaryKey"].Columns.Append(newColumn.Name, newColumn.Type, newColumn.DefinedSize);
                        }
                        else
                        {
                            CurrentTable.Keys.Append("PrimaryKey", ADOX.KeyTypeEnum.adKeyPrimary, newColumn.Name, "", "");
                        }
                    }

                    // The index name "<column>_IDX" is what IsIndexed, row deletion and the
                    // Indexed cell edit look for.
                    if (indexInNewRowSet)
                    {
                        ADOX.Index newInd = new ADOX.Index();
                        newInd.Columns.Append(newColumn.Name, newColumn.Type, newColumn.DefinedSize);
                        newInd.IndexNulls = ADOX.AllowNullsEnum.adIndexNullsIgnore;
                        newInd.Name = newColumn.Name + "_IDX";
                        newInd.PrimaryKey = false;
                        newInd.Unique = false;
                        CurrentTable.Indexes.Append(newInd, null);
                    }

                    //seal the row
                    columnsTemplateDs.DataColumsTable.AcceptChanges();
                }
                catch (Exception ex)
                {
                    // RejectChanges on a row in the Added state takes it back out of the table, so
                    // the grid drops the row.
                    MessageBox.Show(this, "Couldn't create new column.\r\nFailed with error: \r\n" + ex.Message,
                        "edit", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // If the column could not be created, the row is rolled back rather than left
                    // showing a column that does not exist, and a column already appended is
                    // removed again.
                    if (appended)
                    {
                        CurrentTable.Columns.Delete(e.Row.ColName);
                    }
                    e.Row.RejectChanges();
                }

                #endregion
            }

            // Cleared after every row change, so a checked Indexed box only ever applies to the
            // row just added.
            indexInNewRowSet = false;
        }

        /// <summary>
        /// Maps a grid type name, slash form allowed and case ignored, to the ADOX type. For
        /// example "Date/Time" becomes Date_Time, which maps to adDate. AutoNumber is an adInteger
        /// with autoIncrement set. Names outside the seven cases fall through to adVarChar, and a
        /// name that is no enum member makes Enum.Parse throw.
        /// </summary>
        internal static ADOX.DataTypeEnum TypeFromName(string colDataType, out bool autoIncrement)
        {
            autoIncrement = false;
            switch ((frmMain.DataTypes)Enum.Parse(typeof(frmMain.DataTypes), colDataType.Replace("/", "_"), true))
            {
                case frmMain.DataTypes.Text:
                    return ADOX.DataTypeEnum.adVarWChar;
                case frmMain.DataTypes.Number:
                    return ADOX.DataTypeEnum.adInteger;
                case frmMain.DataTypes.Date_Time:
                    return ADOX.DataTypeEnum.adDate;
                case frmMain.DataTypes.Currency:
                    return ADOX.DataTypeEnum.adCurrency;
                case frmMain.DataTypes.Yes_No:
                    return ADOX.DataTypeEnum.adBoolean;
                case frmMain.DataTypes.BLOB:
                    return ADOX.DataTypeEnum.adBinary;
                case frmMain.DataTypes.AutoNumber:
                    autoIncrement = true;
                    return ADOX.DataTypeEnum.adInteger;
            }
            //should never happen
            return ADOX.DataTypeEnum.adVarChar;
        }

        private void DataColumsTable_DataColumsTableRowChanging(object sender, ColumnsTemplateDs.DataColumsTableRowChangeEvent e)
        {
        }

        /// <summary>
        /// Applies one cell change to the schema. For a Detached row, meaning the line still being
        /// typed, only a type pick matters. For a row already in the table, the ADOX column found
        /// in ColumnChanging is changed, or the table is rebuilt through a copy. On success the row
        /// is accepted; on failure it is rolled back.
        /// </summary>
        private void DataColumsTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            if (visualyChangingRowElement == true)
            {
                return;
            }
            // Mono's grid writes a cell's value back whenever its edit ends; the same value is no
            // change (an opened and closed type list would otherwise reset a Text size to 20).
            if (sameValueOnMono)
            {
                return;
            }

            #region specific for PK and Indexed (checkbox column)

            // Both checkbox rules run first and for both kinds of row. A false result means the
            // change was refused and the row already reset.
            if (e.Column.ColumnName.Equals("PK"))
            {
                if (ChangingPKColumnCell(e) == false)
                {
                    return;
                }
            }
            else if (e.Column.ColumnName.Equals("Indexed"))
            {
                if (ChangingIndexedColumnCell(e) == false)
                {
                    return;
                }
            }

            #endregion

            // A row still being typed has no ADOX column yet. Its values are read when
            // DataColumsTable_DataColumsTableRowChanged creates the column.
            if (e.Row.RowState == DataRowState.Detached)
            {//at table creation only
                if (e.Column.ColumnName.Equals("ColDataType"))
                {
                    ChangingDetachedRowColDataType(e);
                }
                return;
            }
            else
            {//at table edit
                #region at table edit only

                try
                {
                    ADOX.Column changingCol = changingItem;//global variable
                    string replacedName;
                    string colType;
                    int? srcColDataSize;
                    bool autoIncrement;
                    ADOX.DataTypeEnum newDataType;
                    string tempName;

                    switch (e.Column.ColumnName)
                    {
                        case "PK":
                            if (Convert.ToBoolean(e.Row["PK"]))
                            {
                                // ChangingPKColumnCell has already refused a second key, so this
                                // creates the one key named "PrimaryKey" on this column.
                                CurrentTable.Keys.Append("PrimaryKey", ADOX.KeyTypeEnum.adKeyPrimary, changingCol.Name, "", "");
                                CurrentTable.Keys.Refresh();
                            }
                            else
                            {
                                try
                                {
                                    // Removing the key when none exists raises an error that is
                                    // ignored; any other failure goes to the catch below.
                                    CurrentTable.Keys.Delete("PrimaryKey");
                                }
                                catch
                                {
                                    if (IsPrimaryKeySet())
                                    {
                                        throw;
                                    }
                                }
                            }
                            break;
                        case "Indexed":
                            // A PK row's Indexed box cannot be changed. The throw lands in the
                            // catch below, which rolls the row back.
                            if (Convert.ToBoolean(e.Row["PK"]) == false)
                            {
                                if (Convert.ToBoolean(e.Row["Indexed"]))
                                {
                                    ADOX.Index newInd = new ADOX.Index();
                                    newInd.Columns.Append(changingCol.Name, changingCol.Type, changingCol.DefinedSize);
                                    newInd.IndexNulls = ADOX.AllowNullsEnum.adIndexNullsIgnore;
                                    newInd.Name = changingCol.Name + "_IDX";
                                    newInd.PrimaryKey = false;
                                    newInd.Unique = false;
                                    CurrentTable.Indexes.Append(newInd, null);
                                }
                                else
                                {
                                    // Only an index made by this form, named "<column>_IDX", is
                                    // removed.
                                    CurrentTable.Indexes.Delete(changingCol.Name + "_IDX");
                                }
                            }
                            else
                            {
                                throw new Exception("Cannot change 'Indexed' value for PrimaryKey field.");
                            }
                            break;
                        case "ValidationRule":
                            changingCol.Properties["Jet OLEDB:Column Validation Rule"].Value = e.Row["ValidationRule"].ToString().Trim();
                            break;
                        case "ColDataType":
                            //more changes for unique column names
                            GetTypeValues(e.Row["ColDataType"].ToString(), out replacedName, out colType, out srcColDataSize);
                            replacedName = replacedName ?? e.Row["ColName"].ToString();

                            if (string.IsNullOrEmpty(colType) == false)
                            {
                                // The row shows the base type, for example Text for Photo.
                                // TypeFromName below then parses that base type, not the reserved
                                // name.
                                visualyChangingRowElement = true;
                                e.Row["ColDataType"] = colType;
                                visualyChangingRowElement = false;
                            }

                            newDataType = TypeFromName(e.Row["ColDataType"].ToString(), out autoIncrement);

                            #region not quite elegant solution for field size change for multiple columns with equal names and sizes
                            // A reserved name may appear only once in the table. If another column
                            // already has it, the old type is written back under the guard and
                            // nothing is rebuilt.
                            if (replacedName.ToUpper() == "PHOTO" || //copy photo from the copied table
                                replacedName.ToUpper() == "CAPTURE_DATE" ||
                                replacedName.ToUpper() == "ISSUE_DATE" || replacedName.ToUpper() == "ISSUE")
                            {
                                foreach (ADOX.Column col in currentTable.Columns)
                                {
                                    if (col != changingItem)
                                    {
                                        if (col.Name.ToUpper() == replacedName.ToUpper())
                                        {
                                            MessageBox.Show(this, "Table copying failed.\r\n Reserved field already exist",
                                                "Table Copy", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                            visualyChangingRowElement = true;
                                            e.Row["ColDataType"] = GetDataTypeString(changingItem); //reset old type
                                            visualyChangingRowElement = false;
                                            return;
                                        }
                                    }
                                }
                            }
                            #endregion

                            // Changing a column's type is done on a copy of the table under a new
                            // name. Only if the copy succeeds does it replace the current table.
                            // The required flag is passed as "nullable" (not AllowNull).
                            tempName = DBHelper.GenerateTempTableName(CurrentCatalog, CurrentTable.Name);
                            if (DBHelper.ChangeColumnInCopy(this, CurrentCatalog, CurrentTable,
                                tempName, e.Row["ColName"].ToString(), replacedName, srcColDataSize ?? Convert.ToInt32(e.Row["ColDataSize"]),
                                newDataType, Convert.ToBoolean(e.Row["AllowNull"]) == false, autoIncrement))
                            {
                                DBHelper.ReplaceTable(CurrentCatalog, ref currentTable, tempName);

                                // The row then shows the column as it now is.
                                visualyChangingRowElement = true;
                                // The reserved name and size are written under the guard, so they
                                // do not start another rebuild.
                                e.Row["ColName"] = replacedName;
                                if (srcColDataSize != null)
                                {
                                    e.Row["ColDataSize"] = srcColDataSize.Value;
                                }
                                visualyChangingRowElement = false;
                            }
                            else
                            {
                                // The copy failed, so the row shows the column as it still is.
                                e.Row.RejectChanges();
                            }
                            break;
                        case "DefaultValue":
                            changingCol.Properties["Default"].Value = e.Row["DefaultValue"].ToString().Trim();
                            break;
                        case "Seed":
                            changingCol.Properties["Seed"].Value = e.Row["Seed"].ToString().Trim();
                            break;
                        case "ColName":
                            // A rename is applied in place. changingCol was found under the old
                            // name in DataColumsTable_ColumnChanging.
                            changingCol.Name = e.Row["ColName"].ToString();
                            break;
                        case "ColDataSize":
                            // A new size is applied through a copy too. It keeps the column's
                            // current type, nullability and AutoIncrement and changes only the
                            // size.
                            tempName = DBHelper.GenerateTempTableName(CurrentCatalog, CurrentTable.Name);
                            if (DBHelper.ChangeColumnInCopy(this, CurrentCatalog, CurrentTable,
                                tempName, changingCol.Name, changingCol.Name, Convert.ToInt32(e.Row["ColDataSize"]),
                                changingCol.Type, Convert.ToBoolean(changingCol.Properties["Nullable"].Value), Convert.ToBoolean(changingCol.Properties["AutoIncrement"].Value)))
                            {
                                DBHelper.ReplaceTable(CurrentCatalog, ref currentTable, tempName);
                            }
                            else
                            {
                                e.Row.RejectChanges();
                            }
                            break;
                        case "AllowNull":
                            // Required is changed through a copy as well, keeping the column's
                            // size, type and AutoIncrement.
                            tempName = DBHelper.GenerateTempTableName(CurrentCatalog, CurrentTable.Name);
                            if (DBHelper.ChangeColumnInCopy(this, CurrentCatalog, CurrentTable,
                                tempName, changingCol.Name, changingCol.Name, changingCol.DefinedSize,
                                changingCol.Type, Convert.ToBoolean(e.Row["AllowNull"]) == false, Convert.ToBoolean(changingCol.Properties["AutoIncrement"].Value)))
                            {
                                DBHelper.ReplaceTable(CurrentCatalog, ref currentTable, tempName);
                            }
                            else
                            {
                                e.Row.RejectChanges();
                            }
                            dataGridView1.Invalidate();
                            break;
                    }

                    // Makes the applied value the one a later RejectChanges returns to.
                    e.Row.AcceptChanges();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, "Couldn't change value for column " + e.Column.ColumnName + ".\r\nFailed with error: \r\n" + ex.Message,
                        "edit", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    e.Row.RejectChanges();
                }
                finally
                {
                    // Cleared on every path, so the next edit looks the column up again.
                    changingItem = null;
                }

                #endregion
            }
        }

        /// <summary>
        /// For the row being typed, picking a type fills the row in. For example "Capture_Date"
        /// sets the name Capture_Date, the type "Date/Time" and the size 0; "Text" only sets the
        /// size to 20. The guard keeps these writes from coming back in here.
        /// </summary>
        private void ChangingDetachedRowColDataType(DataColumnChangeEventArgs e)
        {
            visualyChangingRowElement = true;
            string replacedName;
            string colType;
            int? size;
            GetTypeValues(e.Row["ColDataType"].ToString(), out replacedName, out colType, out size);
            if (string.IsNullOrEmpty(replacedName) == false)
            {
                e.Row["ColName"] = replacedName;
            }
            if (string.IsNullOrEmpty(colType) == false)
            {
                e.Row["ColDataType"] = colType;
            }
            if (size != null)
            {
                e.Row["ColDataSize"] = size.Value;
            }

            dataGridView1.Invalidate();
            visualyChangingRowElement = false;
        }

        /// <summary>
        /// Maps a type name to the values a row should take. Reserved types give a fixed column
        /// name, the base type shown in the grid and a size. Text gives only size 20, and other
        /// types give only size 0. Outputs left null mean "keep the row's value".
        /// </summary>
        internal static void GetTypeValues(string dataType, out string name, out string colType, out int? size)
        {
            colType = null;
            name = null;
            size = null;

            frmMain.DataTypes type = (frmMain.DataTypes)Enum.Parse(typeof(frmMain.DataTypes),
                dataType.Replace("/", "_"), true);
            switch (type)
            {
                case frmMain.DataTypes.Photo:
                    {
                        name = type.ToString();
                        colType = frmMain.DataTypes.Text.ToString();
                        size = 30;
                        break;
                    }
                case frmMain.DataTypes.Capture_Date:
                    {
                        name = type.ToString();
                        colType = "Date/Time";
                        size = 0;
                        break;
                    }
                case frmMain.DataTypes.Issue_Date:
                    {
                        name = type.ToString();
                        colType = "Date/Time";
                        size = 0;
                        break;
                    }
                case frmMain.DataTypes.Issue:
                    {
                        name = type.ToString();
                        colType = frmMain.DataTypes.Number.ToString();
                        size = 0;
                        break;
                    }
                case frmMain.DataTypes.Text:
                    {
                        size = 20;
                        break;
                    }
                default:
                    {
                        size = 0;
                        break;
                    }
            }
        }

        /// <summary>
        /// For a non-PK row, records the box for the row's creation and lets the change go on. For
        /// a PK row, shows the error, forces the box back to checked under the guard and returns
        /// false so DataColumsTable_ColumnChanged stops.
        /// </summary>
        private bool ChangingIndexedColumnCell(DataColumnChangeEventArgs e)
        {
            bool returnSuccess = true;
            if (Convert.ToBoolean(e.Row["PK"]) == false)
            {
                indexInNewRowSet = Convert.ToBoolean(e.Row["Indexed"]);
            }
            else
            {
                MessageBox.Show(this, "Couldn't change value for column " + e.Column.ColumnName + ".\r\nFailed with error: \r\nCannot change 'Indexed' value for PrimaryKey field.",
                    "edit", MessageBoxButtons.OK, MessageBoxIcon.Error);
                visualyChangingRowElement = true;
                e.Row["Indexed"] = true;
                dataGridView1.Invalidate();
                visualyChangingRowElement = false;
                returnSuccess = false;
            }
            return returnSuccess;
        }

        /// <summary>
        /// Checking PK when a key with columns already exists is refused and unchecked again.
        /// Otherwise the row is also marked Indexed under the guard, so no separate index is made
        /// for it. Unchecking clears Indexed unless a "&lt;name&gt;_IDX" index exists. A false
        /// result stops DataColumsTable_ColumnChanged.
        /// </summary>
        private bool ChangingPKColumnCell(DataColumnChangeEventArgs e)
        {
            bool returnSuccess = true;
            bool pkIsChecked = Convert.ToBoolean(e.Row["PK"]);
            if (pkIsChecked)
            {
                visualyChangingRowElement = true;
                if (IsPrimaryKeySet() == true)
                {
                    MessageBox.Show(this, "Multiple primary keys are not allowed.",
                        "db creation", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    e.Row["PK"] = false;
                    returnSuccess = false;
                }
                else
                {
                    e.Row["Indexed"] = true;
                }
                dataGridView1.Invalidate();
                visualyChangingRowElement = false;
            }
            else
            {
                if (IsIndexed(e.Row["ColName"].ToString()) == false)
                {
                    visualyChangingRowElement = true;
                    e.Row["Indexed"] = false;
                    dataGridView1.Invalidate();
                    visualyChangingRowElement = false;
                }
            }
            return returnSuccess;
        }

        /// <summary>
        /// True when the column is in the key named "PrimaryKey". Name matching is exact and
        /// case-sensitive.
        /// </summary>
        private bool IsPK(string colName)
        {
            bool isPK = false;

            if (CurrentTable.Keys != null && CurrentTable.Keys.Count > 0 &&
                CurrentTable.Keys["PrimaryKey"] != null &&
                CurrentTable.Keys["PrimaryKey"].Columns.Count > 0)
            {
                foreach (ADOX.Column column in CurrentTable.Keys["PrimaryKey"].Columns)
                {
                    if (column.Name.Equals(colName))
                    {
                        isPK = true;
                        break;
                    }
                }
            }
            return isPK;
        }

        /// <summary>
        /// True only when an index named "&lt;colName&gt;_IDX" exists, that is, one made by this
        /// form, and not when the column is in some other index.
        /// </summary>
        private bool IsIndexed(string colName)
        {
            bool indexed = false;

            colName += "_IDX";
            if (string.IsNullOrEmpty(colName) == false)
            {
                foreach (ADOX.Index ind in CurrentTable.Indexes)
                {
                    if (ind.Name.Equals(colName))
                    {
                        indexed = true;
                        break;
                    }
                }
            }
            return indexed;
        }

        /// <summary>
        /// Runs before the value is stored, so the row still holds the old name to look the ADOX
        /// column up by. A name not in the table fails here; the row is rolled back and
        /// changingItem stays null.
        /// </summary>
        private void DataColumsTable_ColumnChanging(object sender, DataColumnChangeEventArgs e)
        {
            if(e.Row.RowState == DataRowState.Detached)
                return;
    
            try
            {//on table edit only
                changingItem = CurrentTable.Columns[e.Row["ColName"].ToString()];
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "Couldn't change value for column " + e.Column.ColumnName + ".\r\nFailed with error: \r\n" + ex.Message,
                    "edit", MessageBoxButtons.OK, MessageBoxIcon.Error);
                changingItem = null;
                e.Row.RejectChanges();
            }
        }

        /// <summary>
        /// Removes the column from the table before the grid row goes. Its _IDX index goes first,
        /// then the whole "PrimaryKey" key if the column is in it, then the column itself.
        /// </summary>
        private void DataColumsTable_DataColumsTableRowDeleting(object sender, ColumnsTemplateDs.DataColumsTableRowChangeEvent e)
        {
            string colName = e.Row.ColName;
            if (IsIndexed(colName))
            {
                CurrentTable.Indexes.Delete(colName + "_IDX");
            }

            if (IsPK(colName))
            {
                CurrentTable.Keys.Delete("PrimaryKey");
            }
            CurrentTable.Columns.Delete(colName);
            CurrentTable.Columns.Refresh();
        }

        /// <summary>
        /// The column's position in the table's column list, or -1 when no column has that exact
        /// name.
        /// </summary>
        private int GetColumnIndex(string name)
        {
            int i = 0;
            foreach (ADOX.Column col in CurrentTable.Columns)
            {
                if (col.Name.Equals(name))
                {
                    return i;
                }
                i++;
            }
            return -1;
        }

        /// <summary>
        /// The type name as the grid shows it, with Yes/No and Date/Time in slash form to match the
        /// dropdown entries.
        /// </summary>
        private string GetDataTypeString(ADOX.Column cl)
        {
            string type = GetDataType(cl).ToString();
            if (type.Equals(frmMain.DataTypes.Yes_No.ToString()) || type.Equals(frmMain.DataTypes.Date_Time.ToString()))
            {
                type = type.Replace('_', '/');
            }
            return type;
        }

        /// <summary>
        /// Reverses TypeFromName: adInteger with AutoIncrement reads as AutoNumber. A type outside
        /// the mapped ones reads as Photo when the column is named "Photo", otherwise as Text.
        /// </summary>
        private frmMain.DataTypes GetDataType(ADOX.Column cl)
        {
            switch (cl.Type)
            {
                case ADOX.DataTypeEnum.adVarWChar:
                    {
                        return frmMain.DataTypes.Text;
                    }
                case ADOX.DataTypeEnum.adInteger:
                    {
                        if (cl.Properties["AutoIncrement"] != null && Convert.ToBoolean(cl.Properties["AutoIncrement"].Value) == true)
                        {
                            return frmMain.DataTypes.AutoNumber;
                        }
                        return frmMain.DataTypes.Number;
                    }
                case ADOX.DataTypeEnum.adDate:
                    {
                        return frmMain.DataTypes.Date_Time;
                    }
                case ADOX.DataTypeEnum.adCurrency:
                    {
                        return frmMain.DataTypes.Currency;
                    }
                case ADOX.DataTypeEnum.adBoolean:
                    {
                        return frmMain.DataTypes.Yes_No;
                    }
                case ADOX.DataTypeEnum.adBinary:
                    {
                        return frmMain.DataTypes.BLOB;
                    }
                default:
                    {
                        if (cl.Name.Equals(frmMain.DataTypes.Photo.ToString()))
                        {
                            return frmMain.DataTypes.Photo;
                        }
                        else
                        {
                            return frmMain.DataTypes.Text;
                        }
                    }
            }
        }

        /// <summary>
        /// In Create mode, a blank or taken table name keeps the form open. A missing primary key
        /// only warns, and OK goes on. The schema changes have already been applied, so this only
        /// closes with OK.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            //error checking
            if (tableGenerationMode == frmMain.GenerationMode.Create)
            {
                #region name checking

                string tableName = txtTableName.Text.Trim();
                if (string.IsNullOrEmpty(tableName))
                {
                    MessageBox.Show(this, "Please specify the valid table name.",
                        "db creation", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                if (DBHelper.TableExists(CurrentCatalog, tableName))
                {
                    MessageBox.Show(this, string.Format("Table with name '{0}' already exists. Specify new Table Name.", tableName),
                        "db creation", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                #endregion
            }

            if (IsPrimaryKeySet() == false)
            {
                if (MessageBox.Show(this, "No primary key set.",
                    "db edit", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel)
                {
                    return;
                }
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Finds the key by name with case ignored and counts it only if it has at least one
        /// column. A key left with no columns reads as not set.
        /// </summary>
        private bool IsPrimaryKeySet()
        {
            ADOX.Key pk = null;
            foreach (ADOX.Key key in CurrentTable.Keys)
            {
                if (key.Name.ToUpper().Equals("PrimaryKey".ToUpper()))
                {
                    pk = key;
                    break;
                }
            }

            if (pk != null)//pk exists
            {
                if (pk.Columns.Count > 0)//pk has columns
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Adds a row for each reserved field name that no row has yet, for example only Photo when
        /// the other three exist. Each added row goes through the same type and creation handlers
        /// as a typed row.
        /// </summary>
        private void btnAddMissingReserved_Click(object sender, EventArgs e)
        {
            List<string> names = GetReservedFieldNames();
            // The last grid row is the new-row line, so it is left out. Names are matched exactly,
            // case included.
            for(int j = 0; j < dataGridView1.Rows.Count - 1; j++)
            {
                if(names.Contains(dataGridView1.Rows[j].Cells["ColName"].Value.ToString()))
                {
                    names.Remove(dataGridView1.Rows[j].Cells["ColName"].Value.ToString());
                }
                if(names.Count == 0)
                {
                    break;
                }
            }

            foreach (string name in names)
            {
                // The reserved names are enum names, so they parse back to the type that AppendRow
                // puts in the row.
                frmMain.DataTypes type = (frmMain.DataTypes)Enum.Parse(typeof(frmMain.DataTypes), name.Replace("/", "_"), true);
                AppendRow(type);
            }
        }

        List<string> GetReservedFieldNames()
        {
            List<string> names = new List<string>();
            names.Add(frmMain.DataTypes.Issue_Date.ToString());
            names.Add(frmMain.DataTypes.Capture_Date.ToString());
            names.Add(frmMain.DataTypes.Photo.ToString());
            names.Add(frmMain.DataTypes.Issue.ToString());

            return names;
        }

        /// <summary>
        /// Putting the type into a new row and then adding it to the grid's table runs the same path
        /// as a typed row; Mono's grid throws when its new-row cell is given a value from code.
        /// </summary>
        void AppendRow(frmMain.DataTypes type)
        {
            // Setting the type on this Detached row runs ChangingDetachedRowColDataType, which
            // fills in the name and size. Adding it then runs
            // DataColumsTable_DataColumsTableRowChanged, which creates the column.
            ColumnsTemplateDs.DataColumsTableRow row = columnsTemplateDs.DataColumsTable.NewDataColumsTableRow();
            row.ColDataType = type.ToString();
            // As in LoadData, Mono's grid shows every added row only without its new-row line.
            dataGridView1.AllowUserToAddRows = !isMono;
            columnsTemplateDs.DataColumsTable.AddDataColumsTableRow(row);
            dataGridView1.AllowUserToAddRows = true;
        }

        #region the grid under Mono

        /// <summary>
        /// The line being typed into the new-row line: an AddNew row of the grid's view, still
        /// Detached; null when there is none.
        /// </summary>
        private DataRowView NewRowView()
        {
            // The new-row line's AddNew row is the last item of the binding source, and IsNew
            // tells it apart from a stored row.
            int count = dataColumsTableBindingSource.Count;
            DataRowView last = count > 0 ? dataColumsTableBindingSource[count - 1] as DataRowView : null;
            return last != null && last.IsNew ? last : null;
        }

        /// <summary>
        /// Creates the line being typed in with its values, or drops it while it has no name.
        /// Mono's grid does this neither on a click on a row header nor when it loses focus.
        /// </summary>
        private void EndNewRowOnMono()
        {
            // A new row with an empty or blank name is cancelled and never reaches the table.
            // Otherwise EndEdit adds it, which creates its column.
            DataRowView row = NewRowView();
            if (row == null)
            {
                return;
            }
            dataGridView1.EndEdit();
            if (string.IsNullOrEmpty(row["ColName"].ToString().Trim()))
            {
                dataColumsTableBindingSource.CancelEdit();
            }
            else
            {
                dataColumsTableBindingSource.EndEdit();
            }
        }

        /// <summary>
        /// Mono's grid starts a row itself on entering the new-row line (the row past the last
        /// of its list), in a way that commits it empty at once; it is kept from doing so (it asks
        /// AllowNew), and the row is started in the column entered once the grid has settled.
        /// </summary>
        private void dataGridView1_CellEnterOnMono(object sender, DataGridViewCellEventArgs e)
        {
            // Only the line past the last list item, the new-row line, is handled.
            if (e.RowIndex < dataColumsTableBindingSource.Count)
            {
                return;
            }
            // Change notifications are off while AllowNew is cleared, so the grid does not redraw
            // or drop its new-row line. BeginInvoke starts the row after the grid has finished
            // entering the cell.
            dataColumsTableBindingSource.RaiseListChangedEvents = false;
            dataColumsTableBindingSource.AllowNew = false;
            dataColumsTableBindingSource.RaiseListChangedEvents = true;
            BeginInvoke(new Action<int>(StartNewRowOnMono), e.ColumnIndex);
        }

        private void StartNewRowOnMono(int column)
        {
            // Puts AllowNew back, ends any row already being typed, then adds the new row itself
            // and moves into the column that was entered.
            dataColumsTableBindingSource.ResetAllowNew();
            EndNewRowOnMono();
            dataColumsTableBindingSource.CurrencyManager.AddNew();
            dataGridView1.CurrentCell = dataGridView1[column, dataColumsTableBindingSource.Count - 1];
        }

        /// <summary>
        /// A click above the line being typed in leaves it: it is ended before the grid moves.
        /// </summary>
        private void dataGridView1_MouseDownOnMono(object sender, MouseEventArgs e)
        {
            DataGridView.HitTestInfo hit = dataGridView1.HitTest(e.X, e.Y);
            // The being-typed row is the last list item, so only clicks on the rows before it end
            // it.
            if (hit.RowIndex >= 0 && hit.RowIndex < dataColumsTableBindingSource.Count - 1)
            {
                EndNewRowOnMono();
            }
        }

        private void dataGridView1_LeaveOnMono(object sender, EventArgs e)
        {
            // Leaving the grid ends the row being typed, as a row change would.
            EndNewRowOnMono();
        }

        /// <summary>
        /// Mono's type list opens on the type last picked in any row, and ending the edit writes
        /// what it shows into the cell; it is set to the cell's own type first.
        /// </summary>
        private void dataGridView1_EditingControlShowingOnMono(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            ComboBox types = e.Control as ComboBox;
            if (types != null)
            {
                types.SelectedValue = dataGridView1.CurrentCell.Value;
            }
        }

        /// <summary>
        /// Notes for DataColumsTable_ColumnChanged whether the value written is the one there.
        /// </summary>
        private void DataColumsTable_ColumnChangingOnMono(object sender, DataColumnChangeEventArgs e)
        {
            // Attached after DataColumsTable_ColumnChanging and run before each change is stored,
            // so the flag is fresh when DataColumsTable_ColumnChanged reads it.
            sameValueOnMono = Equals(e.Row[e.Column], e.ProposedValue);
        }

        /// <summary>
        /// Mono's view tells of the line being typed in a second time when it is added to the
        /// table, and the grid would show a second row for it; the grid does not hear of it.
        /// </summary>
        private void DataColumsTable_RowChangingOnMono(object sender, DataRowChangeEventArgs e)
        {
            // Silences the binding source only for the add of the row being typed.
            // DataColumsTable_RowChangedOnMono turns notifications back on after any row change.
            DataRowView row = NewRowView();
            if (e.Action == DataRowAction.Add && row != null && row.Row == e.Row)
            {
                dataColumsTableBindingSource.RaiseListChangedEvents = false;
            }
        }

        private void DataColumsTable_RowChangedOnMono(object sender, DataRowChangeEventArgs e)
        {
            dataColumsTableBindingSource.RaiseListChangedEvents = true;
        }

        #endregion

        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// Disposes the designer's components, which include both binding sources, when disposing
        /// is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The type column's DisplayMember and ValueMember are both TypeDesc, so a
        /// cell stores the text, such as "Date/Time", that TypeFromName and GetTypeValues parse.
        /// Columns are not generated automatically but bound by DataPropertyName to
        /// DataColumsTable.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.colDataTypesTableBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.columnsTemplateDs = new ColumnsTemplateDs();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.PK = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDataType = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colDataSizeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.allowNullDataGridViewCheckBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.defaultValueDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Indexed = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.validationRuleDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataColumsTableBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.txtTableName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnAddMissingReserved = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.colDataTypesTableBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnsTemplateDs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataColumsTableBindingSource)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // colDataTypesTableBindingSource
            // 
            this.colDataTypesTableBindingSource.DataMember = "ColDataTypesTable";
            this.colDataTypesTableBindingSource.DataSource = this.columnsTemplateDs;
            // 
            // columnsTemplateDs
            // 
            this.columnsTemplateDs.DataSetName = "ColumnsTemplateDs";
            this.columnsTemplateDs.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // dataGridView1
            // 
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.AutoGenerateColumns = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.PK,
            this.ColName,
            this.ColDataType,
            this.colDataSizeDataGridViewTextBoxColumn,
            this.allowNullDataGridViewCheckBoxColumn,
            this.defaultValueDataGridViewTextBoxColumn,
            this.Indexed,
            this.validationRuleDataGridViewTextBoxColumn});
            this.dataGridView1.DataSource = this.dataColumsTableBindingSource;
            this.dataGridView1.Location = new System.Drawing.Point(9, 62);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(844, 277);
            this.dataGridView1.TabIndex = 7;
            this.dataGridView1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellValueChanged);
            // 
            // PK
            // 
            this.PK.DataPropertyName = "PK";
            this.PK.HeaderText = "PK";
            this.PK.Name = "PK";
            // 
            // ColName
            // 
            this.ColName.DataPropertyName = "ColName";
            this.ColName.HeaderText = "ColName";
            this.ColName.Name = "ColName";
            // 
            // ColDataType
            // 
            this.ColDataType.DataPropertyName = "ColDataType";
            this.ColDataType.DataSource = this.colDataTypesTableBindingSource;
            this.ColDataType.DisplayMember = "TypeDesc";
            this.ColDataType.HeaderText = "ColDataType";
            this.ColDataType.Name = "ColDataType";
            this.ColDataType.ValueMember = "TypeDesc";
            // 
            // colDataSizeDataGridViewTextBoxColumn
            // 
            this.colDataSizeDataGridViewTextBoxColumn.DataPropertyName = "ColDataSize";
            this.colDataSizeDataGridViewTextBoxColumn.HeaderText = "ColDataSize";
            this.colDataSizeDataGridViewTextBoxColumn.Name = "colDataSizeDataGridViewTextBoxColumn";
            // 
            // allowNullDataGridViewCheckBoxColumn
            // 
            this.allowNullDataGridViewCheckBoxColumn.DataPropertyName = "AllowNull";
            this.allowNullDataGridViewCheckBoxColumn.HeaderText = "Required";
            this.allowNullDataGridViewCheckBoxColumn.Name = "allowNullDataGridViewCheckBoxColumn";
            // 
            // defaultValueDataGridViewTextBoxColumn
            // 
            this.defaultValueDataGridViewTextBoxColumn.DataPropertyName = "DefaultValue";
            this.defaultValueDataGridViewTextBoxColumn.HeaderText = "DefaultValue";
            this.defaultValueDataGridViewTextBoxColumn.Name = "defaultValueDataGridViewTextBoxColumn";
            // 
            // Indexed
            // 
            this.Indexed.DataPropertyName = "Indexed";
            this.Indexed.HeaderText = "Indexed";
            this.Indexed.Name = "Indexed";
            // 
            // validationRuleDataGridViewTextBoxColumn
            // 
            this.validationRuleDataGridViewTextBoxColumn.DataPropertyName = "ValidationRule";
            this.validationRuleDataGridViewTextBoxColumn.HeaderText = "ValidationRule";
            this.validationRuleDataGridViewTextBoxColumn.Name = "validationRuleDataGridViewTextBoxColumn";
            // 
            // dataColumsTableBindingSource
            // 
            this.dataColumsTableBindingSource.DataMember = "DataColumsTable";
            this.dataColumsTableBindingSource.DataSource = this.columnsTemplateDs;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Table Name";
            // 
            // txtTableName
            // 
            this.txtTableName.Location = new System.Drawing.Point(77, 13);
            this.txtTableName.MaxLength = 30;
            this.txtTableName.Name = "txtTableName";
            this.txtTableName.Size = new System.Drawing.Size(199, 20);
            this.txtTableName.TabIndex = 6;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 46);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(84, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Table Properties";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.dataGridView1);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.txtTableName);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(859, 345);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Table";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancel.Location = new System.Drawing.Point(455, 363);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSave.Location = new System.Drawing.Point(356, 363);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 12;
            this.btnSave.Text = "Save&&Close";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnAddMissingReserved
            // 
            this.btnAddMissingReserved.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAddMissingReserved.Location = new System.Drawing.Point(27, 363);
            this.btnAddMissingReserved.Name = "btnAddMissingReserved";
            this.btnAddMissingReserved.Size = new System.Drawing.Size(146, 23);
            this.btnAddMissingReserved.TabIndex = 14;
            this.btnAddMissingReserved.Text = "Add missing reserved fields";
            this.btnAddMissingReserved.UseVisualStyleBackColor = true;
            this.btnAddMissingReserved.Click += new System.EventHandler(this.btnAddMissingReserved_Click);
            // 
            // frmDesignTable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(883, 398);
            this.Controls.Add(this.btnAddMissingReserved);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "frmDesignTable";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Design Table";
            this.Load += new System.EventHandler(this.frmDesignTable_Load);
            ((System.ComponentModel.ISupportInitialize)(this.colDataTypesTableBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnsTemplateDs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataColumsTableBindingSource)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
