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

      /// <summary>
      /// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
      /// mark (mcFinalizedPtr) is never deleted.
      /// </summary>
      public unsafe void Reset(bc.ProfilePlotBase_t* aPtr)
      {
         bc.ProfilePlotBase_t* lOld = mPtr;
         mPtr = aPtr;
         if (lOld != aPtr && lOld != null && lOld != mcFinalizedPtr)
         {
            Module1.@delete(lOld);
         }
      }

      /// <summary>
      /// Explicit dispose: deletes the held object and leaves the handle empty.
      /// </summary>
      private unsafe void OnDispose()
      {
         Reset((bc.ProfilePlotBase_t*)null);
      }

      /// <summary>
      /// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
      /// </summary>
      private unsafe void OnFinalize()
      {
         Reset((bc.ProfilePlotBase_t*)mcFinalizedPtr);
      }

      /// <summary>
      /// The held pointer; null when the handle is empty.
      /// </summary>
      public unsafe bc.ProfilePlotBase_t* Get()
      {
         return mPtr;
      }

      /// <summary>
      /// The held pointer, for member access (operator->).
      /// </summary>
      public unsafe bc.ProfilePlotBase_t* op_MemberSelection()
      {
         return mPtr;
      }
   }
}
