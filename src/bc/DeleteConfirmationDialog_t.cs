/*
 * Asks the user to confirm a delete, either of a folder or list or of the selected items, adding
 * warnings for BirdsEye imagery and sonar recordings. ShouldDisplay tells a caller whether the
 * confirmation is wanted, from the user setting that matches the mode. SaveSettings writes the "do
 * not show again" choice back to the setting for that mode and, for items, for the part of the
 * tree the selection lies in.
 */
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace bc
{
    internal partial class DeleteConfirmationDialog_t : DontShowThisMessageAgainDialog_t
    {
        public enum Mode_t
        {
            eSelectionDataDelete = 1,
            /// <summary>
            /// eDisplayGroupDelete is 0, so it is the value of an unset Mode_t.
            /// </summary>
            eDisplayGroupDelete = 0
        }

        private Mode_t mMode;

        public DeleteConfirmationDialog_t(System.Windows.Forms.Form aOwner, [MarshalAs(UnmanagedType.U1)] bool showJnxWarning, [MarshalAs(UnmanagedType.U1)] bool showSonarWarning, Mode_t aMode) :
            base(aOwner)
        {
            mMode = aMode;
            // success stays false if any step below throws, so the finally block disposes the
            // half-built dialog before the exception leaves the constructor.
            bool success = false;
            try
            {
                DisplayMode(SystemIcons.Warning, MessageBoxButtons.OKCancel);
                OKBtn.Text = Module1.GetResManager2().GetString("Delete");
                Initialize(showJnxWarning, showSonarWarning);
                success = true;
            }
            finally
            {
                if (!success)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// The question fits the mode; a warning follows for BirdsEye imagery and for sonar
        /// recordings among the items. A dialog that warns of those keeps no "do not show again"
        /// box, so such a delete is always confirmed.
        /// </summary>
        private void Initialize(bool aShowJnxWarning, bool aShowSonarWarning)
        {
            Text = Module1.GetResManager2().GetString("Delete");
            string lText = (mMode == Mode_t.eDisplayGroupDelete)
                ? Module1.GetResManager2().GetString("Are you sure you want to delete the selected folder or list?")
                : Module1.GetResManager2().GetString("Are you sure you want to delete the selected items?");
            if (aShowJnxWarning)
            {
                lText += "\n\n" + Module1.GetResManager2().GetString("BirdsEye imagery that is deleted must be downloaded again to be used.");
            }
            if (aShowSonarWarning)
            {
                lText += "\n\n" + Module1.GetResManager2().GetString("Sonar recordings that are deleted cannot be restored.");
            }
            Label.Text = lText;
            DoNotShowAgainCheckBox.Visible = !(aShowJnxWarning || aShowSonarWarning);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool ShouldDisplay(Mode_t aMode)
        {
            // A mode that matches neither case leaves the result false.
            bool returnValue = false;
            switch (aMode)
            {
                case Mode_t.eDisplayGroupDelete:
                    {
                        returnValue = Module1.GetUserSettings().ApplicationOptions.ShowDeleteFolderConfirmation;
                        break;
                    }
                case Mode_t.eSelectionDataDelete:
                    {
                        returnValue = Module1.ShouldConfirmDelete(Module1.GetSelection().SelectedDisplayGroup());
                        break;
                    }
            }
            return returnValue;
        }

        protected override void SaveSettings()
        {
            DisplayGroup_t selectedDisplayGroup = null;
            // A hidden checkbox means a warning was shown (see Initialize); then no setting is
            // changed, so a warned delete never switches confirmations off.
            if (DoNotShowAgainCheckBox.Visible)
            {
                switch (mMode)
                {
                    case Mode_t.eDisplayGroupDelete:
                        {
                            // The setting holds the opposite of the checkbox: ticking "do not show
                            // again" saves false.
                            Module1.GetUserSettings().ApplicationOptions.ShowDeleteFolderConfirmation = (DoNotShowAgain == false);
                            break;
                        }
                    case Mode_t.eSelectionDataDelete:
                        {
                            selectedDisplayGroup = Module1.GetSelection().SelectedDisplayGroup();
                            // Groups under the folder database or the search manager share the
                            // user-data setting, and cloud storage has its own. A group under none
                            // of these leaves every setting as it was.
                            if (selectedDisplayGroup.DescendsFrom(Module1.GetFolderDatabase().Group) || selectedDisplayGroup.DescendsFrom(Module1.GetSearchManager().Group))
                            {
                                Module1.GetUserSettings().ApplicationOptions.ShowDeleteUserDataConfirmation = (DoNotShowAgain == false);
                            }
                            else if (selectedDisplayGroup.DescendsFrom(Module1.GetCloudStorageManagerInstance().Group))
                            {
                                Module1.GetUserSettings().ApplicationOptions.ShowDeleteCloudStorageFolderConfirmation = (DoNotShowAgain == false);
                            }
                            break;
                        }
                }
            }
        }
    }
}
