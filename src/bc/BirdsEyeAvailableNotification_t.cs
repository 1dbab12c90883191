/*
 * Shows a notification row offering to launch the BirdsEye imagery wizard for one device, or to
 * turn such notices off. The constructor fills the inherited message and context menu from
 * localized resources. Each menu handler does its action and then raises Closing, so whoever hosts
 * the row can remove it. Callers check ShouldDisplay before creating one.
 */
#region Using

using System;

#endregion

namespace bc
{
	internal class BirdsEyeAvailableNotification_t : Notification_t
	{
		private Device_t mDevice;

		private System.Windows.Forms.ToolStripMenuItem mLaunchWizard;
		private System.Windows.Forms.ToolStripMenuItem mDontShowMeAgain;
		
		public BirdsEyeAvailableNotification_t(Device_t aDevice)
		{
			mDevice = aDevice;
			
			mLaunchWizard = new System.Windows.Forms.ToolStripMenuItem();
			mDontShowMeAgain = new System.Windows.Forms.ToolStripMenuItem();
			
			// If any resource lookup or menu setup throws, the finally disposes the half-built
			// base panel before the exception leaves the constructor.
			bool lSucceeded = false;
			try
			{
				Message = string.Format(Module1.GetResManager2().GetString("BirdsEye feature is available notification"), aDevice.ShortName);
				
				mLaunchWizard.Image = Module1.GetResManager2().Image("JnxOverlay");
				mLaunchWizard.Text = Module1.GetResManager2().GetString("Launch BirdsEye Imagery wizard");
				mLaunchWizard.Click += HandleLaunchWizardClick;

				mDontShowMeAgain.Text = Module1.GetResManager2().GetString("Don't show this message again");
				mDontShowMeAgain.Click += HandleDontShowMeAgainClick;
				
				ContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[]
												{
													mLaunchWizard,
													new System.Windows.Forms.ToolStripSeparator(),
													mDontShowMeAgain
												});
				lSucceeded = true;
			}
			finally
			{
				if (!lSucceeded) base.Dispose(true);
			}
		}
		
		public static bool ShouldDisplay()
		{
			// True only when the user option is on and the imagery dialog is not already open, so
			// the notice is not offered while the wizard it launches is up.
			var lDisplay = Module1.GetUserSettings().ApplicationOptions.ShowBirdsEyeAvailableDialog && !Module1.GetBirdsEyeDialogInstance().DialogIsOpen();
			return lDisplay;
		}
				
		#region Managed

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					nativeDispose();
				}
				finally
				{
					base.Dispose(true);
				} // try-finally
			}
			else
			{
				base.Dispose(false);
			}
		}

		private void nativeDispose()
		{
			// Dropping the device reference lets the device be collected even if the disposed row
			// is still referenced somewhere.
			mDevice = null;
		}
		
		private void HandleLaunchWizardClick(object sender, EventArgs e)
		{
			Module1.GetUserDataEditor().CreateBirdsEyeImagery(mDevice);
			raise_Closing(this, EventArgs.Empty);
		}

		private void HandleDontShowMeAgainClick(object sender, EventArgs e)
		{
			Module1.GetUserSettings().ApplicationOptions.ShowBirdsEyeAvailableDialog = false;
			raise_Closing(this, EventArgs.Empty);
		}
		
		#endregion
	}
}
