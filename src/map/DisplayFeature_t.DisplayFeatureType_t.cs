namespace map
{
    internal partial struct DisplayFeature_t
    {
        /// <summary>
        /// The kind of a native display feature. Callers keep it as the native number (Types_t
        /// stores it as an int), so the values are those of the native enumeration and no member
        /// is named here.
        /// </summary>
        internal enum DisplayFeatureType_t
        {
        }
    }
}
