/*
 * A tool strip with a single drop-down button for picking the named trail that a route uses.
 * ShowTrailOptions binds a route, builds four menu items and syncs them at once; HideTrailOptions
 * unbinds the route and empties the menu. After that, HandleTrailChanged keeps the button text,
 * the item states and mLaunchFindOnClick in step with the route's trail. While no trail is set,
 * clicking the button runs the trail search and the drop-down stays closed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Text;

using Native;

namespace bc
{
	partial class RouteTrailToolBar_t : ClickThroughToolStrip_t
	{
		protected Native.ToolStripDropDownButton_t mToolStripDropDown;
		protected System.ComponentModel.Container components;
		protected RouteTag_t mRouteTag;
		/// <summary>
		/// True while the bound route has no trail. A button click then calls FindNamedTrail, and
		/// the drop-down's Opening is cancelled.
		/// </summary>
		protected bool mLaunchFindOnClick;

		public RouteTrailToolBar_t()
		{			
			// Initialize all of the member pointers to NULL
			mToolStripDropDown = null;
			mRouteTag = null;
			mLaunchFindOnClick = false;

			// Make sure that we clean-up ourselves if exceptions occur during construction
			bool complete = false;

			try
			{
                InitializeComponent();
                mToolStripDropDown.ToolTipText = Module1.GetResManager2().GetString("Select a Named Trail to use for route calculation.");
				mToolStripDropDown.Click += HandleToolStripClicked;
				mToolStripDropDown.DropDown.Opening += HandleToolStripOpening;
				this.BackColor = SystemColors.Window;
				this.GripStyle = ToolStripGripStyle.Hidden;
				this.RenderMode = ToolStripRenderMode.System;
				complete = true;
			}
			finally
			{
				// This goes straight to base.Dispose and skips this class's ReleaseResources,
				// which would use mToolStripDropDown even if InitializeComponent threw before
				// creating it; the exception still propagates.
				if (!complete)
					base.Dispose(true);
			}
		}

		public void ShowTrailOptions(RouteTag_t aRoute)
		{
			mRouteTag = aRoute;
			// HideTrailOptions removes this handler again; until then the route holds a reference
			// to this tool bar.
			mRouteTag.TrailChanged += HandleTrailChanged;

			ToolStripMenuItem menuItem1;
			ToolStripMenuItem menuItem2;
			ToolStripSeparator sep;
			ToolStripMenuItem menuItem3;

			menuItem1 = new ToolStripMenuItem();
            menuItem1.Image = Module1.GetResManager2().Image("NamedTrail");

			menuItem2 = new ToolStripMenuItem();
            menuItem2.Text = Module1.GetResManager2().GetString("Clear Named Trail selection");
            menuItem2.Image = Module1.GetResManager2().Image("ClearTrail");
			menuItem2.Click += HandleTrailClearClicked;

			sep = new ToolStripSeparator();

			menuItem3 = new ToolStripMenuItem();
            menuItem3.Text = Module1.GetResManager2().GetString("Find Named Trails");
            menuItem3.Image = Module1.GetResManager2().Image("FindTrail");
			menuItem3.Click += HandleTrailFindClicked;

			// The order is fixed: 0 trail name, 1 separator, 2 clear, 3 find. HandleTrailChanged
			// addresses the items by these indexes, so reordering them breaks it.
			mToolStripDropDown.DropDownItems.Add(menuItem1);
			mToolStripDropDown.DropDownItems.Add(sep);
			mToolStripDropDown.DropDownItems.Add(menuItem2);
			mToolStripDropDown.DropDownItems.Add(menuItem3);

			// This syncs the new items with the route's current trail now rather than waiting for
			// the first TrailChanged.
			HandleTrailChanged(this, EventArgs.Empty);
		}

		public void HideTrailOptions()
		{
			if (mRouteTag != null)
			{
				mRouteTag.TrailChanged -= HandleTrailChanged;
				mRouteTag = null;
			}

			mToolStripDropDown.DropDownItems.Clear();
		}

		protected virtual void HandleTrailFindClicked(object sender, EventArgs e)
		{
            Module1.FindNamedTrail();
		}

		protected virtual void HandleToolStripClicked(object sender, EventArgs e)
		{
			if (mLaunchFindOnClick)
                Module1.FindNamedTrail();
		}

		protected virtual void HandleToolStripOpening(object sender, CancelEventArgs e)
		{
			// Cancelling Opening keeps the menu shut, so the click handler's search is the only
			// effect.
			if (mLaunchFindOnClick)
				e.Cancel = true;
		}

		/// <summary>
		/// Shows the route's named trail on the first item; a route with no trail hides that item
		/// and its separator, cannot be cleared, and a click on the button finds trails instead.
		/// </summary>
		protected virtual void HandleTrailChanged(object sender, EventArgs e)
		{
			string trail = mRouteTag != null ? mRouteTag.TrailName : string.Empty;
			bool hasTrail = !string.IsNullOrEmpty(trail);

			// Items are touched only when exactly the four from ShowTrailOptions are present.
			// After HideTrailOptions the count is 0, so only the text and the flag change.
			// Example: a null route gives trail "" and hasTrail false, so item 0 and the separator
			// are hidden, Clear is disabled, the text is empty and a click runs the search.
			if (mToolStripDropDown.DropDownItems.Count == 4)
			{
				mToolStripDropDown.DropDownItems[0].Text = trail;
				mToolStripDropDown.DropDownItems[0].Visible = hasTrail;
				mToolStripDropDown.DropDownItems[1].Visible = hasTrail;
				mToolStripDropDown.DropDownItems[2].Enabled = hasTrail;
			}
			mToolStripDropDown.Text = hasTrail ? trail : string.Empty;
			mLaunchFindOnClick = !hasTrail;
		}

		protected virtual void HandleTrailClearClicked(object sender, EventArgs e)
		{
			if (mRouteTag != null)
			{
				mRouteTag.ClearTrail();
			}
		}

		/// <summary>
		/// Lets go of the route and the handlers hooked in the constructor.
		/// </summary>
		private void ReleaseResources()
		{
			HideTrailOptions();
			mToolStripDropDown.Click -= HandleToolStripClicked;
			mToolStripDropDown.DropDown.Opening -= HandleToolStripOpening;
			// InitializeComponent never assigns components, so it may still be null here.
			if (components != null)
			{
				components.Dispose();
			}
		}

		private void InitializeComponent()
		{
            ComponentResourceManager resources = new ComponentResourceManager(typeof(RouteTrailToolBar_t));
			ToolStripItem[] items;

			this.ImageScalingSize = new Size(19, 19);

			mToolStripDropDown = new Native.ToolStripDropDownButton_t();
			mToolStripDropDown.ShowBorder(true);
			mToolStripDropDown.ImageScaleWidth = this.ImageScalingSize.Width;
			this.SuspendLayout();

			resources.ApplyResources(this.mToolStripDropDown, "mToolStripDropDown");
			this.mToolStripDropDown.Name = "mToolStripDropDown";
			items = new ToolStripItem[] { mToolStripDropDown };
			this.Items.AddRange(items);
			this.ResumeLayout( false);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The finally block makes the base disposal run even if unhooking throws. A
				// finalizer call skips the unhooking, since other objects may already be gone.
				try
				{
					ReleaseResources();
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
