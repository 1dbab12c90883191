/*
 * Collects the criteria of an adventure search: an author plus optional lower and upper bounds for
 * length, duration and difficulty, a search offset and a minimum rating. Each optional criterion
 * is a wrapper created once in the constructor and kept for the filter's lifetime. The setters
 * copy another wrapper's state into the kept wrapper instead of replacing it. Dispose frees each
 * wrapper's native storage.
 */
namespace bc
{
    using Native;

    partial class AdventureFindFilter_t 
        : FindFilter_t,
        System.IDisposable
    {
        private string mAuthor;

        /// <summary>
        /// Readonly because the setters assign into these instances through op_Assign, so a wrapper
        /// obtained from a getter sees later changes made through the setter.
        /// </summary>
        private readonly ObjectWrapper mLengthLow;
        private readonly ObjectWrapper mLengthHigh;
        private readonly NativeTimeSpanOptional mDurationLow;
        private readonly NativeTimeSpanOptional mDurationHigh;
        private readonly NativeTimeSpanOptional mSearchOffset;
        private readonly NativeInt32Optional mMinRating;
        private readonly ObjectWrapper mDifficultyLow;
        private readonly ObjectWrapper mDifficultyHigh;

        /// <summary>
        /// An adventure search by this author, with every other bound unset.
        /// </summary>
        public AdventureFindFilter_t(string aAuthor)
            : base(SearchType_t.eAdventure)
        {
            // The author is stored as given, and null is not rejected here.
            mAuthor = aAuthor;
            mLengthLow = new ObjectWrapper();
            mLengthHigh = new ObjectWrapper();
            mDurationLow = new NativeTimeSpanOptional();
            mDurationHigh = new NativeTimeSpanOptional();
            mSearchOffset = new NativeTimeSpanOptional();
            // Every criterion starts unknown, so a new filter restricts only by author.
            mMinRating = new NativeInt32Optional();
            mDifficultyLow = new ObjectWrapper();
            mDifficultyHigh = new ObjectWrapper();
        }

        public string Author
        {
            get { return mAuthor; }
            set { mAuthor = value; }
        }

        public ObjectWrapper LengthLow
        {
            get { return mLengthLow; }
            // Copies value's state into the owned wrapper, so the caller keeps its own wrapper and
            // must still dispose it. Passing in the wrapper returned by the getter changes
            // nothing.
            set { mLengthLow.op_Assign(value); }
        }

        public ObjectWrapper LengthHigh
        {
            get { return mLengthHigh; }
            set { mLengthHigh.op_Assign(value); }
        }

        public NativeTimeSpanOptional DurationLow
        {
            get { return mDurationLow; }
            set { mDurationLow.op_Assign(value); }
        }

        public NativeTimeSpanOptional DurationHigh
        {
            get { return mDurationHigh; }
            set { mDurationHigh.op_Assign(value); }
        }

        public NativeTimeSpanOptional SearchOffset
        {
            get { return mSearchOffset; }
            set { mSearchOffset.op_Assign(value); }
        }

        public NativeInt32Optional MinRating
        {
            get { return mMinRating; }
            set { mMinRating.op_Assign(value); }
        }

        public ObjectWrapper DifficultyLow
        {
            get { return mDifficultyLow; }
            set { mDifficultyLow.op_Assign(value); }
        }

        public ObjectWrapper DifficultyHigh
        {
            get { return mDifficultyHigh; }
            set { mDifficultyHigh.op_Assign(value); }
        }

        /// <summary>
        /// Empty: the wrappers are released by Dispose itself after this returns.
        /// </summary>
        public void ReleaseManagedResources()
        {
        }

        /// <summary>
        /// Runs ReleaseManagedResources, then disposes the wrappers in the reverse of their
        /// construction order. Each Dispose sits in the finally block of the one before it, so an
        /// exception from one still lets all the remaining wrappers free their storage.
        /// </summary>
        protected virtual void Dispose(bool aDisposing)
        {
            if (aDisposing)
            {
                try
                {
                    ReleaseManagedResources();
                }
                finally
                {
                    try
                    {
                        this.mDifficultyHigh.Dispose();
                    }
                    finally
                    {
                        try
                        {
                            this.mDifficultyLow.Dispose();
                        }
                        finally
                        {
                            try
                            {
                                this.mMinRating.Dispose();
                            }
                            finally
                            {
                                try
                                {
                                    this.mSearchOffset.Dispose();
                                }
                                finally
                                {
                                    try
                                    {
                                        this.mDurationHigh.Dispose();
                                    }
                                    finally
                                    {
                                        try
                                        {
                                            this.mDurationLow.Dispose();
                                        }
                                        finally
                                        {
                                            try
                                            {
                                                this.mLengthHigh.Dispose();
                                            }
                                            finally
                                            {
                                                this.mLengthLow.Dispose();
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Calling this twice runs each wrapper's MakeUnknown again, on a pointer it has already
        /// set to null.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }
}
