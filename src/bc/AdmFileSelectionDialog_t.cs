using System;
using System.Drawing;
using System.Windows.Forms;

namespace bc
{
	/// <summary>
	/// Asks where data sent to a device with ADM file support goes: into one of the ADM files
	/// already in the device's group, or into a new one. The new file's name starts as DefaultName. After
	/// OK, DisplayGroup holds the chosen file, which for a new file has just been created.
	/// </summary>
	internal class AdmFileSelectionDialog_t : BaseAppForm_t
	{
		private readonly GroupTag_t mGroup;
		private DisplayGroup_t mDisplayGroup;

		private RadioButton mExistingRadio;
		private RadioButton mNewRadio;
		private ListBox mFileList;
		private TextBox mNameText;
		private Button mOKButton;
		private Button mCancelButton;

		public AdmFileSelectionDialog_t(Form aOwner, GroupTag_t aGroup) : base(aOwner)
		{
			mGroup = aGroup;
			bool lSucceeded = false;
			try
			{
				InitializeComponent();
				FillFiles();
				lSucceeded = true;
			}
			finally
			{
				if (!lSucceeded) base.Dispose(true);
			}
		}

		/// <summary>The name offered for a new ADM file.</summary>
		public string DefaultName
		{
			get { return mNameText.Text; }
			set { mNameText.Text = value ?? string.Empty; }
		}

		/// <summary>The ADM file chosen, or null until the dialog closes with OK.</summary>
		public DisplayGroup_t DisplayGroup
		{
			get { return mDisplayGroup; }
		}

		/// <summary>
		/// Lists the files of the device. With none, only a new file can be chosen.
		/// </summary>
		private void FillFiles()
		{
			mFileList.BeginUpdate();
			mFileList.Items.Clear();
			if (mGroup != null && mGroup.Children != null)
			{
				foreach (DisplayGroup_t child in mGroup.Children)
				{
					if (child.IsGroup)
						mFileList.Items.Add(child);
				}
			}
			mFileList.EndUpdate();

			bool hasFiles = mFileList.Items.Count > 0;
			mExistingRadio.Enabled = hasFiles;
			if (hasFiles)
				mFileList.SelectedIndex = 0;
			mNewRadio.Checked = true;
			UpdateState();
		}

		private void UpdateState()
		{
			mFileList.Enabled = mExistingRadio.Checked;
			mNameText.Enabled = mNewRadio.Checked;
			mOKButton.Enabled = mExistingRadio.Checked ? mFileList.SelectedItem != null
				: mNameText.Text.Trim().Length > 0;
		}

		private void HandleStateChanged(object sender, EventArgs e)
		{
			UpdateState();
		}

		/// <summary>
		/// A new file is created only here, so cancelling never leaves an empty file behind. An
		/// invalid name keeps the dialog open with the reason shown.
		/// </summary>
		private void HandleOKClicked(object sender, EventArgs e)
		{
			if (mExistingRadio.Checked)
			{
				mDisplayGroup = mFileList.SelectedItem as DisplayGroup_t;
			}
			else
			{
				string name = mNameText.Text.Trim();
				string error = null;
				if (!mGroup.CanRenameTo(name, ref error))
				{
					MessageBox.Show(this, error, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				mDisplayGroup = mGroup.CreateChild(name);
			}

			if (mDisplayGroup != null)
				DialogResult = DialogResult.OK;
		}

		private void InitializeComponent()
		{
			TableLayoutPanel theLayout = new TableLayoutPanel();
			FlowLayoutPanel theButtons = new FlowLayoutPanel();
			mExistingRadio = new RadioButton();
			mNewRadio = new RadioButton();
			mFileList = new ListBox();
			mNameText = new TextBox();
			mOKButton = new Button();
			mCancelButton = new Button();
			theLayout.SuspendLayout();
			theButtons.SuspendLayout();
			SuspendLayout();

			mNewRadio.AutoSize = true;
			mNewRadio.Name = "mNewRadio";
			mNewRadio.Text = Module1.GetResManager2().GetString("Create a new file");
			mNewRadio.CheckedChanged += HandleStateChanged;
			mNameText.Name = "mNameText";
			mNameText.Dock = DockStyle.Fill;
			mNameText.TextChanged += HandleStateChanged;
			mExistingRadio.AutoSize = true;
			mExistingRadio.Name = "mExistingRadio";
			mExistingRadio.Text = Module1.GetResManager2().GetString("Add to an existing file");
			mExistingRadio.CheckedChanged += HandleStateChanged;
			mFileList.Name = "mFileList";
			mFileList.Dock = DockStyle.Fill;
			mFileList.Height = 120;
			mFileList.SelectedIndexChanged += HandleStateChanged;

			mOKButton.Name = "mOKButton";
			mOKButton.Text = Module1.GetResManager2().GetString("OK");
			mOKButton.MinimumSize = new Size(80, 24);
			mOKButton.AutoSize = true;
			mOKButton.Click += HandleOKClicked;
			mCancelButton.Name = "mCancelButton";
			mCancelButton.Text = Module1.GetResManager2().GetString("Cancel");
			mCancelButton.MinimumSize = new Size(80, 24);
			mCancelButton.AutoSize = true;
			mCancelButton.DialogResult = DialogResult.Cancel;
			mCancelButton.CausesValidation = false;

			theButtons.FlowDirection = FlowDirection.RightToLeft;
			theButtons.AutoSize = true;
			theButtons.Dock = DockStyle.Fill;
			theButtons.Controls.Add(mCancelButton);
			theButtons.Controls.Add(mOKButton);

			theLayout.ColumnCount = 1;
			theLayout.RowCount = 5;
			theLayout.Dock = DockStyle.Fill;
			theLayout.Padding = new Padding(8);
			theLayout.Controls.Add(mNewRadio, 0, 0);
			theLayout.Controls.Add(mNameText, 0, 1);
			theLayout.Controls.Add(mExistingRadio, 0, 2);
			theLayout.Controls.Add(mFileList, 0, 3);
			theLayout.Controls.Add(theButtons, 0, 4);

			AcceptButton = mOKButton;
			CancelButton = mCancelButton;
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(320, 260);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = Module1.GetResManager2().GetString("Select File");
			Name = "AdmFileSelectionDialog_t";
			Controls.Add(theLayout);

			theButtons.ResumeLayout(false);
			theButtons.PerformLayout();
			theLayout.ResumeLayout(false);
			theLayout.PerformLayout();
			ResumeLayout(false);
		}
	}
}
