using System.Drawing;

namespace bc
{
    /// <summary>
    /// An entry of an IconComboBox_t: the text, the square icon drawn left of it, and a tag the
    /// caller keeps with the entry (an activity profile id, for instance). The combo box shows
    /// the text, so ToString gives it.
    /// </summary>
    internal class IconComboBoxItem_t
    {
        public Image ItemImage
        {
            get { return mItemImage; }
            set { mItemImage = value; }
        }

        public string ItemString
        {
            get { return mItemString; }
            set { mItemString = value; }
        }

        public object Tag
        {
            get { return mTag; }
            set { mTag = value; }
        }

        public override string ToString()
        {
            return mItemString ?? string.Empty;
        }

        private Image mItemImage;
        private string mItemString;
        private object mTag;
    }
}
