namespace geo
{
    /// <summary>
    /// The datums the settings choose from; the kind is the int at the start of a Datum_t
    /// (GetDatumKind). WGS 84 is 0, the zeroed settings' datum.
    /// </summary>
    internal enum Datums_t
    {
        eWGS84 = 0,
        eUserDatum = 1,
    }
}
