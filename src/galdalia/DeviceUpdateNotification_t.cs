/*
 * Builds a notification that an update is available for a device, with a context menu for viewing
 * details or configuring automatic updates. Each constructor stores the device and its short name,
 * then Init subscribes to the device's Deleted event and fills the menu; if Init throws, the base
 * is disposed and the exception rethrown. Clicking details raises ShowDetailsClick while the
 * device still exists, and otherwise shows a disconnection error. Either menu action then closes
 * the notification. Disposal unhooks the device and menu handlers before the base cleans up.
 */
using bc;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace galdalia
{
    partial class DeviceUpdateNotification_t : Notification_t
    {
        public DeviceUpdateNotification_t( Device_t aDevice, bool aUseWebUpdater )
        {
            mDevice			= aDevice;
            // The name is kept separately so the error message can still name the device after
            // deletion clears mDevice.
            mDeviceName		= aDevice.ShortName;
            mShowDetails	= new ToolStripMenuItem();
            mConfigureOption = new ToolStripMenuItem();

            try
            {
                Init( aUseWebUpdater );
            }
            catch
            {
                // Init failed partway, so base resources are released before the exception
                // propagates; this class's own DisposeManaged is not run here.
                base.Dispose( true );
                throw;
            }
        }

        public DeviceUpdateNotification_t( Device_t aDevice )
        {
            mDevice			= aDevice;
            mDeviceName		= aDevice.ShortName;
            mShowDetails	= new ToolStripMenuItem();
            mConfigureOption = new ToolStripMenuItem();

            try
            {
                // Same as the other constructor, but the details item never gets the web-updater
                // icon.
                Init( false );
            }
            catch
            {
                base.Dispose( true );
                throw;
            }
        }

        private void Init( bool aUseWebUpdater )
        {
            mDevice.Deleted += new DisplayGroup_t.DeletedHandler_t( HandleDeviceDeleted );
            // The message template is looked up by its text and {0} is filled with the device's
            // short name.
            Message = string.Format( Module1.GetResourceManager().GetString( "An update is available for your {0}. Click here for options..." ), mDeviceName );

            // Only the web-updater case sets an image; otherwise the details item has none.
            if( aUseWebUpdater == true )
            {
                mShowDetails.Image  = Module1.GetResourceManager().Icon( "WebUpdater" ).ToBitmap();
            }
            mShowDetails.Text   = Module1.GetResourceManager().GetString( "Show update details" );
            mShowDetails.Click	+= new EventHandler( HandleShowDetailsClick );

            mConfigureOption.Image  = Module1.GetResourceManager().Image( "GeneralOptionPanelIcon" );
            mConfigureOption.Text   = Module1.GetResourceManager().GetString( "Configure automatic update" );
            mConfigureOption.Click	+= new EventHandler(HandleConfigureOptionClick);



            // Menu order is details, a separator, then the configure option.
            this.ContextMenuStrip.Items.AddRange(new ToolStripItem[] { mShowDetails, new ToolStripSeparator(), mConfigureOption } );

        }

        private void HandleShowDetailsClick( object sender, EventArgs e )
        {
            string	lMessage;

            // mDevice is null only after HandleDeviceDeleted or disposal has run.
            if( mDevice != null )
            {
                ShowDetailsClick?.Invoke( this, EventArgs.Empty );
            }
            else
            {
                lMessage = string.Format( Module1.GetResourceManager().GetString( "The device {0} has been disconnected. Reconnect the device to complete the device software update." ), mDeviceName );
                MessageBox.Show( Module1.GetApplication().MainWindowHandle, lMessage, Module1.GetResourceManager().GetString( "Error" ), MessageBoxButtons.OK, MessageBoxIcon.Error );
            }

            // The notification closes in both branches, after the event or the error box.
            raise_Closing( this, EventArgs.Empty );

        }
		
        private void HandleConfigureOptionClick( object sender, EventArgs e )
        {
            Module1.GetUserSettings().ShowUpdateOptionPanel();
            raise_Closing( this, EventArgs.Empty );
        }
		

        private void HandleDeviceDeleted( DisplayGroup_t aDevice )
        {
            // Removal with a new delegate works because delegates compare equal by target and
            // method.
            mDevice.Deleted -= new DisplayGroup_t.DeletedHandler_t( HandleDeviceDeleted );
            // Clearing the field tells HandleShowDetailsClick and DisposeManaged that the device
            // is gone.
            mDevice = null;
        }

        /// <summary>
        /// Stops listening for the device's deletion and unhooks the menu items.
        /// </summary>
        private void DisposeManaged()
        {
            // Skipped if the deletion handler already unsubscribed and cleared the device.
            if( mDevice != null )
            {
                mDevice.Deleted -= new DisplayGroup_t.DeletedHandler_t( HandleDeviceDeleted );
                mDevice = null;
            }
            mShowDetails.Click -= new EventHandler( HandleShowDetailsClick );
            mConfigureOption.Click -= new EventHandler( HandleConfigureOptionClick );
        }

        protected override void Dispose( bool aDisposing )
        {
            if( aDisposing )
            {
                try
                {
                    DisposeManaged();
                }
                finally
                {
                    // The base is disposed even if DisposeManaged throws.
                    base.Dispose( true );
                }
            }
            else
            {
                // On the finalizer path only the base runs; managed objects are not touched.
                base.Dispose( false );
            }
        }

        public event EventHandler ShowDetailsClick;

        private Device_t mDevice;

        private string mDeviceName;

        private ToolStripMenuItem mShowDetails;

        private ToolStripMenuItem mConfigureOption;
    }
}
