// Stands in for the geo settings engine's choices: the grids, datums and headings it knows by
// name, the one each setting holds and the switch to another. The grids and datums known are
// those the position stand-in computes by plain arithmetic (geo.Grids_t, geo.Datums_t: WGS 84
// and the user datum, whose shifts the user types); the grids and datums of the engine's tables
// are not here. The settings' grid is the position format (Module1.PositionFormat.cs); the
// user datum is kept here, and the datum's spheroid and shifts are set from it. The grid, the
// datum, the user grid, the Lon0 grid, the user datum and the heading are kept in the program's
// registry key (Software\HomePort\Position) and read back at the next start. The headings are
// true and magnetic with the user's variation (the engine's magnetic model is not here).

using System;
using System.Collections.Generic;
using Microsoft.Win32;

unsafe internal partial class Module1
{
    static string sSettingsHeading = string.Empty;
    static double sUserMagneticVariation;
    static geo.UserDatum_t* sUserDatum;

    const string PositionRegistryKey = "Software\\HomePort\\Position";
    const int UserGridOffset = 32, Lon0GridOffset = 240, GridBlockSize = 40;

    /// <summary>
    /// The grids in the order the lists show them, with their English names.
    /// </summary>
    static readonly KeyValuePair<geo.Grids_t, string>[] sGridNames =
    {
        new KeyValuePair<geo.Grids_t, string>(geo.Grids_t.eDegrees, "hddd.ddddd\u00B0"),
        new KeyValuePair<geo.Grids_t, string>(geo.Grids_t.eDegreesMinutes, "hddd\u00B0mm.mmm'"),
        new KeyValuePair<geo.Grids_t, string>(geo.Grids_t.eDegreesMinutesSeconds, "hddd\u00B0mm'ss.s\""),
        new KeyValuePair<geo.Grids_t, string>(geo.Grids_t.eUTM, "UTM"),
        new KeyValuePair<geo.Grids_t, string>(geo.Grids_t.eLon0Grid, "Lon0 Grid"),
        new KeyValuePair<geo.Grids_t, string>(geo.Grids_t.eLoranTD, "Loran TD"),
        new KeyValuePair<geo.Grids_t, string>(geo.Grids_t.eUserGrid, "User Grid"),
    };

    /// <summary>
    /// The grids by name, with their kind.
    /// </summary>
    internal static Dictionary<string, int> GetGridTypes()
    {
        Dictionary<string, int> lTypes = new Dictionary<string, int>();
        foreach (KeyValuePair<geo.Grids_t, string> lGrid in sGridNames)
        {
            lTypes[GetResManager2().GetString(lGrid.Value)] = (int)lGrid.Key;
        }
        return lTypes;
    }

    /// <summary>
    /// The datums by name, with their kind.
    /// </summary>
    internal static Dictionary<string, int> GetDatumTypes()
    {
        Dictionary<string, int> lTypes = new Dictionary<string, int>();
        lTypes[GetResManager2().GetString("WGS 84")] = (int)geo.Datums_t.eWGS84;
        lTypes[GetResManager2().GetString("User")] = (int)geo.Datums_t.eUserDatum;
        return lTypes;
    }

    internal static geo.Grids_t GetSettingsGridKind(geo.Settings_t* aSettings)
    {
        return (geo.Grids_t)PositionFormatOf(CurrentSettings());
    }

    internal static void SelectSettingsGrid(geo.Settings_t* aSettings, geo.Grids_t aGrid)
    {
        *CurrentSettings() = (int)aGrid;
        SaveGeoChoices(aSettings);
    }

    /// <summary>
    /// Switches the settings' datum to aDatum: its kind (GetDatumKind), the user-defined mark at
    /// +48, and its spheroid (semi-major and semi-minor axes at +8 and +16) and shifts (+24, +32,
    /// +40): WGS 84's, or those of the user datum, whose deltas are WGS 84's values less its own
    /// (the user datum's deltas of flatness, semi-major axis, x, y and z, in that order).
    /// </summary>
    internal static void SelectSettingsDatum(geo.Settings_t* aSettings, geo.Datums_t aDatum)
    {
        SetSettingsDatum(aSettings, aDatum);
        SaveGeoChoices(aSettings);
    }

    static void SetSettingsDatum(geo.Settings_t* aSettings, geo.Datums_t aDatum)
    {
        byte* lDatum = (byte*)GetSettingsDatum(aSettings);
        double* lUser = (double*)UserDatum();
        bool lIsUser = aDatum == geo.Datums_t.eUserDatum;
        *(int*)lDatum = (int)aDatum;
        *(double*)(lDatum + 8) = Wgs84SemiMajor - (lIsUser ? lUser[1] : 0.0);
        *(double*)(lDatum + 16) = *(double*)(lDatum + 8) * (1.0 - (Wgs84Flattening - (lIsUser ? lUser[0] : 0.0)));
        for (int i = 0; i < 3; i++)
        {
            *(double*)(lDatum + 24 + 8 * i) = lIsUser ? lUser[2 + i] : 0.0;
        }
        *(lDatum + 48) = (byte)(lIsUser ? 1 : 0);
    }

    static geo.UserDatum_t* UserDatum()
    {
        if (sUserDatum == null)
        {
            sUserDatum = (geo.UserDatum_t*)NewZeroedBlock((uint)sizeof(geo.UserDatum_t));
        }
        return sUserDatum;
    }

    /// <summary>
    /// A copy of the settings' user datum for editing (the caller owns it), when the settings'
    /// datum is the user datum; else null.
    /// </summary>
    internal static geo.UserDatum_t* CopySettingsUserDatum(geo.Settings_t* aSettings)
    {
        if (!IsDatumUserDefined(GetSettingsDatum(aSettings)))
        {
            return null;
        }
        geo.UserDatum_t* lCopy = (geo.UserDatum_t*)NewZeroedBlock((uint)sizeof(geo.UserDatum_t));
        Buffer.MemoryCopy(UserDatum(), lCopy, sizeof(geo.UserDatum_t), sizeof(geo.UserDatum_t));
        return lCopy;
    }

    /// <summary>
    /// Takes the values of aUserDatum as the user datum, which the settings' datum then is.
    /// </summary>
    internal static void SetSettingsUserDatum(geo.Settings_t* aSettings, geo.UserDatum_t* aUserDatum)
    {
        Buffer.MemoryCopy(aUserDatum, UserDatum(), sizeof(geo.UserDatum_t), sizeof(geo.UserDatum_t));
        SelectSettingsDatum(aSettings, geo.Datums_t.eUserDatum);
    }

    static void SaveGeoChoices(geo.Settings_t* aSettings)
    {
        using (RegistryKey lKey = Registry.CurrentUser.CreateSubKey(PositionRegistryKey))
        {
            lKey.SetValue("Grid", PositionFormatOf(CurrentSettings()), RegistryValueKind.DWord);
            lKey.SetValue("Datum", (int)GetDatumKind(GetSettingsDatum(aSettings)), RegistryValueKind.DWord);
            lKey.SetValue("UserGrid", BlockBytes((byte*)aSettings + UserGridOffset), RegistryValueKind.Binary);
            lKey.SetValue("Lon0Grid", BlockBytes((byte*)aSettings + Lon0GridOffset), RegistryValueKind.Binary);
            lKey.SetValue("UserDatum", BlockBytes((byte*)UserDatum()), RegistryValueKind.Binary);
            lKey.SetValue("Heading", sSettingsHeading, RegistryValueKind.String);
            lKey.SetValue("Variation", BitConverter.GetBytes(sUserMagneticVariation), RegistryValueKind.Binary);
        }
    }

    static byte[] BlockBytes(byte* aBlock)
    {
        byte[] lBytes = new byte[GridBlockSize];
        for (int i = 0; i < GridBlockSize; i++)
        {
            lBytes[i] = aBlock[i];
        }
        return lBytes;
    }

    static void ReadBlock(RegistryKey aKey, string aName, byte* aBlock)
    {
        if (aKey.GetValue(aName) is byte[] lBytes)
        {
            for (int i = 0; i < GridBlockSize && i < lBytes.Length; i++)
            {
                aBlock[i] = lBytes[i];
            }
        }
    }

    /// <summary>
    /// Reads back into new geo settings the choices kept before; a user grid never kept has the
    /// scale 1.
    /// </summary>
    internal static void LoadGeoChoices(geo.Settings_t* aSettings)
    {
        SetGridK0(GetUserGrid(aSettings), 1.0);
        using (RegistryKey lKey = Registry.CurrentUser.OpenSubKey(PositionRegistryKey))
        {
            if (lKey == null)
            {
                SetSettingsDatum(aSettings, geo.Datums_t.eWGS84);
                return;
            }
            if (lKey.GetValue("Grid") is int lGrid)
            {
                *CurrentSettings() = lGrid;
            }
            ReadBlock(lKey, "UserGrid", (byte*)aSettings + UserGridOffset);
            ReadBlock(lKey, "Lon0Grid", (byte*)aSettings + Lon0GridOffset);
            ReadBlock(lKey, "UserDatum", (byte*)UserDatum());
            sSettingsHeading = lKey.GetValue("Heading") as string ?? string.Empty;
            if (lKey.GetValue("Variation") is byte[] lVariation && lVariation.Length == 8)
            {
                sUserMagneticVariation = BitConverter.ToDouble(lVariation, 0);
            }
            SetSettingsDatum(aSettings, lKey.GetValue("Datum") is int lDatum ? (geo.Datums_t)lDatum : geo.Datums_t.eWGS84);
        }
    }

    const string TrueHeading = "True", UserHeading = "User Magnetic";

    /// <summary>
    /// The names of the headings: true, and magnetic with the user's variation (the engine's
    /// magnetic model and grid headings are not here).
    /// </summary>
    internal static string[] GetHeadingNames()
    {
        return new string[] { GetResManager2().GetString(TrueHeading), GetResManager2().GetString(UserHeading) };
    }

    internal static string GetSettingsHeadingName(geo.Settings_t* aSettings)
    {
        return sSettingsHeading.Length == 0 ? GetResManager2().GetString(TrueHeading) : sSettingsHeading;
    }

    /// <summary>
    /// Whether the heading of that name takes the user's magnetic variation: the user magnetic one.
    /// </summary>
    internal static bool HeadingTakesUserVariation(string aHeadingName)
    {
        return aHeadingName == GetResManager2().GetString(UserHeading);
    }

    internal static double GetUserMagneticVariation(geo.Settings_t* aSettings)
    {
        return sUserMagneticVariation;
    }

    internal static void SelectSettingsHeading(geo.Settings_t* aSettings, string aHeadingName, double aUserMagneticVariation)
    {
        sSettingsHeading = aHeadingName ?? string.Empty;
        sUserMagneticVariation = aUserMagneticVariation;
        SaveGeoChoices(aSettings);
    }
}
