// Stands in for the native map engine's detail level (how many map features the display draws at
// a scale). The engine is not in these sources: the level the program sets is kept and given back,
// and nothing is drawn differently.

unsafe internal partial class Module1
{
    static int sMapDetailLevel;

    internal static void SetMapDetailLevel(int aLevel)
    {
        sMapDetailLevel = aLevel;
    }

    internal static int GetMapDetailLevel()
    {
        return sMapDetailLevel;
    }
}
