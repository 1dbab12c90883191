namespace bc
{
    /// <summary>
    /// Owns the library group under which the user's cloud storage folders are listed. One
    /// shared instance, Instance (Module1.GetCloudStorageManagerInstance).
    /// </summary>
    internal class CloudStorageManager_t
    {
        private CloudStorageManager_t()
        {
            mGroup = new GroupTag_t( Module1.GetResManager2().GetString( "Cloud Storage" ) );
        }

        public static CloudStorageManager_t Instance
        {
            get
            {
                lock ( mLock )
                {
                    if ( mInstance == null )
                    {
                        mInstance = new CloudStorageManager_t();
                    }
                    return mInstance;
                }
            }
        }

        public DisplayGroup_t Group
        {
            get { return mGroup; }
        }

        private readonly DisplayGroup_t mGroup;

        private static CloudStorageManager_t mInstance;
        private static readonly object mLock = new object();
    }
}
