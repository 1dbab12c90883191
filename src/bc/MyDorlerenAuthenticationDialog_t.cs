/*
 * Builds the sign-in form and keeps its OK button enabled only while both the trimmed e-mail and
 * the password hold text. The controller's error callback shows the service's message and clears
 * the password, and CloseWindow lets the controller end the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace bc
{
	/// <summary>
	/// Sign-in form for a My Dorleren account. The login controller keeps it through a GC handle
	/// while a sign-in is pending: it reports rejected credentials through CredentialsInvalid,
	/// which shows the reason and lets the user try again, and closes the form with CloseWindow.
	/// </summary>
	internal class MyDorlerenAuthenticationDialog_t : BaseAppForm_t
	{
		private TextBox mUserName;
		private TextBox mPassword;
		private Label mErrorLabel;
		private Button mOKButton;
		private Button mCancelButton;

		public MyDorlerenAuthenticationDialog_t(Form aOwner) : base(aOwner)
		{
			// If InitializeComponent throws, the finally disposes the half-built form before the
			// exception leaves the constructor.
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

		public string UserName
		{
			// Trimmed, so a name of only spaces counts as empty and keeps OK disabled.
			get { return mUserName.Text.Trim(); }
			set { mUserName.Text = value ?? string.Empty; }
		}

		public string Password
		{
			get { return mPassword.Text; }
		}

		/// <summary>
		/// Shows why the service rejected the sign-in and clears the password for another try.
		/// </summary>
		public unsafe void CredentialsInvalid(NativeStd.NativeString* aErrorMessage)
		{
			mErrorLabel.Text = Module1.ToManagedString(aErrorMessage);
			mErrorLabel.Visible = mErrorLabel.Text.Length > 0;
			mPassword.Clear();
			mPassword.Focus();
			mOKButton.Enabled = true;
		}

		/// <summary>
		/// Closes the form from the controller, which then releases it.
		/// </summary>
		public void CloseWindow()
		{
			// The check means a call that arrives after the form is disposed does nothing.
			if (!IsDisposed)
				Close();
		}

		private void HandleTextChanged(object sender, EventArgs e)
		{
			mOKButton.Enabled = UserName.Length > 0 && Password.Length > 0;
		}

		private void InitializeComponent()
		{
			TableLayoutPanel theLayout = new TableLayoutPanel();
			FlowLayoutPanel theButtons = new FlowLayoutPanel();
			Label theUserLabel = new Label();
			Label thePasswordLabel = new Label();
			mUserName = new TextBox();
			mPassword = new TextBox();
			mErrorLabel = new Label();
			mOKButton = new Button();
			mCancelButton = new Button();
			theLayout.SuspendLayout();
			theButtons.SuspendLayout();
			SuspendLayout();

			theUserLabel.AutoSize = true;
			theUserLabel.Anchor = AnchorStyles.Left;
			theUserLabel.Text = Module1.GetResManager2().GetString("Email");
			thePasswordLabel.AutoSize = true;
			thePasswordLabel.Anchor = AnchorStyles.Left;
			thePasswordLabel.Text = Module1.GetResManager2().GetString("Password");
			mUserName.Name = "mUserName";
			mUserName.Dock = DockStyle.Fill;
			mUserName.TextChanged += HandleTextChanged;
			mPassword.Name = "mPassword";
			mPassword.Dock = DockStyle.Fill;
			mPassword.UseSystemPasswordChar = true;
			mPassword.TextChanged += HandleTextChanged;
			mErrorLabel.Name = "mErrorLabel";
			mErrorLabel.AutoSize = true;
			mErrorLabel.MaximumSize = new Size(300, 0);
			mErrorLabel.ForeColor = Color.Red;
			mErrorLabel.Visible = false;

			mOKButton.Name = "mOKButton";
			mOKButton.Text = Module1.GetResManager2().GetString("Sign In");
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

			theLayout.ColumnCount = 2;
			theLayout.RowCount = 4;
			theLayout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			theLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			theLayout.Dock = DockStyle.Fill;
			theLayout.Padding = new Padding(8);
			theLayout.Controls.Add(theUserLabel, 0, 0);
			theLayout.Controls.Add(mUserName, 1, 0);
			theLayout.Controls.Add(thePasswordLabel, 0, 1);
			theLayout.Controls.Add(mPassword, 1, 1);
			theLayout.Controls.Add(mErrorLabel, 0, 2);
			theLayout.SetColumnSpan(mErrorLabel, 2);
			theLayout.Controls.Add(theButtons, 0, 3);
			theLayout.SetColumnSpan(theButtons, 2);

			AcceptButton = mOKButton;
			CancelButton = mCancelButton;
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(340, 170);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = Module1.GetResManager2().GetString("Sign In");
			Name = "MyDorlerenAuthenticationDialog_t";
			Controls.Add(theLayout);

			theButtons.ResumeLayout(false);
			theButtons.PerformLayout();
			theLayout.ResumeLayout(false);
			theLayout.PerformLayout();
			ResumeLayout(false);
		}
	}
}
