/*
 * Tests the page's TFields table directly, with no web server: its name, its column order, its
 * primary key, the generated rows and their IDs, and that reading it again returns the same table.
 * The second test relies on the ID primary key rejecting a value that is already present.
 */
using System.Data;
using System.Linq;
using Xunit;

namespace TicketID_176186.Tests
{
    public class DefaultTests
    {
        [Fact]
        public void TFieldsIsKeyedFromNextPrimKeyAndBuiltOnce()
        {
            Default page = new Default();
            // Starting at 10, the three rows take IDs 10, 11 and 12, and NextPrimKey is left at
            // 13.
            page.NextPrimKey = 10;
            DataTable table = page.TFields;
            Assert.Equal("TESTTABLE", table.TableName);
            Assert.Equal(new[] { "ID", "Name", "Value", "State", "Message", "MetaData", "Variables", "OrgValue" },
                table.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(new[] { table.Columns["ID"] }, table.PrimaryKey);
            Assert.Equal(new[] { "10", "11", "12" }, table.Rows.Cast<DataRow>().Select(r => (string)r["ID"]));
            Assert.Equal(new[] { "N1111", "N2222", "N3333" }, table.Rows.Cast<DataRow>().Select(r => (string)r["Name"]));
            Assert.Equal(13, page.NextPrimKey);
            // Assert.Same together with the unchanged row count shows that a second read neither
            // rebuilds the table nor appends rows.
            Assert.Same(table, page.TFields);
            Assert.Equal(3, table.Rows.Count);
        }

        [Fact]
        public void AddingARowWithAnExistingIdThrows()
        {
            DataTable table = new Default().TFields;
            DataRow row = table.NewRow();
            // A fresh page's table is expected to hold ID "1" already.
            row["ID"] = "1";
            Assert.Throws<ConstraintException>(() => table.Rows.Add(row));
        }
    }
}
