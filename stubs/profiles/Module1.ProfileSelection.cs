// Stands in for the profile engine's look-up of the map position at a distance along the
// profiled track or route (the profile selection asks its listeners, native objects these
// sources don't hold). No listener supplies a position here, so the selection's position keeps
// the value it had.

unsafe internal partial class Module1
{
    internal static void StoreSelectionPosition(bc.ProfileSelection_t* aSelection, double* aXValue, geo.Position_t* aPosition)
    {
    }
}
