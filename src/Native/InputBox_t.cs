namespace Native
{
	using System.Windows.Forms;

	/// <summary>
	///		Dialog box to collect user input.
	/// </summary>
	internal partial class InputBox_t : System.Windows.Forms.Form
	{
		/// <summary>
		///		Ok button.
		/// </summary>
		private System.Windows.Forms.Button mOK;

		/// <summary>
		///		Cancel button.
		/// </summary>
		private System.Windows.Forms.Button mCancel;

        private Label mPrompt = null;
        private TextBox mResult = null;

		/// <summary>
		///		Constructor.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2122:DoNotIndirectlyExposeMethodsWithLinkDemands")]
		public InputBox_t()
		{
			//
			// Required for Windows Form Designer support
			//
            bool clean_up = false;
            // If InitializeComponent throws, the half-built form is disposed and the exception
            // still propagates.
            try
            {
                InitializeComponent();
                clean_up = true;
            }
            finally
            {
                if (!clean_up)
                {
                    base.Dispose(true);
                }
            }
		}

		/// <summary>
		///		Set dialog box title.
		/// </summary>
		public string Title
		{
			// Write-only. It sets the window caption.
			set
			{
				this.Text = value;
			}
		}

		/// <summary>
		///		Set dialog box prompt.
		/// </summary>
		public string Prompt
		{
			set
			{
				// mPrompt always exists once the constructor has returned.
				mPrompt.Text = value;
			}
		}

		/// <summary>
		///		Fetch resulting input from dialog.
		/// </summary>
		public string ReturnValue
		{
			get
			{
				string res;
				// This returns the text whether the user pressed OK or Cancel, so the caller must
				// check the dialog result.
				res = mResult.Text;
				return res;
			}
		}

		/// <summary>
		///		Set default response.
		/// </summary>
		public string DefaultResponse
		{
			set
			{
				mResult.Text = value;
				// Selecting the default text means typing replaces it instead of appending to it.
				mResult.SelectAll();
			}
		}
	}
}
