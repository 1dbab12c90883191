using System;

namespace Native
{
   partial class DrivingDirectionsLineFormatterHandle : IDisposable
   {
      private bc.DrivingDirectionsLineFormatter_t mHandle;

      public DrivingDirectionsLineFormatterHandle()
      {
      }

      /// <summary>
      /// Disposes the held formatter only when a different one replaces it, so passing the current
      /// one again keeps it usable.
      /// </summary>
      public void Reset(bc.DrivingDirectionsLineFormatter_t aHandle)
      {
         if ( !Object.ReferenceEquals(aHandle, mHandle) && mHandle != null )
         {
            IDisposable disposable = mHandle;
            if ( disposable != null )
            {
               disposable.Dispose();
            }
         }
         mHandle = aHandle;
      }

      /// <summary>
      /// Clears the handle, disposing what it held.
      /// </summary>
      public void Reset()
      {
         Reset((bc.DrivingDirectionsLineFormatter_t)null);
      }

      protected virtual void Dispose(Boolean aDisposing)
      {
         if ( aDisposing )
         {
            OnDispose();
         }
         else
         {
            OnFinalize();
         }
      }

      public void Dispose()
      {
         Dispose(true);
         GC.SuppressFinalize(this);
      }

      /// <summary>
      /// Finalization takes the OnFinalize path and never calls OnDispose.
      /// </summary>
      ~DrivingDirectionsLineFormatterHandle()
      {
         Dispose(false);
      }

      /// <summary>
      /// Explicit dispose: disposes the held object and leaves the holder empty.
      /// </summary>
      private void OnDispose()
      {
         Reset((bc.DrivingDirectionsLineFormatter_t)null);
      }

      /// <summary>
      /// Finalizer: the held object is managed and finalizes itself, so the holder only lets go of it.
      /// </summary>
      private void OnFinalize()
      {
         mHandle = null;
      }

      /// <summary>
      /// The held object, for member access (operator->).
      /// </summary>
      public bc.DrivingDirectionsLineFormatter_t op_MemberSelection()
      {
         return mHandle;
      }
   }
}
