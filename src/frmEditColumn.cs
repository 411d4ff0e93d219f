/*
 * Dialog for one column of an ADOX catalog, driven by ColumnGenerationMode. In Create mode the
 * user picks one of the frmMain.DataTypes names, frmDesignTable suggests a type, name and size for
 * that choice, and saving builds a new ADOX.Column and appends it to the table TableName. In Edit
 * mode only the name, default and validation rule can be changed, and saving writes them straight
 * into EditColumn. The caller sets the mode, the catalog and the table or column before showing
 * the form, then reads DialogResult.
 */
using System;
using System.Windows.Forms;

namespace AccessDBGenerator
{
    /// <summary>
    /// Appends a column to the table TableName (Create: name, type, size, Required), or changes
    /// EditColumn in place (Edit: name, default value, validation rule).
    /// </summary>
    public class frmEditColumn : Form
    {
        private Label label1;
        private TextBox txtColumnName;
        private Label label2;
        private ComboBox cmbDataType;
        private Label label3;
        private NumericUpDown numDataSize;
        private CheckBox chkRequired;
        private Label label4;
        private TextBox txtDefaultValue;
        private Label label5;
        private TextBox txtValidationRule;
        private Button btnSave;
        private Button btnCancel;

        public string TableName { get; set; }

        public frmMain.GenerationMode ColumnGenerationMode { get; set; }

        private ADOX.Catalog currentCatalog = null;
        public ADOX.Catalog CurrentCatalog
        {
            get { return currentCatalog; }
            set { currentCatalog = value; }
        }

        private ADOX.Column editColumn = null;
        public ADOX.Column EditColumn
        {
            get { return editColumn; }
            set { editColumn = value; }
        }

        public frmEditColumn()
        {
            InitializeComponent();
        }

        private void frmEditColumn_Load(object sender, EventArgs e)
        {
            bool create = ColumnGenerationMode == frmMain.GenerationMode.Create;
            this.Text = create ? "Add New Column" : "Edit Column";
            // Type, size and Required apply only when creating; the default value and validation
            // rule apply only when editing.
            cmbDataType.Enabled = numDataSize.Enabled = chkRequired.Enabled = create;
            txtDefaultValue.Enabled = txtValidationRule.Enabled = !create;
            // The list holds the enum names, such as Date_Time and Yes_No, so a type text
            // containing '/' must be converted before it can be selected.
            cmbDataType.Items.AddRange(Enum.GetNames(typeof(frmMain.DataTypes)));
            if (create)
            {
                // Selecting Text raises SelectedIndexChanged, which fills in the suggested values
                // for Text when the dialog opens.
                cmbDataType.SelectedItem = frmMain.DataTypes.Text.ToString();
            }
            else
            {
                txtColumnName.Text = EditColumn.Name;
                // Convert.ToString turns a null or DBNull property value into an empty string, so
                // an unset default or rule shows as a blank box.
                txtDefaultValue.Text = Convert.ToString(EditColumn.Properties["Default"].Value);
                txtValidationRule.Text = Convert.ToString(EditColumn.Properties["Jet OLEDB:Column Validation Rule"].Value);
            }
        }

        /// <summary>
        /// Fills in what belongs to the chosen type, as the table designer does for a new row.
        /// </summary>
        private void cmbDataType_SelectedIndexChanged(object sender, EventArgs e)
        {
            string replacedName;
            string colType;
            int? size;
            // Each output is applied only when it is supplied: an empty type or name, or a null
            // size, leaves that field as it is.
            frmDesignTable.GetTypeValues(cmbDataType.Text, out replacedName, out colType, out size);
            if (string.IsNullOrEmpty(colType) == false)
            {
                // A type such as Date/Time becomes Date_Time, its name in the list; selecting a
                // different item raises this handler again for the new item.
                cmbDataType.SelectedItem = colType.Replace('/', '_');
            }
            if (string.IsNullOrEmpty(replacedName) == false)
            {
                txtColumnName.Text = replacedName;
            }
            if (size != null)
            {
                numDataSize.Value = size.Value;
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            string columnName = txtColumnName.Text.Trim();
            if (string.IsNullOrEmpty(columnName))
            {
                MessageBox.Show(this, "Please specify the valid column name.",
                    "column edit", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            try
            {
                if (ColumnGenerationMode == frmMain.GenerationMode.Create)
                {
                    bool autoIncrement = false;
                    ADOX.Column newColumn = new ADOX.Column();
                    newColumn.Name = columnName;
                    // ParentCatalog is set before the provider properties AutoIncrement and
                    // Nullable are used, because ADOX offers them only on a column bound to a
                    // catalog.
                    newColumn.ParentCatalog = CurrentCatalog;
                    // TypeFromName also reports through autoIncrement whether the chosen name
                    // needs an auto-incrementing column, and that flag goes straight into the
                    // AutoIncrement property.
                    newColumn.Type = frmDesignTable.TypeFromName(cmbDataType.Text, out autoIncrement);
                    newColumn.Properties["AutoIncrement"].Value = autoIncrement;
                    // A size of 0, the spinner's lowest value, leaves DefinedSize unset; the
                    // spinner's highest value is 255.
                    if (numDataSize.Value > 0)
                    {
                        newColumn.DefinedSize = (int)numDataSize.Value;
                    }
                    // Checking Required sets Nullable to false; leaving it unchecked sets Nullable
                    // to true.
                    newColumn.Properties["Nullable"].Value = chkRequired.Checked == false;
                    CurrentCatalog.Tables[TableName].Columns.Append(newColumn, newColumn.Type, newColumn.DefinedSize);
                }
                else
                {
                    // Edits go straight to the live column object; empty boxes store empty strings
                    // as the default and the rule.
                    EditColumn.Name = columnName;
                    EditColumn.Properties["Default"].Value = txtDefaultValue.Text.Trim();
                    EditColumn.Properties["Jet OLEDB:Column Validation Rule"].Value = txtValidationRule.Text.Trim();
                }
            }
            catch (Exception ex)
            {
                // The dialog stays open with DialogResult unset, so the input can be corrected and
                // saved again.
                MessageBox.Show(this, "Couldn't save the column.\r\nFailed with error: \r\n" + ex.Message,
                    "column edit", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.txtColumnName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbDataType = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.numDataSize = new System.Windows.Forms.NumericUpDown();
            this.chkRequired = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtDefaultValue = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtValidationRule = new System.Windows.Forms.TextBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numDataSize)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Text = "Column Name";
            // 
            // txtColumnName
            // 
            this.txtColumnName.Location = new System.Drawing.Point(110, 12);
            this.txtColumnName.MaxLength = 30;
            this.txtColumnName.Name = "txtColumnName";
            this.txtColumnName.Size = new System.Drawing.Size(199, 20);
            this.txtColumnName.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 41);
            this.label2.Name = "label2";
            this.label2.Text = "Data Type";
            // 
            // cmbDataType
            // 
            this.cmbDataType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDataType.Location = new System.Drawing.Point(110, 38);
            this.cmbDataType.Name = "cmbDataType";
            this.cmbDataType.Size = new System.Drawing.Size(199, 21);
            this.cmbDataType.TabIndex = 2;
            this.cmbDataType.SelectedIndexChanged += new System.EventHandler(this.cmbDataType_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 67);
            this.label3.Name = "label3";
            this.label3.Text = "Size";
            // 
            // numDataSize
            // 
            this.numDataSize.Location = new System.Drawing.Point(110, 65);
            this.numDataSize.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.numDataSize.Name = "numDataSize";
            this.numDataSize.Size = new System.Drawing.Size(80, 20);
            this.numDataSize.TabIndex = 3;
            // 
            // chkRequired
            // 
            this.chkRequired.AutoSize = true;
            this.chkRequired.Location = new System.Drawing.Point(110, 91);
            this.chkRequired.Name = "chkRequired";
            this.chkRequired.TabIndex = 4;
            this.chkRequired.Text = "Required";
            this.chkRequired.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 119);
            this.label4.Name = "label4";
            this.label4.Text = "Default Value";
            // 
            // txtDefaultValue
            // 
            this.txtDefaultValue.Location = new System.Drawing.Point(110, 116);
            this.txtDefaultValue.Name = "txtDefaultValue";
            this.txtDefaultValue.Size = new System.Drawing.Size(199, 20);
            this.txtDefaultValue.TabIndex = 5;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 145);
            this.label5.Name = "label5";
            this.label5.Text = "Validation Rule";
            // 
            // txtValidationRule
            // 
            this.txtValidationRule.Location = new System.Drawing.Point(110, 142);
            this.txtValidationRule.Name = "txtValidationRule";
            this.txtValidationRule.Size = new System.Drawing.Size(199, 20);
            this.txtValidationRule.TabIndex = 6;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(153, 175);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 7;
            this.btnSave.Text = "Save&&Close";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(234, 175);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmEditColumn
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(321, 210);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtColumnName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cmbDataType);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.numDataSize);
            this.Controls.Add(this.chkRequired);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtDefaultValue);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtValidationRule);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmEditColumn";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Column";
            this.Load += new System.EventHandler(this.frmEditColumn_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numDataSize)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
