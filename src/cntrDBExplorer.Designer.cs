namespace AccessDBGenerator
{
    partial class cntrDBExplorer
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("Tables", 8, 8);
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("Views", 9, 9);
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(cntrDBExplorer));
            this.contextMenuStripNewTable = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addNewTableToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.treeViewDbExplorer = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.txtProperties = new System.Windows.Forms.TextBox();
            this.contextMenuStripNewColumn = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.editTableToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteTableToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showTableDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.renameTableToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.copyTableToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addNewColumnToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripEditColumn = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteColumnToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editColumnToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripEditView = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.editViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripNewView = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.newViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripNewTable.SuspendLayout();
            this.contextMenuStripNewColumn.SuspendLayout();
            this.contextMenuStripEditColumn.SuspendLayout();
            this.contextMenuStripEditView.SuspendLayout();
            this.contextMenuStripNewView.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStripNewTable.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addNewTableToolStripMenuItem});
            this.contextMenuStripNewTable.Name = "contextMenuStrip1";
            this.contextMenuStripNewTable.Size = new System.Drawing.Size(156, 26);
            // 
            // addNewTableToolStripMenuItem
            // 
            this.addNewTableToolStripMenuItem.Name = "addNewTableToolStripMenuItem";
            this.addNewTableToolStripMenuItem.Size = new System.Drawing.Size(155, 22);
            this.addNewTableToolStripMenuItem.Text = "Add New Table";
            this.addNewTableToolStripMenuItem.Click += new System.EventHandler(this.addNewTableToolStripMenuItem_Click);
            // 
            // treeViewDbExplorer
            // 
            this.treeViewDbExplorer.AllowDrop = true;
            this.treeViewDbExplorer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.treeViewDbExplorer.ImageIndex = 0;
            this.treeViewDbExplorer.ImageList = this.imageList1;
            this.treeViewDbExplorer.ItemHeight = 22;
            this.treeViewDbExplorer.Location = new System.Drawing.Point(20, 20);
            this.treeViewDbExplorer.Name = "treeViewDbExplorer";
            treeNode2.ContextMenuStrip = this.contextMenuStripNewTable;
            treeNode2.ImageIndex = 8;
            treeNode2.Name = "nodeTables";
            treeNode2.NodeFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            treeNode2.SelectedImageIndex = 8;
            treeNode2.Text = "Tables";
            treeNode2.ToolTipText = "List of all database tables";
            treeNode3.ImageIndex = 9;
            treeNode3.Name = "nodeViews";
            treeNode3.NodeFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            treeNode3.SelectedImageIndex = 9;
            treeNode3.Text = "Views";
            treeNode3.ToolTipText = "List of all database views";
            this.treeViewDbExplorer.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode2,
            treeNode3});
            this.treeViewDbExplorer.SelectedImageIndex = 0;
            this.treeViewDbExplorer.ShowNodeToolTips = true;
            this.treeViewDbExplorer.Size = new System.Drawing.Size(335, 370);
            this.treeViewDbExplorer.TabIndex = 0;
            this.treeViewDbExplorer.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewDbExplorer_AfterSelect);
            this.treeViewDbExplorer.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeViewDbExplorer_MouseDown);
            this.treeViewDbExplorer.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeViewDbExplorer_NodeMouseClick);
            this.treeViewDbExplorer.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeViewDbExplorer_ItemDrag);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList1.Images.SetKeyName(0, "XML Document.png");
            this.imageList1.Images.SetKeyName(1, "Add Table.png");
            this.imageList1.Images.SetKeyName(2, "Column.bmp");
            this.imageList1.Images.SetKeyName(3, "Database.bmp");
            this.imageList1.Images.SetKeyName(4, "Delete.png");
            this.imageList1.Images.SetKeyName(5, "Edit Table.png");
            this.imageList1.Images.SetKeyName(6, "Microsoft Access 2002.PNG");
            this.imageList1.Images.SetKeyName(7, "Primary Key.bmp");
            this.imageList1.Images.SetKeyName(8, "Table.png");
            this.imageList1.Images.SetKeyName(9, "View.png");
            // 
            // txtProperties
            // 
            this.txtProperties.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtProperties.Location = new System.Drawing.Point(371, 20);
            this.txtProperties.Multiline = true;
            this.txtProperties.Name = "txtProperties";
            this.txtProperties.ReadOnly = true;
            this.txtProperties.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtProperties.Size = new System.Drawing.Size(368, 370);
            this.txtProperties.TabIndex = 1;
            // 
            // contextMenuStripNewColumn
            // 
            this.contextMenuStripNewColumn.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editTableToolStripMenuItem1,
            this.deleteTableToolStripMenuItem,
            this.showTableDataToolStripMenuItem,
            this.renameTableToolStripMenuItem1,
            this.copyTableToolStripMenuItem,
            this.addNewColumnToolStripMenuItem});
            this.contextMenuStripNewColumn.Name = "contextMenuStrip2";
            this.contextMenuStripNewColumn.Size = new System.Drawing.Size(163, 136);
            // 
            // editTableToolStripMenuItem1
            // 
            this.editTableToolStripMenuItem1.Name = "editTableToolStripMenuItem1";
            this.editTableToolStripMenuItem1.Size = new System.Drawing.Size(162, 22);
            this.editTableToolStripMenuItem1.Text = "Edit Table";
            this.editTableToolStripMenuItem1.Click += new System.EventHandler(this.editTableToolStripMenuItem_Click);
            // 
            // deleteTableToolStripMenuItem
            // 
            this.deleteTableToolStripMenuItem.Name = "deleteTableToolStripMenuItem";
            this.deleteTableToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.deleteTableToolStripMenuItem.Text = "Delete Table";
            this.deleteTableToolStripMenuItem.Click += new System.EventHandler(this.deleteTableToolStripMenuItem_Click);
            // 
            // showTableDataToolStripMenuItem
            // 
            this.showTableDataToolStripMenuItem.Name = "showTableDataToolStripMenuItem";
            this.showTableDataToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.showTableDataToolStripMenuItem.Text = "Show Table Data";
            this.showTableDataToolStripMenuItem.Click += new System.EventHandler(this.showTableDataToolStripMenuItem_Click);
            // 
            // renameTableToolStripMenuItem1
            // 
            this.renameTableToolStripMenuItem1.Name = "renameTableToolStripMenuItem1";
            this.renameTableToolStripMenuItem1.Size = new System.Drawing.Size(162, 22);
            this.renameTableToolStripMenuItem1.Text = "Rename Table";
            this.renameTableToolStripMenuItem1.Click += new System.EventHandler(this.renameTableToolStripMenuItem1_Click);
            // 
            // copyTableToolStripMenuItem
            // 
            this.copyTableToolStripMenuItem.Name = "copyTableToolStripMenuItem";
            this.copyTableToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.copyTableToolStripMenuItem.Text = "Copy Table";
            this.copyTableToolStripMenuItem.Click += new System.EventHandler(this.copyTableToolStripMenuItem_Click);
            // 
            // addNewColumnToolStripMenuItem
            // 
            this.addNewColumnToolStripMenuItem.Name = "addNewColumnToolStripMenuItem";
            this.addNewColumnToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.addNewColumnToolStripMenuItem.Text = "Add New Column";
            this.addNewColumnToolStripMenuItem.Click += new System.EventHandler(this.addNewColumnToolStripMenuItem_Click);
            // 
            // contextMenuStripEditColumn
            // 
            this.contextMenuStripEditColumn.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editColumnToolStripMenuItem,
            this.deleteColumnToolStripMenuItem});
            this.contextMenuStripEditColumn.Name = "contextMenuStrip3";
            this.contextMenuStripEditColumn.Size = new System.Drawing.Size(154, 48);
            // 
            // editColumnToolStripMenuItem
            // 
            this.editColumnToolStripMenuItem.Name = "editColumnToolStripMenuItem";
            this.editColumnToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.editColumnToolStripMenuItem.Text = "Edit Column";
            this.editColumnToolStripMenuItem.Click += new System.EventHandler(this.editColumnToolStripMenuItem_Click);
            // 
            // deleteColumnToolStripMenuItem
            // 
            this.deleteColumnToolStripMenuItem.Name = "deleteColumnToolStripMenuItem";
            this.deleteColumnToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.deleteColumnToolStripMenuItem.Text = "Delete Column";
            this.deleteColumnToolStripMenuItem.Click += new System.EventHandler(this.deleteColumnToolStripMenuItem_Click);
            // 
            // contextMenuStripEditView
            // 
            this.contextMenuStripEditView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editViewToolStripMenuItem,
            this.showDataToolStripMenuItem,
            this.deleteViewToolStripMenuItem});
            this.contextMenuStripEditView.Name = "contextMenuStripEditView";
            this.contextMenuStripEditView.Size = new System.Drawing.Size(153, 92);
            // 
            // editViewToolStripMenuItem
            // 
            this.editViewToolStripMenuItem.Name = "editViewToolStripMenuItem";
            this.editViewToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.editViewToolStripMenuItem.Text = "Edit View";
            this.editViewToolStripMenuItem.Click += new System.EventHandler(this.editViewToolStripMenuItem_Click);
            // 
            // showDataToolStripMenuItem
            // 
            this.showDataToolStripMenuItem.Name = "showDataToolStripMenuItem";
            this.showDataToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.showDataToolStripMenuItem.Text = "Show Data";
            this.showDataToolStripMenuItem.Click += new System.EventHandler(this.showDataToolStripMenuItem_Click);
            // 
            // deleteViewToolStripMenuItem
            // 
            this.deleteViewToolStripMenuItem.Name = "deleteViewToolStripMenuItem";
            this.deleteViewToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.deleteViewToolStripMenuItem.Text = "Delete";
            this.deleteViewToolStripMenuItem.Click += new System.EventHandler(this.deleteViewToolStripMenuItem_Click);
            // 
            // contextMenuStripNewView
            // 
            this.contextMenuStripNewView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newViewToolStripMenuItem});
            this.contextMenuStripNewView.Name = "contextMenuStripNewView";
            this.contextMenuStripNewView.Size = new System.Drawing.Size(127, 26);
            // 
            // newViewToolStripMenuItem
            // 
            this.newViewToolStripMenuItem.Name = "newViewToolStripMenuItem";
            this.newViewToolStripMenuItem.Size = new System.Drawing.Size(126, 22);
            this.newViewToolStripMenuItem.Text = "New View";
            this.newViewToolStripMenuItem.Click += new System.EventHandler(this.newViewToolStripMenuItem_Click);
            // 
            // cntrDBExplorer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtProperties);
            this.Controls.Add(this.treeViewDbExplorer);
            this.Name = "cntrDBExplorer";
            this.Size = new System.Drawing.Size(754, 450);
            this.Load += new System.EventHandler(this.cntrDBExplorer_Load);
            this.contextMenuStripNewTable.ResumeLayout(false);
            this.contextMenuStripNewColumn.ResumeLayout(false);
            this.contextMenuStripEditColumn.ResumeLayout(false);
            this.contextMenuStripEditView.ResumeLayout(false);
            this.contextMenuStripNewView.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.TreeView treeViewDbExplorer;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.TextBox txtProperties;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripNewTable;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripNewColumn;
        private System.Windows.Forms.ToolStripMenuItem addNewTableToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripEditColumn;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripEditView;
        private System.Windows.Forms.ToolStripMenuItem editViewToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripNewView;
        private System.Windows.Forms.ToolStripMenuItem newViewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteColumnToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteTableToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showTableDataToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showDataToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editTableToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem renameTableToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem copyTableToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteViewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addNewColumnToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editColumnToolStripMenuItem;
    }
}
