namespace map
{
    /// <summary>
    /// How a map display turns the map: NORTH_UP keeps north at the top of the view.
    /// </summary>
    internal enum Orientation_t
    {
        NORTH_UP = 0,
    }
}
