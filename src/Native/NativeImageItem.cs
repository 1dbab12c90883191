using System;

namespace Native
{
    /// <summary>
    /// Holds a reference-counted native image item (the symbol of a find result). Each holder
    /// owns one reference on a non-null item: a copy takes its own, Set and Dispose drop it.
    /// </summary>
    internal unsafe sealed class NativeImageItem : IDisposable
    {
        void* mPtr;

        public NativeImageItem(void* aPtr)
        {
            mPtr = aPtr;
            Init();
        }

        public NativeImageItem(NativeImageItem aOther)
        {
            mPtr = aOther.mPtr;
            Init();
        }

        /// <summary>
        /// Returns the item without adding a reference or giving up ownership.
        /// </summary>
        public void* Get()
        {
            return mPtr;
        }

        /// <summary>
        /// Holds aPtr (a 32-bit pointer value; 0 empties the holder) instead of the current item.
        /// Setting the item already held does nothing.
        /// </summary>
        public void Set(int aPtr)
        {
            void* lNew = (void*)aPtr;
            if (lNew == mPtr)
            {
                return;
            }
            void* lOld = mPtr;
            mPtr = lNew;
            Init();
            if (lOld != null)
            {
                Module1.ReleaseReference(lOld);
            }
        }

        public static void* op_PointerDereference(NativeImageItem aItem)
        {
            return aItem.mPtr;
        }

        void Init()
        {
            if (mPtr != null)
            {
                Module1.AddReference(mPtr);
            }
        }

        public void Dispose()
        {
            Set(0);
        }
    }
}
