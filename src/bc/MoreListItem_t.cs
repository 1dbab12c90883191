namespace bc
{
    /// <summary>
    /// The last entry of an AutoComplete_t list that offers more results than the list shows. The
    /// list draws it like the other entries, with a separator line above it.
    /// </summary>
    internal class MoreListItem_t
    {
        public MoreListItem_t( string aText )
        {
            mText = aText;
        }

        public override string ToString()
        {
            return mText;
        }

        private readonly string mText;
    }
}
