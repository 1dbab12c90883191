namespace bc
{
    /// <summary>
    /// The dialogs' texts in the user's language, looked up by their English text.
    /// </summary>
    internal static class StringTable_t
    {
        public static string GetData(string aText)
        {
            return Module1.GetResourceManager().GetString(aText);
        }
    }
}
