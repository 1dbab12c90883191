// Stands in for the geographic database engine's import of a user data file (the exchange and
// device file formats: waypoints, routes, tracks, overlays) into a list or folder of the library.
// The file formats are the engine's and are not read here: no file is imported.

unsafe internal partial class Module1
{
    /// <summary>
    /// Reads the file's data into aTarget; false when the file could not be imported (always
    /// here).
    /// </summary>
    internal static bool ImportUserDataFile(string aPath, bc.DisplayGroup_t aTarget) => false;
}
