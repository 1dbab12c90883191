/*
 * Label for one legend entry of a data series. The constructor copies the series color into a
 * managed Color and takes the series values as its text, then sizes itself. OnPaint draws the
 * entry with that color, the text, the fore color and the font.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

using bc;

namespace bw
{
    internal class ColorBoxLabel_t : Label
    {
        Color mColor;
        
        public unsafe ColorBoxLabel_t(ProfilePlotBase_t.DataSeriesInfo_t* aDataSeriesInfo)
        {
            // Reads the native color once per channel to build an ARGB value; mColor is a copy, so
            // later changes to the series color do not reach it.
            mColor = Color.FromArgb(Module1.ReadColorAlpha((Gdiplus.Color*)plt.Module1.GetDataSeriesColor(aDataSeriesInfo)),
                plt.Module1.GetRed((Gdiplus.Color*)plt.Module1.GetDataSeriesColor(aDataSeriesInfo)),
                plt.Module1.GetGreen((Gdiplus.Color*)plt.Module1.GetDataSeriesColor(aDataSeriesInfo)),
                plt.Module1.GetBlue((Gdiplus.Color*)plt.Module1.GetDataSeriesColor(aDataSeriesInfo)));
            bool success = false;
            try
            {
                this.Text = Module1.ToManagedString(plt.Module1.GetDataSeriesValues(aDataSeriesInfo));
                Padding margin = new Padding(20, 5, 3, 3);
                this.Margin = margin;
                Size sz = PreferredSize;
                // Adds the text height to the width: a preferred 80 by 17 becomes 97 by 17.
                sz.Width += sz.Height;
                this.Size = sz;

                success = true;
            }
            finally
            {
                if (!success) Dispose();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // The base label paints first, then DrawLegendEntry draws over the whole client
            // rectangle.
            base.OnPaint(e);
            Rectangle paintRect = new Rectangle(0, 0, Width, Height);
            Color color = ForeColor;
            plt.Module1.DrawLegendEntry(e.Graphics, paintRect, mColor, this.Text, color, Font);
        }
    }
}
