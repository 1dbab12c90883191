// Stands in for the native map engine's photo stacks: the engine gathers the geotagged photo
// waypoints of the selected display group that overlap on the map at its current scale into
// stacks, draws one symbol a stack and numbers them (the stack id the balloon is opened with).
// No map is drawn here: the scale stand-in has no scale factor (0, as no scale was handled yet)
// and no photo lies on the map, so no stack is built and a stack id holds no photo.

using System.Collections.Generic;

unsafe internal partial class Module1
{
    /// <summary>
    /// The scale factor of the main map that the photo stacks were built for; the scale stand-in
    /// has none (0).
    /// </summary>
    internal static double GetPhotoStackScaleFactor()
    {
        return 0.0;
    }

    /// <summary>
    /// Rebuilds the photo stacks of aGroup (null: no group selected) for aScaleFactor; no photo
    /// lies on the map here, so no stack is built.
    /// </summary>
    internal static void UpdatePhotoWaypointStacks(bc.DisplayGroup_t aGroup, double aScaleFactor)
    {
    }

    /// <summary>
    /// The photo waypoints of aGroup in the stack aStackId: none, no stack being built here.
    /// </summary>
    internal static List<bc.WaypointTag_t> GetPhotoWaypointStack(bc.DisplayGroup_t aGroup, uint aStackId)
    {
        return new List<bc.WaypointTag_t>();
    }
}
