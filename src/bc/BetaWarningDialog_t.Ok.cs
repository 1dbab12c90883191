using System;

namespace bc
{
	internal partial class BetaWarningDialog_t
	{
		/// <summary>
		/// A ticked "don't bother me again" box turns the warnings off in the options
		/// (ShowWarnings), then the dialog closes with OK.
		/// </summary>
		private void HandleOkClicked(object sender, EventArgs e)
		{
			if (mDontBotherCheck.Checked)
			{
				Module1.GetUserSettings().ApplicationOptions.ShowWarnings = false;
			}
			DialogResult = System.Windows.Forms.DialogResult.OK;
			Close();
		}
	}
}
