namespace bp
{
    internal partial class VolumePrefixMatchPredicate_t
    {
        /// <summary>
        /// Matches the devices on the drive aDriveLetter: their volume prefix is the drive letter
        /// with its colon, e.g. "E:".
        /// </summary>
        public VolumePrefixMatchPredicate_t(char aDriveLetter)
        {
            mVolumePrefix = aDriveLetter.ToString() + ":";
        }
    }
}
