using System.Drawing;
using System.Windows.Forms;
using FindResult_t = bc.FindResult_t;
using BrushHolder = Native.BrushHolder;

namespace BaseCampMobile
{
    /// <summary>
    /// A row of a find result list. The row carries its result in Tag, and the list draws the row
    /// itself with the brushes given here: selected rows in the highlight colours, other rows on
    /// alternating window and control backgrounds.
    /// </summary>
    internal class FindListViewItem_t : ListViewItem
    {
        public FindListViewItem_t( FindResult_t aResult )
            : base( new string[] { aResult.ToString(), string.Empty } )
        {
            Tag = aResult;
        }

        public static BrushHolder GetBackBrush( ListViewItem aItem )
        {
            Color lColor;
            if ( aItem.Selected )
            {
                lColor = SystemColors.Highlight;
            }
            else
            {
                lColor = ( aItem.Index % 2 == 0 ) ? SystemColors.Window : SystemColors.Control;
            }
            return new BrushHolder( new SolidBrush( lColor ) );
        }

        public static BrushHolder GetForeBrush( ListViewItem aItem )
        {
            return new BrushHolder( new SolidBrush( aItem.Selected ? SystemColors.HighlightText : SystemColors.WindowText ) );
        }
    }
}
