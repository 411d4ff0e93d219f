/*
 * Drives the table menu items as a user would: Add New Table and Edit Table through the designer
 * grid, then Copy, Rename, Delete Column, Delete Table and Show Table Data. WithOrders builds its
 * table through the designer itself, while WithLines builds one through ADOX with a two-column key
 * and several indexes. Answers are passed in the order forms come up: the designer first, then one
 * Ok or Yes for each message box. An extra form gets Cancel, and an unused answer fails the test.
 * Results are read from Messages, the tree and the reopened file.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace AccessDBGenerator.Tests
{
    public class TableTests
    {
        /// <summary>
        /// These answers close a message box with that result.
        /// </summary>
        static readonly System.Action<Form> Ok = Harness.Press(DialogResult.OK);
        static readonly System.Action<Form> Yes = Harness.Press(DialogResult.Yes);

        /// <summary>Orders (Id Number key, Item Text indexed, Qty Number) with two rows.</summary>
        static Harness WithOrders()
        {
            Harness h = new Harness();
            // The designer is the only answer, so any message box its save raises is cancelled but
            // still kept in Messages, which the first test checks is empty.
            h.Menu("Tables", "Add New Table", designer =>
            {
                // Each tick names a grid field by its DataPropertyName and sets it to true.
                Harness.AddRow(designer, "Number", "Id", "PK");
                Harness.AddRow(designer, "Text", "Item", "Indexed");
                Harness.AddRow(designer, "Number", "Qty");
                // A line left without a name is dropped.
                Harness.AddRow(designer, "Date/Time");
                Harness.Type("txtTableName", "Orders", "btnSave")(designer);
            });
            // Rows go in by SQL after the designer closes; later tests count these two to see that
            // copies, renames and edits keep them.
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
                // The nameless Date/Time line is gone; Number shows as Integer and Text as
                // VarWChar.
                Assert.Equal(new[] { "Id (Integer)", "Item (VarWChar)", "Qty (Integer)" }, h.Children("Tables/Orders"));

                ADOX.Table orders = h.Reopened().Tables["Orders"];
                Assert.Equal("Id", orders.Keys["PrimaryKey"].Columns[0].Name);
                // The index takes its name from the column, so Item gives Item_IDX.
                Assert.Contains("Item_IDX", orders.Indexes.Cast<ADOX.Index>().Select(i => i.Name));
                // Text with no size typed comes out as 20.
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
                    // Five rows means the four reserved columns listed below plus the grid's
                    // new-row line.
                    Harness.PressButton(designer, "btnAddMissingReserved");
                    Assert.Equal(5, Harness.Grid(designer).Rows.Count);
                    // The AllowNull tick is expected to come out as Nullable false in the file.
                    Harness.AddRow(designer, "Text", "Note", "AllowNull");
                    Harness.Type("txtTableName", "Cards", "btnSave")(designer);
                }, Ok);

                // No line is a key, so this message shows once and is answered by Ok, and the
                // table is still made.
                Assert.Equal(new[] { "No primary key set." }, h.Messages);
                Assert.Equal(new[] { "Issue_Date (Date)", "Capture_Date (Date)", "Photo (VarWChar)", "Issue (Integer)", "Note (VarWChar)" },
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
                // There are five Ok answers, one for each message listed below, in the order they
                // come up.
                h.Menu("Tables", "Add New Table", designer =>
                {
                    Harness.AddRow(designer, "Number", "A", "PK");
                    // A second PK tick is refused, and B's tick goes back to false.
                    Harness.AddRow(designer, "Number", "B", "PK");
                    // Unticking Indexed on the key column is refused, and the tick stays.
                    Harness.Cell(designer, "A", "Indexed").Value = false;
                    Assert.Equal(false, Harness.Cell(designer, "B", "PK").Value);
                    Assert.Equal(true, Harness.Cell(designer, "A", "Indexed").Value);
                    // A line left by a key (Up) while still without a name gets through, and fails.
                    Harness.AddRow(designer, "Text");
                    Harness.Grid(designer).CurrentCell = Harness.Grid(designer)[1, 0];
                    // The three rows are A, B and the new-row line, so the nameless line that
                    // failed has left the grid.
                    Assert.Equal(3, Harness.Grid(designer).Rows.Count);
                    Harness.Type("txtTableName", " ", "btnSave")(designer);
                    Harness.Type("txtTableName", "Orders", "btnSave")(designer);
                    // Cancel drops the table the designer worked on, so the file holds only Orders
                    // afterwards.
                    Harness.Get<Button>(designer, "btnCancel").PerformClick();
                }, Ok, Ok, Ok, Ok, Ok);

                Assert.Equal(new[]
                {
                    "Multiple primary keys are not allowed.",
                    "Couldn't change value for column Indexed.\r\nFailed with error: \r\nCannot change 'Indexed' value for PrimaryKey field.",
                    "Couldn't create new column.\r\nFailed with error: \r\nA column must have a name.",
                    "Please specify the valid table name.",
                    "Table with name 'Orders' already exists. Specify new Table Name."
                }, h.Messages);
                Assert.Equal(new[] { "Orders" }, UserTables(h.Reopened()));
            }
        }

        static string[] UserTables(ADOX.Catalog catalog)
        {
            // Only entries whose Type is TABLE count, so views and other kinds are left out.
            return catalog.Tables.Cast<ADOX.Table>().Where(t => t.Type == "TABLE").Select(t => t.Name).ToArray();
        }

        [Fact]
        public void EditTableChangesColumnsInPlaceOrByACopyKeepsTheRowsAndOkPutsTheCopyInPlace()
        {
            using (Harness h = WithOrders())
            {
                // The single Ok closes the "No primary key set." message that deleting Id brings
                // up.
                h.Menu("Tables/Orders", "Edit Table", designer =>
                {
                    // The four rows are the three columns plus the new-row line.
                    Assert.Equal(4, Harness.Grid(designer).Rows.Count);
                    Assert.Equal(true, Harness.Cell(designer, "Id", "PK").Value);
                    Assert.Equal(true, Harness.Cell(designer, "Item", "Indexed").Value);
                    Harness.Cell(designer, "Item", "ColName").Value = "Product";
                    Harness.Cell(designer, "Product", "ColDataSize").Value = 40;
                    // Picking the reserved type Issue renames the Qty row to Issue, which is how
                    // the next lines find it.
                    Harness.PickType(designer, "Qty", "Issue");
                    // With null, the list is opened and closed with no choice, and Product keeps
                    // its text type.
                    Harness.PickType(designer, "Product", null);
                    Harness.Cell(designer, "Issue", "AllowNull").Value = true;
                    Harness.AddRow(designer, "Text", "Notes");
                    Harness.DeleteRow(designer, "Id");
                    // There are still four rows: Id went and Notes came, beside Product, Issue and
                    // the new-row line.
                    Assert.Equal(4, Harness.Grid(designer).Rows.Count);
                    Harness.PressButton(designer, "btnSave");
                }, Ok);

                Assert.Equal(new[] { "No primary key set." }, h.Messages);
                Assert.Equal(new[] { "Product (VarWChar)", "Issue (Integer)", "Notes (VarWChar)" }, h.Children("Tables/Orders"));
                ADOX.Catalog reopened = h.Reopened();
                // Only Orders is left, because the copy made for the edit took the original's
                // place under its name.
                Assert.Equal(new[] { "Orders" }, UserTables(reopened));
                ADOX.Table orders = reopened.Tables["Orders"];
                Assert.Equal(40, orders.Columns["Product"].DefinedSize);
                Assert.Equal(false, orders.Columns["Issue"].Properties["Nullable"].Value);
                Assert.Equal(0, orders.Keys.Count);
                // The key went with Id, and Item's index follows the rename as Product_IDX.
                Assert.Equal(new[] { "Product_IDX" }, orders.Indexes.Cast<ADOX.Index>().Select(i => i.Name));
                // The first two fields are Product and Issue: Qty's values moved into Issue, and
                // the rows kept their order.
                Assert.Equal(new[] { "Pen|3", "Ink|5" }, h.Data("Orders").Rows.Cast<System.Data.DataRow>().Select(r => r[0] + "|" + r[1]));
            }
        }

        [Fact]
        public void EditTableShowsTheColumnAsItWasWhenItsCopyFails()
        {
            using (Harness h = WithOrders())
            {
                // Cap has no Qty; with this row in place, the copy that the AllowNull change needs
                // fails.
                h.Execute("INSERT INTO [Orders] ([Id], [Item]) VALUES (3, 'Cap')");
                h.Menu("Tables/Orders", "Edit Table", designer =>
                {
                    // The copy is tried as the cell changes: the single Ok answers the failure's
                    // message box, and the tick goes back.
                    Harness.Cell(designer, "Qty", "AllowNull").Value = true;
                    Assert.Equal(false, Harness.Cell(designer, "Qty", "AllowNull").Value);
                    Harness.PressButton(designer, "btnSave");
                }, Ok);

                Assert.StartsWith("Table copying failed.", h.Messages.Single());
                // The file keeps Qty as it was.
                Assert.Equal(true, h.Reopened().Tables["Orders"].Columns["Qty"].Properties["Nullable"].Value);
            }
        }

        [Fact]
        public void EditTableCancelDropsTheCopy()
        {
            using (Harness h = WithOrders())
            {
                h.Menu("Tables/Orders", "Edit Table", designer =>
                {
                    Harness.DeleteRow(designer, "Qty");
                    // Cancel comes after deleting Qty, so the copy is dropped and the file keeps
                    // Orders alone with all three columns.
                    Harness.PressButton(designer, "btnCancel");
                });

                Assert.Equal(new[] { "Orders" }, UserTables(h.Reopened()));
                Assert.Equal(3, h.Reopened().Tables["Orders"].Columns.Count);
            }
        }

        [Fact]
        public void CopyTableKeepsColumnsKeyIndexesAndRowsAndRefusesATakenName()
        {
            using (Harness h = WithOrders())
            {
                // A blank name raises no message box; Messages ends with one entry, and no table
                // is added for it.
                h.Menu("Tables/Orders", "Copy Table", Harness.Type("txtNewName", " ", "btnOK"));
                // The taken name brings up a message box, which Ok closes.
                h.Menu("Tables/Orders", "Copy Table", Harness.Type("txtNewName", "Orders", "btnOK"), Ok);
                h.Menu("Tables/Orders", "Copy Table", Harness.Type("txtNewName", "Archive", "btnOK"));

                Assert.Equal(new[] { "Table with this name 'Orders' already exists!" }, h.Messages);
                Assert.Equal(new[] { "Archive", "Orders" }, h.Children("Tables"));
                ADOX.Table archive = h.Reopened().Tables["Archive"];
                Assert.Equal(new[] { "Id", "Item", "Qty" }, archive.Columns.Cast<ADOX.Column>().Select(c => c.Name));
                Assert.Equal("Id", archive.Keys["PrimaryKey"].Columns[0].Name);
                Assert.Contains("Item_IDX", archive.Indexes.Cast<ADOX.Index>().Select(i => i.Name));
                Assert.Equal(2, h.Data("Archive").Rows.Count);
            }
        }

        /// <summary>
        /// Lines (OrderId, LineNo, Item, Qty) keyed on OrderId and LineNo, with a unique index on
        /// Item and an index on Qty and Item, and two rows of one order.
        /// </summary>
        static Harness WithLines()
        {
            Harness h = new Harness();
            ADOX.Table lines = h.AppendTable("Lines");
            foreach (string name in new[] { "OrderId", "LineNo", "Qty" })
            {
                lines.Columns.Append(name, ADOX.DataTypeEnum.adInteger, 0);
            }
            lines.Columns.Append("Item", ADOX.DataTypeEnum.adVarWChar, 20);
            // The key starts with OrderId and gets LineNo as its second column, so it spans two
            // columns in that order.
            lines.Keys.Append("PrimaryKey", ADOX.KeyTypeEnum.adKeyPrimary, "OrderId", "", "");
            lines.Keys["PrimaryKey"].Columns.Append("LineNo", ADOX.DataTypeEnum.adInteger, 0);
            // ByItem is unique on one column, while ByQtyItem below is not unique and spans Qty
            // then Item.
            ADOX.Index byItem = new ADOX.Index { Name = "ByItem", Unique = true };
            byItem.Columns.Append("Item", ADOX.DataTypeEnum.adVarWChar, 20);
            lines.Indexes.Append(byItem, null);
            ADOX.Index byQtyItem = new ADOX.Index { Name = "ByQtyItem" };
            byQtyItem.Columns.Append("Qty", ADOX.DataTypeEnum.adInteger, 0);
            byQtyItem.Columns.Append("Item", ADOX.DataTypeEnum.adVarWChar, 20);
            lines.Indexes.Append(byQtyItem, null);
            // The values follow the column order OrderId, LineNo, Qty, Item, as appended above.
            h.Execute("INSERT INTO [Lines] VALUES (1, 1, 3, 'Pen'), (1, 2, 5, 'Ink')");
            // Reloads so the tree reads Lines, which was made through ADOX rather than through the
            // main window.
            h.Load(false);
            return h;
        }

        static void AssertKeyIndexesAndRows(Harness h, string name)
        {
            ADOX.Table table = h.Reopened().Tables[name];
            Assert.Equal(new[] { "OrderId", "LineNo" }, table.Keys["PrimaryKey"].Columns.Cast<ADOX.Column>().Select(c => c.Name));
            // ByItem is expected back as Item_IDX, named from its column and still unique, while
            // ByQtyItem keeps its name. The key's own index is filtered out, and the list is
            // sorted so the order of indexes in the file does not matter.
            Assert.Equal(new[] { "ByQtyItem:Qty,Item:False", "Item_IDX:Item:True" }, table.Indexes.Cast<ADOX.Index>().Where(i => !i.PrimaryKey)
                .Select(i => i.Name + ":" + string.Join(",", i.Columns.Cast<ADOX.Column>().Select(c => c.Name)) + ":" + i.Unique).OrderBy(i => i));
            Assert.Equal(2, h.Data(name).Rows.Count);
        }

        [Fact]
        public void CopyAndEditTableKeepACompositeKeyAUniqueIndexAndAnIndexOfSeveralColumns()
        {
            using (Harness h = WithLines())
            {
                h.Menu("Tables/Lines", "Copy Table", Harness.Type("txtNewName", "Archive", "btnOK"));
                // The resize is saved with no message, and Lines must then keep the same key,
                // indexes and rows as the copy.
                h.Menu("Tables/Lines", "Edit Table", designer =>
                {
                    Harness.Cell(designer, "Item", "ColDataSize").Value = 40;
                    Harness.PressButton(designer, "btnSave");
                });

                Assert.Empty(h.Messages);
                AssertKeyIndexesAndRows(h, "Archive");
                AssertKeyIndexesAndRows(h, "Lines");
                Assert.Equal(40, h.Reopened().Tables["Lines"].Columns["Item"].DefinedSize);
            }
        }

        [Fact]
        public void EditTableRemovesANewColumnWhoseKeyFails()
        {
            using (Harness h = WithLines())
            {
                h.Menu("Tables/Lines", "Edit Table", designer =>
                {
                    // Two Ok answers cover two message boxes. The first is about Code, whose
                    // column cannot be made with its key, and Code is then left out of the file.
                    Harness.DeleteRow(designer, "OrderId");
                    Harness.AddRow(designer, "Number", "Code", "PK");
                    Harness.PressButton(designer, "btnSave");
                }, Ok, Ok);

                Assert.StartsWith("Couldn't create new column.", h.Messages[0]);
                Assert.Equal(new[] { "LineNo", "Qty", "Item" }, h.Reopened().Tables["Lines"].Columns.Cast<ADOX.Column>().Select(c => c.Name));
            }
        }

        [Fact]
        public void AddNewTableStopsWhenTheTableCannotBeMade()
        {
            using (Harness h = new Harness())
            {
                // A view already named Temp0 is enough to make creating the table for the designer
                // fail.
                h.Catalog.Views.Append("Temp0", new ADODB.Command { CommandText = "SELECT 1" });
                // The only answer is Ok: the failure's message box comes up, and no designer
                // follows.
                h.Menu("Tables", "Add New Table", Ok);

                Assert.StartsWith("Table creation failed.", h.Messages.Single());
                Assert.Empty(UserTables(h.Reopened()));
            }
        }

        [Fact]
        public void RenameTableKeepsItsRowsAndRefusesATakenName()
        {
            using (Harness h = WithOrders())
            {
                // Renaming the table to its own name counts as taken and is refused.
                h.Menu("Tables/Orders", "Rename Table", Harness.Type("txtNewName", "Orders", "btnOK"), Ok);
                h.Menu("Tables/Orders", "Rename Table", Harness.Type("txtNewName", "Sales", "btnOK"));

                Assert.Equal(new[] { "Table with this name 'Orders' already exists!" }, h.Messages);
                Assert.Equal(new[] { "Sales" }, UserTables(h.Reopened()));
                Assert.Equal(new[] { "Id (Integer)", "Item (VarWChar)", "Qty (Integer)" }, h.Children("Tables/Sales"));
                Assert.Equal(2, h.Data("Sales").Rows.Count);
            }
        }

        [Fact]
        public void DeleteColumnAndDeleteTableAskFirstThenLeaveFileAndTree()
        {
            using (Harness h = WithOrders())
            {
                // No leaves the column, and the Yes after it deletes it.
                h.Menu("Tables/Orders/Item (VarWChar)", "Delete Column", Harness.Press(DialogResult.No));
                h.Menu("Tables/Orders/Item (VarWChar)", "Delete Column", Yes);

                Assert.Equal(new[] { "Id (Integer)", "Qty (Integer)" }, h.Children("Tables/Orders"));
                Assert.Equal(new[] { "Id", "Qty" }, h.Reopened().Tables["Orders"].Columns.Cast<ADOX.Column>().Select(c => c.Name));
                // Both rows outlive the dropped column.
                Assert.Equal(2, h.Data("Orders").Rows.Count);

                h.Menu("Tables/Orders", "Delete Table", Yes);
                Assert.Empty(h.Children("Tables"));
                Assert.Empty(UserTables(h.Reopened()));
            }
        }

        [Fact]
        public void ShowTableDataListsTheRows()
        {
            using (Harness h = WithOrders())
            {
                // There are no answers, and the data form is found still open after the menu click
                // returns.
                h.Menu("Tables/Orders", "Show Table Data");

                frmShowData form = Application.OpenForms.OfType<frmShowData>().Single();
                System.Data.DataTable data = (System.Data.DataTable)Harness.Get<DataGridView>(form, "dataGridView1").DataSource;
                Assert.Equal(new[] { "Id", "Item", "Qty" }, data.Columns.Cast<System.Data.DataColumn>().Select(c => c.ColumnName));
                // The numbers come back as long, so they are written as 2L and 5L.
                Assert.Equal(new object[] { 2L, "Ink", 5L }, data.Rows[1].ItemArray);
            }
        }
    }
}
