/*
 * Drives a device through unlocking the database's BirdsEye overlays. The constructor runs
 * CheckDeviceUnlock at once. For a device without a unit id, it either offers a list of devices,
 * and the Next button re-enters CheckDeviceUnlock with the chosen one, or records the overlays as
 * locked and shows the result. For a device with a unit id, it shows progress, initializes the
 * factory and processes overlay infos one index at a time, through ProcessTheNextJnx, until
 * UnlockProcessingFinished picks a result layout. Closing with OK applies the unlocks for
 * mCurrentDevice.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace bc {
internal partial class BirdsEyeUnlockDialog_t : BaseAppForm_t {
   /// <summary>
   /// eUnlockForTransfer makes the result layouts show OK, to continue or send a demo; eUnlockOnly
   /// relabels Cancel as Close instead.
   /// </summary>
   public enum DisplayMode_t{
      eUnlockOnly, eUnlockForTransfer
   }

   private System.ComponentModel.IContainer components;
   private System.Windows.Forms.Button mCancel;
   private System.Windows.Forms.Button mOK;
   private System.Windows.Forms.Button mNext;
   private System.Windows.Forms.Label mSubscriptionLabel;
   private System.Windows.Forms.TableLayoutPanel mDeviceSelectionLayout;
   private System.Windows.Forms.TableLayoutPanel mPleaseWaitLayout;
   private System.Windows.Forms.TableLayoutPanel mSendDemoLayout;
   private System.Windows.Forms.ComboBox mDeviceComboxBox;
   private readonly Native.OverlayFactoryHandle mOverlayFactory;
   private readonly Native.OverlayFactoryClientHandle mFactoryClient;
   private unsafe gdb.Database_t* mDatabase;
   private readonly Native.StandardHandle mOverlayInfos;
   /// <summary>
   /// Position in mOverlayInfos; starts at 0 and is advanced only by ProcessTheNextJnx.
   /// </summary>
   private uint mCurrentOverlayInfoIndex;
   private readonly Native.FileHandle mJnxFile;
   private readonly Native.JwHandle mLockedOverlays;
   private readonly Native.JwHandle mUnlockedOverlays;
   /// <summary>
   /// Set to true when the checked device has no unit id.
   /// </summary>
   private bool mIsRemovableMediaUnlockMode;
   /// <summary>
   /// Device whose ShortName the result layouts format and which OnFormClosed passes to the unlock
   /// calls; every path through CheckDeviceUnlock that shows a result sets it first.
   /// </summary>
   private DataDevice_t mCurrentDevice;
   private DisplayMode_t mDisplayMode;

   /// <summary>
   /// Unlocks the database's BirdsEye overlays for the device. The dialog owns its factory (made
   /// here, initialized when a device with a unit id is checked), no factory client, an empty list
   /// of overlay infos, no JNX file and empty sets of unlocked and locked overlays (a tree's
   /// count at +28); it checks the device at once.
   /// </summary>
   public unsafe BirdsEyeUnlockDialog_t(DataDevice_t aDevice, gdb.Database_t* aDatabase, DisplayMode_t aDisplayMode)
   {
      // Must run first: CheckDeviceUnlock at the end of the constructor shows and hides the
      // controls built here.
      InitializeComponent();
      mOverlayFactory = new Native.OverlayFactoryHandle((gcs.OverlayFactory_t*)Module1.NewZeroedBlock((uint)sizeof(gcs.OverlayFactory_t)));
      mFactoryClient = new Native.OverlayFactoryClientHandle(null);
      mDatabase = aDatabase;
      mOverlayInfos = new Native.StandardHandle();
      mOverlayInfos.Reset((NativeStd.OverlayInfoVector*)Module1.NewZeroedBlock((uint)sizeof(NativeStd.OverlayInfoVector)));
      mCurrentOverlayInfoIndex = 0;
      mJnxFile = new Native.FileHandle();
      mLockedOverlays = new Native.JwHandle((NativeStd.JnxOverlayDataIdSet*)Module1.NewZeroedBlock((uint)sizeof(NativeStd.JnxOverlayMap)));
      mUnlockedOverlays = new Native.JwHandle((NativeStd.JnxOverlayDataIdSet*)Module1.NewZeroedBlock((uint)sizeof(NativeStd.JnxOverlayMap)));
      mIsRemovableMediaUnlockMode = false;
      mDisplayMode = aDisplayMode;
      CheckDeviceUnlock(aDevice);
   }

   protected override unsafe void OnFormClosed(System.Windows.Forms.FormClosedEventArgs e)
   {
      // Only an OK close applies the unlocks and refreshes the lock state; Cancel or Close skips
      // both calls.
      if(DialogResult == DialogResult.OK) {
         Module1.ApplyOverlayUnlocks(mDatabase ,mCurrentDevice);
         Module1.UpdateOverlayLockState(mDatabase ,mCurrentDevice,true);
      }
      base.OnFormClosed(e);
   }

   unsafe void HandleSessionStarted (gcs.ServiceStatus_t aServiceStatus)
   {
      string lMessageString = null;
      string lTitleText = null;
      lTitleText = null;
      // Unlocking goes ahead only when the service reports NO_ERROR and the factory is still
      // unauthenticated; any other combination, including NO_ERROR with the factory in another
      // state, leads to the retry prompt.
      if( aServiceStatus == gcs.ServiceStatus_t.NO_ERROR
       && Module1.GetFactoryState(mOverlayFactory.op_MemberSelection()) == gcs.OverlayFactory_t.State_t.eNotAuthenticated ) {
         AttemptUnlock();
      }
      else {
         lMessageString = Module1.GetResManager2().GetString("Retry connection?");
         lTitleText = Module1.GetResManager2().GetString("Error");
         DialogResult lDialogResult = System.Windows.Forms.MessageBox.Show (
            lMessageString,lTitleText,MessageBoxButtons.OKCancel,MessageBoxIcon.Warning);
         if( lDialogResult == DialogResult.OK ) {
            // BeginInvoke posts the retry to the form's message loop, so ProcessCurrentJnx runs
            // after this handler returns, not nested inside it.
            this.BeginInvoke (new bo.ProcessCurrentJnxDelegate_t(ProcessCurrentJnx));
         }
         else {
            // Declining clicks Cancel, which closes the dialog with DialogResult.Cancel, so
            // OnFormClosed applies nothing.
            CancelButton.PerformClick();
         }
      }
   }

   void HandleConnectionFailed ()
   {
      ShowErrorLayout (Module1.GetResManager2().GetString("Connection Failed During Unlock"));
   }

   void HandleConnectionTimedOut ()
   {
      ShowErrorLayout (Module1.GetResManager2().GetString("Connection Timeout During Unlock"));
   }

   /// <summary>
   /// mSendDemoLayout stacks the main layout above the button row. The main layout holds device
   /// selection in row 0, the please-wait panel in row 1 and the message label in row 2; the button
   /// row holds Next, OK and Cancel. Only Next has a click handler; OK and Cancel close the dialog
   /// through their DialogResult.
   /// </summary>
   private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager lResources = null;

      System.Windows.Forms.TableLayoutPanel lMainLayout = null;

      System.Windows.Forms.TableLayoutPanel lButtonLayout = null;
      System.Windows.Forms.ProgressBar lProgressBar = null;
      System.Windows.Forms.Label lStatusLabel = null;
      lMainLayout = null;
      System.Windows.Forms.Label lSelectDeviceLabel = null;
      lResources = new System.ComponentModel.ComponentResourceManager (typeof(BirdsEyeUnlockDialog_t));
      this.mOK = new System.Windows.Forms.Button ();
      this.mCancel = new System.Windows.Forms.Button ();
      this.mNext = new System.Windows.Forms.Button ();
      this.mSubscriptionLabel = new System.Windows.Forms.Label ();
      this.mPleaseWaitLayout = new System.Windows.Forms.TableLayoutPanel ();
      this.mDeviceSelectionLayout = new System.Windows.Forms.TableLayoutPanel ();
      this.mDeviceComboxBox = new System.Windows.Forms.ComboBox ();
      this.mSendDemoLayout = new System.Windows.Forms.TableLayoutPanel ();
      lButtonLayout = new System.Windows.Forms.TableLayoutPanel ();
      lProgressBar = new System.Windows.Forms.ProgressBar ();
      lStatusLabel = new System.Windows.Forms.Label ();
      lMainLayout = new System.Windows.Forms.TableLayoutPanel ();
      lSelectDeviceLabel = new System.Windows.Forms.Label ();
      lButtonLayout.SuspendLayout ();
      lMainLayout.SuspendLayout ();
      this.mPleaseWaitLayout.SuspendLayout ();
      this.mDeviceSelectionLayout.SuspendLayout ();
      this.mSendDemoLayout.SuspendLayout ();
      this.SuspendLayout ();
      // 
      // theTableLayoutPanel2
      // 
      lResources.ApplyResources (lButtonLayout, "theTableLayoutPanel2");
      lButtonLayout.Controls.Add (this.mOK, 1, 0);
      lButtonLayout.Controls.Add (this.mCancel, 2, 0);
      lButtonLayout.Controls.Add (this.mNext, 0, 0);
      lButtonLayout.Name = "theTableLayoutPanel2";
      // 
      // mOK
      // 
      lResources.ApplyResources (this.mOK, "mOK");
      this.mOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.mOK.Name = "mOK";
      this.mOK.UseVisualStyleBackColor = true;
      // 
      // mCancel
      // 
      lResources.ApplyResources (this.mCancel, "mCancel");
      this.mCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.mCancel.Name = "mCancel";
      this.mCancel.UseVisualStyleBackColor = true;
      // 
      // mNext
      // 
      lResources.ApplyResources (this.mNext, "mNext");
      this.mNext.Name = "mNext";
      this.mNext.UseVisualStyleBackColor = true;
      this.mNext.Click += new System.EventHandler (this.HandleNextClick);
      // 
      // theProgressBar
      // 
      lResources.ApplyResources (lProgressBar, "theProgressBar");
      lProgressBar.MarqueeAnimationSpeed = 25;
      lProgressBar.Name = "theProgressBar";
      lProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
      // 
      // theStatusLabel
      // 
      lResources.ApplyResources (lStatusLabel, "theStatusLabel");
      lStatusLabel.MaximumSize = new System.Drawing.Size (344, 0);
      lStatusLabel.Name = "theStatusLabel";
      // 
      // tableLayoutPanel1
      // 
      lResources.ApplyResources (lMainLayout, "tableLayoutPanel1");
      lMainLayout.Controls.Add (this.mSubscriptionLabel, 0, 2);
      lMainLayout.Controls.Add (this.mPleaseWaitLayout, 0, 1);
      lMainLayout.Controls.Add (this.mDeviceSelectionLayout, 0, 0);
      lMainLayout.MinimumSize = new System.Drawing.Size (331, 100);
      lMainLayout.Name = "tableLayoutPanel1";
      // 
      // mSubscriptionLabel
      // 
      lResources.ApplyResources (this.mSubscriptionLabel, "mSubscriptionLabel");
      this.mSubscriptionLabel.MaximumSize = new System.Drawing.Size (325, 0);
      this.mSubscriptionLabel.Name = "mSubscriptionLabel";
      // 
      // mPleaseWaitLayout
      // 
      lResources.ApplyResources (this.mPleaseWaitLayout, "mPleaseWaitLayout");
      this.mPleaseWaitLayout.Controls.Add (lProgressBar, 0, 1);
      this.mPleaseWaitLayout.Controls.Add (lStatusLabel, 0, 0);
      this.mPleaseWaitLayout.Name = "mPleaseWaitLayout";
      // 
      // mDeviceSelectionLayout
      // 
      lResources.ApplyResources (this.mDeviceSelectionLayout, "mDeviceSelectionLayout");
      this.mDeviceSelectionLayout.Controls.Add (lSelectDeviceLabel, 0, 0);
      this.mDeviceSelectionLayout.Controls.Add (this.mDeviceComboxBox, 0, 1);
      this.mDeviceSelectionLayout.MinimumSize = new System.Drawing.Size (325, 0);
      this.mDeviceSelectionLayout.Name = "mDeviceSelectionLayout";
      // 
      // theSelectDeviceLabel
      // 
      lResources.ApplyResources (lSelectDeviceLabel, "theSelectDeviceLabel");
      lSelectDeviceLabel.Name = "theSelectDeviceLabel";
      // 
      // mDeviceComboxBox
      // 
      this.mDeviceComboxBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.mDeviceComboxBox.FormattingEnabled = true;
      lResources.ApplyResources (this.mDeviceComboxBox, "mDeviceComboxBox");
      this.mDeviceComboxBox.Name = "mDeviceComboxBox";
      // 
      // mSendDemoLayout
      // 
      lResources.ApplyResources (this.mSendDemoLayout, "mSendDemoLayout");
      this.mSendDemoLayout.Controls.Add (lMainLayout, 0, 0);
      this.mSendDemoLayout.Controls.Add (lButtonLayout, 0, 1);
      this.mSendDemoLayout.Name = "mSendDemoLayout";
      // 
      // $this
      // 
      this.AcceptButton = this.mOK;
      lResources.ApplyResources (this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.mCancel;
      this.Controls.Add (this.mSendDemoLayout);
      this.Name = "BirdsEyeUnlockDialog_t";
      this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
      lButtonLayout.ResumeLayout (false);
      lButtonLayout.PerformLayout ();
      lMainLayout.ResumeLayout (false);
      lMainLayout.PerformLayout ();
      this.mPleaseWaitLayout.ResumeLayout (false);
      this.mPleaseWaitLayout.PerformLayout ();
      this.mDeviceSelectionLayout.ResumeLayout (false);
      this.mDeviceSelectionLayout.PerformLayout ();
      this.mSendDemoLayout.ResumeLayout (false);
      this.mSendDemoLayout.PerformLayout ();
      this.ResumeLayout (false);
      this.PerformLayout ();
   }

   private unsafe void ProcessTheNextJnx ()
   {
      // The index is incremented before the comparison. With 3 overlay infos, the call after index
      // 2 makes it 3, which is not below 3, so processing finishes.
      ++mCurrentOverlayInfoIndex;
      if( mCurrentOverlayInfoIndex < Module1.GetOverlayInfoCount(mOverlayInfos.op_MemberSelection()) ) {
         ProcessCurrentJnx();
      }
      else {
         UnlockProcessingFinished();
      }
   }

   /// <summary>
   /// The message depends on which sets hold overlays. Both sets give the mixed unlocked-and-demo
   /// message. Only locked overlays give the a-la-carte failure or the send-demo offer. Only
   /// unlocked overlays give the unlocked message.
   /// </summary>
   unsafe void UnlockProcessingFinished ()
   {
      bool lUnlockedEmpty = Module1.IsOverlayMapEmpty((NativeStd.JnxOverlayMap*)mUnlockedOverlays.op_MemberSelection());
      bool lLockedEmpty = Module1.IsOverlayMapEmpty((NativeStd.JnxOverlayMap*)mLockedOverlays.op_MemberSelection());
      if(!lUnlockedEmpty && !lLockedEmpty){
         ShowJnxUnlockDemoMixLayout();
      }
      else if(lUnlockedEmpty && !lLockedEmpty){
         if (HasOnlyLockedALaCarteOverlays()){
            ShowUnableToUnlockALaCarteLayout();
         }
         else{
            ShowSendDemoLayout();
         }
      }
      else if(!lUnlockedEmpty && lLockedEmpty){
         ShowJnxUnlockedLayout();
      }
   }

   void ShowDeviceSelectionLayout ()
   {
      mDeviceSelectionLayout.Visible = true;
      mPleaseWaitLayout.Visible = false;
      mSubscriptionLabel.Visible = false;
      mNext.Visible = true;
      // Enter now triggers Next rather than OK; HandleNextClick sets OK back.
      this.AcceptButton = this.mNext;
      foreach( Device_t lDevice in Module1.GetDeviceManager().Devices) {
         if (Module1.GetUserDataEditor().CanSendJnxToDevice(lDevice)){
            mDeviceComboxBox.Items.Add(lDevice);
         }
      }
      // With no device able to take JNX, the dialog shows an error that can only be closed.
      if (mDeviceComboxBox.Items.Count == 0){
         ShowErrorLayout (Module1.GetResManager2().GetString("birdsEye supported device not found"));
      }
      else {
         // The first device is preselected, so a Next click always has a device to pass to
         // CheckDeviceUnlock.
         mDeviceComboxBox.SelectedItem = mDeviceComboxBox.Items[0];
         Module1.FitDropDownWidth(mDeviceComboxBox);
      }
   }

   void ShowProgressLayout ()
   {
      mDeviceSelectionLayout.Visible = false;
      mPleaseWaitLayout.Visible = true;
      mSubscriptionLabel.Visible = false;
   }

   void ShowSendDemoLayout ()
   {
      mDeviceSelectionLayout.Visible = false;
      mPleaseWaitLayout.Visible = false;
      mSubscriptionLabel.Visible = true;
      mSubscriptionLabel.Text = string.Format (Module1.GetResManager2().GetString("Device does not have active subscription"), new object[]{ mCurrentDevice.ShortName });
      // In transfer mode, OK is shown and relabelled Send Demo; otherwise only Cancel is
      // relabelled Close, and OK's visibility is left as it was.
      if(mDisplayMode==DisplayMode_t.eUnlockForTransfer){
         mSubscriptionLabel.Text += "\n\n";
         mSubscriptionLabel.Text += Module1.GetResManager2().GetString("Send demo description");
         this.mOK.Visible = true;
         this.mOK.Text = Module1.GetResManager2().GetString("Send Demo");
      }
      else{
         this.mCancel.Text = Module1.GetResManager2().GetString("Close");
      }
   }

   void ShowJnxUnlockedLayout ()
   {
      mDeviceSelectionLayout.Visible = false;
      mPleaseWaitLayout.Visible = false;
      mSubscriptionLabel.Visible = true;
      mSubscriptionLabel.Text = string.Format(Module1.GetResManager2().GetString("BirdsEye Unlocked"), new object[]{ mCurrentDevice.ShortName });
      if(mDisplayMode==DisplayMode_t.eUnlockForTransfer){
         mSubscriptionLabel.Text += "\n\n";
         mSubscriptionLabel.Text += Module1.GetResManager2().GetString("Click OK to continue transfer");
         this.mOK.Visible = true;
         this.mOK.Text = Module1.GetResManager2().GetString("OK");
      }
      else{
         this.mCancel.Text = Module1.GetResManager2().GetString("Close");
      }
   }

   void ShowJnxUnlockDemoMixLayout ()
   {
      mDeviceSelectionLayout.Visible = false;
      mPleaseWaitLayout.Visible = false;
      mSubscriptionLabel.Visible = true;
      mSubscriptionLabel.Text = string.Format(Module1.GetResManager2().GetString("BirdsEye Unlocked and Demo"), new object[]{ mCurrentDevice.ShortName });
      if(mDisplayMode==DisplayMode_t.eUnlockForTransfer){
         mSubscriptionLabel.Text += "\n\n";
         mSubscriptionLabel.Text += Module1.GetResManager2().GetString("Click OK to continue transfer");
         this.mOK.Visible = true;
         this.mOK.Text = Module1.GetResManager2().GetString("OK");
      }
      else{
         this.mCancel.Text = Module1.GetResManager2().GetString("Close");
      }
   }

   /// <summary>
   /// The message is formatted with the product name first and the device's ShortName second.
   /// </summary>
   private unsafe void ShowUnableToUnlockALaCarteLayout(){
      mDeviceSelectionLayout.Visible = false;
      mPleaseWaitLayout.Visible = false;
      mSubscriptionLabel.Visible = true;
      mSubscriptionLabel.Text = string.Format(Module1.GetResManager2().GetString("{0} failed to activate BirdsEye Imagery for {1}."), new object[] {Module1.ToManagedString(Module1.GetProductName(Module1.GetAppMetaData())), mCurrentDevice.ShortName });
      this.mCancel.Text = Module1.GetResManager2().GetString("Close");
   }

   void ShowErrorLayout (string aErrorString)
   {
      mDeviceSelectionLayout.Visible = false;
      mPleaseWaitLayout.Visible = false;
      mSubscriptionLabel.Visible = true;
      mSubscriptionLabel.Text = aErrorString;
      // Hiding Next and OK leaves Close, which is Cancel, as the only way out, so an error never
      // leads to applying unlocks.
      this.mNext.Visible = false;
      this.mOK.Visible = false;
      this.mCancel.Text = Module1.GetResManager2().GetString("Close");
   }

   unsafe void CheckDeviceUnlock (DataDevice_t aDevice)
   {
      // Without a unit id, if any connected device can take JNX, the user picks one and Next comes
      // back here with it. Otherwise the overlays are recorded as locked and the result is shown
      // for this device at once.
      if(!aDevice.HasUnitId){
         mIsRemovableMediaUnlockMode=true;
         bool lCanSendJnxToOtherDevice=false;
         foreach( Device_t lDevice in Module1.GetDeviceManager().Devices) {
            if (Module1.GetUserDataEditor().CanSendJnxToDevice(lDevice)){
               lCanSendJnxToOtherDevice=true;
               break;
            }
         }
         if(lCanSendJnxToOtherDevice){
            ShowDeviceSelectionLayout();
         }
         else{
            AddLockedJnx();
            // Set before UnlockProcessingFinished, because the result layouts format its
            // ShortName.
            mCurrentDevice = aDevice;
            UnlockProcessingFinished();
         }
      }
      else{
         mCurrentDevice = aDevice;
         ShowProgressLayout();
         // The factory is initialized only on this path, before the first overlay info is
         // processed.
         Module1.InitializeOverlayFactory (mOverlayFactory.op_MemberSelection());
         ProcessCurrentJnx();
      }
   }

   void HandleNextClick (object sender, EventArgs e)
   {
      // Next is hidden and OK restored as the accept button before the selected device is checked.
      this.mNext.Visible = false;
      this.AcceptButton = this.mOK;
      CheckDeviceUnlock((DataDevice_t)mDeviceComboxBox.SelectedItem);
   }

   unsafe uint CurrentOverlayFileVersion ()
   {
      // Reads the key of the overlay info at mCurrentOverlayInfoIndex.
      uint lFileVersion = Module1.GetInfoKey(Module1.GetVectorElement(Native.StandardHandle.op_PointerDereference(mOverlayInfos), mCurrentOverlayInfoIndex));
      return lFileVersion;
   }

   /// <summary>
   /// Releases the designer's components.
   /// </summary>
   private void OnDispose ()
   {
      if (this.components != null) {
         this.components.Dispose ();
      }
   }

   protected override void Dispose ([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool aDisposing)
   {
      // Nested finally blocks make each later step run even if an earlier Dispose throws. The
      // designer components go first, then the base form, then the native handles in reverse order
      // of construction. The finalizer path only calls base.Dispose(false) and leaves the handles
      // alone.
      if(aDisposing) {
         try {
            OnDispose ();
         } finally {
            try {
               base.Dispose (true);
            } finally {
               try {
                  ((IDisposable)(this.mUnlockedOverlays)).Dispose ();
               } finally {
                  try {
                     ((IDisposable)(this.mLockedOverlays)).Dispose ();
                  } finally {
                     try {
                        ((IDisposable)(this.mJnxFile)).Dispose ();
                     } finally {
                        try {
                           ((IDisposable)(this.mOverlayInfos)).Dispose ();
                        } finally {
                           try {
                              ((IDisposable)(this.mFactoryClient)).Dispose ();
                           } finally {
                              ((IDisposable)(this.mOverlayFactory)).Dispose ();
                           }
                        }
                     }
                  }
               }
            }
         }
      }
      else {
         base.Dispose (false);
         return ;
      }
   }

}
}
