namespace at
{
    /// <summary>
    /// What the background load of a sonar recording's statistics hands back to the properties
    /// tab: the recording date and the duration, already formatted for display.
    /// </summary>
    internal class AsyncReturnVal_t
    {
        public AsyncReturnVal_t( string aDateCreatedStr, string aDurationStr )
        {
            mDateCreatedStr = aDateCreatedStr;
            mDurationStr = aDurationStr;
        }

        public string mDateCreatedStr;
        public string mDurationStr;
    }
}
