// Stands in for the native document writers (the exporters that write a database to a GPX or
// GDB document stream), which these sources don't hold.

unsafe internal partial class Module1
{
    /// <summary>
    /// Writes a database's contents to a document output stream. The writer is not here, so
    /// nothing is written and the stream is handed back as it came.
    /// </summary>
    internal static doc.Output_t* WriteDatabaseOutput(gdb.Database_t* aDatabase, doc.Output_t* aStream)
    {
        return aStream;
    }
}
