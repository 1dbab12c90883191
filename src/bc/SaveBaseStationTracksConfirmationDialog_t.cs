/*
 * Asks with Yes and No whether to save a base station's contacts, and offers a do-not-show-again
 * option. ShouldDisplay reads whether the question is still wanted, and SaveSettings stores both
 * the tick and the answer in the user settings.
 */
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace bc
{
    internal partial class SaveBaseStationTracksConfirmationDialog_t : DontShowThisMessageAgainDialog_t
	{
		/// <summary>
		/// Asks with Yes and No whether to save the contacts of the base station aDeviceName.
		/// </summary>
		public SaveBaseStationTracksConfirmationDialog_t(Form aOwner, string aDeviceName)
			: base(aOwner)
		{
			DisplayMode(System.Drawing.SystemIcons.Question, MessageBoxButtons.YesNo);
			Label.Text = string.Format(Module1.GetResManager2().GetString("Save the contacts of the base station {0}?"), aDeviceName);
		}

		[return: MarshalAs(UnmanagedType.I1)]
        public static bool ShouldDisplay()
        {
            bool b = Module1.GetUserSettings().ApplicationOptions.ShowSaveBaseStationContactsDialog;
			return b;
		}


		protected override void SaveSettings()
		{
			// Ticking the box turns the question off. A Yes answer turns saving on; any other
			// result, including No or closing the dialog, turns it off.
			if (!DoNotShowAgain)
                Module1.GetUserSettings().ApplicationOptions.ShowSaveBaseStationContactsDialog = true;
            else
                Module1.GetUserSettings().ApplicationOptions.ShowSaveBaseStationContactsDialog = false;

            if (DialogResult == DialogResult.Yes)
                Module1.GetUserSettings().ApplicationOptions.SaveBaseStationContacts = true;
            else
                Module1.GetUserSettings().ApplicationOptions.SaveBaseStationContacts = false;
		}
	}
}
