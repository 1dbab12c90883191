using System.Windows.Forms;

namespace bc
{
    /// <summary>
    /// The results list the photos that were geotagged, and those that were not (the tracks were
    /// not there at their time, or they were not checked), with the warning image.
    /// </summary>
    internal partial class GeoTagResultsPage_t
    {
        public override void SetDefaultState()
        {
            mGeoTagResults.Items.Clear();
            mGeoTagResults.SmallImageList = mImageList;
            int lTagged = 0;
            foreach (GeoTagDialog_t.PhotoMatch_t lMatch in mParentDialog.Matches)
            {
                ListViewItem lItem = new ListViewItem(lMatch.ToString());
                lItem.ImageIndex = lMatch.mTagged ? -1 : 0;
                mGeoTagResults.Items.Add(lItem);
                lTagged += lMatch.mTagged ? 1 : 0;
            }
            mConfirmation.Text = string.Format(Module1.GetResManager2().GetString("{0} of {1} photos were geotagged."), lTagged, mParentDialog.Matches.Count);
        }
    }
}
