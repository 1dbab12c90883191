// Module1.TU.UnitsSettings.cs: storing the user's units in the units settings (GetUnitsSettings):
// each quantity's option block is referred to by a pointer in Units_t (distance 104, elevation
// 108, depth 112, area 116, temperature 120, liquid volume 128), and the user's value is kept as
// the option's set value (SetUserOptionValue), which the Get…Units readers give back.

unsafe internal partial class Module1
{
    static void SetUnitsOption(mat.Units_t* aUnits, int aSlot, int aValue)
    {
        SetUserOptionValue<int>((void*)*(uint*)((byte*)aUnits + aSlot), aValue);
    }

    internal static void SetDistanceUnits(mat.Units_t* aUnits, mat.DistUnitsTypes_t aValue) => SetUnitsOption(aUnits, 104, (int)aValue);

    internal static void SetElevationUnits(mat.Units_t* aUnits, mat.ElevationUnits_t aValue) => SetUnitsOption(aUnits, 108, (int)aValue);

    internal static void SetDepthUnits(mat.Units_t* aUnits, mat.DepthUnits_t aValue) => SetUnitsOption(aUnits, 112, (int)aValue);

    internal static void SetAreaUnits(mat.Units_t* aUnits, mat.AreaUnits_t aValue) => SetUnitsOption(aUnits, 116, (int)aValue);

    internal static void SetTemperatureUnits(mat.Units_t* aUnits, mat.TemperatureUnits_t aValue) => SetUnitsOption(aUnits, 120, (int)aValue);

    internal static void SetLiquidVolumeUnits(mat.Units_t* aUnits, mat.LiquidVolumeUnits_t aValue) => SetUnitsOption(aUnits, 128, (int)aValue);
}
