namespace Native
{
    /// <summary>
    /// A view that can show markers and the marker shown on it: First is the view's overlay
    /// control, Second the world overlay placed on it (null until a position is first shown).
    /// </summary>
    internal class MarkerPair
    {
        public MarkerPair( ToolOverlayIntf_t aFirst, WorldOverlayIntf_t aSecond )
        {
            mFirst = aFirst;
            mSecond = aSecond;
        }

        public ToolOverlayIntf_t First
        {
            get { return mFirst; }
        }

        public WorldOverlayIntf_t Second
        {
            get { return mSecond; }
            set { mSecond = value; }
        }

        private readonly ToolOverlayIntf_t mFirst;
        private WorldOverlayIntf_t mSecond;
    }
}
