using System;
using System.Drawing;

namespace Native
{
    /// <summary>
    /// Owns a Graphics made for measuring or drawing (from an image or a control) and disposes it
    /// with the holder.
    /// </summary>
    internal class GraphicsMeasurer : IDisposable
    {
        public GraphicsMeasurer( Graphics aGraphics )
        {
            mGraphics = aGraphics;
        }

        public Graphics Graphics
        {
            get { return mGraphics; }
        }

        public Graphics op_MemberSelection()
        {
            return mGraphics;
        }

        public void Dispose()
        {
            if ( mGraphics != null )
            {
                mGraphics.Dispose();
                mGraphics = null;
            }
        }

        private Graphics mGraphics;
    }
}
