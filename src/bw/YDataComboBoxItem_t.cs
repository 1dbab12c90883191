/*
 * Item for a combo box of Y series, holding the series type as an int, a display name and a color.
 * One constructor takes a type and label; the other reads all three from native series info.
 * ToString returns the name, which is the text a ComboBox displays.
 */
using System.Drawing;
using System.Windows.Forms;

using bc;

namespace bw
{
    internal class YDataComboBoxItem_t
    {
        public int mYSeriesType;
        public string mName;
        public System.Drawing.Color mColor;
        public YDataComboBoxItem_t(ProfilePlotBase_t.YSeriesType_t aYSeriesType, string aLabel)
        {
            mYSeriesType = (int)aYSeriesType;
            mName = aLabel;
            // Items built from a label alone get Color.Transparent, whose alpha is 0.
            Color color = Color.Transparent;
            mColor = color;
        }
        public unsafe YDataComboBoxItem_t(ProfilePlotBase_t.YSeriesInfo_t* aYSeriesInfo)
        {
            // Stored as int, so comparisons need a cast back to YSeriesType_t.
            mYSeriesType = (int)plt.Module1.GetYSeriesType(aYSeriesInfo);
            
            mName = Module1.ToManagedString(plt.Module1.GetYSeriesValues(aYSeriesInfo));
            Color color = Color.FromArgb(Module1.ReadColorAlpha((Gdiplus.Color*)plt.Module1.GetYSeriesColor(aYSeriesInfo)),
                plt.Module1.GetRed((Gdiplus.Color*)plt.Module1.GetYSeriesColor(aYSeriesInfo)),
                plt.Module1.GetGreen((Gdiplus.Color*)plt.Module1.GetYSeriesColor(aYSeriesInfo)),
                plt.Module1.GetBlue((Gdiplus.Color*)plt.Module1.GetYSeriesColor(aYSeriesInfo)));
            mColor = color;
        }

        public override string ToString()
        {
            string s = mName;
            return s;
        }
    }
}
