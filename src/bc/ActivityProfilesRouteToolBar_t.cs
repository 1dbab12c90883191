/*
 * A route-specific activity profile toolbar. DisplayActivityProfile binds it to one route and
 * keeps the drop-down selection in step with that route's profile id. Added, removed or updated
 * profiles refresh the strip only while a route is bound. HideActivityProfile, or disposing the
 * toolbar, detaches it from the route.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace bc
{
	partial class ActivityProfilesRouteToolBar_t : ActivityProfilesToolBar_t
	{
		private RouteTag_t mRoute = null;

		public ActivityProfilesRouteToolBar_t()
		{
			try
			{
				this.mToolStripDropDown.ToolTipText = Module1.GetResManager2().GetString("Choose an Activity Profile to use for route calculation.");

				this.BackColor = SystemColors.Window;
				this.GripStyle = ToolStripGripStyle.Hidden;
				this.RenderMode = ToolStripRenderMode.System;
			}
			catch
			{
				// If setup throws, the half-built control is disposed before the exception
				// propagates, because the caller never receives it to dispose.
				base.Dispose(true);
				throw;
			}
		}

		public void DisplayActivityProfile(RouteTag_t aRoute)
		{
			this.mRoute = aRoute;

			// The handler keeps the selection following later profile id changes on the route, and
			// HideActivityProfile removes it again.
			this.mRoute.ProfileIdChanged += new EventHandler(this.HandleProfileTypeChanged);
			
			this.SetActivityProfileSelection(this.mRoute.ProfileId);
		}

		public void HideActivityProfile()
		{
			if (this.mRoute != null)
			{
				this.mRoute.ProfileIdChanged -= new EventHandler(this.HandleProfileTypeChanged);
				this.mRoute = null;
			}
		}

		protected override void HandleActivityProfileAdded(Int32 aProfileId)
		{
			if (this.mRoute != null)
				this.UpdateProfileToolStrip();
		}

		protected override void HandleActivityProfileRemoved(Int32 aProfileId)
		{
			if (this.mRoute != null)
				this.UpdateProfileToolStrip();
		}

		protected override void HandleActivityProfileUpdated(Int32 aProfileId)
		{
			// An update to the route's own profile reapplies its selection; an update to any other
			// profile only rebuilds the strip.
			if (this.mRoute != null)
				if (aProfileId == this.mRoute.ProfileId)
					this.SetActivityProfileSelection(this.mRoute.ProfileId);
				else
					this.UpdateProfileToolStrip();
		}

		protected override void UpdateProfileToolStripDropDown()
		{
			this.FillProfileToolStripDropDown();
		}

		/// <summary>
		/// A profile picked in the drop-down (its id is the item's tag) becomes the working one;
		/// the owner hears of it through SelectedProfileChanged.
		/// </summary>
		protected override void HandleActivityClicked(object sender, EventArgs e)
		{
			ToolStripItem lItem = sender as ToolStripItem;
			// Items whose tag is not a ValueHolder are ignored; the unboxed holder converts
			// implicitly to the Int32 profile id.
			if (lItem != null && lItem.Tag is Native.ValueHolder)
			{
				this.SetActivityProfileSelection((Native.ValueHolder)lItem.Tag);
			}
		}

		private void UnbindHandles()
		{
			this.HideActivityProfile();
		}

		private void HandleProfileTypeChanged(Object aSender, EventArgs aArgs)
		{
			this.SetActivityProfileSelection(this.mRoute.ProfileId);
		}

		protected override void Dispose(Boolean aDisposing)
		{
			if (aDisposing)
			{
				try
				{
					this.UnbindHandles();
				}
				finally
				{
					// Base disposal still runs if unbinding throws.
					base.Dispose(true);
				}
			}
			else
				base.Dispose(false);

		}
	}
}
