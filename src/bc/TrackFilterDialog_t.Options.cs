using System;
using System.Windows.Forms;

namespace bc
{
    /// <summary>
    /// The filter dialog's options: the controls show the stored filter options (mOptions) and OK
    /// stores what the user chose.
    /// </summary>
    internal partial class TrackFilterDialog_t
    {
        public TrackFilterDialog_t()
        {
            InitializeComponent();

            mOptions = new TrackFilterOptions_t();
            mTime.Value = mOptions.TimeFilterThreshold;
            mDistance.Value = mOptions.DistanceFilterThreshold;
            mAutoPointsLevel.Value = Math.Max(mAutoPointsLevel.Minimum, Math.Min(mAutoPointsLevel.Maximum, mOptions.AutoFilterLevel));
            mSaveOriginal.Checked = mOptions.SaveOriginalTrack;

            // a selection of several points filters only those points; without one the whole track
            mSelectedTrackPts.Enabled = SelectionDifference() > 1;
            mEntireTrack.Checked = !mSelectedTrackPts.Enabled;
            mSelectedTrackPts.Checked = mSelectedTrackPts.Enabled;
            mDouglasFilterPoints.Maximum = DouglasFilterMax();
            mDouglasFilterPoints.Value = Math.Min(mDouglasFilterPoints.Maximum, mOptions.DouglasFilterPoints);

            // filter types in the order of the option buttons: time, distance, automatic, points
            RadioButton[] lTypes = { mTimeOption, mDistanceOption, mAutoOption, mDouglasFilterOption };
            lTypes[mOptions.FilterType >= 0 && mOptions.FilterType < lTypes.Length ? mOptions.FilterType : 0].Checked = true;
            mTime.Enabled = mTimeOption.Checked;
            mDistance.Enabled = mDistanceOption.Checked;
            mAutoPointsLevel.Enabled = mAutoOption.Checked;
            mDouglasFilterPoints.Enabled = mDouglasFilterOption.Checked;
        }

        /// <summary>
        /// Stores the chosen options and closes the dialog with OK.
        /// </summary>
        private void HandleOkClicked(object sender, EventArgs e)
        {
            mOptions.TimeFilterThreshold = mTime.Value;
            mOptions.DistanceFilterThreshold = mDistance.Value;
            mOptions.AutoFilterLevel = mAutoPointsLevel.Value;
            mOptions.DouglasFilterPoints = (int)mDouglasFilterPoints.Value;
            mOptions.FilterType = mTimeOption.Checked ? 0 : mDistanceOption.Checked ? 1 : mAutoOption.Checked ? 2 : 3;
            mOptions.SaveOriginalTrack = mSaveOriginal.Checked;
            mOptions.Save();

            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// The number of points in the active track's sub selection (0 when it has none).
        /// </summary>
        private unsafe int SelectionDifference()
        {
            ActiveData_t lActiveData = Module1.GetActiveDataInstance();
            gdb.Track_t* lTrack = Module1.FindTrack(lActiveData.ActiveTrackId());
            if (lTrack == null || !lActiveData.TrackHasSubSelection())
            {
                return 0;
            }

            int lBegin = -1, lEnd = -1;
            uint lCount = Module1.GetTrackFlags(lTrack);
            for (uint i = 0; i < lCount; ++i)
            {
                gdb.Trackpoint_t* lPoint = Module1.GetTrackPoint(lTrack, i);
                if (lPoint == lActiveData.TrackSubSelectionBegin()) lBegin = (int)i;
                if (lPoint == lActiveData.TrackSubSelectionEnd()) lEnd = (int)i;
            }
            // an end that is no point of the track is the end of the track
            if (lEnd < 0) lEnd = (int)lCount;
            return lBegin < 0 ? 0 : Math.Max(0, lEnd - lBegin);
        }
    }
}
