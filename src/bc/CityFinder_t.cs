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

		/// <summary>
		/// Adds to aList the cities that match the typed text, at most aMaxCount: the city that the
		/// attached finder matches to it. Without a finder nothing is added.
		/// </summary>
		public void CityMatchList(string aText, int aMaxCount, System.Collections.Generic.List<string> aList)
		{
			if (mImpl == null || aMaxCount <= 0 || string.IsNullOrEmpty(aText))
			{
				return;
			}
			string city = Module1.FindCityByText(mImpl, aText);
			if (!string.IsNullOrEmpty(city))
			{
				aList.Add(city);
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
