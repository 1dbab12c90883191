using System;

namespace bc
{
    /// <summary>
    /// The making of an item and the click on it: an item whose result has properties tells its
    /// list (PropertiesClick), which opens them.
    /// </summary>
    internal partial class PopupListItem_t
    {
        public PopupListItem_t(string aName, string aDescription, bool aResultHasProperties)
        {
            mResult = new Native.NearestResultHandle();
            Initialize(aName, aDescription, aResultHasProperties);
        }

        /// <summary>
        /// Raised with the item as sender when its icon, name or description is clicked.
        /// </summary>
        public event EventHandler PropertiesClick;

        private void HandlePropertiesClick(object aSender, EventArgs aArgs)
        {
            EventHandler lHandler = PropertiesClick;
            if (lHandler != null)
            {
                lHandler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Unhooks the click and hover handlers that Initialize attached.
        /// </summary>
        private void Destroy()
        {
            if (mImageBox != null)
            {
                mImageBox.Click -= new EventHandler(HandlePropertiesClick);
            }
            if (mName != null)
            {
                mName.Click -= new EventHandler(HandlePropertiesClick);
                mName.MouseEnter -= new EventHandler(HandleMouseEnter);
                mName.MouseLeave -= new EventHandler(HandleMouseLeave);
            }
            if (mDescription != null)
            {
                mDescription.Click -= new EventHandler(HandlePropertiesClick);
                mDescription.MouseEnter -= new EventHandler(HandleMouseEnter);
                mDescription.MouseLeave -= new EventHandler(HandleMouseLeave);
            }
            if (components != null)
            {
                components.Dispose();
            }
        }
    }
}
