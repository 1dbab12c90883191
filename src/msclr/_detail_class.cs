namespace msclr
{
    /// <summary>
    /// The safe-bool texts of msclr: what a handle's conversion to string gives when it holds an
    /// object and when it holds none.
    /// </summary>
    internal static class _detail_class
    {
        public static readonly string _safe_true = "true";

        public static readonly string _safe_false = "false";
    }
}
