/*
 * Turns calls from the GPI file manager into managed events: each On method passes its native
 * pointer unchanged to the matching raise method, which invokes the event's current subscribers.
 * Each raise method copies the delegate to a local before the null check, so a subscriber removed
 * between the check and the call cannot cause a null call. When an event has no subscribers, the
 * call does nothing.
 */
using System.Windows.Forms;

namespace bc
{
    /// <summary>
    /// GpiFileManagerEventsImpl_t
    /// </summary>
    internal class GpiFileManagerEventsImpl_t : GpiFileManagerEvents_t
    {
        public GpiFileManagerEventsImpl_t()
        {
        }

        /// <summary>
        /// The pointer is handed on as given, so subscribers get the same native object, and a null
        /// pointer reaches them too.
        /// </summary>
        unsafe public void OnGpiFileAdded(Globals.NativeGpiFile* aGpiFile)
        {
            //
            // Raise the GpiFileAdded event.
            //
            raise_GpiFileAdded(aGpiFile);
        }

        #region Events raised

        unsafe public virtual event GpiFileManagerEventHandler_t GpiFileAdded;

        unsafe protected virtual void raise_GpiFileAdded(Globals.NativeGpiFile* aGpiFile)
        {
            GpiFileManagerEventHandler_t handler = GpiFileAdded;
            if (handler != null)
            {
                handler(aGpiFile);
            }
        }

        /// <summary>
        /// Several removed files arrive together as one native list, and subscribers get that list
        /// itself rather than one event per file.
        /// </summary>
        unsafe public void OnGpiFilesRemoved(NativeStd.NativeGpiFileList* aGpiFile)
        {
            //
            // Raise the GpiFilesRemoved event.
            //
            raise_GpiFilesRemoved(aGpiFile);
        }

        /// <summary>
        /// This event uses its own delegate type because it carries a list pointer, not a single
        /// file.
        /// </summary>
        unsafe public virtual event GpiFileManagerRemoveEventHandler_t GpiFilesRemoved;

        unsafe protected virtual void raise_GpiFilesRemoved(NativeStd.NativeGpiFileList* aGpiFiles)
        {
            GpiFileManagerRemoveEventHandler_t handler = GpiFilesRemoved;
            if (handler != null)
            {
                handler(aGpiFiles);
            }
        }

        unsafe public void OnGpiFileEnabled(Globals.NativeGpiFile* aGpiFile)
        {
            //
            // Raise the GpiFileEnabled event.
            //
            raise_GpiFileEnabled(aGpiFile);
        }

        unsafe public virtual event GpiFileManagerEventHandler_t GpiFileEnabled;

        unsafe protected virtual void raise_GpiFileEnabled(Globals.NativeGpiFile* aGpiFile)
        {
            GpiFileManagerEventHandler_t handler = GpiFileEnabled;
            if (handler != null)
            {
                handler(aGpiFile);
            }
        }

        unsafe public void OnGpiFileDisabled(Globals.NativeGpiFile* aGpiFile)
        {
            //
            // Raise the GpiFileDisabled event.
            //
            raise_GpiFileDisabled(aGpiFile);
        }
        unsafe public virtual event GpiFileManagerEventHandler_t GpiFileDisabled;

        unsafe protected virtual void raise_GpiFileDisabled(Globals.NativeGpiFile* aGpiFile)
        {
            GpiFileManagerEventHandler_t handler = GpiFileDisabled;
            if (handler != null)
            {
                handler(aGpiFile);
            }
        }
        #endregion
    }
}
