namespace std
{
    /// <summary>
    /// Helpers on the native standard types that the managed groups use.
    /// </summary>
    internal static class Std
    {
        /// <summary>
        /// Two ids are equal when their 32-bit values are (bc.Id_t is that one slot); null equals
        /// only null.
        /// </summary>
        public static unsafe bool IdEquals(bc.Id_t* aLeft, bc.Id_t* aRight)
        {
            if (aLeft == null || aRight == null)
            {
                return aLeft == aRight;
            }
            return *(uint*)aLeft == *(uint*)aRight;
        }
    }
}
