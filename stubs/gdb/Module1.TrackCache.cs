// Stands in for the geographic database engine's track storage (the loaded trackpoint blocks a
// track can hand back to the engine's cache), which these sources don't hold.

unsafe internal partial class Module1
{
    /// <summary>
    /// Hands a track's loaded points back to the engine's cache. The stand-in keeps no cache: the
    /// points stay with the track.
    /// </summary>
    internal static void ReleaseTrack(Database.Track_t* aTrack)
    {
    }
}
