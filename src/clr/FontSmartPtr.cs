using System;
using System.Drawing;
using System.Windows.Forms;

namespace clr
{
    /// <summary>
    /// Owns a copy of a control's font for the length of a using block and disposes the copy at
    /// the end; the control keeps its own font.
    /// </summary>
    internal sealed class FontSmartPtr : IDisposable
    {
        Font mHandle;

        public FontSmartPtr(Control aControl)
        {
            mHandle = new Font(aControl.Font, aControl.Font.Style);
        }

        public Font Get()
        {
            return mHandle;
        }

        public void Dispose()
        {
            if (mHandle != null)
            {
                mHandle.Dispose();
                mHandle = null;
            }
        }
    }
}
