/*
 * Holds the four colors used for a geocache's size, terrain, difficulty and awesomeness, fixed by
 * the constructor in public fields that callers may still change.
 */
using System.Drawing;

namespace bc
{
    internal class GeoCacheColors_t
    {
        public Color mSizeColor;
        public Color mTerrainColor;
        public Color mDifficultyColor;
        public Color mAwsomenessColor;

        #region Constructors

        public GeoCacheColors_t()
        {
            mSizeColor = Color.FromArgb(127, 127, 56);
            mTerrainColor = Color.FromArgb(221, 162, 76);
            mDifficultyColor = Color.FromArgb(29, 67, 129);
            mAwsomenessColor = Color.FromArgb(225, 123, 48);
        }

        #endregion Constructors
    }
}
