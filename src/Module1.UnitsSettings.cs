// Module1.UnitsSettings.cs: storing the user's units in the units settings (GetUnitsSettings):
// each quantity's option block is referred to by a pointer in Units_t (distance 104, elevation
// 108, depth 112, area 116, temperature 120, liquid volume 128), and the user's value is kept as
// the option's set value (SetUserOptionValue), which the Get…Units readers give back. The user's
// values are kept in the program's registry key (Software\HomePort\Units, one value a slot), so
// they come back at the next start (LoadUnitsOptions).

using Microsoft.Win32;

unsafe internal partial class Module1
{
    const string UnitsRegistryKey = "Software\\HomePort\\Units";

    static void SetUnitsOption(mat.Units_t* aUnits, int aSlot, int aValue)
    {
        SetUserOptionValue<int>((void*)*(uint*)((byte*)aUnits + aSlot), aValue);
        using (RegistryKey lKey = Registry.CurrentUser.CreateSubKey(UnitsRegistryKey))
        {
            lKey.SetValue(aSlot.ToString(), aValue, RegistryValueKind.DWord);
        }
    }

    /// <summary>
    /// Sets the units options the user chose before (kept in the registry) on new units settings.
    /// </summary>
    static void LoadUnitsOptions(mat.Units_t* aUnits)
    {
        using (RegistryKey lKey = Registry.CurrentUser.OpenSubKey(UnitsRegistryKey))
        {
            for (int lSlot = UnitsFirstOption; lKey != null && lSlot <= UnitsLastOption; lSlot += 4)
            {
                if (lKey.GetValue(lSlot.ToString()) is int lValue)
                {
                    SetUserOptionValue<int>((void*)*(uint*)((byte*)aUnits + lSlot), lValue);
                }
            }
        }
    }

    internal static void SetDistanceUnits(mat.Units_t* aUnits, mat.DistUnitsTypes_t aValue) => SetUnitsOption(aUnits, 104, (int)aValue);

    internal static void SetElevationUnits(mat.Units_t* aUnits, mat.ElevationUnits_t aValue) => SetUnitsOption(aUnits, 108, (int)aValue);

    internal static void SetDepthUnits(mat.Units_t* aUnits, mat.DepthUnits_t aValue) => SetUnitsOption(aUnits, 112, (int)aValue);

    internal static void SetAreaUnits(mat.Units_t* aUnits, mat.AreaUnits_t aValue) => SetUnitsOption(aUnits, 116, (int)aValue);

    internal static void SetTemperatureUnits(mat.Units_t* aUnits, mat.TemperatureUnits_t aValue) => SetUnitsOption(aUnits, 120, (int)aValue);

    internal static void SetLiquidVolumeUnits(mat.Units_t* aUnits, mat.LiquidVolumeUnits_t aValue) => SetUnitsOption(aUnits, 128, (int)aValue);
}
