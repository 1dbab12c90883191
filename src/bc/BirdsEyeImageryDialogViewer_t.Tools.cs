namespace bc
{
	internal partial class BirdsEyeImageryDialogViewer_t
	{
		/// <summary>
		/// Selecting one of the two BirdsEye imagery tools opens the download dialog beside the
		/// main window, once; the dialog's Closed event lets a later selection open it again.
		/// </summary>
		private void HandleToolSelected(ToolBelt_t.ToolType_t aSelectedType)
		{
			if (aSelectedType != ToolBelt_t.ToolType_t.eBirdsEyeImageryCreate && aSelectedType != ToolBelt_t.ToolType_t.eBirdsEyeImageryDraw)
			{
				return;
			}
			if (DialogIsOpen())
			{
				return;
			}
			mDialog = new BirdsEyeImageryDownloadDialog_t();
			mDialog.Closed += new System.EventHandler(HandleDialogClosed);
			mDialog.Show(Module1.GetApplication().MainWindowHandle);
		}
	}
}
