/*
 * Collects a display name, with OK disabled until the trimmed name is non-empty. A refused name
 * stays in the box, selected, so typing replaces it. The controls sit in one column: prompt, name
 * box, error line, buttons.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace bc
{
	/// <summary>
	/// Asks for the public display name of a new My Dorleren account. Like the sign-in form, the
	/// login controller keeps it through a GC handle: a name the service refuses comes back through
	/// DisplaynameInvalid, and CloseWindow closes the form.
	/// </summary>
	internal class MyDorlerenDisplayNameDialog_t : BaseAppForm_t
	{
		private TextBox mDisplayName;
		private Label mErrorLabel;
		private Button mOKButton;
		private Button mCancelButton;

		public MyDorlerenDisplayNameDialog_t(Form aOwner) : base(aOwner)
		{
			// A failure in InitializeComponent disposes the partly built form before the exception
			// leaves the constructor.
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

		public string DisplayName
		{
			get { return mDisplayName.Text.Trim(); }
			set { mDisplayName.Text = value ?? string.Empty; }
		}

		/// <summary>
		/// Shows why the service refused the name and selects it for editing.
		/// </summary>
		public unsafe void DisplaynameInvalid(NativeStd.NativeString* aErrorMessage)
		{
			mErrorLabel.Text = Module1.ToManagedString(aErrorMessage);
			mErrorLabel.Visible = mErrorLabel.Text.Length > 0;
			mDisplayName.SelectAll();
			mDisplayName.Focus();
			// The refused name is kept, so OK is enabled again only if that name is non-empty
			// after trimming.
			mOKButton.Enabled = DisplayName.Length > 0;
		}

		public void CloseWindow()
		{
			// Does nothing once the form is disposed.
			if (!IsDisposed)
				Close();
		}

		private void HandleTextChanged(object sender, EventArgs e)
		{
			mOKButton.Enabled = DisplayName.Length > 0;
		}

		private void InitializeComponent()
		{
			TableLayoutPanel theLayout = new TableLayoutPanel();
			FlowLayoutPanel theButtons = new FlowLayoutPanel();
			Label thePrompt = new Label();
			mDisplayName = new TextBox();
			mErrorLabel = new Label();
			mOKButton = new Button();
			mCancelButton = new Button();
			theLayout.SuspendLayout();
			theButtons.SuspendLayout();
			SuspendLayout();

			thePrompt.AutoSize = true;
			thePrompt.MaximumSize = new Size(300, 0);
			thePrompt.Text = Module1.GetResManager2().GetString("Choose the name other users see for your account.");
			mDisplayName.Name = "mDisplayName";
			mDisplayName.Dock = DockStyle.Fill;
			mDisplayName.TextChanged += HandleTextChanged;
			mErrorLabel.Name = "mErrorLabel";
			mErrorLabel.AutoSize = true;
			mErrorLabel.MaximumSize = new Size(300, 0);
			mErrorLabel.ForeColor = Color.Red;
			mErrorLabel.Visible = false;

			mOKButton.Name = "mOKButton";
			mOKButton.Text = Module1.GetResManager2().GetString("OK");
			mOKButton.MinimumSize = new Size(80, 24);
			mOKButton.AutoSize = true;
			mOKButton.Enabled = false;
			mOKButton.DialogResult = DialogResult.OK;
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
			theLayout.RowCount = 4;
			theLayout.Dock = DockStyle.Fill;
			theLayout.Padding = new Padding(8);
			theLayout.Controls.Add(thePrompt, 0, 0);
			theLayout.Controls.Add(mDisplayName, 0, 1);
			theLayout.Controls.Add(mErrorLabel, 0, 2);
			theLayout.Controls.Add(theButtons, 0, 3);

			AcceptButton = mOKButton;
			CancelButton = mCancelButton;
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(320, 150);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = Module1.GetResManager2().GetString("Display Name");
			Name = "MyDorlerenDisplayNameDialog_t";
			Controls.Add(theLayout);

			theButtons.ResumeLayout(false);
			theButtons.PerformLayout();
			theLayout.ResumeLayout(false);
			theLayout.PerformLayout();
			ResumeLayout(false);
		}
	}
}
