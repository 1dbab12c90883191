using System;

using clr;
using std;

namespace Be
{
	unsafe class CipherCode_t : IDisposable
	{	
		public Encode* Code()
		{
			return EncodeAutoPtr_t.op_PointerDereference(mCode);
		}
		
		public void Destroy()
		{
		}
		
		readonly EncodeAutoPtr_t mCode;

		#region IDisposable Members

		protected virtual void Dispose(bool disposing)
		{
			if(disposing)
			{
				// The finally block disposes mCode even when Destroy throws, so the native code
				// object is always released.
				try
				{
					this.Destroy();
				}
				finally
				{
					((IDisposable)mCode).Dispose();
				}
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
