/*
 * Wraps a boat tag for use as a combo box entry: ToString and Text both return the tag's Name, and
 * Boat returns the same wrapped tag.
 */
using BoatTag_t = bc.BoatTag_t;
namespace aa
{
    using System.Windows.Forms;
    using bc;

    internal class BoatComboBoxItem_t
    {
        private bc.BoatTag_t mBoatTag;

        public BoatComboBoxItem_t(BoatTag_t aBoatTag)
        {
            this.mBoatTag = aBoatTag;
        }

        /// <summary>
        /// List controls call ToString for display, so the entry shows the boat's name, read from
        /// the tag on each call.
        /// </summary>
        public override string ToString()
        {
            string r = this.mBoatTag.Name;
            return r;
        }

        public string Text
        {
            get
            {
                string r = this.mBoatTag.Name;
                return r;
            }
        }

        public BoatTag_t Boat
        {
            get
            {
                BoatTag_t r = this.mBoatTag;
                return r;
            }
        }
    }
}
