/*
 * Tests that drive the database explorer through a Harness. WithView builds an Orders table with
 * two rows (Pen, 3 and Ink, 5) and saves a view over it. Each test then uses the view's menus,
 * tree selection or dragging, and checks the messages shown, the tree children, the views in the
 * reopened file and the query results. Modeless finds the single open form of a given type, for
 * windows opened by a menu call that has no callback.
 */
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace AccessDBGenerator.Tests
{
    public class ViewTests
    {
        /// <summary>
        /// With rows Pen 3 and Ink 5, only Ink passes Qty &gt; 4, so the view should return one
        /// row.
        /// </summary>
        const string BigOrders = "SELECT [Item], [Qty] FROM [Orders] WHERE [Qty] > 4";

        /// <summary>Orders (Item, Qty) with two rows and the view BigOrders over it.</summary>
        static Harness WithView()
        {
            Harness h = new Harness();
            ADOX.Table orders = h.AppendTable("Orders");
            orders.Columns.Append("Item", ADOX.DataTypeEnum.adVarWChar, 20);
            orders.Columns.Append("Qty", ADOX.DataTypeEnum.adInteger, 0);
            h.Execute("INSERT INTO [Orders] ([Item], [Qty]) VALUES ('Pen', 3)");
            h.Execute("INSERT INTO [Orders] ([Item], [Qty]) VALUES ('Ink', 5)");
            h.Load(false);
            h.Menu("Views", "New View", form =>
            {
                Harness.Get<TextBox>(form, "txtViewName").Text = "BigOrders";
                // Type returns an action on the form, so it is applied by the trailing (form)
                // call.
                Harness.Type("txtSQL", BigOrders, "btnSave")(form);
            });
            return h;
        }

        static T Modeless<T>() where T : Form
        {
            return Application.OpenForms.OfType<T>().Single();
        }

        [Fact]
        public void NewViewIsListedAndRunsOnTheFileAndAnEmptyNameOrSqlIsRefused()
        {
            using (Harness h = WithView())
            {
                // The first save has SQL but no name, and the second has a name but blank SQL. The
                // two Press(OK) handlers answer the two warnings in order, and Cancel then closes
                // the dialog without adding a view.
                h.Menu("Views", "New View", form =>
                {
                    Harness.Type("txtSQL", "SELECT 1", "btnSave")(form);
                    Harness.Get<TextBox>(form, "txtViewName").Text = "Empty";
                    Harness.Type("txtSQL", " ", "btnSave")(form);
                    Harness.Get<Button>(form, "btnCancel").PerformClick();
                }, Harness.Press(DialogResult.OK), Harness.Press(DialogResult.OK));

                Assert.Equal(new[] { "Please specify the valid view name and SQL.", "Please specify the valid view name and SQL." }, h.Messages);
                Assert.Equal(new[] { "BigOrders" }, h.Children("Views"));
                // Reopened checks the views stored in the file, not just the tree.
                Assert.Equal(new[] { "BigOrders" }, h.Reopened().Views.Cast<ADOX.View>().Select(v => v.Name));
                Assert.Equal(new[] { "Ink" }, h.Data("BigOrders").Rows.Cast<DataRow>().Select(r => r["Item"]));
            }
        }

        [Fact]
        public void SelectingAViewShowsItsSql()
        {
            using (Harness h = WithView())
            {
                TextBox properties = Harness.Get<TextBox>(h.Explorer, "txtProperties");
                TreeNode view = h.Node("Views/BigOrders");
                // A selection made by mouse fills the properties box with the view's SQL.
                Harness.Call(h.Explorer, "treeViewDbExplorer_AfterSelect", h.Tree, new TreeViewEventArgs(view, TreeViewAction.ByMouse));
                Assert.Equal(BigOrders, properties.Text);

                // Selecting the same node with action Unknown leaves the box empty.
                Harness.Call(h.Explorer, "treeViewDbExplorer_AfterSelect", h.Tree, new TreeViewEventArgs(view, TreeViewAction.Unknown));
                Assert.Equal("", properties.Text);
            }
        }

        [Fact]
        public void EditViewGivesTheViewNewSql()
        {
            using (Harness h = WithView())
            {
                h.Menu("Views/BigOrders", "Edit View");
                frmCreateView form = Modeless<frmCreateView>();
                Assert.Equal(BigOrders, Harness.Get<TextBox>(form, "txtSQL").Text);
                Harness.Type("txtSQL", "SELECT [Item] FROM [Orders] WHERE [Qty] < 4", "btnSave")(form);

                // Saving closes the edit window.
                Assert.Empty(Application.OpenForms.OfType<frmCreateView>());
                ADOX.View view = h.Reopened().Views.Cast<ADOX.View>().Single();
                Assert.Equal("SELECT [Item] FROM [Orders] WHERE [Qty] < 4", ((ADODB.Command)view.Command).CommandText);
                // The view keeps the name BigOrders, and with the new filter Qty < 4 only Pen (3)
                // remains.
                Assert.Equal(new[] { "Pen" }, h.Data("BigOrders").Rows.Cast<DataRow>().Select(r => r["Item"]));
            }
        }

        [Fact]
        public void ShowDataListsTheViewsRows()
        {
            using (Harness h = WithView())
            {
                h.Menu("Views/BigOrders", "Show Data");

                DataTable data = (DataTable)Harness.Get<DataGridView>(Modeless<frmShowData>(), "dataGridView1").DataSource;
                // Qty comes back as a long (5L), not as an int.
                Assert.Equal(new object[] { "Ink", 5L }, data.Rows.Cast<DataRow>().Single().ItemArray);
            }
        }

        [Fact]
        public void DeleteViewAsksFirstThenLeavesFileAndTree()
        {
            using (Harness h = WithView())
            {
                // Answering No must leave the view in the tree.
                h.Menu("Views/BigOrders", "Delete", Harness.Press(DialogResult.No));
                Assert.Equal(new[] { "BigOrders" }, h.Children("Views"));

                h.Menu("Views/BigOrders", "Delete", Harness.Press(DialogResult.Yes));
                Assert.Empty(h.Children("Views"));
                Assert.Empty(h.Reopened().Views.Cast<ADOX.View>());
            }
        }

        [Fact]
        public void DraggingANodeHandsOnItsText()
        {
            using (Harness h = WithView())
            {
                string dragged = null;
                int queries = 0;
                h.Tree.DragEnter += (sender, e) => dragged = (string)e.Data.GetData(typeof(string));
                // Cancels the drag once DragEnter has seen the data, or after 100 queries if it
                // never does, so the drag loop always ends.
                h.Tree.QueryContinueDrag += (sender, e) => e.Action = dragged != null || ++queries > 100 ? DragAction.Cancel : DragAction.Continue;
                // The cursor is placed over the tree so that the drag enters it and DragEnter
                // fires.
                Cursor.Position = h.Tree.PointToScreen(new System.Drawing.Point(100, 100));

                // The column node's text "Qty (Integer)" is what the drag carries.
                Harness.Call(h.Explorer, "treeViewDbExplorer_ItemDrag", h.Tree, new ItemDragEventArgs(MouseButtons.Left, h.Node("Tables/Orders/Qty (Integer)")));
                Assert.Equal("Qty (Integer)", dragged);
            }
        }
    }
}
