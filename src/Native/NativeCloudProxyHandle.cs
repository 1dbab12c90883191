using System;

using Native;

namespace Native
{
	unsafe internal partial class NativeCloudProxyHandle : IDisposable
	{
		/// <summary>
		/// Shared, reference-counted proxy; every handle holding it owns one reference.
		/// </summary>
		private gdx.DorlerenCloudConflictsProxy_t* mPtr;

		/// <summary>
		/// Shares rhs's proxy and adds a reference, so both handles stay valid and each one
		/// releases its own reference.
		/// </summary>
		public NativeCloudProxyHandle(NativeCloudProxyHandle rhs) :
			base()
		{
			this.mPtr = rhs.Get();
			Init();
		}
		
		/// <summary>
		/// Fills p with a new view over this handle.
		/// </summary>
		public void op_Implicit(ref NativeHandleView p)
		{
			NativeHandleView view = new NativeHandleView(this);
			bool bContinue = false;
			try
			{
				p = view;
				bContinue = true;
			}
			finally
			{
				if(!bContinue)
				{
					p.Dispose();
				}
			}
		}
		
		/// <summary>
		/// Returns the proxy without adding a reference or giving up ownership.
		/// </summary>
		public gdx.DorlerenCloudConflictsProxy_t* Get()
		{
			gdx.DorlerenCloudConflictsProxy_t* result = mPtr;
			return result;
		}
		
		private void Init()
		{
			// A null proxy is held as empty, and no reference is added.
			if(mPtr != null)
			{
				Module1.AddReference((Globals.RefCounter_t*)mPtr);
			}
		}

		protected virtual void Dispose(bool disposing)
		{
			if(disposing)
			{
				ReleaseManagedResources();
			}
			else
			{
				ReleaseNativeResources();
			}
		}

		/// <summary>
		/// Implements <see cref="IDisposable.Dispose"/> by calling <see cref="NativeCloudProxyHandle.Dispose(Boolean)"/>.
		/// </summary>
		#region IDisposable Members
		public void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}
		#endregion


		/// <summary>
		/// Looks up the source's conflicts proxy and adds a reference for this handle.
		/// </summary>
		public NativeCloudProxyHandle(Globals.NativeSource* p) :
			base()
		{
			this.mPtr = Module1.GetConflictsProxy(p);
			Init();
		}

		/// <summary>
		/// Deletes the held object, unless it is aPtr, and holds aPtr instead.
		/// </summary>
		public unsafe void Reset(gdx.DorlerenCloudConflictsProxy_t* aPtr)
		{
			gdx.DorlerenCloudConflictsProxy_t* lOld = mPtr;
			mPtr = aPtr;
			if (lOld != aPtr && lOld != null)
			{
				Module1.@delete(lOld);
			}
		}

		/// <summary>
		/// Explicit dispose: deletes the held object and leaves the handle empty.
		/// </summary>
		private unsafe void ReleaseManagedResources()
		{
			Reset((gdx.DorlerenCloudConflictsProxy_t*)null);
		}

		/// <summary>
		/// Finalizer: deletes the held object and leaves the handle empty.
		/// </summary>
		private unsafe void ReleaseNativeResources()
		{
			Reset((gdx.DorlerenCloudConflictsProxy_t*)null);
		}
	}
}
