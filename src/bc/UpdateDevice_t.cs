using System;

namespace bc
{
    /// <summary>
    /// A device whose software is being updated. The update dialog tells it when the user cancels;
    /// the transfer that runs the update watches Cancelled (or the UserCancelled event) and stops.
    /// </summary>
    internal class UpdateDevice_t
    {
        public UpdateDevice_t(string aShortName)
        {
            ShortName = aShortName;
        }

        /// <summary>
        /// The device's short name, as the update dialog shows it.
        /// </summary>
        public string ShortName { get; }

        public event EventHandler UserCancelled;

        public bool Cancelled
        {
            get { return mCancelled; }
        }

        public void HandleUserCancelled()
        {
            mCancelled = true;
            EventHandler lHandler = UserCancelled;
            if ( lHandler != null )
            {
                lHandler( this, EventArgs.Empty );
            }
        }

        private bool mCancelled;
    }
}
