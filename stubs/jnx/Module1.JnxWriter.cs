// Stands in for the native JNX map file writer (map products), whose code these sources don't
// hold: the stand-in writer opened no file, so destroying it releases nothing.

unsafe internal partial class Module1
{
    internal static void DestructFileWriter(jnx.FileWriter_t* aWriter)
    {
    }
}
