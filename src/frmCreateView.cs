/*
 * Dialog that either appends a new view to CurrentCatalog under the typed name or replaces the
 * command of CurrentView with new SQL, depending on ViewGenerationMode. The caller sets the mode,
 * and the catalog or the view, before showing it, and a successful save returns DialogResult OK.
 */
using System;
using System.Windows.Forms;

namespace AccessDBGenerator
{
    /// <summary>
    /// Creates a view from a name and its SQL (Create), or gives a view new SQL (Edit).
    /// </summary>
    public class frmCreateView : Form
    {
        private Label label1;
        private TextBox txtViewName;
        private Label label2;
        private TextBox txtSQL;
        private Button btnSave;
        private Button btnCancel;

        public frmMain.GenerationMode ViewGenerationMode { get; set; }

        private ADOX.Catalog currentCatalog = null;
        public ADOX.Catalog CurrentCatalog
        {
            get { return currentCatalog; }
            set { currentCatalog = value; }
        }

        private ADOX.View currentView = null;
        public ADOX.View CurrentView
        {
            get { return currentView; }
            set { currentView = value; }
        }

        public frmCreateView()
        {
            InitializeComponent();
        }

        private void frmCreateView_Load(object sender, EventArgs e)
        {
            // In Edit mode the name box is locked and filled in, because saving changes only the
            // view's command and never its name.
            txtViewName.Enabled = ViewGenerationMode == frmMain.GenerationMode.Create;
            this.Text = ViewGenerationMode == frmMain.GenerationMode.Create ? "Create View" : "Edit View";
            if (ViewGenerationMode == frmMain.GenerationMode.Edit)
            {
                txtViewName.Text = CurrentView.Name;
                // The view's Command is an ADODB.Command, and its CommandText is the SQL shown for
                // editing.
                txtSQL.Text = ((ADODB.Command)CurrentView.Command).CommandText;
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // A name or SQL made only of whitespace counts as empty, and the dialog stays open so
            // the user can correct it.
            if (string.IsNullOrEmpty(txtViewName.Text.Trim()) || string.IsNullOrEmpty(txtSQL.Text.Trim()))
            {
                MessageBox.Show(this, "Please specify the valid view name and SQL.",
                    "view creation", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            try
            {
                // A fresh command holding the trimmed SQL serves both modes.
                ADODB.Command command = new ADODB.Command();
                command.CommandText = txtSQL.Text.Trim();
                if (ViewGenerationMode == frmMain.GenerationMode.Create)
                {
                    CurrentCatalog.Views.Append(txtViewName.Text.Trim(), command);
                }
                else
                {
                    CurrentView.Command = command;
                }
            }
            catch (Exception ex)
            {
                // On failure the dialog stays open with DialogResult unset, so the SQL can be
                // changed and saved again.
                MessageBox.Show(this, "Couldn't save the view.\r\nFailed with error: \r\n" + ex.Message,
                    "view creation", MessageBoxButtons.OK, MessageBoxIcon.Error);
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
            this.txtViewName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtSQL = new System.Windows.Forms.TextBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(61, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "View Name";
            // 
            // txtViewName
            // 
            this.txtViewName.Location = new System.Drawing.Point(79, 12);
            this.txtViewName.MaxLength = 30;
            this.txtViewName.Name = "txtViewName";
            this.txtViewName.Size = new System.Drawing.Size(199, 20);
            this.txtViewName.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 42);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(28, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "SQL";
            // 
            // txtSQL
            // 
            this.txtSQL.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSQL.Location = new System.Drawing.Point(15, 58);
            this.txtSQL.Multiline = true;
            this.txtSQL.Name = "txtSQL";
            this.txtSQL.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtSQL.Size = new System.Drawing.Size(457, 200);
            this.txtSQL.TabIndex = 3;
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSave.Location = new System.Drawing.Point(316, 266);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 4;
            this.btnSave.Text = "Save&&Close";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancel.Location = new System.Drawing.Point(397, 266);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmCreateView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 301);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtViewName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtSQL);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "frmCreateView";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "View";
            this.Load += new System.EventHandler(this.frmCreateView_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
