namespace bc
{
    /// <summary>
    /// Limits of the values the settings dialogs accept.
    /// </summary>
    internal static class Configuration_t
    {
        /// <summary>
        /// Inclusive range of a Loran time difference offset, in microseconds.
        /// </summary>
        public const double LoranOffsetMin = -99.9;
        public const double LoranOffsetMax = 99.9;
    }
}
