/*
 * Shows the logs of a waypoint's geocache on a tab page as a top-down stack of entries, each a
 * title row (a 16x16 type icon with a tooltip, plus a date-and-finder label) followed by the log
 * text. Init binds the page to a waypoint, subscribes to its GeoCacheChanged event and builds the
 * list through InitLogs, and each later event rebuilds it. InitLink fills the one link label from
 * the waypoint's first link, and InitLogs puts that label after the entries when it has text.
 * Dispose unsubscribes and disposes the designer components.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
namespace bc
{
	/// <summary>
	/// Description of GeoCacheLogsPage_t.
	/// </summary>
	partial class GeoCacheLogsPage_t : TabPage
	{
		private System.ComponentModel.IContainer components;
		GeoCacheTag_t mGeoCache;
		WaypointTag_t mWaypoint;
		System.Windows.Forms.FlowLayoutPanel mLogsLayout;
		System.Windows.Forms.LinkLabel mLink;
		System.Windows.Forms.ToolTip mToolTip;
		/// <summary>
		/// If InitializeComponent throws, the partly built page is disposed before the exception
		/// leaves the constructor.
		/// </summary>
		public GeoCacheLogsPage_t()
		{
			mGeoCache = null;
			mWaypoint = null;
			bool success = false;
			try
			{
				InitializeComponent();
				success = true;
			}
			finally
			{
				if (!success)
				{
					base.Dispose(true);
				}
			}
		}
		/// <summary>
		/// Shows the logs of the waypoint's geocache, and follows changes of its geocache data.
		/// </summary>
		public void Init(WaypointTag_t aWaypoint)
		{
			// Unsubscribing the previous waypoint stops it from still calling HandleLogsChanged
			// after a re-init; aWaypoint must be non-null, since it is dereferenced below.
			if (mWaypoint != null)
			{
				mWaypoint.GeoCacheChanged -= HandleLogsChanged;
			}
			mWaypoint = aWaypoint;
			// InitLogs reads only this cached reference, so every rebuild uses the geocache taken
			// here.
			mGeoCache = aWaypoint.GeoCache;
			mWaypoint.GeoCacheChanged += HandleLogsChanged;
			InitLogs();
		}

		void InitLogs()
		{
			List<Log_t> theLogs = null;
			
			// Layout is suspended while the panel is cleared and refilled, so the panel lays out
			// only once, at ResumeLayout.
			mLogsLayout.SuspendLayout();
			mLogsLayout.Controls.Clear();
			theLogs = mGeoCache.Logs;
			if (theLogs != null && theLogs.Count > 0)
			{
				// All title labels share this one 9-point font, which keeps the page font's family
				// and style.
				System.Drawing.Font theFont = new System.Drawing.Font(this.Font.Name, 9, this.Font.Style);
				Log_t theLog = null;
				System.Windows.Forms.PictureBox theImage = null;
            	System.Windows.Forms.Label theLogTitle = null;
            	System.Windows.Forms.FlowLayoutPanel theTitleLayout = null;
            	string theText = null;
            	System.Windows.Forms.Label theLogText = null;
            	string theFinderName = null;
            	string theLogDate = null;
				foreach (Log_t log in theLogs)
				{
					theLog      = log;
					theImage    = new System.Windows.Forms.PictureBox();
					// The object returned by Icon is disposed at the end of this statement, after
					// the value from Release has become the picture's image.
					using (var logIcon = theLog.Icon)
						theImage.Image      = logIcon.Release();
					theImage.Location   = new System.Drawing.Point(3, 3);
					theImage.Name       = "theTypeImage";
					theImage.Size       = new System.Drawing.Size(16, 16);
					theImage.TabStop    = false;
					mToolTip.SetToolTip(theImage, theLog.Type);
					theFinderName         = theLog.FinderNames;
					theLogDate     = theLog.Date;
					theLogTitle    = new System.Windows.Forms.Label();
					theLogTitle.AutoSize = true;
					theLogTitle.Font = theFont;
					theLogTitle.ForeColor = System.Drawing.SystemColors.HotTrack;
					theLogTitle.Location = new System.Drawing.Point(22, 3);
					theLogTitle.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
					theLogTitle.Name = "theTitle";
					theLogTitle.TabStop = false;
					// The "Date by Name" resource is formatted with the date as {0} and the finder
					// names as {1}.
					theLogTitle.Text = string.Format(Module1.GetResManager2().GetString("Date by Name"), theLogDate, theFinderName);
					theTitleLayout     = new System.Windows.Forms.FlowLayoutPanel();
					theTitleLayout.AutoSize = true;
					theTitleLayout.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
					theTitleLayout.Controls.Add(theImage);
					theTitleLayout.Controls.Add(theLogTitle);
					theTitleLayout.Location = new System.Drawing.Point(3, 3);
					theTitleLayout.Name = "theTitleLayout";
					theTitleLayout.Size = new System.Drawing.Size(155, 22);
					theTitleLayout.TabStop = false;
					theTitleLayout.WrapContents = false;
					theText    = theLog.LogText;
					theLogText = new System.Windows.Forms.Label();
					theLogText.AutoSize = true;
					theLogText.Name = "theLog";
					theLogText.TabStop = false;
					// Two trailing newlines leave a blank gap before the next entry.
					theLogText.Text = theText + "\n\n";
					mLogsLayout.Controls.Add(theTitleLayout);
					mLogsLayout.Controls.Add(theLogText);
				}
			}
			// Clear also removed mLink, so re-adding it here keeps it last, and only when it has
			// text.
			if (!string.IsNullOrEmpty(mLink.Text))
			{
				mLogsLayout.Controls.Add(mLink);
			}
			mLogsLayout.ResumeLayout();
		}
		void InitLink()
		{
			List<string> theLinks  = null;
			string theLink = null;
			
			mLink.Links.Clear();
			mLink.Text = string.Empty;
			theLinks = mWaypoint.Links;
			// Only the first link is used because of the break; an empty list leaves the label
			// text empty. For example, a link containing "geocaching.com" in any case gets
			// "&log=y" appended.
			foreach (string link in theLinks)
			{
				theLink      = link;
				mLink.Text = "\n";
				mLink.Text = mLink.Text + Module1.GetResManager2().GetString("View all logs online");
				mLink.Text = mLink.Text + "\n\n";
				if (theLink.ToLower().Contains("geocaching.com"))
				{
					theLink = theLink + "&log=y";
				}
				// The link area spans the whole text, and its LinkData carries the URL that
				// HandleLinkClicked opens.
				mLink.Links.Add(0, mLink.Text.Length, theLink);
			    mToolTip.SetToolTip(mLink, theLink);
			    break;
			}
			// The label is added even when its text is empty.
			if (!mLogsLayout.Controls.Contains(mLink))
			{
				mLogsLayout.Controls.Add(mLink);
			}
		}
		void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.mLogsLayout = new System.Windows.Forms.FlowLayoutPanel();
			this.mLink = new System.Windows.Forms.LinkLabel();
			this.mToolTip = new System.Windows.Forms.ToolTip();
			this.mLogsLayout.SuspendLayout();
			this.SuspendLayout();
			// mLogsLayout
			this.mLogsLayout.AutoSize = true;
			this.mLogsLayout.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.mLogsLayout.Dock = System.Windows.Forms.DockStyle.Top;
			this.mLogsLayout.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
			this.mLogsLayout.Location = new System.Drawing.Point(0, 0);
			this.mLogsLayout.Name = "mLogsLayout";
			this.mLogsLayout.Size = new System.Drawing.Size(484, 121);
			this.mLogsLayout.TabIndex = 0;
			this.mLogsLayout.WrapContents = false;
			this.mLogsLayout.MouseEnter += new System.EventHandler(HandleMouseEnter);
			// mLink
			this.mLink.AutoSize = true;
			this.mLink.Location = new System.Drawing.Point(0, 0);
			this.mLink.Name = "mLink";
			this.mLink.TabIndex = 12;
			this.mLink.TabStop = true;
			this.mLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(HandleLinkClicked);
			// GeoCacheLogsPage_t
			this.Controls.Add(this.mLogsLayout);
			this.mLogsLayout.ResumeLayout(false);
			this.mLogsLayout.PerformLayout();
			this.ResumeLayout(false);
		}
#region Event handlers
		void HandleLinksChanged(object sender, EventArgs e)
		{
			InitLink();
		}
		void HandleLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			string theLink    = null;
			
			// The "as" cast leaves a null link when LinkData is not a string; null or empty values
			// open nothing.
			theLink    = e.Link.LinkData as string;
			if (!string.IsNullOrEmpty(theLink))
			{
				Module1.OpenUrl(theLink);
			}
		}
		void HandleMouseEnter(object aSender, EventArgs aEventArgs)
		{
			mLogsLayout.Focus();
		}
#endregion
#region Event handlers
		void HandleLogsChanged(object aSender, EventArgs aArgs)
		{
			InitLogs();
		}
		/// <summary>
		/// Stops following the waypoint and disposes the components the designer made.
		/// </summary>
		private void DetachGeoCacheLogsPage()
		{
			if ( mWaypoint != null )
			{
				mWaypoint.GeoCacheChanged -= HandleLogsChanged;
			}
			if ( components != null )
			{
				components.Dispose();
			}
		}

		protected override void Dispose(bool disposing)
		{
			// Only an explicit dispose unsubscribes and releases components; the finalizer path
			// goes straight to the base.
			if (disposing)
			{
				try
				{
					// base.Dispose still runs if DetachGeoCacheLogsPage throws.
					DetachGeoCacheLogsPage();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
				base.Dispose(false);
		}
    #endregion

	}
}
