using Native;

namespace bc
{
    /// <summary>
    /// One log entry of a geocache as the geocache pages and printouts show it: the log type
    /// ("Found it", "Didn't find it", …), who wrote it, when, and the text. The icon is the image
    /// that the resources hold under the log type's name.
    /// </summary>
    internal class Log_t
    {
        public Log_t( string aType, string aFinderNames, string aDate, string aLogText )
        {
            mType = aType ?? string.Empty;
            mFinderNames = aFinderNames ?? string.Empty;
            mDate = aDate ?? string.Empty;
            mLogText = aLogText ?? string.Empty;
        }

        public string Type
        {
            get { return mType; }
        }

        public string FinderNames
        {
            get { return mFinderNames; }
        }

        public string Date
        {
            get { return mDate; }
        }

        public string LogText
        {
            get { return mLogText; }
        }

        /// <summary>
        /// A new holder on every read; the caller disposes it or takes the image with Release.
        /// </summary>
        public ImageHolder Icon
        {
            get { return new ImageHolder( Module1.GetResManager2().Image( mType ) ); }
        }

        private readonly string mType;
        private readonly string mFinderNames;
        private readonly string mDate;
        private readonly string mLogText;
    }
}
