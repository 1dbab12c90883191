using System;
namespace Native;
internal abstract partial class TrailIntf_t : IDisposable
{
   protected readonly NativeHandle2 mSegments;
   /// <summary>
   /// A trail starts with an empty segment handle; the view's trail class keeps the segments it
   /// shows.
   /// </summary>
   protected TrailIntf_t()
   {
      mSegments = new NativeHandle2();
   }
   /// <summary>
   /// The false path does nothing here, so segments are released only on the true path.
   /// </summary>
   protected virtual void Dispose(bool aIsDisposing)
   {
      if (aIsDisposing)
      {
         // The finally makes the segments handle get disposed even if the first release step
         // throws.
         try
         {
            DestructTrailIntf();
         }
         finally
         {
            mSegments.Dispose();
         }
      }
   }
   /// <summary>
   /// The interface's own destructor: it holds nothing but mSegments, which Dispose releases
   /// after it; derived classes tear down their own parts in their Dispose.
   /// </summary>
   private void DestructTrailIntf()
   {
   }
   public void Dispose ()
   {
      Dispose(true);
      GC.SuppressFinalize(this);
   }
} // Native.TrailIntf_t
