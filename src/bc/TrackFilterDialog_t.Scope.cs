namespace bc
{
    /// <summary>
    /// What the filter dialog was closed with: the options it stored, and whether only the active
    /// track's selected points are filtered, or the whole track.
    /// </summary>
    internal partial class TrackFilterDialog_t
    {
        public TrackFilterOptions_t Options
        {
            get { return mOptions; }
        }

        public bool FiltersSelectedPoints
        {
            get { return mSelectedTrackPts.Checked; }
        }
    }
}
