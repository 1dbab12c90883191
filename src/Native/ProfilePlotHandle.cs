using System;

namespace Native
{
   unsafe partial class ProfilePlotHandle : IDisposable
   {
      private static void* mcFinalizedPtr;
      private bc.ProfilePlotBase_t* mPtr;

      static ProfilePlotHandle()
      {
         // A fixed marker value apart from null, set once for all handles.
         mcFinalizedPtr = (void*)(-1);
      }

      /// <summary>
      /// Takes ownership from rhs, leaving rhs empty so only one handle holds the pointer.
      /// </summary>
      public ProfilePlotHandle(ProfilePlotHandle rhs)
      {
         mPtr = rhs.Release();
      }

      public ProfilePlotHandle()
      {
         mPtr = null;
      }

      /// <summary>
      /// Gives up ownership without freeing; the caller then owns the returned pointer.
      /// </summary>
      public bc.ProfilePlotBase_t* Release()
      {
         bc.ProfilePlotBase_t* released = mPtr;
         mPtr = null;
         return released;
      }

      public void Reset()
      {
         Reset(null);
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
      /// Finalization takes the OnFinalize path, separate from an explicit Dispose.
      /// </summary>
      ~ProfilePlotHandle()
      {
         Dispose(false);
      }
   }
}
