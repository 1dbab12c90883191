/*
 * Checks the ground overlay list's row comparer, built from two columns. Rows sort by the first
 * column as numbers, then by the second, and a row missing a column compares as less.
 */
using System.Windows.Forms;
using Xunit;

namespace HomePort.Tests
{
    public class GroundOverlayItemSorterTests
    {
        static ListViewItem Row(string first, string second) => new ListViewItem(new[] { first, second });

        [Fact]
        public void SortsByFirstColumnNumericallyThenBySecond()
        {
            var list = new ListView();
            var a = list.Columns.Add("Name");
            var b = list.Columns.Add("Order");
            var rows = new[] { Row("10", "1"), Row("9", "2"), Row("9", "1"), Row("abc", "1") };
            System.Array.Sort(rows, new co.GroundOverlayItemSorter_t(a, b));
            var order = System.Array.ConvertAll(rows, r => r.Text + "/" + r.SubItems[1].Text);
            // Numeric order puts 9 before 10, which text order would reverse; the two 9 rows fall
            // back to the second column, and the non-numeric 'abc' sorts after the numbers.
            Assert.Equal(new[] { "9/1", "9/2", "10/1", "abc/1" }, order);
        }

        [Fact]
        public void RowsMissingAColumnCompareAsLess()
        {
            var list = new ListView();
            var sorter = new co.GroundOverlayItemSorter_t(list.Columns.Add("A"), list.Columns.Add("B"));
            Assert.Equal(-1, sorter.Compare(new ListViewItem("5"), Row("1", "1")));
            Assert.Equal(-1, sorter.Compare(Row("1", "1"), new ListViewItem("5")));
        }
    }
}
