namespace af
{
	using System;
    using mat;

    /// <summary>
    /// Designed for use in UI layer lists
    /// </summary>
    internal class DepthTag_t
    {
        /// <summary>
        /// Pairs a depth unit with its display name; list controls show the ToString text, so users
        /// see mName while Type carries the value.
        /// </summary>
        private DepthUnits_t mType;
        /// <summary>
        /// Parallel data member to mType
        /// </summary>
        private string mName;

        /// <summary>
        /// Provides access to itself
        /// </summary>
        public object Self
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// The type being shown by the UI
        /// </summary>
        public DepthUnits_t Type
        {
            get
            {
                return mType;
            }
        }

        /// <summary>
        /// To Provide an user friendly name for the type
        /// </summary>
        public override string ToString()
        {
            return mName;
        }
    }
}
