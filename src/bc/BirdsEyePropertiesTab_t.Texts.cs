namespace bc
{
    internal partial class BirdsEyePropertiesTab_t
    {
        /// <summary>
        /// The size of the overlay's downloaded images on disk, in KB or MB.
        /// </summary>
        private unsafe string TotalSizeOfImages()
        {
            ulong lBytes = Module1.GetJnxOverlayImagesSize(mOverlay.Id);
            if (lBytes >= 1024UL * 1024UL)
            {
                return string.Format("{0:0.0} MB", lBytes / (1024.0 * 1024.0));
            }
            return string.Format("{0:0} KB", System.Math.Ceiling(lBytes / 1024.0));
        }

        /// <summary>
        /// The imagery provider's copyright notice stored with the overlay.
        /// </summary>
        private unsafe string CopyrightText()
        {
            return Module1.GetJnxOverlayCopyright(mOverlay.Id);
        }
    }
}
