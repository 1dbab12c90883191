// Stands in for the geo settings engine's choices: the grids, datums and headings it knows by
// name, the one each setting holds and the switch to another (which fills the grid or datum
// from the engine's tables and recomputes). The engine and its tables are not in these sources:
// the grids and datums are what geo.Grids_t / geo.Datums_t hold (nothing), no heading is known,
// and a choice is only kept and given back. The user datum is the engine's: there is none to
// edit.

using System;
using System.Collections.Generic;

unsafe internal partial class Module1
{
    static geo.Grids_t sSettingsGrid;
    static string sSettingsHeading = string.Empty;
    static double sUserMagneticVariation;

    /// <summary>
    /// The grids by name, with their kind.
    /// </summary>
    internal static Dictionary<string, int> GetGridTypes()
    {
        Dictionary<string, int> lTypes = new Dictionary<string, int>();
        foreach (geo.Grids_t lGrid in Enum.GetValues(typeof(geo.Grids_t)))
        {
            lTypes[lGrid.ToString()] = (int)lGrid;
        }
        return lTypes;
    }

    /// <summary>
    /// The datums by name, with their kind.
    /// </summary>
    internal static Dictionary<string, int> GetDatumTypes()
    {
        Dictionary<string, int> lTypes = new Dictionary<string, int>();
        foreach (geo.Datums_t lDatum in Enum.GetValues(typeof(geo.Datums_t)))
        {
            lTypes[lDatum.ToString()] = (int)lDatum;
        }
        return lTypes;
    }

    internal static geo.Grids_t GetSettingsGridKind(geo.Settings_t* aSettings)
    {
        return sSettingsGrid;
    }

    internal static void SelectSettingsGrid(geo.Settings_t* aSettings, geo.Grids_t aGrid)
    {
        sSettingsGrid = aGrid;
    }

    /// <summary>
    /// Switches the settings' datum to aDatum: its kind is kept (GetDatumKind reads it); the
    /// datum's parameters would come from the engine's table.
    /// </summary>
    internal static void SelectSettingsDatum(geo.Settings_t* aSettings, geo.Datums_t aDatum)
    {
        *(int*)GetSettingsDatum(aSettings) = (int)aDatum;
    }

    /// <summary>
    /// A copy of the settings' user datum for editing; none here (null).
    /// </summary>
    internal static geo.UserDatum_t* CopySettingsUserDatum(geo.Settings_t* aSettings)
    {
        return null;
    }

    internal static void SetSettingsUserDatum(geo.Settings_t* aSettings, geo.UserDatum_t* aUserDatum)
    {
    }

    /// <summary>
    /// The names of the headings (true, magnetic, grid, user variation, …); none known here.
    /// </summary>
    internal static string[] GetHeadingNames()
    {
        return new string[0];
    }

    internal static string GetSettingsHeadingName(geo.Settings_t* aSettings)
    {
        return sSettingsHeading;
    }

    /// <summary>
    /// Whether the heading of that name takes the user's magnetic variation; no heading is known.
    /// </summary>
    internal static bool HeadingTakesUserVariation(string aHeadingName)
    {
        return false;
    }

    internal static double GetUserMagneticVariation(geo.Settings_t* aSettings)
    {
        return sUserMagneticVariation;
    }

    internal static void SelectSettingsHeading(geo.Settings_t* aSettings, string aHeadingName, double aUserMagneticVariation)
    {
        sSettingsHeading = aHeadingName ?? string.Empty;
        sUserMagneticVariation = aUserMagneticVariation;
    }
}
