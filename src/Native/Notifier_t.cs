using System;
using System.Collections.Generic;
using System.Windows.Forms;
using bc;

namespace Native
{
    /// <summary>
    /// Shows the program's notification strips (alerts, reports, restrictions) one below the
    /// other in the host panel that the main window hands it, and takes them away again when
    /// they close or their owner removes them. TrayChanged fires after every change of the shown
    /// strips. One instance, through Singleton_t (Module1.GetNotifier).
    /// </summary>
    internal class Notifier_t : Singleton_t<Notifier_t>
    {
        public event EventHandler TrayChanged;

        private Notifier_t()
        {
            mShown = new List<Notification_t>();
        }

        /// <summary>
        /// The panel the strips appear in. Strips shown before a host is set appear when it is.
        /// </summary>
        public Control Host
        {
            get { return mHost; }
            set
            {
                mHost = value;
                if ( mHost != null )
                {
                    foreach ( Notification_t lNotification in mShown )
                    {
                        AddToHost( lNotification );
                    }
                }
            }
        }

        /// <summary>
        /// Shows aNotification; showing a shown strip again does nothing.
        /// </summary>
        public void Show( Notification_t aNotification )
        {
            if ( aNotification == null || mShown.Contains( aNotification ) )
            {
                return;
            }
            mShown.Add( aNotification );
            aNotification.Closing += HandleNotificationClosing;
            AddToHost( aNotification );
            raise_TrayChanged();
        }

        /// <summary>
        /// Takes aNotification away; the caller keeps and disposes it.
        /// </summary>
        public void Remove( Notification_t aNotification )
        {
            if ( aNotification == null || !mShown.Remove( aNotification ) )
            {
                return;
            }
            aNotification.Closing -= HandleNotificationClosing;
            if ( aNotification.Parent != null )
            {
                aNotification.Parent.Controls.Remove( aNotification );
            }
            raise_TrayChanged();
        }

        private void AddToHost( Notification_t aNotification )
        {
            if ( mHost != null && aNotification.Parent != mHost )
            {
                aNotification.Dock = DockStyle.Top;
                mHost.Controls.Add( aNotification );
                aNotification.BringToFront();
            }
        }

        private void HandleNotificationClosing( object aSender, EventArgs aArgs )
        {
            Remove( aSender as Notification_t );
        }

        private void raise_TrayChanged()
        {
            EventHandler lHandler = TrayChanged;
            if ( lHandler != null )
            {
                lHandler( this, EventArgs.Empty );
            }
        }

        private readonly List<Notification_t> mShown;
        private Control mHost;
    }
}
