namespace Native
{
	using System;
	using System.Diagnostics.CodeAnalysis;
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;

	   internal    partial    class    UpdateObserverHandle :    IDisposable
		{
		private static unsafe void* mcFinalizedPtr;
		private unsafe bc.UpdateObserver_t* mPtr;

		static unsafe    UpdateObserverHandle ( )
			{
			// The all-ones address is a marker value that never equals null.
			mcFinalizedPtr =   ((  void *  )( -1));
			}
		public    unsafe    UpdateObserverHandle ( )
			{
			mPtr = null;
			}
#region Dispose Pattern
	   /// <summary>
	   /// A true flag takes the Disposing path; a false flag takes TryDisposing.
	   /// </summary>
	   protected    virtual    void    Dispose (    [ MarshalAs (      UnmanagedType.U1 ) ]    bool      disposing  )
	      {
			if  (  disposing  )    {  Disposing (  );}
			else    {TryDisposing (  );}
	      }
	   /// <summary>
	   /// Suppressing finalization keeps the finalizer from releasing the handle a second time.
	   /// </summary>
	   public    void    Dispose (  )
	     {
	         Dispose (  true );
	         GC.SuppressFinalize (  this );
	     }

#endregion
 		public   unsafe    void    Reset (  )    {  Reset (  null  );}

		/// <summary>
		/// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
		/// mark (mcFinalizedPtr) is never deleted.
		/// </summary>
		public unsafe void Reset(bc.UpdateObserver_t* aPtr)
		{
				bc.UpdateObserver_t* lOld = mPtr;
				mPtr = aPtr;
				if (lOld != aPtr && lOld != null && lOld != mcFinalizedPtr)
				{
						Module1.@delete(lOld);
				}
		}

		/// <summary>
		/// Explicit dispose: deletes the held object and leaves the handle empty.
		/// </summary>
		private unsafe void Disposing()
		{
				Reset((bc.UpdateObserver_t*)null);
		}

		/// <summary>
		/// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
		/// </summary>
		private unsafe void TryDisposing()
		{
				Reset((bc.UpdateObserver_t*)mcFinalizedPtr);
		}
}
}
