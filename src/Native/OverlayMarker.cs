namespace Native
{
    /// <summary>
    /// A tool overlay paired with the marker shown on it. The marker (Second) is itself a pair:
    /// the drawn overlay object first, then what goes with it; it is null while nothing is shown.
    /// </summary>
    internal sealed class OverlayMarker
    {
        public OverlayMarker(ToolOverlayIntf_t aFirst, Pair aSecond)
        {
            First = aFirst;
            Second = aSecond;
        }

        public ToolOverlayIntf_t First { get; set; }

        public Pair Second { get; set; }

        /// <summary>
        /// The marker shown on an overlay: the drawn object and what goes with it.
        /// </summary>
        internal sealed class Pair
        {
            public Pair(object aFirst, object aSecond)
            {
                First = aFirst;
                Second = aSecond;
            }

            public object First { get; set; }

            public object Second { get; set; }
        }
    }
}
