/*
 * Holds an optional uint in native storage that the wrapper owns, with null meaning unknown. The
 * setter copies the number in, while the getter hands out the owned pointer itself, so that
 * pointer is only usable until MakeUnknown or Dispose frees it. Equals compares the held number
 * with another uint.
 */
namespace Native
{
    partial class ObjectWrapper
        : System.IDisposable
    {
        unsafe uint* mValue;

        public unsafe ObjectWrapper()
        {
            mValue = null;
        }

        private void ReleaseManagedResources()
        {
            MakeUnknown();
        }

        public ObjectWrapper op_Assign(ObjectWrapper rhs)
        {
            Assign(rhs);
            return this;
        }

        /// <summary>
        /// Overwrites existing storage when known, otherwise allocates. If allocation returns null,
        /// the value is dropped and the wrapper stays unknown.
        /// </summary>
        /// <summary>
        /// The held value; null when unknown.
        /// </summary>
        public unsafe uint* Value()
        {
            // Returns the owned pointer, not a copy, so writes through it change this wrapper, and
            // it must not be used after MakeUnknown or Dispose.
            return mValue;
        }

        public unsafe void Value(uint* aValue)
        {
            if (IsKnown())
            {
                *mValue = *aValue;
            }
            else
            {
                uint* lValue = (uint*)Module1.@new(sizeof(uint));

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

        unsafe void Assign(ObjectWrapper rhs)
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

        /// <summary>
        /// Compares the values pointed to, not the pointers, and reads rhs only when this wrapper
        /// is known. For example, a held 5 against *rhs of 5 gives true, while an unknown wrapper
        /// gives false without touching rhs.
        /// </summary>
        public unsafe bool Equals(uint* rhs)
        {
            bool lResult;

            if (IsKnown())
            {
                lResult = (*Value()) == (*rhs);
            }
            else
            {
                lResult = false;
            }

            return lResult;
        }
    }
}
