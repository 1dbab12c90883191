/*
 * Scales widths and heights in proportion from one size to another using integer arithmetic: the
 * value times the target, divided by the source, truncated toward zero. Example: scaling widths
 * from 100 to 150 maps 40 to 60; a source dimension of zero throws DivideByZeroException.
 */
namespace v {
using System.Drawing;
using System.Windows.Forms;

    internal class Scaler_t {
        internal Scaler_t (Size aFromSize,Size aToSize) {
            mFromWidth = aFromSize.Width;
            mFromHeight = aFromSize.Height;
            mToWidth = aToSize.Width;
            mToHeight = aToSize.Height;
        }

        internal int ScaleHeight (int aHeight) {
            int nHeight = 0;

            nHeight = (mToHeight * aHeight) / mFromHeight;

            return nHeight;
        }

        internal int ScaleWidth (int aWidth) {
            int nWidth = 0;

            nWidth = (mToWidth * aWidth) / mFromWidth;

            return nWidth;
        }

        private int mFromWidth;
        private int mFromHeight;
        private int mToWidth;
        private int mToHeight;
    }
}
