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
}
