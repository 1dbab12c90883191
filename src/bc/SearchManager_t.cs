using Native;

namespace bc
{
    /// <summary>
    /// Owns the display group under which the saved searches are listed in the library. One
    /// instance, through Singleton_t (Module1.GetSearchManager).
    /// </summary>
    internal class SearchManager_t : Singleton_t<SearchManager_t>
    {
        private SearchManager_t()
        {
            mGroup = new GroupTag_t( Module1.GetResManager2().GetString( "Saved Searches" ) );
        }

        public DisplayGroup_t Group
        {
            get { return mGroup; }
        }

        private readonly DisplayGroup_t mGroup;
    }
}
