/*
 * A page for editing several tracks at once. ShowProperties fills the controls from what every
 * track shares, then hooks the control events, units updates and database transaction notices;
 * HideProperties unhooks them all. A colour or links edit is written to each track that differs
 * and sets mSuspendUpdate, so the next completed transaction is skipped. Any other transaction
 * that Module1.HasTableChanges matches, and every units update, rebuilds the page through
 * Redisplay.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;

namespace bc
{
	internal partial class BulkEditTrackPropertiesTab_t : UserControl, Native.PropertiesControlIntf_t
	{
		private System.ComponentModel.IContainer components;

		private IList<TrackTag_t> mTracks;

		private Native.ColorComboBox_t mColor;

		private LinksControl_t mLinksControl;
		private Native.PropertiesTextBox_t mName;
		private ToolTip mToolTip;
		private TrackStatsPanel_t mStatsPanel;
		/// <summary>
		/// Set by this page's own writes. It is a single flag, so it skips exactly one following
		/// transaction however many tracks were changed.
		/// </summary>
		private bool mSuspendUpdate;

		public BulkEditTrackPropertiesTab_t()
		{
			// b stays false if InitializeComponent or the resource lookup throws, so the finally
			// disposes the half-built control before the exception leaves.
			bool b = false;
			try
			{
				this.InitializeComponent();
				this.mColor.NoSelectionText =
					Module1.GetResManager2().GetString("<Multiple>");
				b = true;
				return;
			}
			finally
			{
				if (!b)
				{
					base.Dispose(true);
				}
			}
		}

		/// <summary>
		/// Shows what the tracks have in common: their colour and their links when all tracks
		/// share them ("<Multiple>" and no links otherwise); the name box tells how many tracks
		/// are edited. A change made here goes to every track.
		/// </summary>
		public unsafe void ShowProperties(IList<TrackTag_t> aTracks)
		{
			this.mTracks = aTracks;
			this.mName.ReadOnly = true;
			this.mName.Text = string.Format(Module1.GetResManager2().GetString("{0} Tracks"), aTracks.Count);

			bool sameColor = true;
			bool sameLinks = true;
			// Each track is compared with the first one. One track matches itself, and zero tracks
			// skip the loop. Example: colours red, red, blue make sameColor false at i = 2, so the
			// combo shows "<Multiple>".
			for (int i = 1; i < aTracks.Count; i++)
			{
				sameColor = sameColor && aTracks[i].Color == aTracks[0].Color;
				sameLinks = sameLinks && SameLinks(aTracks[i].Links, aTracks[0].Links);
			}
			if (aTracks.Count > 0 && sameColor)
			{
				this.mColor.Color = aTracks[0].Color;
			}
			else
			{
				this.mColor.SelectedIndex = -1;
			}
			// A new list is given to the control, so editing in the control does not touch the
			// first track's own list.
			this.mLinksControl.Links = (aTracks.Count > 0 && sameLinks) ? new List<string>(aTracks[0].Links) : new List<string>();

			bool canModify = Module1.GetUserDataEditor().CanModifyData();
			this.mColor.Enabled = canModify;
			this.mLinksControl.ReadOnly = !canModify;

			// Handlers are hooked only after the controls are filled, so setting Color,
			// SelectedIndex and Links above does not write back to the tracks.
			this.Register();
			Native.Singleton_t<UnitsEvents_t>.Instance.UnitsUpdated +=
				new UnitsUpdatedHandler_t(this.HandleUnitsUpdated);
			Module1.GetSelection().DatabaseEvents().TransactionComplete += new DatabaseTransactionCompleteEventHandler_t(this.HandleTransactionComplete);
		}

		private static bool SameLinks(List<string> aLeft, List<string> aRight)
		{
			// Order matters here: the same links in a different order count as different.
			if (aLeft.Count != aRight.Count)
			{
				return false;
			}
			for (int i = 0; i < aLeft.Count; i++)
			{
				if (aLeft[i] != aRight[i])
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// The edited links go to every track; the database change that follows is this page's
		/// own, so it does not rebuild the page.
		/// </summary>
		private void HandleLinksChanged(object sender, System.EventArgs e)
		{
			foreach (TrackTag_t track in this.mTracks)
			{
				// Tracks that already hold the edited links are left alone, so no write and no
				// suspension happen for them.
				if (!SameLinks(track.Links, this.mLinksControl.Links))
				{
					track.Links = new List<string>(this.mLinksControl.Links);
					this.mSuspendUpdate = true;
				}
			}
		}

		/// <summary>
		/// A chosen colour goes to every track; "<Multiple>" (no selection) changes nothing.
		/// </summary>
		private void HandleColorSelectedIndexChanged(object sender, System.EventArgs e)
		{
			// This keeps the "<Multiple>" state from overwriting the differing colours.
			if (this.mColor.SelectedIndex == -1)
			{
				return;
			}
			foreach (TrackTag_t track in this.mTracks)
			{
				if (track.Color != this.mColor.Color)
				{
					track.Color = this.mColor.Color;
					this.mSuspendUpdate = true;
				}
			}
		}

		private void DisposeComponents()
		{
			if (this.components != null)
			{
				this.components.Dispose();
			}
		}

		/// <summary>
		/// This must mirror ShowProperties, which adds the same three kinds of handlers each time
		/// it runs.
		/// </summary>
		public virtual unsafe void HideProperties()
		{
			this.Unregister();
			Native.Singleton_t<UnitsEvents_t>.Instance.UnitsUpdated -=
				new UnitsUpdatedHandler_t(this.HandleUnitsUpdated);
			Module1.GetSelection().DatabaseEvents().TransactionComplete -= new DatabaseTransactionCompleteEventHandler_t(this.HandleTransactionComplete);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = null;
			TableLayoutPanel theTopLayout;
			TableLayoutPanel tableLayoutPanel = null;
			tableLayoutPanel = null;
			Label theLinksLabel = null;
			theTopLayout = null;
			this.components = new Container();
			componentResourceManager =
				new ComponentResourceManager(
					typeof(BulkEditTrackPropertiesTab_t));
			this.mName = new Native.PropertiesTextBox_t();
			this.mColor = new Native.ColorComboBox_t();
			this.mLinksControl = new LinksControl_t();
			this.mStatsPanel = new TrackStatsPanel_t();
			this.mToolTip = new ToolTip(this.components);
			theTopLayout = new TableLayoutPanel();
			tableLayoutPanel = new TableLayoutPanel();
			theLinksLabel = new Label();
			TableLayoutPanel theMainLayout =
				new TableLayoutPanel();
			theTopLayout.SuspendLayout();
			tableLayoutPanel.SuspendLayout();
			theMainLayout.SuspendLayout();
			base.SuspendLayout();
			componentResourceManager.ApplyResources(theTopLayout, "theTopLayout");
			theTopLayout.Controls.Add(this.mName, 0, 0);
			theTopLayout.Controls.Add(this.mColor, 1, 0);
			theTopLayout.Name = "theTopLayout";
			componentResourceManager.ApplyResources(this.mName, "mName");
			this.mName.Name = "mName";
			this.mToolTip.SetToolTip(this.mName, componentResourceManager.GetString("mName.ToolTip"));
			componentResourceManager.ApplyResources(this.mColor, "mColor");
			this.mColor.FormattingEnabled = true;
			this.mColor.Name = "mColor";
			this.mToolTip.SetToolTip(this.mColor, componentResourceManager.GetString("mColor.ToolTip"));
			componentResourceManager.ApplyResources(tableLayoutPanel, "theBottomLayout");
			tableLayoutPanel.Controls.Add(theLinksLabel, 0, 0);
			tableLayoutPanel.Controls.Add(this.mLinksControl, 1, 0);
			tableLayoutPanel.Name = "theBottomLayout";
			componentResourceManager.ApplyResources(theLinksLabel, "theLinksLabel");
			theLinksLabel.MinimumSize = new Size(0, 24);
			theLinksLabel.Name = "theLinksLabel";
			componentResourceManager.ApplyResources(this.mLinksControl, "mLinksControl");
			this.mLinksControl.Name = "mLinksControl";
			componentResourceManager.ApplyResources(theMainLayout, "theMainLayout");
			theMainLayout.Controls.Add(theTopLayout, 0, 0);
			theMainLayout.Controls.Add(tableLayoutPanel, 0, 3);
			theMainLayout.Controls.Add(this.mStatsPanel, 0, 1);
			theMainLayout.Name = "theMainLayout";
			componentResourceManager.ApplyResources(this.mStatsPanel, "mStatsPanel");
			this.mStatsPanel.MinimumSize = new Size(0, 60);
			this.mStatsPanel.Name = "mStatsPanel";
			base.BackColor = SystemColors.ControlLightLight;
			base.Controls.Add(theMainLayout);
			base.Cursor = Cursors.Arrow;
			base.MinimumSize = new Size(250, 150);
			base.Name = "BulkEditTrackPropertiesTab_t";
			componentResourceManager.ApplyResources(this, "$this");
			theTopLayout.ResumeLayout(false);
			theTopLayout.PerformLayout();
			tableLayoutPanel.ResumeLayout(false);
			tableLayoutPanel.PerformLayout();
			theMainLayout.ResumeLayout(false);
			theMainLayout.PerformLayout();
			base.ResumeLayout(false);
		}

		private void Redisplay()
		{
			// Hiding first removes the handlers that ShowProperties is about to add again, so they
			// are never subscribed twice.
			this.HideProperties();
			this.ShowProperties(this.mTracks);
		}

		private void Register()
		{
			this.mLinksControl.LinksChanged +=
				new System.EventHandler(this.HandleLinksChanged);
			this.mColor.SelectedIndexChanged +=
				new System.EventHandler(this.HandleColorSelectedIndexChanged);
		}

		private void Unregister()
		{
			this.mLinksControl.LinksChanged -=
				new System.EventHandler(this.HandleLinksChanged);
			this.mColor.SelectedIndexChanged -=
				new System.EventHandler(this.HandleColorSelectedIndexChanged);
		}

		private unsafe void HandleTransactionComplete(NativeStd.TableChangeSet* aTableChanges)
		{
			// The transaction caused by this page's own edit only clears the flag, because the
			// page already shows the new values.
			if (this.mSuspendUpdate)
			{
				this.mSuspendUpdate = false;
			}
			else
			{
				if (Module1.HasTableChanges(aTableChanges, 2u))
				{
					this.Redisplay();
					return;
				}
			}
		}

		private void HandleUnitsUpdated()
		{
			this.Redisplay();
		}

		/// <summary>
		/// When disposing is true, the base dispose still runs even if disposing the components
		/// throws.
		/// </summary>
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					this.DisposeComponents();
				}
				finally
				{
					base.Dispose(true);
				}
				return;
			}
			base.Dispose(false);
		}
	}
}
