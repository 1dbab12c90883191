using System.IO;

/// <summary>
/// The application's data paths as native wide strings.
/// </summary>
internal static unsafe class Apd
{
    private static NativeStd.NativeString* sTemporaryPath;

    /// <summary>
    /// The user's temporary folder, ending in a path separator; one native string kept for the
    /// life of the program.
    /// </summary>
    public static bk.WString_t* TemporaryPath()
    {
        return (bk.WString_t*)Module1.NewManagedNativeString(ref sTemporaryPath, Path.GetTempPath());
    }
}
