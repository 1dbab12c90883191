using System;

namespace Native
{
    internal partial class SonarImageAnimatorWrapper : IDisposable
    {
        
        /// <summary>
        /// Set to all-ones in the static constructor. This value can never be a real object
        /// address, so it can stand apart from both null and any real pointer.
        /// </summary>
        private static unsafe void* mcFinalizedPtr;
        
        private unsafe bc.SonarImageAnimator_t* mPtr;
        
        
        static unsafe SonarImageAnimatorWrapper()
        {
            mcFinalizedPtr = ((void*)(-1));
        }
        
        public unsafe SonarImageAnimatorWrapper(bc.SonarImageAnimator_t* p)
        {
            mPtr = p;
        }
        
        public unsafe void Reset()
        {
            Reset(null);
        }
        
        /// <summary>
        /// True means a Dispose call, which releases the native object. False means the finalizer
        /// path, which takes the separate finalize route.
        /// </summary>
        protected virtual void Dispose(bool a)
        {
            if (a) {
                DisposeNative();
            }
            else {
                FinalizeNative();
            }
        }
        
        /// <summary>
        /// After native release, finalization is suppressed so the native object is not released a
        /// second time.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
        /// mark (mcFinalizedPtr) is never deleted.
        /// </summary>
        public unsafe void Reset(bc.SonarImageAnimator_t* aPtr)
        {
            bc.SonarImageAnimator_t* lOld = mPtr;
            mPtr = aPtr;
            if (lOld != aPtr && lOld != null && lOld != mcFinalizedPtr)
            {
                Module1.@delete(lOld);
            }
        }

        /// <summary>
        /// Explicit dispose: deletes the held object and leaves the handle empty.
        /// </summary>
        private unsafe void DisposeNative()
        {
            Reset((bc.SonarImageAnimator_t*)null);
        }

        /// <summary>
        /// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
        /// </summary>
        private unsafe void FinalizeNative()
        {
            Reset((bc.SonarImageAnimator_t*)mcFinalizedPtr);
        }

        /// <summary>
        /// The held pointer; null when the handle is empty.
        /// </summary>
        public unsafe bc.SonarImageAnimator_t* Get()
        {
            return mPtr;
        }

        /// <summary>
        /// The held pointer, for member access (operator->).
        /// </summary>
        public unsafe bc.SonarImageAnimator_t* op_MemberSelection()
        {
            return mPtr;
        }

        /// <summary>
        /// The held pointer of aHandle (operator*).
        /// </summary>
        public static unsafe bc.SonarImageAnimator_t* op_PointerDereference(SonarImageAnimatorWrapper aHandle)
        {
            return aHandle.mPtr;
        }
    }
}
