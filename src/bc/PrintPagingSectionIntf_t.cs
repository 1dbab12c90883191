/*
 * Declares a paged print section that moves between pages with a Selector_t, adjusts PageSettings
 * for each page, and draws a page to on-screen or printer Graphics. It also reports whether pages
 * exist and whether it is on the first or last page.
 */
namespace bc
{
using System.Drawing;
using System.Drawing.Printing;
using System.Runtime.InteropServices;

unsafe interface PrintPagingSectionIntf_t
{
    void MoveToPage(Selector_t aWhichPage);
    void AdjustPageSettingsForPage(PageSettings aPageSettings);
    void DisplayPage(Graphics aGraphics, Rectangle aClientRectangle);
    void PrintPage(Graphics aGraphics, RectangleF aPageRectangle);

    /// <summary>
    /// These three state properties return bools marshaled as single bytes.
    /// </summary>
    bool PagesArePresent { [return: MarshalAs(UnmanagedType.U1)] get; }

    bool IsOnFirstPage { [return: MarshalAs(UnmanagedType.U1)] get; }

    bool IsOnLastPage { [return: MarshalAs(UnmanagedType.U1)] get; }

    enum Selector_t
    {
        /// <summary>
        /// eCurrent is 0, so a default Selector_t value selects the current page.
        /// </summary>
        eCurrent = 0,
        eFirst = 1,
        eNext = 2,
        ePrevious = 3,
    }
}
}
