/*
 * Main window that gets a database path from the File menu, creates or opens the file through
 * DBHelper, and shows its catalog in a cntrDBExplorer that fills the window. The explorer is built
 * on the first successful load and reused for each later file. GenerationMode and DataTypes are
 * shared with the column and view dialogs.
 */
using System;
using System.Windows.Forms;

namespace AccessDBGenerator
{
    /// <summary>
    /// The main window: creates or opens a database file and shows it in a cntrDBExplorer.
    /// </summary>
    public class frmMain : Form
    {
        /// <summary>
        /// Tells the view and column dialogs whether to build a new object or change an existing
        /// one.
        /// </summary>
        public enum GenerationMode
        {
            Create,
            Edit
        }

        /// <summary>
        /// Names shown in the column dialog's type list; a type text containing '/' maps to its
        /// name when each '/' becomes '_', so Date/Time becomes Date_Time.
        /// </summary>
        public enum DataTypes
        {
            Text,
            Number,
            Date_Time,
            Currency,
            Yes_No,
            BLOB,
            AutoNumber,
            Photo,
            Capture_Date,
            Issue_Date,
            Issue
        }

        /// <summary>
        /// Two pairs of display text and pattern, so both file dialogs offer .mdb and .accdb files.
        /// </summary>
        private const string FileFilter = "Access database (*.mdb)|*.mdb|Access 2007 database (*.accdb)|*.accdb";

        private cntrDBExplorer dbExplorer = null;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem newDatabaseToolStripMenuItem;
        private ToolStripMenuItem openDatabaseToolStripMenuItem;

        public frmMain()
        {
            InitializeComponent();
        }

        private void newDatabaseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.Filter = FileFilter;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    LoadDatabase(dlg.FileName, true);
                }
            }
        }

        private void openDatabaseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = FileFilter;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    LoadDatabase(dlg.FileName, false);
                }
            }
        }

        /// <summary>
        /// Creates or opens the file and shows its catalog; the explorer's catalog is set before
        /// the control loads, and a later file reloads the tree.
        /// </summary>
        private void LoadDatabase(string filePath, bool create)
        {
            ADOX.Catalog catalog;
            try
            {
                catalog = create ? DBHelper.CreateMDB(filePath) : DBHelper.ConnectToMDB(filePath);
            }
            catch (Exception ex)
            {
                // A failed create or open leaves the title, the explorer and its catalog as they
                // were.
                MessageBox.Show(this, "Database " + (create ? "creation" : "opening") + " failed.\r\n" + ex.Message,
                    "Database", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            Text = "Access DB Generator - " + filePath;
            if (dbExplorer == null)
            {
                dbExplorer = new cntrDBExplorer();
                dbExplorer.CurrentCatalog = catalog;
                dbExplorer.Dock = DockStyle.Fill;
                Controls.Add(dbExplorer);
                dbExplorer.BringToFront();
            }
            else
            {
                dbExplorer.CurrentCatalog = catalog;
                // The explorer has already been loaded, so the new catalog is shown by calling
                // LoadData after it is assigned.
                dbExplorer.LoadData();
            }
        }

        private void InitializeComponent()
        {
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newDatabaseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openDatabaseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(784, 24);
            this.menuStrip1.TabIndex = 0;
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newDatabaseToolStripMenuItem,
            this.openDatabaseToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // newDatabaseToolStripMenuItem
            // 
            this.newDatabaseToolStripMenuItem.Name = "newDatabaseToolStripMenuItem";
            this.newDatabaseToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.newDatabaseToolStripMenuItem.Text = "&New Database...";
            this.newDatabaseToolStripMenuItem.Click += new System.EventHandler(this.newDatabaseToolStripMenuItem_Click);
            // 
            // openDatabaseToolStripMenuItem
            // 
            this.openDatabaseToolStripMenuItem.Name = "openDatabaseToolStripMenuItem";
            this.openDatabaseToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.openDatabaseToolStripMenuItem.Text = "&Open Database...";
            this.openDatabaseToolStripMenuItem.Click += new System.EventHandler(this.openDatabaseToolStripMenuItem_Click);
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 474);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Access DB Generator";
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
