using System;
using System.Windows.Forms;

namespace bc
{
	internal partial class WindowHandles_t : clr.Singleton_t<WindowHandles_t>, IDisposable
	{
		private Form mMainFormHandle;

		public void InitMainFormHandle(Form aParentControl)
		{
			mMainFormHandle = aParentControl;
		}

		private WindowHandles_t()
		{
		}

		/// <summary>
		/// A true argument runs only ReleaseManaged, false only ReleaseUnmanaged; never both in one
		/// call.
		/// </summary>
		protected virtual void Dispose(bool aIsSafe)
		{
			if (aIsSafe)
			{
				ReleaseManaged();
			}
			else
			{
				ReleaseUnmanaged();
			}
		}

		/// <summary>
		/// The main form is not owned here: only the reference to it is let go.
		/// </summary>
		private void ReleaseManaged()
		{
			mMainFormHandle = null;
		}

		/// <summary>
		/// Nothing unmanaged is held.
		/// </summary>
		private void ReleaseUnmanaged()
		{
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
