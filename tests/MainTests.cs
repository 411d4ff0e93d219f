/*
 * Checks three things: a new file shows empty Tables and Views nodes, a table appended through
 * ADOX shows its columns once the file is loaded again, and opening a missing file reports the
 * failure.
 */
using System.Linq;
using Xunit;

namespace AccessDBGenerator.Tests
{
    public class MainTests
    {
        [Fact]
        public void NewDatabaseShowsEmptyTablesAndViewsAndOpensAgainWithItsTables()
        {
            using (Harness h = new Harness())
            {
                Assert.Empty(h.Children("Tables"));
                Assert.Empty(h.Children("Views"));

                ADOX.Table table = h.AppendTable("Orders");
                table.Columns.Append("Item", ADOX.DataTypeEnum.adVarWChar, 20);
                table.Columns.Append("Qty", ADOX.DataTypeEnum.adInteger, 0);

                h.Load(false);
                Assert.Equal(new[] { "Item (VarWChar)", "Qty (Integer)" }, h.Children("Tables/Orders"));
            }
        }

        [Fact]
        public void OpeningAMissingFileShowsTheFailure()
        {
            using (Harness h = new Harness())
            {
                // The OK answer closes the message box, and its text is kept in Messages.
                h.Answer(() => Harness.Call(h.Main, "LoadDatabase", h.FilePath + ".none", false), Harness.Press(System.Windows.Forms.DialogResult.OK));
                Assert.StartsWith("Database opening failed.", h.Messages.Single());
            }
        }
    }
}
