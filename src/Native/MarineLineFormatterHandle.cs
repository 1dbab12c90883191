using System;

namespace Native
{
   partial class MarineLineFormatterHandle : IDisposable
   {
      private bc.MarineLineFormatter_t mHandle;

      public MarineLineFormatterHandle()
      {
      }

      /// <summary>
      /// Disposes the held formatter before taking a new one, but not when the same one is passed
      /// again, so it is never disposed while still held.
      /// </summary>
      public void Reset(bc.MarineLineFormatter_t aHandle)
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
      /// Drops and disposes the held formatter, leaving the handle empty.
      /// </summary>
      public void Reset()
      {
         Reset((bc.MarineLineFormatter_t)null);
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
      /// The finalizer runs only OnFinalize; OnDispose is reserved for an explicit Dispose.
      /// </summary>
      ~MarineLineFormatterHandle()
      {
         Dispose(false);
      }

      /// <summary>
      /// Explicit dispose: disposes the held object and leaves the holder empty.
      /// </summary>
      private void OnDispose()
      {
         Reset((bc.MarineLineFormatter_t)null);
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
      public bc.MarineLineFormatter_t op_MemberSelection()
      {
         return mHandle;
      }
   }
}
