using System.Collections.Generic;
using System.Windows.Forms;
using Native;

namespace bc
{
    /// <summary>
    /// What a drag out of a find result list carries: the results of all rows selected when the
    /// drag began, in list order.
    /// </summary>
    internal class FindResultsDragDropData_t
    {
        public FindResultsDragDropData_t( ListView.SelectedListViewItemCollection aItems )
        {
            mFindResults = new List<FindResult_t>();
            foreach ( ListViewItem lItem in aItems )
            {
                FindResult_t lResult = lItem.Tag as FindResult_t;
                if ( lResult != null )
                {
                    mFindResults.Add( lResult );
                }
            }
        }

        public List<FindResult_t> FindResults
        {
            get { return mFindResults; }
        }

        private readonly List<FindResult_t> mFindResults;
    }
}
