/*
 * A properties page that shows one cloud storage device. The hosting window calls Display to
 * attach a device, and from then on both the device's change event and its connection event rerun
 * RefreshData. HideProperties detaches those handlers and forgets the device. Dispose goes through
 * DisposeComponents, so a page that is disposed while still showing a device unsubscribes before
 * its child components are released.
 */
using System.Drawing;
using System.Windows.Forms;

namespace bc
{
    internal partial class CloudStoragePropertiesPage_t : UserControl, Native.PropertiesControlIntf_t
    {
        public CloudStoragePropertiesPage_t()
            : base()
        {
            // Stays false if InitializeComponent throws, so the finally block releases the
            // half-built control before the exception leaves the constructor.
            bool setupSuccessful = false;

            try
            {
                InitializeComponent();

                setupSuccessful = true;
            }
            finally
            {
                if (!setupSuccessful)
                {
                    base.Dispose(true);
                }
            }
        }
       
        public void Display(CloudStorageDevice_t aDevice)
        {
             mDevice = aDevice;
            // Both events go to the same handler, so a change to the device or to its connection
            // refreshes the name, icon, user and status labels together.
            mDevice.CloudDeviceChanged += new CloudStorageDevice_t.CloudDeviceChangedHandler_t(HandleCloudDeviceChanged);
            mDevice.ConnectedStateChanged += new CloudStorageDevice_t.ConnectedStateEventHandler_t(HandleCloudDeviceChanged);
            // Fills the labels at once instead of waiting for the first event.
            RefreshData();

        }

        /// <summary>
        /// Shows the device's name and whether it is connected (the signed-in icon and the user's
        /// address); the service reports no usage or sync times here, so those stay empty.
        /// </summary>
        private void RefreshData()
        {
            // After HideProperties the device is null, so a call made then leaves the labels as
            // they were.
            if (mDevice == null)
            {
                return;
            }
            mName.Text = mDevice.Name;
            // Images 3 and 1 of the list are the signed-in and signed-out icons.
            mLoggedInIcon.Image = mImageList.Images.Count > 3 ? mImageList.Images[mDevice.Connected ? 3 : 1] : null;
            // When connected, the label shows the e-mail from the application options rather than
            // anything read from the device.
            mUserInfo.Text = mDevice.Connected ? Module1.GetUserSettings().ApplicationOptions.UserEmail : Module1.GetResManager2().GetString("Not signed in");
            mSyncStatus.Text = Module1.GetResManager2().GetString(mDevice.Connected ? "Connected" : "Not connected");
        }

        private void DisposeComponents()
        {
            // Unsubscribes from the device first so its events cannot reach a page whose
            // components are being disposed.
            HideProperties();
            if (components != null)
            {
                components.Dispose();
            }
        }

        public virtual void HideProperties()
        {
            if (mDevice != null)
            {
                mDevice.CloudDeviceChanged -= new CloudStorageDevice_t.CloudDeviceChangedHandler_t(HandleCloudDeviceChanged);
                mDevice.ConnectedStateChanged -= new CloudStorageDevice_t.ConnectedStateEventHandler_t(HandleCloudDeviceChanged);
                mDevice = null;
            }
        }

     

      private System.Windows.Forms.TableLayoutPanel mVerticalLayout;
      private System.Windows.Forms.ProgressBar mSpaceUsedProgress;
      private System.Windows.Forms.Label mUserInfo;
      private System.Windows.Forms.Label mName;
      private System.Windows.Forms.Label mBytesUsedLabel;
      private System.Windows.Forms.Label mLastSyncLabel;
      private System.Windows.Forms.Label mSyncStatus;
      private System.Windows.Forms.ImageList mImageList;
      private System.ComponentModel.IContainer components;
      private System.Windows.Forms.PictureBox mLoggedInIcon;
      private CloudStorageDevice_t mDevice;

         private void InitializeComponent()
         {
             System.ComponentModel.ComponentResourceManager resources = null;
             System.Windows.Forms.Panel theNamePanel = null;
             System.Windows.Forms.Label theNameLabel = null;
             System.Windows.Forms.Label theSpaceUsedLabel = null;
             System.Windows.Forms.TableLayoutPanel theStatusTableLayout = null;
             System.Windows.Forms.Label theStatusLabel = null;
             System.Windows.Forms.TableLayoutPanel theSpaceUsedTableLayout = null;
             System.Windows.Forms.TableLayoutPanel theUserInfoTableLayout = null;
             System.Windows.Forms.Label theUserInfoLabel = null;
             theSpaceUsedLabel = null;
             theStatusTableLayout = null;
             theStatusLabel = null;
             theSpaceUsedTableLayout = null;
             theUserInfoTableLayout = null;
             theUserInfoLabel = null;

             components = new System.ComponentModel.Container();
             resources = new System.ComponentModel.ComponentResourceManager(typeof(CloudStoragePropertiesPage_t));
             mName = new System.Windows.Forms.Label();
             mSyncStatus = new System.Windows.Forms.Label();
             mLastSyncLabel = new System.Windows.Forms.Label();
             mSpaceUsedProgress = new System.Windows.Forms.ProgressBar();
             mBytesUsedLabel = new System.Windows.Forms.Label();
             mLoggedInIcon = new System.Windows.Forms.PictureBox();
             mUserInfo = new System.Windows.Forms.Label();
             mVerticalLayout = new System.Windows.Forms.TableLayoutPanel();
             mImageList = new System.Windows.Forms.ImageList(components);
             theNamePanel = new System.Windows.Forms.Panel();
             theNameLabel = new System.Windows.Forms.Label();
             theSpaceUsedLabel = new System.Windows.Forms.Label();
             theStatusTableLayout = new System.Windows.Forms.TableLayoutPanel();
             theStatusLabel = new System.Windows.Forms.Label();
             theSpaceUsedTableLayout = new System.Windows.Forms.TableLayoutPanel();
             theUserInfoTableLayout = new System.Windows.Forms.TableLayoutPanel();
             theUserInfoLabel = new System.Windows.Forms.Label();
             theNamePanel.SuspendLayout();
             theStatusTableLayout.SuspendLayout();
             theSpaceUsedTableLayout.SuspendLayout();
             theUserInfoTableLayout.SuspendLayout();
             ((System.ComponentModel.ISupportInitialize)(mLoggedInIcon)).BeginInit();
             mVerticalLayout.SuspendLayout();
             SuspendLayout();
             // 
             // theNamePanel
             // 
             resources.ApplyResources(theNamePanel, "theNamePanel");
             theNamePanel.Controls.Add(mName);
             theNamePanel.Controls.Add(theNameLabel);
             theNamePanel.Name = "theNamePanel";
             // 
             // mName
             // 
             resources.ApplyResources(mName, "mName");
             mName.Name = "mName";
             // 
             // theNameLabel
             // 
             resources.ApplyResources(theNameLabel, "theNameLabel");
             theNameLabel.Name = "theNameLabel";
             // 
             // theSpaceUsedLabel
             // 
             resources.ApplyResources(theSpaceUsedLabel, "theSpaceUsedLabel");
             theSpaceUsedLabel.Name = "theSpaceUsedLabel";
             // 
             // theStatusTableLayout
             // 
             resources.ApplyResources(theStatusTableLayout, "theStatusTableLayout");
             theStatusTableLayout.Controls.Add(theStatusLabel, 0, 0);
             theStatusTableLayout.Controls.Add(mSyncStatus, 0, 1);
             theStatusTableLayout.Controls.Add(mLastSyncLabel, 0, 2);
             theStatusTableLayout.Name = "theStatusTableLayout";
             // 
             // theStatusLabel
             // 
             resources.ApplyResources(theStatusLabel, "theStatusLabel");
             theStatusLabel.Name = "theStatusLabel";
             // 
             // mSyncStatus
             // 
             resources.ApplyResources(mSyncStatus, "mSyncStatus");
             mSyncStatus.MaximumSize = new System.Drawing.Size(338, 0);
             mSyncStatus.Name = "mSyncStatus";
             // 
             // mLastSyncLabel
             // 
             resources.ApplyResources(mLastSyncLabel, "mLastSyncLabel");
             mLastSyncLabel.Name = "mLastSyncLabel";
             // 
             // theSpaceUsedTableLayout
             // 
             resources.ApplyResources(theSpaceUsedTableLayout, "theSpaceUsedTableLayout");
             theSpaceUsedTableLayout.Controls.Add(mSpaceUsedProgress, 0, 1);
             theSpaceUsedTableLayout.Controls.Add(theSpaceUsedLabel, 0, 0);
             theSpaceUsedTableLayout.Controls.Add(mBytesUsedLabel, 0, 2);
             theSpaceUsedTableLayout.Name = "theSpaceUsedTableLayout";
             // 
             // mSpaceUsedProgress
             // 
             resources.ApplyResources(mSpaceUsedProgress, "mSpaceUsedProgress");
             mSpaceUsedProgress.Name = "mSpaceUsedProgress";
             mSpaceUsedProgress.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
             // 
             // mBytesUsedLabel
             // 
             resources.ApplyResources(mBytesUsedLabel, "mBytesUsedLabel");
             mBytesUsedLabel.Name = "mBytesUsedLabel";
             // 
             // theUserInfoTableLayout
             // 
             resources.ApplyResources(theUserInfoTableLayout, "theUserInfoTableLayout");
             theUserInfoTableLayout.Controls.Add(theUserInfoLabel, 0, 0);
             theUserInfoTableLayout.Controls.Add(mLoggedInIcon, 0, 1);
             theUserInfoTableLayout.Controls.Add(mUserInfo, 1, 1);
             theUserInfoTableLayout.Name = "theUserInfoTableLayout";
             // 
             // theUserInfoLabel
             // 
             resources.ApplyResources(theUserInfoLabel, "theUserInfoLabel");
             theUserInfoTableLayout.SetColumnSpan(theUserInfoLabel, 2);
             theUserInfoLabel.Name = "theUserInfoLabel";
             // 
             // mLoggedInIcon
             // 
             resources.ApplyResources(mLoggedInIcon, "mLoggedInIcon");
             mLoggedInIcon.Name = "mLoggedInIcon";
             mLoggedInIcon.TabStop = false;
             // 
             // mUserInfo
             // 
             resources.ApplyResources(mUserInfo, "mUserInfo");
             mUserInfo.Name = "mUserInfo";
             // 
             // mVerticalLayout
             // 
             resources.ApplyResources(mVerticalLayout, "mVerticalLayout");
             mVerticalLayout.Controls.Add(theUserInfoTableLayout, 0, 1);
             mVerticalLayout.Controls.Add(theSpaceUsedTableLayout, 0, 2);
             mVerticalLayout.Controls.Add(theStatusTableLayout, 0, 3);
             mVerticalLayout.Controls.Add(theNamePanel, 0, 0);
             mVerticalLayout.Name = "mVerticalLayout";
             // 
             // mImageList
             // 
             mImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("mImageList.ImageStream")));
             mImageList.TransparentColor = System.Drawing.Color.Transparent;
             mImageList.Images.SetKeyName(0, "GCloud Logged Out New Data.png");
             mImageList.Images.SetKeyName(1, "GCloud Logged Out.png");
             mImageList.Images.SetKeyName(2, "GCloud New Data.png");
             mImageList.Images.SetKeyName(3, "GCloud Logged In.png");
             // 
             // $this
             // 
             resources.ApplyResources(this, "$this");
             Controls.Add(mVerticalLayout);
             MaximumSize = new System.Drawing.Size(350, 0);
             Name = "CloudStoragePropertiesPage_t";
             theNamePanel.ResumeLayout(false);
             theNamePanel.PerformLayout();
             theStatusTableLayout.ResumeLayout(false);
             theStatusTableLayout.PerformLayout();
             theSpaceUsedTableLayout.ResumeLayout(false);
             theSpaceUsedTableLayout.PerformLayout();
             theUserInfoTableLayout.ResumeLayout(false);
             theUserInfoTableLayout.PerformLayout();
             ((System.ComponentModel.ISupportInitialize)(mLoggedInIcon)).EndInit();
             mVerticalLayout.ResumeLayout(false);
             mVerticalLayout.PerformLayout();
             ResumeLayout(false);
             PerformLayout();

         }
      
         private void HandleCloudDeviceChanged(CloudStorageDevice_t aDevice)
         {
             RefreshData();
         }

         
         protected override void Dispose(bool disposing)
         {
             if (disposing)
             {
                 try
                 {
                     // The finally makes sure the base control is disposed even if releasing the
                     // components throws.
                     DisposeComponents();
                 }
                 finally
                 {
                     base.Dispose(true);
                 }
             }
             else
             {
                 base.Dispose(false);
             }

         }


   }
}
