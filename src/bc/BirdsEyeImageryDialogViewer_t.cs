/*
 * Opens the birds-eye imagery dialog through the tool belt and hands it a bounding box, default
 * name and device. A non-null mDialog is the only sign that a dialog is open, and Initialize must
 * run first so that tool selections reach HandleToolSelected.
 */
namespace bc
{
	internal partial class BirdsEyeImageryDialogViewer_t : Native.Singleton_t<BirdsEyeImageryDialogViewer_t>, System.IDisposable
	{
		private BirdsEyeImageryDownloadDialog_t mDialog;

		private BirdsEyeImageryDialogViewer_t()
		{
			mDialog = null;
		}

		protected virtual void Dispose(bool aDisposing)
		{
		}

		public void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}

		public void Initialize()
		{
			Module1.GetToolBelt().ToolSelected += new ToolBelt_t.ToolSelectedHandler_t(HandleToolSelected);
		}

		public unsafe void CreateBirdsEyeImagery(geo.Box_t* aBoundingBox, Device_t aDevice, string aDefaultName)
		{
			if (!DialogIsOpen())
			{
				Module1.GetToolBelt().ForceSelect(ToolBelt_t.ToolType_t.eBirdsEyeImageryCreate);
			}
			// This is checked again after ForceSelect, so the settings are applied only if a
			// dialog is open by then; otherwise the call does nothing.
			if (DialogIsOpen())
			{
				mDialog.SetDefaultName(aDefaultName);
				mDialog.SetToolBoundingBox(aBoundingBox);
				if (aDevice != null)
				{
					mDialog.SetDevice(aDevice);
				}
			}
		}

		public bool DialogIsOpen()
		{
			return (mDialog != null);
		}

		private void HandleDialogClosed(object aSender, System.EventArgs aEventArgs)
		{
			mDialog.Closed -= new System.EventHandler(HandleDialogClosed);
			mDialog = null;
		}
	}
}
