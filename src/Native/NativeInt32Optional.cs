/*
 * Holds an optional int in native storage that each instance owns, with a null pointer meaning
 * unknown; values are copied in, never referenced. Value allocates on first use and overwrites
 * afterwards, MakeUnknown frees the storage and clears the pointer, op_Assign copies another
 * instance's state, and Dispose frees the storage through MakeUnknown.
 */
namespace Native
{
    class NativeInt32Optional
        : System.IDisposable
    {
        unsafe int* mValue;

        public unsafe NativeInt32Optional()
        {
            mValue = null;
        }

        private void ReleaseManagedResources()
        {
            MakeUnknown();
        }

        public NativeInt32Optional op_Assign(NativeInt32Optional rhs)
        {
            Assign(rhs);
            return this;
        }

        /// <summary>
        /// Copies *aValue, not the pointer, so the caller keeps ownership of its int. When unknown,
        /// new storage of sizeof(int) is allocated; if that returns null, the instance stays
        /// unknown and the value is dropped.
        /// </summary>
        public unsafe void Value(int* aValue)
        {
            if (IsKnown())
            {
                *mValue = *aValue;
            }
            else
            {
                int* lValue = (int*)Module1.@new(sizeof(int));

                if (lValue != null)
                {
                    *lValue = *aValue;
                    mValue = lValue;
                }
                else
                {
                    mValue = null;
                }
            }
        }

        public unsafe bool IsKnown()
        {
            bool lIsKnown = mValue != null;
            return lIsKnown;
        }

        public unsafe void MakeUnknown()
        {
            Module1.delete((void*)mValue);
            mValue = null;
        }

        unsafe void Assign(NativeInt32Optional rhs)
        {
            if (this != rhs)
            {
                if (rhs.IsKnown())
                {
                    Value(rhs.mValue);
                }
                else
                {
                    MakeUnknown();
                }
            }
        }

        protected virtual void Dispose(bool aDisposing)
        {
            if (aDisposing)
            {
                ReleaseManagedResources();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }
}
