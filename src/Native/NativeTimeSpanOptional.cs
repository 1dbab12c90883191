/*
 * Holds an optional Globals.TimeSpan_t in native storage owned by the instance, unknown while the
 * pointer is null. The copy, clear and assign rules match NativeInt32Optional, and Dispose
 * releases the storage through MakeUnknown.
 */
namespace Native
{
    partial class NativeTimeSpanOptional
        : System.IDisposable
    {
        unsafe Globals.TimeSpan_t* mValue;

        public unsafe NativeTimeSpanOptional()
        {
            mValue = null;
        }

        private void ReleaseManagedResources()
        {
            MakeUnknown();
        }

        public NativeTimeSpanOptional op_Assign(NativeTimeSpanOptional rhs)
        {
            Assign(rhs);
            return this;
        }

        public unsafe bool IsKnown()
        {
            bool lIsKnown = mValue != null;
            return lIsKnown;
        }

        /// <summary>
        /// Copies *aValue in: in place when known, otherwise into new storage that this instance
        /// owns, as NativeInt32Optional does.
        /// </summary>
        public unsafe void Value(Globals.TimeSpan_t* aValue)
        {
            if (IsKnown())
            {
                *mValue = *aValue;
            }
            else
            {
                Globals.TimeSpan_t* lValue = (Globals.TimeSpan_t*)Module1.@new((uint)sizeof(Globals.TimeSpan_t));
                if (lValue != null)
                {
                    *lValue = *aValue;
                }
                // Assigned in both cases: when the allocation returns null, mValue stays null and
                // IsKnown keeps reporting false.
                mValue = lValue;
            }
        }

        /// <summary>
        /// Frees the owned storage and nulls the pointer, so a later Value call allocates fresh
        /// storage instead of writing into the freed block.
        /// </summary>
        public unsafe void MakeUnknown()
        {
            Module1.delete((void*)mValue);
            mValue = null;
        }

        /// <summary>
        /// Copies rhs's value, not its pointer, so each instance only ever frees its own storage;
        /// an unknown rhs clears this one. Assigning an instance to itself changes nothing.
        /// </summary>
        unsafe void Assign(NativeTimeSpanOptional rhs)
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
