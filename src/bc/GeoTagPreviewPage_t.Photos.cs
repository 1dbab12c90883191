using System.Windows.Forms;

namespace bc
{
    /// <summary>
    /// The preview lists the photos the wizard matched, each checked when the tracks were there at
    /// its time (with the warning image when they were not).
    /// </summary>
    internal partial class GeoTagPreviewPage_t
    {
        public override void SetDefaultState()
        {
            mPhotoListView.Items.Clear();
            mPhotoListView.SmallImageList = mImageList;
            foreach (GeoTagDialog_t.PhotoMatch_t lMatch in mParentDialog.Matches)
            {
                ListViewItem lItem = new ListViewItem(lMatch.ToString());
                lItem.Tag = lMatch;
                lItem.Checked = lMatch.mMatched;
                lItem.ImageIndex = lMatch.mMatched ? -1 : 0;
                mPhotoListView.Items.Add(lItem);
            }
        }
    }
}
