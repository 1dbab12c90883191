using System;
using System.Windows.Forms;

namespace bc
{
    /// <summary>
    /// Keeps when the user last worked the map with the keyboard (the map views report each key
    /// they handle), so that the program can tell how long the user has been idle.
    /// </summary>
    internal static class TimeTracker
    {
        private static DateTime sLastKeyboardTime = DateTime.MinValue;

        /// <summary>
        /// A key was handled by a map view: now is the time of the user's last keyboard action.
        /// </summary>
        public static void KeyboardTimeEvent(KeyEventArgs aArgs)
        {
            sLastKeyboardTime = DateTime.UtcNow;
        }

        /// <summary>
        /// The time (UTC) of the user's last keyboard action on a map view; DateTime.MinValue
        /// before any.
        /// </summary>
        public static DateTime LastKeyboardTime
        {
            get { return sLastKeyboardTime; }
        }
    }
}
