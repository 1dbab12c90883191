/*
 * Keeps one GPI file manager item alive for as long as a managed object, such as a list row,
 * refers to it. The item is looked up from the native file when the tag is built, GpiFileItem
 * hands out the held pointer, and Dispose releases it through the handle.
 */
using System;
using Native;

namespace cc
{
    internal class GpiFileTag_t : IDisposable
    {
        readonly Native.NativeItemHandle mGpiFileItem = null;

        unsafe public GpiFileTag_t(Globals.NativeGpiFile* aGpiFile)
        {
            // NativeItemHandle adds a reference to the item when the lookup returns one, so an
            // empty lookup leaves the handle holding null.
            mGpiFileItem = new Native.NativeItemHandle(aGpiFile);
        }

        unsafe public GpiFileManagerItem_t* GpiFileItem()
        {
            return NativeItemHandle.op_PointerDereference(mGpiFileItem);
        }

        public void ReleaseTagResources()
        {
        }

        protected virtual void Dispose(bool aBoolean)
        {
            if (aBoolean)
            {
                try
                {
                    ReleaseTagResources();
                }
                finally
                {
                    // In a finally block so the item handle is disposed even if
                    // ReleaseTagResources throws.
                    mGpiFileItem.Dispose();
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
