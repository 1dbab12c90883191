using System.Collections.Generic;

namespace bc
{
    /// <summary>
    /// The construction of the top results panel: the designer's controls, and under the list a
    /// header per search type (in the order of the toggle buttons), each holding that type's top
    /// results (ListForSearchType) and shown while its type is searched (FindView_t).
    /// </summary>
    internal partial class FindTopResultsPanel_t
    {
        public FindTopResultsPanel_t()
        {
            InitializeComponent();
            mHeaders = new Dictionary<SearchType_t, FindResultHeader_t>();
            SearchType_t[] lTypes =
            {
                SearchType_t.ePoint, SearchType_t.eAddress, SearchType_t.eAdventure,
                SearchType_t.eConnectActivity, SearchType_t.eGeocache, SearchType_t.eUserData,
                SearchType_t.eNamedTrail, SearchType_t.eYelp,
            };
            foreach (SearchType_t lType in lTypes)
            {
                FindResultHeader_t lHeader = new FindResultHeader_t(lType, GlobalFunctions.GetSearchTypeName(lType));
                lHeader.Visible = false;
                mHeaders.Add(lType, lHeader);
                mResultsList.AddListItem(lHeader);
            }
        }
    }
}
