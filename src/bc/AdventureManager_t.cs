namespace bc
{
    /// <summary>
    /// The manager of the user's adventures: its Group is the parent of every adventure in the
    /// library tree. Adventures come from an online service that this program does not support
    /// (ApplicationFeatures_t.SupportDorlerenAdventures is false), so the group holds none.
    /// </summary>
    internal class AdventureManager_t : Native.Singleton_t<AdventureManager_t>
    {
        private AdventureManager_t()
        {
            mGroup = new GroupTag_t(Module1.GetResManager2().GetString("Adventures"));
        }

        public DisplayGroup_t Group
        {
            get { return mGroup; }
        }

        private readonly DisplayGroup_t mGroup;
    }
}
