// Stands in for the native sonar engine's start of the playback of a track's sonar recording
// (beside EndPlayback in stubs/snr/Module1.SonarPlayback.cs). The recording format is the
// engine's and is not decoded here, so nothing plays: the playback keeps which track it was asked
// to play, and gives it back.

unsafe internal partial class Module1
{
    static gdb.TrackId_t* sSonarPlaybackTrack;

    internal static void StartPlayback(void* aPlayback, gdb.TrackId_t* aTrack)
    {
        sSonarPlaybackTrack = aTrack;
    }

    /// <summary>
    /// The track whose recording the playback was last asked to play (null before any).
    /// </summary>
    internal static gdb.TrackId_t* GetPlaybackTrack(void* aPlayback) => sSonarPlaybackTrack;
}
