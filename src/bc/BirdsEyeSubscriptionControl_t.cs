/*
 * User control showing the unlock state of one overlay: a locked layout with instructions, a
 * verify button and learn-more links, and an unlocked layout with a device list. The constructor
 * builds the controls, gives both titles a shared 10-point font, calls Display, then subscribes to
 * the overlay. Unlock changes rerun Display and download changes re-evaluate the verify button.
 * Dispose removes both subscriptions before the base control releases itself.
 */
using Native;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace bc {
internal partial class BirdsEyeSubscriptionControl_t : UserControl
{
	private IContainer components;

	private TableLayoutPanel mMainLayout;

	private TableLayoutPanel mLockedLayout;

	private TableLayoutPanel mUnlockedLayout;

	private Label mLockedTitle;

	private Label mUnlockedTitle;

	private ListView mDeviceList;

	private ColumnHeader mDeviceColumn;

	private ColumnHeader mExpirationColumn;

	private ToolTip mToolTip;

	private Button mVerifyButton;

	private JnxOverlayTag_t mOverlay;

	public BirdsEyeSubscriptionControl_t(JnxOverlayTag_t aOverlayTag)
	{
		mOverlay = aOverlayTag;
		Font font = null;
		bool constructed = false;
		try
		{
			InitializeComponent();
			// Both titles keep this font instance, so it stays undisposed while they draw with it.
			font = new Font(mLockedTitle.Font.Name, 10f, mLockedTitle.Font.Style);
			mLockedTitle.Font = font;
			mUnlockedTitle.Font = font;
			Display();
			mOverlay.UnlockStatusChanged += HandleUnlockStatusChanged;
			mOverlay.DownloadChanged += HandleDownloadStateChanged;
			// Set only after both subscriptions succeed, so any earlier exception makes the
			// finally dispose the half-built control.
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				base.Dispose(true);
			}
		}
	}

	private void InitializeComponent()
	{
		components = new Container();
		ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(BirdsEyeSubscriptionControl_t));
		Label theUnlockInstruction = new Label();
		mVerifyButton = new Button();
		mLockedLayout = new TableLayoutPanel();
		mLockedTitle = new Label();
		PictureBox theLearnMore = new PictureBox();
		mUnlockedLayout = new TableLayoutPanel();
		mUnlockedTitle = new Label();
		PictureBox theOKIcon = new PictureBox();
		mDeviceList = new ListView();
		mDeviceColumn = new ColumnHeader();
		mExpirationColumn = new ColumnHeader();
		mToolTip = new ToolTip(components);
		mMainLayout = new TableLayoutPanel();
		((ISupportInitialize)theLearnMore).BeginInit();
		((ISupportInitialize)theOKIcon).BeginInit();
		mLockedLayout.SuspendLayout();
		mUnlockedLayout.SuspendLayout();
		mMainLayout.SuspendLayout();
		SuspendLayout();
		componentResourceManager.ApplyResources(theUnlockInstruction, "theUnlockInstruction");
		mLockedLayout.SetColumnSpan(theUnlockInstruction, 2);
		theUnlockInstruction.Name = "theUnlockInstruction";
		componentResourceManager.ApplyResources(mVerifyButton, "mVerifyButton");
		mLockedLayout.SetColumnSpan(mVerifyButton, 2);
		mVerifyButton.Name = "mVerifyButton";
		mVerifyButton.UseVisualStyleBackColor = true;
		mVerifyButton.Click += HandleVerifyClick;
		componentResourceManager.ApplyResources(theLearnMore, "theLearnMore");
		theLearnMore.Cursor = System.Windows.Forms.Cursors.Hand;
		theLearnMore.Name = "theLearnMore";
		theLearnMore.TabStop = false;
		mToolTip.SetToolTip(theLearnMore, componentResourceManager.GetString("theLearnMore.ToolTip"));
		theLearnMore.Click += HandleLearnMoreClick;
		componentResourceManager.ApplyResources(theOKIcon, "theOKIcon");
		theOKIcon.Name = "theOKIcon";
		theOKIcon.TabStop = false;
		componentResourceManager.ApplyResources(mLockedLayout, "mLockedLayout");
		mLockedLayout.Controls.Add(mLockedTitle, 1, 0);
		mLockedLayout.Controls.Add(theUnlockInstruction, 0, 2);
		mLockedLayout.Controls.Add(mVerifyButton, 0, 3);
		mLockedLayout.Controls.Add(theLearnMore, 0, 0);
		mLockedLayout.Name = "mLockedLayout";
		componentResourceManager.ApplyResources(mLockedTitle, "mLockedTitle");
		mLockedTitle.Cursor = System.Windows.Forms.Cursors.Hand;
		mLockedTitle.Name = "mLockedTitle";
		mToolTip.SetToolTip(mLockedTitle, componentResourceManager.GetString("mLockedTitle.ToolTip"));
		mLockedTitle.Click += HandleLearnMoreClick;
		componentResourceManager.ApplyResources(mUnlockedLayout, "mUnlockedLayout");
		mUnlockedLayout.Controls.Add(mUnlockedTitle, 1, 0);
		mUnlockedLayout.Controls.Add(theOKIcon, 0, 0);
		mUnlockedLayout.Controls.Add(mDeviceList, 0, 1);
		mUnlockedLayout.Name = "mUnlockedLayout";
		componentResourceManager.ApplyResources(mUnlockedTitle, "mUnlockedTitle");
		mUnlockedTitle.Name = "mUnlockedTitle";
		mDeviceList.Columns.AddRange(new ColumnHeader[2] { mDeviceColumn, mExpirationColumn });
		mUnlockedLayout.SetColumnSpan(mDeviceList, 2);
		componentResourceManager.ApplyResources(mDeviceList, "mDeviceList");
		mDeviceList.Name = "mDeviceList";
		mDeviceList.UseCompatibleStateImageBehavior = false;
		mDeviceList.View = View.Details;
		componentResourceManager.ApplyResources(mDeviceColumn, "mDeviceColumn");
		componentResourceManager.ApplyResources(mExpirationColumn, "mExpirationColumn");
		componentResourceManager.ApplyResources(mMainLayout, "mMainLayout");
		mMainLayout.Controls.Add(mUnlockedLayout, 0, 1);
		mMainLayout.Controls.Add(mLockedLayout, 0, 0);
		mMainLayout.Name = "mMainLayout";
		componentResourceManager.ApplyResources(this, "$this");
		base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		base.Controls.Add(mMainLayout);
		base.Name = "BirdsEyeSubscriptionControl_t";
		((ISupportInitialize)theLearnMore).EndInit();
		((ISupportInitialize)theOKIcon).EndInit();
		mLockedLayout.ResumeLayout(performLayout: false);
		mLockedLayout.PerformLayout();
		mUnlockedLayout.ResumeLayout(performLayout: false);
		mUnlockedLayout.PerformLayout();
		mMainLayout.ResumeLayout(performLayout: false);
		ResumeLayout(performLayout: false);
		PerformLayout();
	}

	private void HandleUnlockStatusChanged(object sender, EventArgs e)
	{
		Display();
	}

	private void HandleDownloadStateChanged(object sender, EventArgs e)
	{
		mVerifyButton.Enabled = CanAttemptVerify();
	}

	private void HandleLearnMoreClick(object sender, EventArgs e)
	{
		Module1.OpenUrl(Module1.GetResManager2().GetString("SubscriptionLink"));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	private bool CanAttemptVerify()
	{
		// Verify is allowed once the download has failed, succeeded or paused; a queued or started
		// download keeps the button disabled.
		int result = ((mOverlay.IsDownloadCompletedFail() || mOverlay.IsDownloadCompletedSuccess() || mOverlay.IsDownloadPaused()) ? 1 : 0);
		return (byte)result != 0;
	}

	/// <summary>
	/// Stops following the overlay, then releases the components.
	/// </summary>
	private void Cleanup()
	{
		if (mOverlay != null)
		{
			mOverlay.UnlockStatusChanged -= HandleUnlockStatusChanged;
			mOverlay.DownloadChanged -= HandleDownloadStateChanged;
			// Cleared so a repeated Dispose skips the unsubscription.
			mOverlay = null;
		}
		if (components != null)
		{
			components.Dispose();
		}
	}

	protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			try
			{
				Cleanup();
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
