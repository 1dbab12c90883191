/*
 * Dialog that confirms removal of the selected display group. ShouldDisplay decides whether to
 * show it by reading one of two user settings, picked by whether the selected group is a list
 * folder. The constructor sets a warning icon, OK and Cancel buttons and a Remove label on OK.
 * Initialize then writes the message and records the group kind in mIsFolder. SaveSettings relies
 * on that flag to write the inverse of DoNotShowAgain back to the matching setting.
 */
using bc;

namespace bc
{
    internal class RemoveFolderListConfirmationDialog_t : DontShowThisMessageAgainDialog_t
    {
        bool mIsFolder;
        public RemoveFolderListConfirmationDialog_t(System.Windows.Forms.Form aOwner)
            : base(aOwner)
        {
            // Starts as the list case until Initialize inspects the selection.
            mIsFolder = false;
            // If anything below throws, the finally block disposes the dialog before the exception
            // leaves the constructor.
            bool success = false;
            try
            {
                DisplayMode(System.Drawing.SystemIcons.Warning, System.Windows.Forms.MessageBoxButtons.OKCancel);
                this.OKBtn.Text = Module1.GetResManager2().GetString("Remove");

                // Setup UI strings
                Initialize();

                success = true;
            }
            finally
            {
                if (!success) Dispose();
            }
        }

        /// <summary>
        /// Whether to ask: the setting of the group selected now (a folder or a list), which
        /// SaveSettings writes.
        /// </summary>
        public static bool ShouldDisplay()
        {
            // Reads the selection again, so it matches what Initialize sees only if the selection
            // does not change between the two calls.
            if (Module1.IsListFolderTag(Module1.GetSelection().SelectedDisplayGroup()))
            {
                return Module1.GetUserSettings().ApplicationOptions.ShowRemoveFolderConfirmation;
            }
            return Module1.GetUserSettings().ApplicationOptions.ShowRemoveListConfirmation;
        }

        protected override void SaveSettings()
        {
            if (mIsFolder)
            {
                // Ticking the box stores false, so ShouldDisplay returns false for folders
                // afterwards.
                Module1.GetUserSettings().ApplicationOptions.ShowRemoveFolderConfirmation = !DoNotShowAgain;
            }
            else
            {
                Module1.GetUserSettings().ApplicationOptions.ShowRemoveListConfirmation = !DoNotShowAgain;
            }
        }

        /// <summary>
        /// Overrides that do not set mIsFolder leave it false, so SaveSettings then writes the list
        /// setting.
        /// </summary>
        protected virtual void Initialize()
        {
            unchecked
            {
                // Setup UI strings
                DisplayGroup_t group = Module1.GetSelection().SelectedDisplayGroup();
                // Both branches anchor the label the same way; only the resource text and
                // mIsFolder differ, with group.Name as the first format argument.
                if (Module1.IsListFolderTag(group))
                {
                    Label.Anchor = System.Windows.Forms.AnchorStyles.Left;
                    Label.Text = string.Format(Module1.GetResManager2().GetString("Remove Folder Warning"), group.Name);
                    mIsFolder = true;
                }
                else
                {
                    Label.Anchor = System.Windows.Forms.AnchorStyles.Left;
                    Label.Text = string.Format(Module1.GetResManager2().GetString("Remove List Warning"), group.Name);
                    mIsFolder = false;
                }
            }
        }
    }
}
