using System;

using clr;

namespace Ui
{
	class RemovableDeviceUpdateDialog_t : Singleton_t<RemovableDeviceUpdateDialog_t>, IDisposable
	{
		public void ShowMessage()
		{
			// The Visible check keeps a repeated call from opening the modal dialog again while it
			// is showing.
			if(!mDeviceUpdateMessage.Visible)
				mDeviceUpdateMessage.ShowDialog();
		}

		/// <summary>
		/// The dialog is created once here and reused by every ShowMessage call until Destroy
		/// disposes it.
		/// </summary>
		private RemovableDeviceUpdateDialog_t()
		{
			mDeviceUpdateMessage = new DeviceUpdateMessageDialog_t(HotworkBe.MainWindowHandle);
		}

		DeviceUpdateMessageDialog_t mDeviceUpdateMessage;

		#region IDisposable Members
		
		private void Destroy()
		{
			if(mDeviceUpdateMessage != null)
			{
				mDeviceUpdateMessage.Dispose();
			}
		}
		
		protected virtual void Dispose(bool disposing)
		{
			if(disposing)
			{
				this.Destroy();
			}
		}
		
		public void Dispose()
		{
			// This object will be cleaned up by the Dispose method.
			// Therefore, you should call GC.SupressFinalize to
			// take this object off the finalization queue
			// and prevent finalization code for this object
			// from executing a second time.
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		#endregion
	}
}
