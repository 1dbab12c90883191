using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace bc
{
	/// <summary>
	/// First page of the geotag wizard: the folder holding the photos to geotag. The folder is
	/// kept in the dialog's GeoTagOptions_t, so the wizard starts from the last folder used.
	/// </summary>
	internal class GeoTagLocationPage_t : WizardPage_t
	{
		private readonly GeoTagDialog_t mParentDialog;
		private TextBox mFolderText;
		private Button mBrowseButton;

		public GeoTagLocationPage_t(GeoTagDialog_t aParentDialog)
		{
			mParentDialog = aParentDialog;
			bool flag = false;
			try
			{
				InitializeComponent();
				flag = true;
			}
			finally
			{
				if (!flag)
				{
					base.Dispose(true);
				}
			}
		}

		/// <summary>
		/// Shows the saved folder each time the page comes into view, so Back from a later page
		/// shows the folder that is in use.
		/// </summary>
		public override void SetDefaultState()
		{
			mFolderText.Text = mParentDialog.Options.GeoTagDirectory ?? string.Empty;
		}

		/// <summary>
		/// The dialog reads the button state only when the page comes into view, so Next stays
		/// enabled and HandleNextClicked checks the folder instead.
		/// </summary>
		public override bool EnableNext()
		{
			return true;
		}

		public override bool EnableCancel()
		{
			return true;
		}

		public override void HandleNextClicked(object sender, EventArgs e)
		{
			if (!Directory.Exists(mFolderText.Text.Trim()))
			{
				MessageBox.Show(this, Module1.GetResManager2().GetString("The folder does not exist."), Module1.GetResManager2().GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				mFolderText.Focus();
				return;
			}
			mParentDialog.Options.GeoTagDirectory = mFolderText.Text.Trim();
			mParentDialog.Options.Save();
			mParentDialog.ShowPage(mParentDialog.OptionsPage);
		}

		private void HandleBrowseClicked(object sender, EventArgs e)
		{
			using (FolderBrowserDialog dialog = new FolderBrowserDialog())
			{
				dialog.Description = Module1.GetResManager2().GetString("Select the folder that contains the photos to geotag.");
				dialog.ShowNewFolderButton = false;
				if (Directory.Exists(mFolderText.Text.Trim()))
					dialog.SelectedPath = mFolderText.Text.Trim();
				if (dialog.ShowDialog(this) == DialogResult.OK)
					mFolderText.Text = dialog.SelectedPath;
			}
		}

		private void InitializeComponent()
		{
			TableLayoutPanel theLayout = new TableLayoutPanel();
			Label theLabel = new Label();
			mFolderText = new TextBox();
			mBrowseButton = new Button();
			theLayout.SuspendLayout();
			SuspendLayout();

			theLabel.AutoSize = true;
			theLabel.MaximumSize = new Size(400, 0);
			theLabel.Name = "theFolderLabel";
			theLabel.Text = Module1.GetResManager2().GetString("Select the folder that contains the photos to geotag.");
			mFolderText.Name = "mFolderText";
			mFolderText.Dock = DockStyle.Fill;
			mBrowseButton.Name = "mBrowseButton";
			mBrowseButton.AutoSize = true;
			mBrowseButton.MinimumSize = new Size(80, 24);
			mBrowseButton.Text = Module1.GetResManager2().GetString("Browse...");
			mBrowseButton.UseVisualStyleBackColor = true;
			mBrowseButton.Click += HandleBrowseClicked;

			theLayout.ColumnCount = 2;
			theLayout.RowCount = 2;
			theLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			theLayout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			theLayout.Dock = DockStyle.Fill;
			theLayout.Controls.Add(theLabel, 0, 0);
			theLayout.SetColumnSpan(theLabel, 2);
			theLayout.Controls.Add(mFolderText, 0, 1);
			theLayout.Controls.Add(mBrowseButton, 1, 1);

			Controls.Add(theLayout);
			Dock = DockStyle.Fill;
			Name = "GeoTagLocationPage_t";
			theLayout.ResumeLayout(false);
			theLayout.PerformLayout();
			ResumeLayout(false);
		}
	}
}
