namespace l
{
    /// <summary>
    /// An entry of the sonar view type list: the name shown and the display type it selects.
    /// </summary>
    internal class SonarDisplaySelectionItem_t
    {
        public SonarDisplaySelectionItem_t( string aName, snr.SonarDisplayType_t aDisplayType )
        {
            mName = aName;
            mDisplayType = aDisplayType;
        }

        public snr.SonarDisplayType_t GetDisplayType()
        {
            return mDisplayType;
        }

        public override string ToString()
        {
            return mName;
        }

        private readonly string mName;
        private readonly snr.SonarDisplayType_t mDisplayType;
    }
}
