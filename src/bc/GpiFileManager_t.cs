/*
 * Gives process-wide access to one native GPI file manager. Every member forwards to a Module1
 * function together with the mImpl pointer, so item lists, enabling, disabling, removal and events
 * all act on the same native object. Instance creates the object lazily, and disposing it frees
 * nothing.
 */
using System;
using bp;
using NativeStd;
using win;

namespace bc
{
    internal class GpiFileManager_t : IDisposable
    {
        #region Public members

        /// <summary>
        /// The list pointer comes straight from the implementation; this wrapper does not copy or
        /// free it.
        /// </summary>
        public unsafe GpiFileItemList* GpiFileItems() { return Module1.GetGpiFileItems(mImpl); }

        public unsafe UniqueGpiFileItemList* UniqueGpiFileItems() { return Module1.GetUniqueGpiFileItems(mImpl); }

        public unsafe void EnableGpiFile(NativeString* aGpiFileItemId)
        {
            Module1.EnableGpiFile(mImpl, aGpiFileItemId);
        }

        public unsafe void DisableGpiFile(NativeString* aGpiFileItemId)
        {
            Module1.DisableGpiFile(mImpl, aGpiFileItemId);
        }

        public unsafe void RemoveFiles(UniqueDeviceId_t* aKey)
        {
            Module1.RemoveGpiFiles(mImpl, aKey);
        }

        public unsafe GpiFileManagerEvents_t Events() { return Module1.GetGpiFileManagerEvents(mImpl); }

        #endregion

        #region Public accessors

        /// <summary>
        /// Uses double-checked locking. The outer test skips the lock once the instance exists, and
        /// the inner test stops two threads that both saw null from each creating one. Dispose does
        /// not clear mInstance, so a disposed instance is still returned.
        /// </summary>
        public static GpiFileManager_t Instance
        {
            get
            {
                if (mInstance == null)
                {
                    lock (mSyncLock)
                    {
                        if (mInstance == null)
                        {
                            mInstance = new GpiFileManager_t();
                        }
                    }
                }
                return mInstance;
            }
        }

        #endregion

        #region Private member functions

        private void Destruct()
        {
        }

        #endregion

        #region IDisposable Members

        protected virtual void Dispose(bool aIsManagedCodeDisposing)
        {
            if (aIsManagedCodeDisposing)
            {
                Destruct();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        #region Member variables
        /// <summary>
        /// Passed unchanged to each native call; no member of this class deletes it.
        /// </summary>
        private unsafe GpiFileManagerImpl_t* mImpl;
        #endregion

        #region Static member variables

        private static readonly object mSyncLock = new object();

        private static GpiFileManager_t mInstance = null;

        #endregion
    }
}
