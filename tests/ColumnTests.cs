/*
 * Drives Add New Column and Edit Column from a table node's context menu, with each dialog
 * answered in the order it comes up. WithOrders makes the table through ADOX and reopens the file
 * so the tree shows it. Each test then checks three things: the message box texts kept in
 * Messages, the node texts under the table, and the file read afresh through Reopened.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace AccessDBGenerator.Tests
{
    public class ColumnTests
    {
        /// <summary>Orders (Item), with no rows yet.</summary>
        static Harness WithOrders()
        {
            Harness h = new Harness();
            ADOX.Table orders = h.AppendTable("Orders");
            orders.Columns.Append("Item", ADOX.DataTypeEnum.adVarWChar, 20);
            // Reopens the file after Orders is appended, so the tree nodes used by Menu are read
            // with the table in place.
            h.Load(false);
            return h;
        }

        [Fact]
        public void AddNewColumnAppendsTheTypedColumnAndRefusesAnEmptyName()
        {
            using (Harness h = WithOrders())
            {
                h.Menu("Tables/Orders", "Add New Column", form =>
                {
                    Harness.Get<ComboBox>(form, "cmbDataType").SelectedItem = "Number";
                    // A blank name brings up a message box, which the Press(OK) answer closes; the
                    // dialog stays open, so the lambda goes on.
                    Harness.Type("txtColumnName", " ", "btnSave")(form);
                    Harness.Get<CheckBox>(form, "chkRequired").Checked = true;
                    Harness.Type("txtColumnName", "Qty", "btnSave")(form);
                }, Harness.Press(DialogResult.OK));
                // Photo is picked as the type and no name is typed, yet the column comes out named
                // Photo with a size of 30.
                h.Menu("Tables/Orders", "Add New Column", form =>
                {
                    Harness.Get<ComboBox>(form, "cmbDataType").SelectedItem = "Photo";
                    Harness.Get<Button>(form, "btnSave").PerformClick();
                });

                // There is only one text, so the Photo save raised no message box.
                Assert.Equal(new[] { "Please specify the valid column name." }, h.Messages);
                Assert.Equal(new[] { "Item (VarWChar)", "Qty (Integer)", "Photo (VarWChar)" }, h.Children("Tables/Orders"));
                ADOX.Table orders = h.Reopened().Tables["Orders"];
                Assert.Equal(false, orders.Columns["Qty"].Properties["Nullable"].Value);
                Assert.Equal(30, orders.Columns["Photo"].DefinedSize);
            }
        }

        [Fact]
        public void EditColumnRenamesItAndSetsDefaultAndValidationRule()
        {
            using (Harness h = WithOrders())
            {
                h.Execute("INSERT INTO [Orders] ([Item]) VALUES ('Pen')");
                h.Menu("Tables/Orders/Item (VarWChar)", "Edit Column", form =>
                {
                    Assert.Equal("Item", Harness.Get<TextBox>(form, "txtColumnName").Text);
                    Harness.Get<TextBox>(form, "txtDefaultValue").Text = "none";
                    Harness.Get<TextBox>(form, "txtValidationRule").Text = "<> ''";
                    Harness.Type("txtColumnName", "Product", "btnSave")(form);
                });

                Assert.Equal(new[] { "Product (VarWChar)" }, h.Children("Tables/Orders"));
                // Single also proves that the rename left no second column behind.
                ADOX.Column product = h.Reopened().Tables["Orders"].Columns.Cast<ADOX.Column>().Single();
                Assert.Equal("Product", product.Name);
                Assert.Equal("none", product.Properties["Default"].Value);
                Assert.Equal("<> ''", product.Properties["Jet OLEDB:Column Validation Rule"].Value);
                Assert.Equal("Pen", h.Data("Orders").Rows[0]["Product"]);
            }
        }
    }
}
