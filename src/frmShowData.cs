/*
 * A read-only grid window that, on Load, gets an OleDb connection from DBHelper for the file
 * behind CurrentCatalog and fills the grid with every row of TableName. Both properties must be
 * set before the form is shown, since the Load handler reads them. Any failure, including a
 * connection error message, is reported in a message box and leaves the grid empty.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

namespace AccessDBGenerator
{
    /// <summary>
    /// Shows the rows of a table or view of the catalog's file in a grid.
    /// </summary>
    public class frmShowData : Form
    {
        private DataGridView dataGridView1;

        private ADOX.Catalog currentCatalog = null;
        public ADOX.Catalog CurrentCatalog
        {
            get { return currentCatalog; }
            set { currentCatalog = value; }
        }

        public string TableName { get; set; }

        public frmShowData()
        {
            InitializeComponent();
        }

        private void frmShowData_Load(object sender, EventArgs e)
        {
            Text = TableName;
            OleDbConnection connection;
            string errorMsg = DBHelper.CreateOleDbConnection(DBHelper.GetCurrentDbPath(CurrentCatalog), out connection);
            try
            {
                // A non-empty message from DBHelper is thrown so that it reaches the same error
                // box.
                if (!String.IsNullOrEmpty(errorMsg))
                {
                    throw new Exception(errorMsg);
                }
                DataTable data = new DataTable();
                new OleDbDataAdapter(String.Format("SELECT * FROM [{0}]", TableName), connection).Fill(data);
                dataGridView1.DataSource = data;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "Couldn't read the data.\r\n" + ex.Message, "Show Data", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void InitializeComponent()
        {
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.TabIndex = 0;
            // 
            // frmShowData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(640, 400);
            this.Controls.Add(this.dataGridView1);
            this.Name = "frmShowData";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Show Data";
            this.Load += new System.EventHandler(this.frmShowData_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
