namespace bc
{
    /// <summary>
    /// The outcome of importing one file, kept in the first int of a native import file result
    /// (Module1.SetImportFileStatus). The value is the native one, so no member is named here.
    /// </summary>
    internal enum ImportFileStatus_t
    {
    }
}
