namespace Native
{
	/// <summary>
	/// Owner of a native pointer that can give it up: Release hands the pointer to the caller
	/// and leaves this handle empty, so that a handle built from it owns the pointer alone.
	/// </summary>
	internal unsafe class ReleasableHandle
	{
		public ReleasableHandle( void* aPtr )
		{
			mPtr = aPtr;
		}

		public void* Release()
		{
			void* lPtr = mPtr;
			mPtr = null;
			return lPtr;
		}

		private void* mPtr;
	}
}
