// Stands in for the OpenCaching web service that publishes a new geocache. No web service is
// reached from here: every request is answered as failed.

unsafe internal partial class Module1
{
    internal static void RequestOpenCacheCreation(bc.WaypointTag_t aWaypoint, string aCode, string aName, string aType, string aTaskDifficulty,
        string aTerrainDifficulty, string aSize, string aDescription, string aHint, string aTags, bc.OpenCachingCreateControllerEvents_t aEvents)
    {
        aEvents.OnCacheCreationFailure();
    }
}
