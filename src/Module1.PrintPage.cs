// Module1.PrintPage.cs: the paper of a printed page as the print layouts measure it.

using System.Drawing;
using System.Drawing.Printing;

unsafe internal partial class Module1
{
    /// <summary>
    /// The whole paper from its corner, in hundredths of an inch and turned for landscape: what
    /// PageSettings.Bounds gives under Windows. Mono's Bounds leaves the margins out, so the
    /// paper's size is read instead.
    /// </summary>
    internal static Rectangle PaperBounds(PageSettings aPageSettings)
    {
        PaperSize lPaper = aPageSettings.PaperSize;
        return aPageSettings.Landscape ? new Rectangle(0, 0, lPaper.Height, lPaper.Width) : new Rectangle(0, 0, lPaper.Width, lPaper.Height);
    }

    /// <summary>
    /// The part of the (unturned) paper that the printer reaches: PageSettings.PrintableArea, or
    /// the whole paper where the framework gives none (Mono knows no printer's hard margins).
    /// </summary>
    internal static RectangleF PrintableAreaOf(PageSettings aPageSettings)
    {
        RectangleF lArea = aPageSettings.PrintableArea;
        if (lArea.Width <= 0f || lArea.Height <= 0f)
        {
            PaperSize lPaper = aPageSettings.PaperSize;
            lArea = new RectangleF(0f, 0f, lPaper.Width, lPaper.Height);
        }
        return lArea;
    }

    /// <summary>
    /// The size of a text as the printers measure it on a page in inches: as that page draws it.
    /// Mono's MeasureString ignores the inch page unit (it takes the layout size and gives the
    /// text's size in the units the page draws text in), so on an inch page the text is measured
    /// on the page in those units and converted.
    /// </summary>
    internal static SizeF MeasureString(Graphics aGraphics, string aText, Font aFont, SizeF aLayout = default(SizeF))
    {
        if (aGraphics.PageUnit != GraphicsUnit.Inch)
        {
            return aGraphics.MeasureString(aText, aFont, aLayout);
        }
        SizeF lPerInch = TextUnitsPerInch(aGraphics, aFont);
        SizeF lSize = aGraphics.MeasureString(aText, aFont, new SizeF(aLayout.Width * lPerInch.Width, aLayout.Height * lPerInch.Height));
        return new SizeF(lSize.Width / lPerInch.Width, lSize.Height / lPerInch.Height);
    }

    /// <summary>
    /// How many of the units Mono draws text in make an inch of an inch page: pixels on a screen
    /// or an image (its resolution), PostScript points on a printer's page (72, whatever the
    /// printer's resolution). A printer's page is told by its display unit, which is a hundredth
    /// of an inch there and a pixel elsewhere.
    /// </summary>
    static SizeF TextUnitsPerInch(Graphics aGraphics, Font aFont)
    {
        float lInches = aFont.GetHeight(aGraphics);
        aGraphics.PageUnit = GraphicsUnit.Display;
        float lDisplayUnits = aFont.GetHeight(aGraphics);
        aGraphics.PageUnit = GraphicsUnit.Inch;
        if (System.Math.Abs(lDisplayUnits / lInches - aGraphics.DpiY) < 0.5f)
        {
            return new SizeF(aGraphics.DpiX, aGraphics.DpiY);
        }
        return new SizeF(72f, 72f);
    }

    /// <summary>
    /// Draws a text in its measured box as the printers do on a page in inches. Mono takes the
    /// box (and a text's start point) as pixels there, so an inch box holds nothing and a start
    /// point lands by the origin; on an inch page the origin is moved to the box's corner and the
    /// text drawn from it (the box was measured with Module1.MeasureString to fit the text).
    /// </summary>
    internal static void DrawString(Graphics aGraphics, string aText, Font aFont, Brush aBrush, RectangleF aBox)
    {
        if (aGraphics.PageUnit != GraphicsUnit.Inch)
        {
            aGraphics.DrawString(aText, aFont, aBrush, aBox);
            return;
        }
        DrawString(aGraphics, aText, aFont, aBrush, aBox.Location);
    }

    internal static void DrawString(Graphics aGraphics, string aText, Font aFont, Brush aBrush, PointF aStart)
    {
        if (aGraphics.PageUnit != GraphicsUnit.Inch)
        {
            aGraphics.DrawString(aText, aFont, aBrush, aStart);
            return;
        }
        aGraphics.TranslateTransform(aStart.X, aStart.Y);
        aGraphics.DrawString(aText, aFont, aBrush, PointF.Empty);
        aGraphics.TranslateTransform(-aStart.X, -aStart.Y);
    }

    /// <summary>
    /// Whether a point lies in the clip, as the printers ask before a row. Mono's IsVisible
    /// misreads the clip of a printer's page in inches, so there the point is tested against the
    /// clip's bounds (the printers clip to the page's rectangle).
    /// </summary>
    internal static bool IsVisible(Graphics aGraphics, float aX, float aY)
    {
        if (aGraphics.PageUnit != GraphicsUnit.Inch)
        {
            return aGraphics.IsVisible(aX, aY);
        }
        return aGraphics.ClipBounds.Contains(aX, aY);
    }
}
