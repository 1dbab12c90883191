/*
 * Shows eleven contact fields, from street through extra info, as read-only text boxes. Each box
 * sits beside its label in its own one-row table panel, and all eleven panels are stacked in one
 * flow panel. The constructor builds this layout from the resources and then hands the flow panel
 * to Module1.StretchFlowPanelRows. Callers then fill every box with a single Display call, and
 * calling it again replaces all eleven values.
 */
using System.Windows.Forms;
using Native;

namespace bc
{
	class GpiFileDataResultContactsControl_t : UserControl
	{
		private System.ComponentModel.IContainer components;
		private FlowLayoutPanel mOuterLayout;
		private PropertiesTextBox_t mStreet;
		private PropertiesTextBox_t mCity;
		private PropertiesTextBox_t mState;
		private PropertiesTextBox_t mZip;
		private PropertiesTextBox_t mCountry;
		private PropertiesTextBox_t mPhone;
		private PropertiesTextBox_t mPhone2;
		private PropertiesTextBox_t mFax;
		private PropertiesTextBox_t mEmail;
		private PropertiesTextBox_t mHomepage;
		private PropertiesTextBox_t mExtraInfo;
		private ToolTip mToolTip;

		public GpiFileDataResultContactsControl_t()
		{
			InitializeComponent();
			// This must come after InitializeComponent, because the flow panel and its eleven row
			// panels only exist once the designer code has built them.
			Module1.StretchFlowPanelRows(mOuterLayout);
		}

		public void Display(string aStreet,
						 string aCity,
						 string aState,
						 string aZip,
						 string aCountry,
						 string aPhone,
						 string aPhone2,
						 string aFax,
						 string aEmail,
						 string aHomepage,
						 string aExtraInfo)
		{
			// Read-only is set on every Display call rather than in the designer code, so each box
			// is locked after ApplyResources has set its properties.
			mStreet.ReadOnly = true;
			mCity.ReadOnly = true;
			mState.ReadOnly = true;
			mZip.ReadOnly = true;
			mCountry.ReadOnly = true;
			mPhone.ReadOnly = true;
			mPhone2.ReadOnly = true;
			mFax.ReadOnly = true;
			mEmail.ReadOnly = true;
			mHomepage.ReadOnly = true;
			mExtraInfo.ReadOnly = true;

			mStreet.Text = aStreet;
			mCity.Text = aCity;
			mState.Text = aState;
			mZip.Text = aZip;
			mCountry.Text = aCountry;
			mPhone.Text = aPhone;
			mPhone2.Text = aPhone2;
			mFax.Text = aFax;
			mEmail.Text = aEmail;
			mHomepage.Text = aHomepage;
			mExtraInfo.Text = aExtraInfo;
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources;
			TableLayoutPanel thePhone2Panel;
			TableLayoutPanel theFaxPanel;
			TableLayoutPanel theEmailPanel;
			TableLayoutPanel theExtraPanel;
			TableLayoutPanel theStreetPanel;
			TableLayoutPanel theCityPanel;
			TableLayoutPanel theStatePanel;
			TableLayoutPanel theZipPanel;
			TableLayoutPanel theCountryPanel;
			TableLayoutPanel thePhonePanel;
			TableLayoutPanel theHomepagePanel;
			Label thePhone2Label;
			Label theStreetLabel;
			Label theCityLabel;
			Label theStateLabel;
			Label theZipLabel;
			Label theCountryLabel;
			Label thePhoneLabel;
			Label theFaxLabel;
			Label theEmailLabel;
			Label theHomepageLabel;
			Label theExtraLabel;

			components = new System.ComponentModel.Container();
			resources = new System.ComponentModel.ComponentResourceManager(typeof(GpiFileDataResultContactsControl_t));
			mPhone2 = new PropertiesTextBox_t();
			mFax = new PropertiesTextBox_t();
			mEmail = new PropertiesTextBox_t();
			mExtraInfo = new PropertiesTextBox_t();
			mStreet = new PropertiesTextBox_t();
			mCity = new PropertiesTextBox_t();
			mState = new PropertiesTextBox_t();
			mZip = new PropertiesTextBox_t();
			mCountry = new PropertiesTextBox_t();
			mPhone = new PropertiesTextBox_t();
			mHomepage = new PropertiesTextBox_t();
			mOuterLayout = new FlowLayoutPanel();
			mToolTip = new ToolTip(components);
			thePhone2Label = new Label();
			theStreetLabel = new Label();
			theCityLabel = new Label();
			theStateLabel = new Label();
			theZipLabel = new Label();
			theCountryLabel = new Label();
			thePhoneLabel = new Label();
			theFaxLabel = new Label();
			theEmailLabel = new Label();
			theHomepageLabel = new Label();
			theExtraLabel = new Label();
			thePhone2Panel = new TableLayoutPanel();
			theFaxPanel = new TableLayoutPanel();
			theEmailPanel = new TableLayoutPanel();
			theExtraPanel = new TableLayoutPanel();
			theStreetPanel = new TableLayoutPanel();
			theCityPanel = new TableLayoutPanel();
			theStatePanel = new TableLayoutPanel();
			theZipPanel = new TableLayoutPanel();
			theCountryPanel = new TableLayoutPanel();
			thePhonePanel = new TableLayoutPanel();
			theHomepagePanel = new TableLayoutPanel();
			thePhone2Panel.SuspendLayout();
			theFaxPanel.SuspendLayout();
			theEmailPanel.SuspendLayout();
			theExtraPanel.SuspendLayout();
			theStreetPanel.SuspendLayout();
			theCityPanel.SuspendLayout();
			theStatePanel.SuspendLayout();
			theZipPanel.SuspendLayout();
			theCountryPanel.SuspendLayout();
			thePhonePanel.SuspendLayout();
			theHomepagePanel.SuspendLayout();
			mOuterLayout.SuspendLayout();
			this.SuspendLayout();
			// 
			// labels
			// 
			resources.ApplyResources(thePhone2Label, "thePhone2Label");
			thePhone2Label.Name = "thePhone2Label";
			resources.ApplyResources(theStreetLabel, "theStreetLabel");
			theStreetLabel.Name = "theStreetLabel";
			resources.ApplyResources(theCityLabel, "theCityLabel");
			theCityLabel.Name = "theCityLabel";
			resources.ApplyResources(theStateLabel, "theStateLabel");
			theStateLabel.Name = "theStateLabel";
			resources.ApplyResources(theZipLabel, "theZipLabel");
			theZipLabel.Name = "theZipLabel";
			resources.ApplyResources(theCountryLabel, "theCountryLabel");
			theCountryLabel.Name = "theCountryLabel";
			resources.ApplyResources(thePhoneLabel, "thePhoneLabel");
			thePhoneLabel.Name = "thePhoneLabel";
			resources.ApplyResources(theFaxLabel, "theFaxLabel");
			theFaxLabel.Name = "theFaxLabel";
			resources.ApplyResources(theEmailLabel, "theEmailLabel");
			theEmailLabel.Name = "theEmailLabel";
			resources.ApplyResources(theHomepageLabel, "theHomepageLabel");
			theHomepageLabel.Name = "theHomepageLabel";
			resources.ApplyResources(theExtraLabel, "theExtraLabel");
			theExtraLabel.Name = "theExtraLabel";
			// 
			// thePhone2Panel
			// 
			resources.ApplyResources(thePhone2Panel, "thePhone2Panel");
			thePhone2Panel.Controls.Add(mPhone2, 1, 0);
			thePhone2Panel.Controls.Add(thePhone2Label, 0, 0);
			thePhone2Panel.Name = "thePhone2Panel";
			resources.ApplyResources(mPhone2, "mPhone2");
			mPhone2.Name = "mPhone2";
			// 
			// theFaxPanel
			// 
			resources.ApplyResources(theFaxPanel, "theFaxPanel");
			theFaxPanel.Controls.Add(mFax, 1, 0);
			theFaxPanel.Controls.Add(theFaxLabel, 0, 0);
			theFaxPanel.Name = "theFaxPanel";
			resources.ApplyResources(mFax, "mFax");
			mFax.Name = "mFax";
			// 
			// theEmailPanel
			// 
			resources.ApplyResources(theEmailPanel, "theEmailPanel");
			theEmailPanel.Controls.Add(mEmail, 1, 0);
			theEmailPanel.Controls.Add(theEmailLabel, 0, 0);
			theEmailPanel.Name = "theEmailPanel";
			resources.ApplyResources(mEmail, "mEmail");
			mEmail.Name = "mEmail";
			// 
			// theExtraPanel
			// 
			resources.ApplyResources(theExtraPanel, "theExtraPanel");
			theExtraPanel.Controls.Add(mExtraInfo, 1, 0);
			theExtraPanel.Controls.Add(theExtraLabel, 0, 0);
			theExtraPanel.Name = "theExtraPanel";
			resources.ApplyResources(mExtraInfo, "mExtraInfo");
			mExtraInfo.Name = "mExtraInfo";
			// 
			// theStreetPanel
			// 
			resources.ApplyResources(theStreetPanel, "theStreetPanel");
			theStreetPanel.Controls.Add(mStreet, 1, 0);
			theStreetPanel.Controls.Add(theStreetLabel, 0, 0);
			theStreetPanel.Name = "theStreetPanel";
			resources.ApplyResources(mStreet, "mStreet");
			mStreet.Name = "mStreet";
			// 
			// theCityPanel
			// 
			resources.ApplyResources(theCityPanel, "theCityPanel");
			theCityPanel.Controls.Add(mCity, 1, 0);
			theCityPanel.Controls.Add(theCityLabel, 0, 0);
			theCityPanel.Name = "theCityPanel";
			resources.ApplyResources(mCity, "mCity");
			mCity.Name = "mCity";
			// 
			// theStatePanel
			// 
			resources.ApplyResources(theStatePanel, "theStatePanel");
			theStatePanel.Controls.Add(mState, 1, 0);
			theStatePanel.Controls.Add(theStateLabel, 0, 0);
			theStatePanel.Name = "theStatePanel";
			resources.ApplyResources(mState, "mState");
			mState.Name = "mState";
			// 
			// theZipPanel
			// 
			resources.ApplyResources(theZipPanel, "theZipPanel");
			theZipPanel.Controls.Add(mZip, 1, 0);
			theZipPanel.Controls.Add(theZipLabel, 0, 0);
			theZipPanel.Name = "theZipPanel";
			resources.ApplyResources(mZip, "mZip");
			mZip.Name = "mZip";
			// 
			// theCountryPanel
			// 
			resources.ApplyResources(theCountryPanel, "theCountryPanel");
			theCountryPanel.Controls.Add(mCountry, 1, 0);
			theCountryPanel.Controls.Add(theCountryLabel, 0, 0);
			theCountryPanel.Name = "theCountryPanel";
			resources.ApplyResources(mCountry, "mCountry");
			mCountry.Name = "mCountry";
			// 
			// thePhonePanel
			// 
			resources.ApplyResources(thePhonePanel, "thePhonePanel");
			thePhonePanel.Controls.Add(mPhone, 1, 0);
			thePhonePanel.Controls.Add(thePhoneLabel, 0, 0);
			thePhonePanel.Name = "thePhonePanel";
			resources.ApplyResources(mPhone, "mPhone");
			mPhone.Name = "mPhone";
			// 
			// theHomepagePanel
			// 
			resources.ApplyResources(theHomepagePanel, "theHomepagePanel");
			theHomepagePanel.Controls.Add(mHomepage, 1, 0);
			theHomepagePanel.Controls.Add(theHomepageLabel, 0, 0);
			theHomepagePanel.Name = "theHomepagePanel";
			resources.ApplyResources(mHomepage, "mHomepage");
			mHomepage.Name = "mHomepage";
			// 
			// mOuterLayout
			// 
			resources.ApplyResources(mOuterLayout, "mOuterLayout");
			mOuterLayout.Controls.Add(theStreetPanel);
			mOuterLayout.Controls.Add(theCityPanel);
			mOuterLayout.Controls.Add(theStatePanel);
			mOuterLayout.Controls.Add(theZipPanel);
			mOuterLayout.Controls.Add(theCountryPanel);
			mOuterLayout.Controls.Add(thePhonePanel);
			mOuterLayout.Controls.Add(thePhone2Panel);
			mOuterLayout.Controls.Add(theFaxPanel);
			mOuterLayout.Controls.Add(theEmailPanel);
			mOuterLayout.Controls.Add(theHomepagePanel);
			mOuterLayout.Controls.Add(theExtraPanel);
			mOuterLayout.Name = "mOuterLayout";
			// 
			// GpiFileDataResultContactsControl_t
			// 
			this.Controls.Add(mOuterLayout);
			resources.ApplyResources(this, "$this");
			this.Name = "GpiFileDataResultContactsControl_t";
			thePhone2Panel.ResumeLayout(false);
			thePhone2Panel.PerformLayout();
			theFaxPanel.ResumeLayout(false);
			theFaxPanel.PerformLayout();
			theEmailPanel.ResumeLayout(false);
			theEmailPanel.PerformLayout();
			theExtraPanel.ResumeLayout(false);
			theExtraPanel.PerformLayout();
			theStreetPanel.ResumeLayout(false);
			theStreetPanel.PerformLayout();
			theCityPanel.ResumeLayout(false);
			theCityPanel.PerformLayout();
			theStatePanel.ResumeLayout(false);
			theStatePanel.PerformLayout();
			theZipPanel.ResumeLayout(false);
			theZipPanel.PerformLayout();
			theCountryPanel.ResumeLayout(false);
			theCountryPanel.PerformLayout();
			thePhonePanel.ResumeLayout(false);
			thePhonePanel.PerformLayout();
			theHomepagePanel.ResumeLayout(false);
			theHomepagePanel.PerformLayout();
			mOuterLayout.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
