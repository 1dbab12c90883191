namespace geo
{
    /// <summary>
    /// The position grids (formats) the settings choose from (geo settings, and the local grid
    /// of the options, ApplicationOptions_t.LocalGridId, 25 by default). Degrees and minutes is
    /// 0, the zeroed settings' grid.
    /// </summary>
    internal enum Grids_t
    {
        eDegreesMinutes = 0,
        eDegrees = 1,
        eDegreesMinutesSeconds = 2,
        eUserGrid = 3,
        eLon0Grid = 4,
        eLoranTD = 5,
        eUTM = 25,
    }
}
