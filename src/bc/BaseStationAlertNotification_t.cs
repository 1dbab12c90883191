/*
 * A notification for a base-station user alert. It converts the native contact name and message to
 * managed strings, composes the shown message from them, and keeps the alert type and contact name
 * for callers to read.
 */
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms; 
using ioa;
using NativeStd;

namespace bc
{  
    internal partial class BaseStationAlertNotification_t : Notification_t
    {
        public unsafe BaseStationAlertNotification_t(BaseStationEvent_t.UserAlert_t aAlert, NativeString* aContactName, NativeString* aMessage)
            :   base()
        {
            mAlert          =   aAlert;
            // This must be set before GetAlertString runs, because that method reads it to decide
            // on the prefix.
            mContactName    =   Module1.ToManagedString(aContactName);

            this.Message    =   GetAlertString(aMessage);
        }

        /// <summary>
        /// The alert as shown: the contact that raised it, then its message.
        /// </summary>
        private unsafe string GetAlertString(NativeString* aMessage)
        {
            string message = Module1.ToManagedString(aMessage);
            // A null or empty contact name gives the bare message. Otherwise, for contact "Unit 3"
            // and message "Help", the localized pattern stored under "{0}: {1}" is filled in,
            // giving "Unit 3: Help" if the pattern is unchanged.
            if (string.IsNullOrEmpty(mContactName))
            {
                return message;
            }
            return string.Format(Module1.GetResManager2().GetString("{0}: {1}"), mContactName, message);
        }

        public string ContactName
        {
            get
            {
                return mContactName;
            }
        }

        public BaseStationEvent_t.UserAlert_t AlertType
        {
            get
            {
                return mAlert;
            }
        }

        private BaseStationEvent_t.UserAlert_t mAlert;
        private string mContactName;
    }
}
