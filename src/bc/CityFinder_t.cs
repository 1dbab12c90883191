using System;

using Native;


namespace bc
{
	unsafe internal partial class CityFinder_t : IDisposable
	{
		/// <summary>
		/// Stays null from construction; finding is supported only once it holds an implementation.
		/// </summary>
		private CityFinderImpl_t* mImpl;
	
		public CityFinder_t() : base()
		{
			mImpl = null;
		}
		
		public bool SupportsFinding 
		{ 
			get
			{
				// True only when an implementation is attached.
				bool result = (mImpl != null);
				return result;
			} 
		}
		
		/// <summary>
		/// Releases the attached implementation, if any.
		/// </summary>
		private void ReleaseManagedResources()
		{
			if (mImpl != null)
			{
				Module1.@delete(mImpl);
				mImpl = null;
			}
		}

		protected virtual void Dispose(bool disposing)
		{
			// Nothing is released on the finalizer path.
			if(disposing)
			{
				ReleaseManagedResources();
			}
		}

		/// <summary>
		/// Implements <see cref="IDisposable.Dispose"/> by calling <see cref="CityFinder_t.Dispose(Boolean)"/>.
		/// </summary>
		#region IDisposable Members
		public void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}
		#endregion
	}
}
