// Stands in for the services behind the native user data editor (see Module1.L.UserDataEditor.cs):
// BirdsEye imagery, downloads, refunds and the globe viewer are not here (a BirdsEye imagery
// request opens the download dialog on the box of no items: an empty area).

unsafe internal partial class Module1
{
    internal static void UserDataEditor_CreateBirdsEyeImagery()
    {
        geo.Box_t lBox;
        InitBox(&lBox);
        GetBirdsEyeDialogInstance().CreateBirdsEyeImagery(&lBox, null, string.Empty);
    }

    internal static void UserDataEditor_CreateBirdsEyeImagery(bc.Device_t aDevice)
    {
    }

    internal static void UserDataEditor_CreateBirdsEyeImageryFromSelection(string aName)
    {
        geo.Box_t lBox;
        InitBox(&lBox);
        GetBirdsEyeDialogInstance().CreateBirdsEyeImagery(&lBox, null, aName);
    }

    internal static void UserDataEditor_CreateBirdsEyeImageryFromSelectedDisplayGroup()
    {
        geo.Box_t lBox;
        InitBox(&lBox);
        GetBirdsEyeDialogInstance().CreateBirdsEyeImagery(&lBox, null, UserDataEditorSelectedGroup().Name);
    }

    internal static void UserDataEditor_DownloadOverlayAgain()
    {
    }

    internal static void UserDataEditor_ResumeSelectedDownloads()
    {
    }

    internal static void UserDataEditor_CancelDownloads()
    {
    }

    internal static void UserDataEditor_DownloadIncompleteItems()
    {
    }

    internal static void UserDataEditor_RequestRefund()
    {
    }

    internal static void UserDataEditor_ViewSelectedDataInGoogleEarth()
    {
    }

    internal static void UserDataEditor_ViewScreenCenterInGoogleEarth()
    {
    }

    internal static void UserDataEditor_ViewSelectedFolderInGoogleEarth()
    {
    }
}
