/*
 * Checks the find box's history without a window. Fixed items stay on top, and committed texts go
 * below them newest first, trimmed and compared without regard to case. The history also survives
 * a save to a string and a restore from it.
 */
using System.Linq;
using Xunit;

namespace HomePort.Tests
{
    public class FindHistoryTests
    {
        static string[] Items(bc.HistoryToolStripComboBox_t aBox) => aBox.Items.Cast<object>().Select(o => o.ToString()).ToArray();

        static void Commit(bc.HistoryToolStripComboBox_t aBox, string aText)
        {
            aBox.Text = aText;
            aBox.Commit();
        }

        [Fact]
        public void CommittedSearchesGoToTheTopBelowTheFixedItemsAndTheOldestDropsOut()
        {
            // With room for two: a and b give b, a; ' a ' trims to a and moves it up, giving a, b;
            // c pushes b out, giving c, a; the fixed item's text in another case and a blank text
            // add nothing.
            var box = new bc.HistoryToolStripComboBox_t(new[] { "Near map center" }) { MaxHistoryItems = 2 };
            Commit(box, "a");
            Commit(box, "b");
            Commit(box, " a ");
            Commit(box, "c");
            Commit(box, "near map center");
            Commit(box, "   ");
            Assert.Equal(new[] { "Near map center", "c", "a" }, Items(box));
            Assert.True(box.IsFixedItem("NEAR MAP CENTER"));
            Assert.False(box.IsFixedItem("c"));
        }

        [Fact]
        public void HistorySavedToAStringComesBackAfterTheFixedItems()
        {
            var box = new bc.HistoryToolStripComboBox_t(new[] { "Fixed" });
            Commit(box, "x");
            Commit(box, "y");
            var restored = new bc.HistoryToolStripComboBox_t(new[] { "Fixed" });
            restored.RestoreFromString(box.SaveToString());
            Assert.Equal(new[] { "Fixed", "y", "x" }, Items(restored));
            // A box with no fixed items and no history saves as an empty string.
            Assert.Equal("", new bc.HistoryToolStripComboBox_t().SaveToString());
        }
    }
}
