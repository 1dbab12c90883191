/*
 * Tab page that creates its subscription control only when the page is visible. Display replaces
 * any current content and either shows a new control at once, when this page is selected, or keeps
 * the overlay tag. The parent's Selecting event then builds the control from that pending tag.
 * ClearControl disposes the current control, and Dispose detaches from the parent.
 */
using Native;
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace bc {
internal class BirdsEyeSubscriptionPage_t: ClearableTabPage_t
{
	private TabControl mParent;

	private Control mContentControl;

	private JnxOverlayTag_t mOverlayTag;

	public BirdsEyeSubscriptionPage_t(TabControl aParent)
	{
		mParent = aParent;
		mContentControl = null;
		bool constructed = false;
		try
		{
			mParent.Selecting += HandleSelectingChanges;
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

	private void Dispose()
	{
		if (mParent != null)
		{
			mParent.Selecting -= HandleSelectingChanges;
			mParent = null;
		}
		mOverlayTag = null;
	}

	public void Display(JnxOverlayTag_t aOverlayTag)
	{
		ClearControl();
		// With no tabs or another tab selected, the tag is kept until the user selects this page.
		if (mParent.TabCount > 0 && mParent.SelectedTab == this)
		{
			ShowControl(new BirdsEyeSubscriptionControl_t(aOverlayTag));
		}
		else
		{
			mOverlayTag = aOverlayTag;
		}
	}

	public override void ClearControl()
	{
		base.Controls.Clear();
		// A tag pending for a hidden page is dropped too, so the next selection builds nothing.
		mOverlayTag = null;
		if (mContentControl != null)
		{
			IDisposable disposable = mContentControl;
			if (disposable != null)
			{
				disposable.Dispose();
			}
			mContentControl = null;
		}
	}

	private void ShowControl(Control aControl)
	{
		ClearControl();
		mContentControl = aControl;
		aControl.Dock = DockStyle.Fill;
		base.Controls.Add(mContentControl);
		mOverlayTag = null;
	}

	private void HandleSelectingChanges(object sender, TabControlCancelEventArgs e)
	{
		// Only a pending tag builds a control; once it is shown, reselecting the page keeps it.
		if (e.TabPage == this && mOverlayTag != null)
		{
			ShowControl(new BirdsEyeSubscriptionControl_t(mOverlayTag));
		}
	}

	protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			try
			{
				Dispose();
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
