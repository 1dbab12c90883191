using System.Runtime.InteropServices;

namespace bc
{
    /// <summary>
    /// Native PrintPreviewCanvas_t, reached only through pointers and Module1 helpers, which touch
    /// none of its fields; Size holds its first 32-bit slot.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal unsafe struct PrintPreviewCanvas_t
    {
        /// <summary>
        /// The page layout changed, so the canvas draws its part of the page again; forwards to
        /// the print canvas renderer.
        /// </summary>
        public void PageLayoutChanged()
        {
            fixed ( PrintPreviewCanvas_t* lThis = &this )
            {
                Module1.PrintCanvasPageLayoutChanged( lThis );
            }
        }
    }
}
