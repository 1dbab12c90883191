using System.Windows.Forms;

namespace bc
{
    /// <summary>
    /// The strip above the point-of-interest results: the category drop-down of the POI search.
    /// The panel keeps the filter of the search it was shown for and hands it back.
    /// </summary>
    internal class FindPOIFilterPanel_t : UserControl
    {
        public FindPOIFilterPanel_t()
        {
            mFilter = new FindFilter_t( SearchType_t.ePoint );
            mCategory = new POITypeDropDown_t();
            ToolStrip lStrip = new ToolStrip();
            lStrip.GripStyle = ToolStripGripStyle.Hidden;
            lStrip.Dock = DockStyle.Fill;
            lStrip.Items.Add( mCategory );
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Controls.Add( lStrip );
        }

        public FindFilter_t Filter
        {
            get { return mFilter; }
            set { mFilter = value ?? new FindFilter_t( SearchType_t.ePoint ); }
        }

        private FindFilter_t mFilter;
        private readonly POITypeDropDown_t mCategory;
    }
}
