using System;
using System.Drawing;
using System.Windows.Forms;

namespace bc
{
	/// <summary>
	/// Wizard frame for a device software update. The pages are created by whoever opens the
	/// dialog, which hands the release notes page and the license page over through NotesPage and
	/// EulaPage so the other pages can move to them. The page in view decides which buttons are
	/// shown and enabled and handles Back and Next itself, as in PhotoShareDialog_t.
	/// </summary>
	internal class DeviceUpdateDialog_t : BaseAppForm_t
	{
		private TableLayoutPanel mMainLayout;
		private Button mBackButton;
		private Button mNextButton;
		private Button mFinishButton;
		private Button mCancelButton;
		private WizardPage_t mControlInView;

		public DeviceUpdateDialog_t(Form aOwner) : base(aOwner)
		{
			bool lSucceeded = false;
			try
			{
				InitializeComponent();
				lSucceeded = true;
			}
			finally
			{
				if (!lSucceeded) base.Dispose(true);
			}
		}

		/// <summary>The page that shows the update's release notes.</summary>
		public WizardPage_t NotesPage { get; set; }

		/// <summary>The page that shows the license the user must accept before the update.</summary>
		public WizardPage_t EulaPage { get; set; }

		public void ShowPage(WizardPage_t aPage)
		{
			// Asking for the page already in view does nothing, so its state is not reset.
			if (aPage == null || ReferenceEquals(mControlInView, aPage))
				return;

			// The current size becomes the minimum, so a smaller page never shrinks the dialog.
			mMainLayout.MinimumSize = mMainLayout.Size;
			mMainLayout.Controls.Clear();
			mControlInView = aPage;
			mControlInView.Dock = DockStyle.Fill;
			mMainLayout.Controls.Add(mControlInView, 0, 0);
			// The page is reset before the buttons are configured, because the buttons read their
			// state from it.
			mControlInView.SetDefaultState();
			ConfigureButtons();
		}

		private void ConfigureButtons()
		{
			if (mControlInView == null)
				return;

			mBackButton.Visible = mControlInView.VisibleBack();
			mBackButton.Enabled = mControlInView.EnableBack();
			mNextButton.Visible = mControlInView.VisibleNext();
			mNextButton.Enabled = mControlInView.EnableNext();
			mNextButton.Text = mControlInView.NextText();
			mFinishButton.Visible = mControlInView.VisibleFinish();
			mFinishButton.Enabled = mControlInView.EnableFinish();
			mFinishButton.Text = mControlInView.FinishText();
			mCancelButton.Visible = mControlInView.VisibleCancel();
			mCancelButton.Enabled = mControlInView.EnableCancel();
			mCancelButton.Text = mControlInView.CancelText();
		}

		private void HandleBackClicked(object sender, EventArgs e)
		{
			if (mControlInView != null)
				mControlInView.HandleBackClicked(sender, e);
		}

		private void HandleNextClicked(object sender, EventArgs e)
		{
			if (mControlInView != null)
				mControlInView.HandleNextClicked(sender, e);
		}

		private void HandleFinishClicked(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
		}

		private void HandleCancelClicked(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

		private static Button NewButton(string aName, string aText, EventHandler aHandler)
		{
			Button button = new Button();
			button.Name = aName;
			button.Text = Module1.GetResManager2().GetString(aText);
			button.MinimumSize = new Size(80, 24);
			button.AutoSize = true;
			button.UseVisualStyleBackColor = true;
			button.Click += aHandler;
			return button;
		}

		private void InitializeComponent()
		{
			TableLayoutPanel theOuterLayout = new TableLayoutPanel();
			FlowLayoutPanel theButtonLayout = new FlowLayoutPanel();
			mMainLayout = new TableLayoutPanel();
			mCancelButton = NewButton("mCancelButton", "Cancel", HandleCancelClicked);
			mCancelButton.CausesValidation = false;
			mFinishButton = NewButton("mFinishButton", "Finish", HandleFinishClicked);
			mNextButton = NewButton("mNextButton", "Next", HandleNextClicked);
			mBackButton = NewButton("mBackButton", "Back", HandleBackClicked);
			theOuterLayout.SuspendLayout();
			theButtonLayout.SuspendLayout();
			SuspendLayout();

			mMainLayout.Name = "mMainLayout";
			mMainLayout.ColumnCount = 1;
			mMainLayout.RowCount = 1;
			mMainLayout.Dock = DockStyle.Fill;
			mMainLayout.MinimumSize = new Size(366, 280);
			mMainLayout.CausesValidation = false;

			theButtonLayout.Name = "theButtonLayout";
			theButtonLayout.FlowDirection = FlowDirection.RightToLeft;
			theButtonLayout.AutoSize = true;
			theButtonLayout.Dock = DockStyle.Fill;
			theButtonLayout.CausesValidation = false;
			theButtonLayout.Controls.Add(mCancelButton);
			theButtonLayout.Controls.Add(mFinishButton);
			theButtonLayout.Controls.Add(mNextButton);
			theButtonLayout.Controls.Add(mBackButton);

			theOuterLayout.Name = "theOuterLayout";
			theOuterLayout.ColumnCount = 1;
			theOuterLayout.RowCount = 2;
			theOuterLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			theOuterLayout.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			theOuterLayout.Dock = DockStyle.Fill;
			// The form sizes itself to this layout, so the layout must report its own size.
			theOuterLayout.AutoSize = true;
			theOuterLayout.Controls.Add(mMainLayout, 0, 0);
			theOuterLayout.Controls.Add(theButtonLayout, 0, 1);

			AutoScaleMode = AutoScaleMode.Font;
			AutoSize = true;
			AutoSizeMode = AutoSizeMode.GrowAndShrink;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			CancelButton = mCancelButton;
			Text = Module1.GetResManager2().GetString("Device Update");
			Name = "DeviceUpdateDialog_t";
			Controls.Add(theOuterLayout);

			theButtonLayout.ResumeLayout(false);
			theButtonLayout.PerformLayout();
			theOuterLayout.ResumeLayout(false);
			theOuterLayout.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
