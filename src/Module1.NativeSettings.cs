// Module1.NativeSettings.cs: the program's native settings blocks (the geographic settings and the
// units) and the names of units as the screens show them.

using System;
using System.Collections.Generic;
using System.Text;

unsafe internal partial class Module1
{
    static geo.Settings_t* sGeoSettings;
    static mat.Units_t* sUnitsSettings;

    /// <summary>
    /// The geographic settings (datum, grid, position format), at their zero values until set.
    /// </summary>
    internal static geo.Settings_t* GetSettings()
    {
        if (sGeoSettings == null)
        {
            sGeoSettings = (geo.Settings_t*)NewZeroedBlock((uint)Math.Max(sizeof(geo.Settings_t), 400));
            LoadGeoChoices(sGeoSettings);
        }
        return sGeoSettings;
    }

    // A units option: the pointer to the user's value at offset 96 (null while unset), the
    // default value at 100 (104 for an 8-byte value); see OptionValue.
    const uint UnitsOptionSize = 112;
    const int UnitsFirstOption = 104, UnitsLastOption = 140;

    /// <summary>
    /// The units the user measures in. Units_t refers to one option per quantity through the
    /// pointers at offsets 104 to 140 (distance 104, elevation 108, depth 112, area 116,
    /// temperature 120, liquid volume 128, pressure 136); each option starts unset, at its zero
    /// default, until the user's choice is stored or one kept from before is read back.
    /// </summary>
    internal static mat.Units_t* GetUnitsSettings()
    {
        if (sUnitsSettings == null)
        {
            byte* lUnits = (byte*)NewZeroedBlock((uint)Math.Max(sizeof(mat.Units_t), UnitsLastOption + 4));
            for (int lSlot = UnitsFirstOption; lSlot <= UnitsLastOption; lSlot += 4)
            {
                *(uint*)(lUnits + lSlot) = (uint)NewZeroedBlock(UnitsOptionSize);
            }
            sUnitsSettings = (mat.Units_t*)lUnits;
            LoadUnitsOptions(sUnitsSettings);
        }
        return sUnitsSettings;
    }

    /// <summary>
    /// Speeds are shown per hour of the distance unit.
    /// </summary>
    internal static mat.DistUnitsTypes_t GetSpeedUnit(mat.Units_t* aUnits) => GetDistanceUnits(aUnits);

    /// <summary>
    /// The words of a unit's enum member: "eNauticalMiles" reads "Nautical Miles".
    /// </summary>
    static string UnitWords(string aMember)
    {
        string lName = aMember.Length > 1 && aMember[0] == 'e' && char.IsUpper(aMember[1]) ? aMember.Substring(1) : aMember;
        StringBuilder lWords = new StringBuilder();
        for (int i = 0; i < lName.Length; i++)
        {
            if (i > 0 && char.IsUpper(lName[i]) && !char.IsUpper(lName[i - 1]))
            {
                lWords.Append(' ');
            }
            lWords.Append(lName[i] == '_' ? ' ' : lName[i]);
        }
        return lWords.ToString();
    }

    /// <summary>
    /// The localized name of a unit, looked up by its English words.
    /// </summary>
    internal static string GetUnitName<TUnit>(TUnit aUnit) where TUnit : struct, Enum
    {
        return GetResManager2().GetString(UnitWords(aUnit.ToString()));
    }

    static readonly Dictionary<string, string> UnitAbbreviations = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
    {
        { "Feet", "ft" }, { "Foot", "ft" }, { "Meters", "m" }, { "Meter", "m" }, { "Kilometers", "km" },
        { "Miles", "mi" }, { "Statute Miles", "mi" }, { "Nautical Miles", "nm" }, { "Yards", "yd" },
        { "Fathoms", "fa" }, { "Fahrenheit", "°F" }, { "Celsius", "°C" }, { "Gallons", "gal" },
        { "Liters", "L" }, { "Imperial Gallons", "gal" },
    };

    /// <summary>
    /// The abbreviation of a unit ("ft" for feet); a unit without a usual abbreviation is named
    /// in full.
    /// </summary>
    internal static string GetUnitsAbbreviation<TUnit>(TUnit aUnit) where TUnit : struct, Enum
    {
        string lWords = UnitWords(aUnit.ToString());
        string lAbbreviation;
        return GetResManager2().GetString(UnitAbbreviations.TryGetValue(lWords, out lAbbreviation) ? lAbbreviation : lWords);
    }
}
