using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace AccessDBGenerator.Tests
{
    public class TableTests
    {
        static readonly System.Action<Form> Ok = Harness.Press(DialogResult.OK);
        static readonly System.Action<Form> Yes = Harness.Press(DialogResult.Yes);

        /// <summary>Orders (Id Number key, Item Text indexed, Qty Number) with two rows.</summary>
        static Harness WithOrders()
        {
            Harness h = new Harness();
            h.Menu("Tables", "Add New Table", designer =>
            {
                Harness.AddRow(designer, "Number", "Id", "PK");
                Harness.AddRow(designer, "Text", "Item", "Indexed");
                Harness.AddRow(designer, "Number", "Qty");
                Harness.Type("txtTableName", "Orders", "btnSave")(designer);
            });
            h.Execute("INSERT INTO [Orders] ([Id], [Item], [Qty]) VALUES (1, 'Pen', 3)");
            h.Execute("INSERT INTO [Orders] ([Id], [Item], [Qty]) VALUES (2, 'Ink', 5)");
            return h;
        }

        [Fact]
        public void AddNewTableMakesTheTypedColumnsKeyAndIndex()
        {
            using (Harness h = WithOrders())
            {
                Assert.Equal(new[] { "Orders" }, h.Children("Tables"));
                Assert.Equal(new[] { "Id (Integer)", "Item (VarWChar)", "Qty (Integer)" }, h.Children("Tables/Orders"));

                ADOX.Table orders = h.Reopened().Tables["Orders"];
                Assert.Equal("Id", orders.Keys["PrimaryKey"].Columns[0].Name);
                Assert.Contains("Item_IDX", orders.Indexes.Cast<ADOX.Index>().Select(i => i.Name));
                Assert.Equal(20, orders.Columns["Item"].DefinedSize);
                Assert.Empty(h.Messages);
            }
        }

        [Fact]
        public void ReservedTypesFillInTheirColumnsAndMissingOnesAreAdded()
        {
            using (Harness h = new Harness())
            {
                h.Menu("Tables", "Add New Table", designer =>
                {
                    Harness.AddRow(designer, "Photo");
                    Harness.AddRow(designer, "Text", "Note", "AllowNull");
                    Harness.Get<Button>(designer, "btnAddMissingReserved").PerformClick();
                    Harness.Type("txtTableName", "Cards", "btnSave")(designer);
                }, Ok);

                Assert.Equal(new[] { "No primary key set." }, h.Messages);
                Assert.Equal(new[] { "Photo (VarWChar)", "Note (VarWChar)", "Issue_Date (Date)", "Capture_Date (Date)", "Issue (Integer)" },
                    h.Children("Tables/Cards"));
                ADOX.Table cards = h.Reopened().Tables["Cards"];
                Assert.Equal(30, cards.Columns["Photo"].DefinedSize);
                Assert.Equal(false, cards.Columns["Note"].Properties["Nullable"].Value);
            }
        }

        [Fact]
        public void DesignerRefusesASecondKeyAnUnindexedKeyAndAnEmptyOrTakenNameAndCancelDropsTheTable()
        {
            using (Harness h = WithOrders())
            {
                h.Menu("Tables", "Add New Table", designer =>
                {
                    Harness.AddRow(designer, "Number", "A", "PK");
                    Harness.AddRow(designer, "Number", "B", "PK");
                    Harness.Row(designer, "A")["Indexed"] = false;
                    Assert.Equal(false, Harness.Row(designer, "B")["PK"]);
                    Assert.Equal(true, Harness.Row(designer, "A")["Indexed"]);
                    Harness.Type("txtTableName", " ", "btnSave")(designer);
                    Harness.Type("txtTableName", "Orders", "btnSave")(designer);
                    Harness.Get<Button>(designer, "btnCancel").PerformClick();
                }, Ok, Ok, Ok, Ok);

                Assert.Equal(new[]
                {
                    "Multiple primary keys are not allowed.",
                    "Couldn't change value for column Indexed.\r\nFailed with error: \r\nCannot change 'Indexed' value for PrimaryKey field.",
                    "Please specify the valid table name.",
                    "Table with name 'Orders' already exists. Specify new Table Name."
                }, h.Messages);
                Assert.Equal(new[] { "Orders" }, h.Reopened().Tables.Cast<ADOX.Table>().Where(t => t.Type == "TABLE").Select(t => t.Name));
            }
        }
    }
}
