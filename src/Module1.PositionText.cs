// Module1.PositionText.cs: the text of a position kept in a managed position tag, in the
// user's position format (the printed geocache page shows its waypoint's position so).

unsafe internal partial class Module1
{
    internal static string PositionText(bc.PositionTag_t aPosition)
    {
        geo.Position_t lPosition;
        return PositionText(aPosition[&lPosition]);
    }
}
