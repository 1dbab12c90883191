using System.Windows.Forms;

namespace Native
{
    /// <summary>
    /// A picture box of an ImageGroup_t that carries the index of the symbol it shows, so the
    /// group can find a symbol's box by its index.
    /// </summary>
    internal class IndexedPictureBox_t : PictureBox
    {
        public IndexedPictureBox_t()
        {
        }

        public IndexedPictureBox_t( int aIndex )
        {
            mIndex = aIndex;
        }

        public int Index
        {
            get { return mIndex; }
            set { mIndex = value; }
        }

        private int mIndex;
    }
}
