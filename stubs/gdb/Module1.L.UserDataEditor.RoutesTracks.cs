// Stands in for the native user data editor's route and track commands (see
// Module1.L.UserDataEditor.cs): the database stand-in stores no routes or tracks here, so each
// command changes nothing.

unsafe internal partial class Module1
{
    internal static void UserDataEditor_InvertTrack()
    {
    }

    internal static void UserDataEditor_FilterSelectedTrack()
    {
    }

    internal static void UserDataEditor_SetTrackToMapElevation()
    {
    }

    internal static void UserDataEditor_JoinTracks(boost.multi_index.ContainerB* aTracks)
    {
    }

    internal static void UserDataEditor_CreateTrackFromRoute()
    {
    }

    internal static void UserDataEditor_InvertRoute()
    {
    }

    internal static void UserDataEditor_RecalculateRoutes()
    {
    }

    internal static void UserDataEditor_JoinRoutes(boost.multi_index.ContainerC* aRoutes)
    {
    }

    internal static void UserDataEditor_CreateDirectRoute()
    {
    }

    internal static void UserDataEditor_CreateRouteUsingSelectedWaypoint()
    {
    }

    internal static void UserDataEditor_CreateRouteFromNamedTrail(bc.TrailResult_t aTrail)
    {
    }
}
