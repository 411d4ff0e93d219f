using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AccessDBGenerator.Tests
{
    /// <summary>
    /// A new database file in the program's main window, driven as a user would: a click on a
    /// tree node, an item of its context menu, and an answer for each dialog that comes up.
    /// </summary>
    sealed class Harness : IDisposable
    {
        const BindingFlags Members = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;

        public readonly string FilePath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".mdb");
        public readonly frmMain Main = new frmMain();
        public readonly List<string> Messages = new List<string>();

        public Harness()
        {
            Main.Show();
            Load(true);
        }

        public cntrDBExplorer Explorer
        {
            get { return Get<cntrDBExplorer>(Main, "dbExplorer"); }
        }

        public TreeView Tree
        {
            get { return Get<TreeView>(Explorer, "treeViewDbExplorer"); }
        }

        public ADOX.Catalog Catalog
        {
            get { return Explorer.CurrentCatalog; }
        }

        /// <summary>Creates the file, or opens it again, through the main window.</summary>
        public void Load(bool create)
        {
            Call(Main, "LoadDatabase", FilePath, create);
        }

        /// <summary>Appends an empty table to the catalog through ADOX, as the program does.</summary>
        public ADOX.Table AppendTable(string name)
        {
            ADOX.Table table = new ADOX.Table();
            table.Name = name;
            Catalog.Tables.Append(table);
            return table;
        }

        public ADOX.Catalog Reopened()
        {
            return DBHelper.ConnectToMDB(FilePath);
        }

        public static T Get<T>(object owner, string field)
        {
            return (T)owner.GetType().GetField(field, Members).GetValue(owner);
        }

        public static object Call(object owner, string method, params object[] args)
        {
            return owner.GetType().GetMethod(method, Members).Invoke(owner, args);
        }

        /// <summary>The node at a path of node texts such as "Tables/Orders/Qty (Integer)".</summary>
        public TreeNode Node(string path)
        {
            TreeNode node = null;
            TreeNodeCollection nodes = Tree.Nodes;
            foreach (string text in path.Split('/'))
            {
                node = nodes.Cast<TreeNode>().SingleOrDefault(n => n.Text == text);
                if (node == null)
                {
                    return null;
                }
                nodes = node.Nodes;
            }
            return node;
        }

        public string[] Children(string path)
        {
            return Node(path).Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
        }

        public void Click(string path)
        {
            Call(Explorer, "treeViewDbExplorer_NodeMouseClick", Tree, new TreeNodeMouseClickEventArgs(Node(path), MouseButtons.Right, 1, 0, 0));
        }

        /// <summary>Clicks the node, then the item of its context menu.</summary>
        public void Menu(string path, string item, params Action<Form>[] answers)
        {
            Click(path);
            ToolStripItem menuItem = Node(path).ContextMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == item);
            Answer(menuItem.PerformClick, answers);
        }

        /// <summary>
        /// Runs action; each form that comes up on top gets the next answer (one more is
        /// cancelled), and the text of each message box is kept in Messages.
        /// </summary>
        public void Answer(Action action, params Action<Form>[] answers)
        {
            Queue<Action<Form>> queue = new Queue<Action<Form>>(answers);
            List<Form> before = Application.OpenForms.Cast<Form>().ToList();
            Form handled = null;
            Exception failure = null;
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && !before.Contains(f));
                    if (top == null || top == handled)
                    {
                        return;
                    }
                    handled = top;
                    FieldInfo text = top.GetType().GetField("msgbox_text", Members);
                    if (text != null)
                    {
                        Messages.Add((string)text.GetValue(top));
                    }
                    Action<Form> answer = queue.Count > 0 ? queue.Dequeue() : Press(DialogResult.Cancel);
                    top.BeginInvoke(new Action(() =>
                    {
                        try
                        {
                            answer(top);
                        }
                        catch (Exception ex)
                        {
                            failure = failure ?? ex;
                            top.DialogResult = DialogResult.Cancel;
                        }
                    }));
                };
                timer.Start();
                action();
            }
            if (failure != null)
            {
                throw new Exception("An answer failed.", failure);
            }
            Assert.Empty(queue);
        }

        public static Action<Form> Press(DialogResult result)
        {
            return form => form.DialogResult = result;
        }

        /// <summary>Fills in a text box, then clicks a button.</summary>
        public static Action<Form> Type(string box, string text, string button)
        {
            return form =>
            {
                Get<TextBox>(form, box).Text = text;
                PressButton(form, button);
            };
        }

        /// <summary>A click on a button: the focus moves to it first, as with the mouse.</summary>
        public static void PressButton(Form form, string button)
        {
            Button pressed = Get<Button>(form, button);
            form.ActiveControl = pressed;
            pressed.PerformClick();
        }

        public static DataGridView Grid(Form designer)
        {
            return Get<DataGridView>(designer, "dataGridView1");
        }

        /// <summary>
        /// A click on a cell of the table designer's grid, or with no column on the row's header;
        /// then the grid settles.
        /// </summary>
        public static void ClickCell(Form designer, string column, int row)
        {
            DataGridView grid = Grid(designer);
            designer.ActiveControl = grid;
            System.Drawing.Rectangle cell = column == null ? grid.GetRowDisplayRectangle(row, false)
                : grid.GetCellDisplayRectangle(grid.Columns[column].Index, row, false);
            Call(grid, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, cell.X + 2, cell.Y + 2, 0));
            Application.DoEvents();
        }

        /// <summary>
        /// Types a line into the table designer's grid as a user does: a click into its new-row
        /// line, the type into the line's cell (first: a reserved type names the column), the name
        /// typed where the click was, the ticks. The line is left by the next click or button.
        /// </summary>
        public static void AddRow(Form designer, string type, string name = null, params string[] ticks)
        {
            DataGridView grid = Grid(designer);
            ClickCell(designer, "ColName", grid.NewRowIndex);
            DataGridViewRow row = grid.CurrentRow;
            Field(row, "ColDataType").Value = type;
            if (name != null)
            {
                grid.BeginEdit(true);
                grid.EditingControl.Text = name;
                grid.EndEdit();
            }
            foreach (string tick in ticks)
            {
                Field(row, tick).Value = true;
            }
        }

        /// <summary>The cell of the grid's row showing a column, by the field it shows.</summary>
        public static DataGridViewCell Cell(Form designer, string name, string field)
        {
            return Field(Grid(designer).Rows.Cast<DataGridViewRow>().Single(r => name.Equals(r.Cells["ColName"].Value)), field);
        }

        static DataGridViewCell Field(DataGridViewRow row, string field)
        {
            return row.Cells.Cast<DataGridViewCell>().Single(c => c.OwningColumn.DataPropertyName == field);
        }

        /// <summary>
        /// Clicks the type cell of the grid's row showing a column, opens its list, picks a type
        /// (or, with null, none) and ends the edit.
        /// </summary>
        public static void PickType(Form designer, string name, string type)
        {
            DataGridView grid = Grid(designer);
            ClickCell(designer, "ColDataType", Cell(designer, name, "ColName").RowIndex);
            grid.BeginEdit(false);
            if (type != null)
            {
                ((ComboBox)grid.EditingControl).SelectedValue = type;
            }
            grid.EndEdit();
        }

        /// <summary>Clicks the header of the grid's row showing a column, then presses Delete.</summary>
        public static void DeleteRow(Form designer, string name)
        {
            ClickCell(designer, null, Cell(designer, name, "ColName").RowIndex);
            Call(Grid(designer), "OnKeyDown", new KeyEventArgs(Keys.Delete));
        }

        /// <summary>Runs SQL on the file, as the program's own copies do.</summary>
        public void Execute(string sql)
        {
            object recordsAffected;
            ((ADODB.Connection)Catalog.ActiveConnection).Execute(sql, out recordsAffected, 0);
        }

        /// <summary>The rows of a table or view as frmShowData reads them from the file.</summary>
        public DataTable Data(string name)
        {
            using (frmShowData form = new frmShowData())
            {
                form.CurrentCatalog = Reopened();
                form.TableName = name;
                form.Show();
                return (DataTable)Get<DataGridView>(form, "dataGridView1").DataSource;
            }
        }

        public void Dispose()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                form.Close();
            }
            File.Delete(FilePath);
        }
    }
}
