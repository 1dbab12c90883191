/*
 * Shows one result's position as read-only text above its HTML description, which is written into
 * an embedded WebBrowser. When the description is null or empty, a gray centred label is overlaid
 * on the browser instead. The position box is bound to the Position property through the Format
 * and Parse handlers of the DataBindingConverter_t singleton. The constructor subscribes to
 * GeoSettingsChanged so the shown position is re-formatted when those settings change. Both
 * HideProperties and Dispose remove that subscription.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics.CodeAnalysis;
using Native;

namespace bc
{
	partial class GpiFileDataResultDetails_t : UserControl, PropertiesControlIntf_t
	{
		private System.ComponentModel.IContainer components;
		private TableLayoutPanel mOuterPanel;
		private FlowLayoutPanel mFlowPanel;
		private PropertiesTextBox_t mPosition;
		private ToolTip mToolTip;
		private WebBrowser mBrowser;
		private PositionTag_t mPositionTag;
		private Binding mPositionBinding;
		private Label mEmptyLabel;

		public GpiFileDataResultDetails_t(string aDescription, PositionTag_t aPosition)
		{
			mPositionTag = aPosition;

			InitializeComponent();
			Module1.StretchFlowPanelRows(mFlowPanel);
			mPosition.ReadOnly = true;

			// The subscription is made before mPositionBinding exists, so a change raised in
			// between is skipped by the null check in HandleGeoSettingsChanged.
			Module1.GetGeoSettingsEvents().GeoSettingsChanged += new GeoSettingsChangedHandler_t(HandleGeoSettingsChanged);

			// Navigating to a blank page first gives mBrowser a Document, which the OpenNew and
			// Write calls below use.
			mBrowser.Url = new Uri("about:blank");
			mBrowser.IsWebBrowserContextMenuEnabled = false;
			mBrowser.ScriptErrorsSuppressed = true;
			if (!String.IsNullOrEmpty(aDescription))
			{
				mBrowser.Document.OpenNew(true);
				mBrowser.Document.Write(aDescription);
			}
			else
			{
				mEmptyLabel = new Label();
				mEmptyLabel.Text = Module1.GetResManager2().GetString("No description available");
				mEmptyLabel.BorderStyle = BorderStyle.None;
				mEmptyLabel.ForeColor = SystemColors.GrayText;
				mEmptyLabel.TextAlign = ContentAlignment.MiddleCenter;
				// With a browser 400 pixels wide, the label is 200 wide and placed at x = 200 -
				// 100 = 100, 6 pixels from the top. Its left and right anchors keep it stretching
				// with the browser.
				mEmptyLabel.Width = (int)(mBrowser.Width/2);
				Point point = new Point(mBrowser.Width/2 - mEmptyLabel.Width/2, 6);
				mEmptyLabel.Location = point;
				mEmptyLabel.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
				mBrowser.Controls.Add(mEmptyLabel);
			}

			// Formatting is enabled, so Format turns the PositionTag_t into text and Parse turns
			// text back. Values go back to the source only when the box is validated.
			mPositionBinding = new Binding("Text", this, "Position", true, DataSourceUpdateMode.OnValidation);
			mPositionBinding.Format += new ConvertEventHandler(Singleton_t<bc.DataBindingConverter_t>.Instance.HandlePositionFormat);
			mPositionBinding.Parse += new ConvertEventHandler(Singleton_t<bc.DataBindingConverter_t>.Instance.HandlePositionParse);
			mPosition.DataBindings.Add(mPositionBinding);
		}

		public PositionTag_t Position
		{
			get
			{
				return mPositionTag;
			}
		}

		public virtual void HideProperties()
		{
			// The bindings are made inert before they are cleared. The handler is then removed,
			// which works with a new delegate because delegates compare equal by target and
			// method, so a hidden control is no longer refreshed.
			WaypointPropertiesTabBase_t.MakeBindingsInert(mPosition);
			mPosition.DataBindings.Clear();
			Module1.GetGeoSettingsEvents().GeoSettingsChanged -= new GeoSettingsChangedHandler_t(HandleGeoSettingsChanged);
		}

		private void HandleGeoSettingsChanged()
		{
			if (mPositionBinding != null)
			{
				// ReadValue pulls Position back through Format, so the text reflects the new
				// settings. WriteValue then sends the text through Parse.
				mPositionBinding.ReadValue();
				mPositionBinding.WriteValue();
			}
		}

		/// <summary>
		/// Stops following the geographic settings and disposes the components the designer made.
		/// </summary>
		private void ReleaseResources()
		{
			Module1.GetGeoSettingsEvents().GeoSettingsChanged -= new GeoSettingsChangedHandler_t(HandleGeoSettingsChanged);
			if ( components != null )
			{
				components.Dispose();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The finally block ensures base.Dispose still runs if ReleaseResources throws.
				// The finalizer path skips ReleaseResources, since managed objects must not be
				// touched there.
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

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources;
			TableLayoutPanel thePositionPanel;
			Label thePositionLabel;

			components = new System.ComponentModel.Container();
			resources = new System.ComponentModel.ComponentResourceManager(typeof(GpiFileDataResultDetails_t));
			mPosition = new PropertiesTextBox_t();
			mOuterPanel = new TableLayoutPanel();
			mFlowPanel = new FlowLayoutPanel();
			mBrowser = new WebBrowser();
			mToolTip = new ToolTip(components);
			thePositionPanel = new TableLayoutPanel();
			thePositionLabel = new Label();
			thePositionPanel.SuspendLayout();
			mOuterPanel.SuspendLayout();
			mFlowPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// thePositionPanel
			// 
			resources.ApplyResources(thePositionPanel, "thePositionPanel");
			thePositionPanel.Controls.Add(mPosition, 0, 0);
			thePositionPanel.Controls.Add(thePositionLabel, 0, 0);
			thePositionPanel.Name = "thePositionPanel";
			// 
			// mPosition
			// 
			resources.ApplyResources(mPosition, "mPosition");
			mPosition.Name = "mPosition";
			// 
			// thePositionLabel
			// 
			resources.ApplyResources(thePositionLabel, "thePositionLabel");
			thePositionLabel.Name = "thePositionLabel";
			// 
			// mOuterPanel
			// 
			resources.ApplyResources(mOuterPanel, "mOuterPanel");
			mOuterPanel.Controls.Add(mFlowPanel, 0, 0);
			mOuterPanel.Controls.Add(mBrowser, 0, 1);
			mOuterPanel.Name = "mOuterPanel";
			// 
			// mFlowPanel
			// 
			resources.ApplyResources(mFlowPanel, "mFlowPanel");
			mOuterPanel.SetColumnSpan(mFlowPanel, 2);
			mFlowPanel.Controls.Add(thePositionPanel);
			mFlowPanel.Name = "mFlowPanel";
			// 
			// mBrowser
			// 
			mOuterPanel.SetColumnSpan(mBrowser, 2);
			resources.ApplyResources(mBrowser, "mBrowser");
			mBrowser.MinimumSize = new Size(20, 20);
			mBrowser.Name = "mBrowser";
			// 
			// GpiFileDataResultDetails_t
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(mOuterPanel);
			this.Name = "GpiFileDataResultDetails_t";
			thePositionPanel.ResumeLayout(false);
			thePositionPanel.PerformLayout();
			mOuterPanel.ResumeLayout(false);
			mOuterPanel.PerformLayout();
			mFlowPanel.ResumeLayout(false);
			mFlowPanel.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
