using System;

namespace Native
{
    internal partial class JournalPageHandle : IDisposable
    {
        unsafe private static void* mcFinalizedPtr;
        unsafe private sql.JournalPage_t* mPtr;

        protected virtual void Dispose(bool aBoolean)
        {
            if (aBoolean)
            {
                Free();
            }
            else
            {
                FinalizeHandle();
            }
        }

        ~JournalPageHandle()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Marks a pointer value of -1 for finalized handles, distinct from null.
        /// </summary>
        unsafe static JournalPageHandle() { mcFinalizedPtr = (void*)-1; }

        unsafe public JournalPageHandle(Globals.NativeJournalSource* p) { mPtr = Module1.GetJournalPage(p); }
        /// <summary>
        /// Takes the pointer as given, unlike the journal-source constructor, which looks the page
        /// up.
        /// </summary>
        unsafe public JournalPageHandle(sql.JournalPage_t* p) { mPtr = p; }

        /// <summary>
        /// Assignment moves ownership: the source handle is emptied and this handle takes its
        /// pointer.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        unsafe public JournalPageHandle op_Assign(JournalPageHandle aPtr)
        {
            Reset(aPtr.Release());
            return this;
        }

        /// <summary>
        /// Hands the pointer to the caller and leaves this handle empty, so its later disposal does
        /// not touch that page.
        /// </summary>
        unsafe public sql.JournalPage_t* Release()
        {
            sql.JournalPage_t* returnValue;
            sql.JournalPage_t* t = mPtr;
            mPtr = null;
            returnValue = t;
            return returnValue;
        }

        /// <summary>
        /// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
        /// mark (mcFinalizedPtr) is never deleted.
        /// </summary>
        public unsafe void Reset(sql.JournalPage_t* aPtr)
        {
            sql.JournalPage_t* lOld = mPtr;
            mPtr = aPtr;
            if (lOld != aPtr && lOld != null && lOld != mcFinalizedPtr)
            {
                Module1.@delete(lOld);
            }
        }

        /// <summary>
        /// Explicit dispose: deletes the held object and leaves the handle empty.
        /// </summary>
        private unsafe void Free()
        {
            Reset((sql.JournalPage_t*)null);
        }

        /// <summary>
        /// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
        /// </summary>
        private unsafe void FinalizeHandle()
        {
            Reset((sql.JournalPage_t*)mcFinalizedPtr);
        }

        /// <summary>
        /// The held pointer; null when the handle is empty.
        /// </summary>
        public unsafe sql.JournalPage_t* Get()
        {
            return mPtr;
        }
    }
}
