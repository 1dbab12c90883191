/*
 * Keeps per-user integer settings for list columns in the groups AllData, Waypoint, Route, Track,
 * BirdsEye, Kml, GeoCache and GeoTaggedPhoto, with each column described by an index setting and a
 * width setting. Every property is a thin wrapper over the string indexer inherited from
 * ApplicationSettingsBase: the getter reads the value stored under a key equal to the property's
 * own name and passes it through Convert.ToInt32, and the setter stores the int under that same
 * key. Until a saved user value exists, a read returns the DefaultSettingValue text parsed as an
 * int. Writes stay in memory until Save is called on the instance, and no value is checked for
 * range or uniqueness.
 */
using System;
using System.Configuration;
using System.Runtime.CompilerServices;

namespace bc
{    
    /// <summary>
    /// Because no SettingsGroupName attribute is applied, the base class files these settings under
    /// the full type name bc.FolderDataListHeaderOptions_t, so renaming the class or the namespace
    /// leaves earlier saved values unread and every property falls back to its default.
    /// DefaultMember("Item") names the inherited string indexer as the default member for
    /// reflection and late-bound callers. The indexer itself comes from the settings base class,
    /// and only the properties declared here with setting attributes are valid keys for it.
    /// </summary>
    [System.Reflection.DefaultMember("Item")]
    internal class FolderDataListHeaderOptions_t : ApplicationSettingsBase {
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("0")]
        public int AllDataSymbolColIndex
        {
            get
            {
                // Convert.ToInt32 turns the boxed int returned by the indexer back into an int,
                // and it would map a null to 0. The first read of any setting on a new instance
                // makes the base class load stored values from its settings provider, so this line
                // can read the user's configuration file.
                int result = global::System.Convert.ToInt32(this["AllDataSymbolColIndex"]);
                return result;
            }
            set
            {
                // Assigning through the indexer raises SettingChanging first, where a handler can
                // cancel and keep the old value, and PropertyChanged afterwards. Nothing reaches
                // storage until Save is called, so a value set here and never saved is lost when
                // the process ends.
                this["AllDataSymbolColIndex"] = value;
            }
        }

        /// <summary>
        /// Defaults to 60. SerializeAs String means the saved user value is the plain decimal text,
        /// so a stored "60" reads back as 60. The setter accepts any int, including zero or a
        /// negative number, without checking it.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("60")]
        public int AllDataSymbolColWidth
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["AllDataSymbolColWidth"]);
                return result;
            }
            set
            {
                this["AllDataSymbolColWidth"] = value;
            }
        }

        /// <summary>
        /// Defaults to 1. Nothing here stops a caller from storing the same number as in
        /// AllDataSymbolColIndex or AllDataTypeColIndex, so duplicate or out-of-range indexes reach
        /// whatever reads them unchanged.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("1")]
        public int AllDataNameColIndex
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["AllDataNameColIndex"]);
                return result;
            }
            set
            {
                this["AllDataNameColIndex"] = value;
            }
        }

        /// <summary>
        /// Defaults to 240, the widest of the three AllData widths. With the default symbol width
        /// of 60 and type width of 150, the AllData widths add up to 60 + 240 + 150 = 450.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("240")]
        public int AllDataNameColWidth
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["AllDataNameColWidth"]);
                return result;
            }
            set
            {
                this["AllDataNameColWidth"] = value;
            }
        }

        /// <summary>
        /// Defaults to 2, the last of the three AllData index defaults, which give symbol 0, name 1
        /// and type 2 with no repeats.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("2")]
        public int AllDataTypeColIndex
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["AllDataTypeColIndex"]);
                return result;
            }
            set
            {
                this["AllDataTypeColIndex"] = value;
            }
        }

        /// <summary>
        /// Defaults to 150. UserScopedSetting is what lets Save keep a changed value for the
        /// current user, and Reset on the instance would return this and every other setting to its
        /// DefaultSettingValue.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("150")]
        public int AllDataTypeColWidth
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["AllDataTypeColWidth"]);
                return result;
            }
            set
            {
                this["AllDataTypeColWidth"] = value;
            }
        }

        /// <summary>
        /// Defaults to 0. The Waypoint group has eleven index settings whose defaults run 0 through
        /// 10, each used once. Both key strings inside must match the property name exactly,
        /// because the base indexer finds settings by name and throws
        /// SettingsPropertyNotFoundException for an unknown key.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("0")]
        public int WaypointSymbolColIndex
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["WaypointSymbolColIndex"]);
                return result;
            }
            set
            {
                this["WaypointSymbolColIndex"] = value;
            }
        }

        /// <summary>
        /// Defaults to 60, the same as every other SymbolColWidth in this class. Editing a default
        /// here only changes the result for users with no saved value for this key, because a saved
        /// value takes precedence.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("60")]
        public int WaypointSymbolColWidth
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["WaypointSymbolColWidth"]);
                return result;
            }
            set
            {
                this["WaypointSymbolColWidth"] = value;
            }
        }

        /// <summary>
        /// Defaults to 1, the same as every NameColIndex in the class, which puts the name right
        /// after the symbol in each default order.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("1")]
        public int WaypointNameColIndex
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["WaypointNameColIndex"]);
                return result;
            }
            set
            {
                this["WaypointNameColIndex"] = value;
            }
        }

        /// <summary>
        /// Defaults to 240, the same as every NameColWidth in the class. It is the widest Waypoint
        /// default and makes up 240 of the 1188 total of the Waypoint width defaults.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("240")]
        public int WaypointNameColWidth
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["WaypointNameColWidth"]);
                return result;
            }
            set
            {
                this["WaypointNameColWidth"] = value;
            }
        }

        /// <summary>
        /// Defaults to 2. If a key string were mistyped as another existing key, this property
        /// would silently read or overwrite that other setting, because the indexer only checks
        /// that a key exists.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("2")]
        public int WaypointCommentColIndex
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["WaypointCommentColIndex"]);
                return result;
            }
            set
            {
                this["WaypointCommentColIndex"] = value;
            }
        }

        /// <summary>
        /// Defaults to 150, the same as WaypointPositionColWidth, so these two are the widest
        /// Waypoint defaults after the name width of 240.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("150")]
        public int WaypointCommentColWidth
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["WaypointCommentColWidth"]);
                return result;
            }
            set
            {
                this["WaypointCommentColWidth"] = value;
            }
        }

        /// <summary>
        /// Defaults to 3, directly after the comment index 2 in the default Waypoint order.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("3")]
        public int WaypointPositionColIndex
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["WaypointPositionColIndex"]);
                return result;
            }
            set
            {
                this["WaypointPositionColIndex"] = value;
            }
        }

        /// <summary>
        /// Defaults to 150, the same value used for GeoCachePositionColWidth and
        /// GeoTaggedPhotoPositionColWidth.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("150")]
        public int WaypointPositionColWidth
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["WaypointPositionColWidth"]);
                return result;
            }
            set
            {
                this["WaypointPositionColWidth"] = value;
            }
        }

        /// <summary>
        /// Defaults to 4. Values are stored as int, so the full int range round-trips through the
        /// string serialization without loss.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("4")]
        public int WaypointElevationColIndex
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["WaypointElevationColIndex"]);
                return result;
            }
            set
            {
                this["WaypointElevationColIndex"] = value;
            }
        }

        /// <summary>
        /// Defaults to 60, one of the four Waypoint widths of 60 in the run from elevation to
        /// temperature.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("60")]
        public int WaypointElevationColWidth
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["WaypointElevationColWidth"]);
                return result;
            }
            set
            {
                this["WaypointElevationColWidth"] = value;
            }
        }

        /// <summary>
        /// Defaults to 5, the sixth Waypoint index counting from the symbol index 0.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("5")]
        public int WaypointDepthColIndex
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["WaypointDepthColIndex"]);
                return result;
            }
            set
            {
                this["WaypointDepthColIndex"] = value;
            }
        }

        /// <summary>
        /// Defaults to 60. Like every width here it is read back through Convert.ToInt32, so a
        /// stored numeric text that does not fit an int cannot be returned.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("60")]
        public int WaypointDepthColWidth
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["WaypointDepthColWidth"]);
                return result;
            }
            set
            {
                this["WaypointDepthColWidth"] = value;
            }
        }

        /// <summary>
        /// Defaults to 6. There is no check against the other Waypoint indexes, so setting this to
        /// 5 gives two Waypoint columns the depth default position.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("6")]
        public int WaypointProximityColIndex
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["WaypointProximityColIndex"]);
                return result;
            }
            set
            {
                this["WaypointProximityColIndex"] = value;
            }
        }

        /// <summary>
        /// Defaults to 60; a user's saved value replaces it on later reads only after Save has been
        /// called in an earlier session.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("60")]
        public int WaypointProximityColWidth
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["WaypointProximityColWidth"]);
                return result;
            }
            set
            {
                this["WaypointProximityColWidth"] = value;
            }
        }

        /// <summary>
        /// Defaults to 7, the last Waypoint index in the run of measurement columns that starts at
        /// elevation 4.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("7")]
        public int WaypointTemperatureColIndex
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["WaypointTemperatureColIndex"]);
                return result;
            }
            set
            {
                this["WaypointTemperatureColIndex"] = value;
            }
        }

        /// <summary>
        /// Defaults to 60, the last of the four 60-wide Waypoint defaults from elevation to
        /// temperature.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("60")]
        public int WaypointTemperatureColWidth
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["WaypointTemperatureColWidth"]);
                return result;
            }
            set
            {
                this["WaypointTemperatureColWidth"] = value;
            }
        }

        /// <summary>
        /// Defaults to 8. GeoTaggedPhotoDisplayModeColIndex also defaults to 8, but the two values
        /// are separate keys and never affect each other.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("8")]
        public int WaypointDisplayModeColIndex
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["WaypointDisplayModeColIndex"]);
                return result;
            }
            set
            {
                this["WaypointDisplayModeColIndex"] = value;
            }
        }

        /// <summary>
        /// Defaults to 88, the same as GeoTaggedPhotoDisplayModeColWidth, TrackAreaColWidth and
        /// BirdsEyeAreaColWidth. The Waypoint width defaults add up to 60 + 240 + 150 + 150 + 60 +
        /// 60 + 60 + 60 + 88 + 130 + 130 = 1188.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("88")]
        public int WaypointDisplayModeColWidth
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["WaypointDisplayModeColWidth"]);
                return result;
            }
            set
            {
                this["WaypointDisplayModeColWidth"] = value;
            }
        }

        /// <summary>
        /// Defaults to 9. It is declared before its width and after the display mode width, but the
        /// base class finds each setting by property name, so the order of declarations has no
        /// effect on the values.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("9")]
        public int WaypointDateModifiedColIndex
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["WaypointDateModifiedColIndex"]);
                return result;
            }
            set
            {
                this["WaypointDateModifiedColIndex"] = value;
            }
        }

        /// <summary>
        /// Defaults to 10, the highest Waypoint index default, which makes eleven distinct Waypoint
        /// positions from 0 to 10.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("10")]
        public int WaypointDateCreatedColIndex
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["WaypointDateCreatedColIndex"]);
                return result;
            }
            set
            {
                this["WaypointDateCreatedColIndex"] = value;
            }
        }

        /// <summary>
        /// Defaults to 130, matching WaypointDateCreatedColWidth and both GeoTaggedPhoto date
        /// widths.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("130")]
        public int WaypointDateModifiedColWidth
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["WaypointDateModifiedColWidth"]);
                return result;
            }
            set
            {
                this["WaypointDateModifiedColWidth"] = value;
            }
        }

        /// <summary>
        /// Defaults to 130. Renaming this property changes its key, so a previously saved width
        /// would no longer be read and 130 would come back.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("130")]
        public int WaypointDateCreatedColWidth
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["WaypointDateCreatedColWidth"]);
                return result;
            }
            set
            {
                this["WaypointDateCreatedColWidth"] = value;
            }
        }

        // route

        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("0")]
        public int RouteSymbolColIndex
        {
            // Reads RouteSymbolColIndex, whose default is 0. The Route group has eight index
            // settings with defaults 0 through 7, each used once.
            get
            {
                int result = global::System.Convert.ToInt32(this["RouteSymbolColIndex"]);
                return result;
            }
            set
            {
                this["RouteSymbolColIndex"] = value;
            }
        }

        /// <summary>
        /// Defaults to 60. Six of the eight Route widths default to 60; only the name width
        /// differs.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("60")]
        public int RouteSymbolColWidth
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["RouteSymbolColWidth"]);
                return result;
            }
            set
            {
                this["RouteSymbolColWidth"] = value;
            }
        }

        /// <summary>
        /// Defaults to 1. Like every index here it is stored for the current user only, so
        /// different users of one machine keep separate orders.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("1")]
        public int RouteNameColIndex
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["RouteNameColIndex"]);
                return result;
            }
            set
            {
                this["RouteNameColIndex"] = value;
            }
        }

        /// <summary>
        /// Defaults to 240. With the seven 60-wide defaults, the Route widths add up to 240 + 7 ×
        /// 60 = 660.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("240")]
        public int RouteNameColWidth
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["RouteNameColWidth"]);
                return result;
            }
            set
            {
                this["RouteNameColWidth"] = value;
            }
        }

        /// <summary>
        /// Defaults to 2, placing the length index right after the name index in the default Route
        /// order.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("2")]
        public int RouteLengthColIndex
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["RouteLengthColIndex"]);
                return result;
            }
            set
            {
                this["RouteLengthColIndex"] = value;
            }
        }

        /// <summary>
        /// Defaults to 60. The setter stores the value as given, so a width of 0 is kept and read
        /// back as 0.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("60")]
        public int RouteLengthColWidth
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["RouteLengthColWidth"]);
                return result;
            }
            set
            {
                this["RouteLengthColWidth"] = value;
            }
        }

        /// <summary>
        /// Defaults to 3.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("3")]
        public int RouteTimeColIndex
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["RouteTimeColIndex"]);
                return result;
            }
            set
            {
                this["RouteTimeColIndex"] = value;
            }
        }

        /// <summary>
        /// Defaults to 60; the value is written out as decimal text because of SerializeAs String.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("60")]
        public int RouteTimeColWidth
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["RouteTimeColWidth"]);
                return result;
            }
            set
            {
                this["RouteTimeColWidth"] = value;
            }
        }

        /// <summary>
        /// Defaults to 4, the middle of the eight Route index defaults 0 to 7.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("4")]
        public int RouteCourseColIndex
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["RouteCourseColIndex"]);
                return result;
            }
            set
            {
                this["RouteCourseColIndex"] = value;
            }
        }

        /// <summary>
        /// Defaults to 60, the same as the time and length widths before it.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("60")]
        public int RouteCourseColWidth
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["RouteCourseColWidth"]);
                return result;
            }
            set
            {
                this["RouteCourseColWidth"] = value;
            }
        }

        /// <summary>
        /// Defaults to 5. A negative index is accepted by the setter just like any other int.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("5")]
        public int RouteViaPointsColIndex
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["RouteViaPointsColIndex"]);
                return result;
            }
            set
            {
                this["RouteViaPointsColIndex"] = value;
            }
        }

        /// <summary>
        /// Defaults to 60.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("60")]
        public int RouteViaPointsColWidth
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["RouteViaPointsColWidth"]);
                return result;
            }
            set
            {
                this["RouteViaPointsColWidth"] = value;
            }
        }

        /// <summary>
        /// Defaults to 6. TrackColorColIndex uses a different default, 8, because the Track group
        /// has more index settings before its color index.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("6")]
        public int RouteColorColIndex
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["RouteColorColIndex"]);
                return result;
            }
            set
            {
                this["RouteColorColIndex"] = value;
            }
        }

        /// <summary>
        /// Defaults to 60, the same as TrackColorColWidth.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("60")]
        public int RouteColorColWidth
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["RouteColorColWidth"]);
                return result;
            }
            set
            {
                this["RouteColorColWidth"] = value;
            }
        }

        /// <summary>
        /// Defaults to 7, the last Route index default.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("7")]
        public int RouteProfileTypeColIndex
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["RouteProfileTypeColIndex"]);
                return result;
            }
            set
            {
                this["RouteProfileTypeColIndex"] = value;
            }
        }

        /// <summary>
        /// Defaults to 60, which closes the 660 total of the Route width defaults.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("60")]
        public int RouteProfileTypeColWidth
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["RouteProfileTypeColWidth"]);
                return result;
            }
            set
            {
                this["RouteProfileTypeColWidth"] = value;
            }
        }

        // ************* track

        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("0")]
        public int TrackSymbolColIndex
        {
            // Reads TrackSymbolColIndex, whose default is 0. The Track group has nine index
            // settings with defaults 0 through 8, each used once.
            get
            {
                int result = global::System.Convert.ToInt32(this["TrackSymbolColIndex"]);
                return result;
            }
            set
            {
                this["TrackSymbolColIndex"] = value;
            }
        }

        /// <summary>
        /// Defaults to 60. The Track width defaults add up to 60 + 240 + 60 + 120 + 60 + 60 + 88 +
        /// 60 + 60 = 808.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("60")]
        public int TrackSymbolColWidth
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["TrackSymbolColWidth"]);
                return result;
            }
            set
            {
                this["TrackSymbolColWidth"] = value;
            }
        }

        /// <summary>
        /// Defaults to 1. Reading it when no value has been saved returns 1 without writing
        /// anything to storage.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("1")]
        public int TrackNameColIndex
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["TrackNameColIndex"]);
                return result;
            }
            set
            {
                this["TrackNameColIndex"] = value;
            }
        }

        /// <summary>
        /// Defaults to 240, the widest Track default.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("240")]
        public int TrackNameColWidth
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["TrackNameColWidth"]);
                return result;
            }
            set
            {
                this["TrackNameColWidth"] = value;
            }
        }

        /// <summary>
        /// Defaults to 2. The key string must match the property name exactly.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("2")]
        public int TrackPointsColIndex
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["TrackPointsColIndex"]);
                return result;
            }
            set
            {
                this["TrackPointsColIndex"] = value;
            }
        }

        /// <summary>
        /// Defaults to 60.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("60")]
        public int TrackPointsColWidth
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["TrackPointsColWidth"]);
                return result;
            }
            set
            {
                this["TrackPointsColWidth"] = value;
            }
        }

        /// <summary>
        /// Defaults to 3, the fourth Track position.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("3")]
        public int TrackStartTimeColIndex
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["TrackStartTimeColIndex"]);
                return result;
            }
            set
            {
                this["TrackStartTimeColIndex"] = value;
            }
        }

        /// <summary>
        /// Defaults to 120, the only Track width at 120 and the second widest after the name width.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("120")]
        public int TrackStartTimeColWidth
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["TrackStartTimeColWidth"]);
                return result;
            }
            set
            {
                this["TrackStartTimeColWidth"] = value;
            }
        }

        /// <summary>
        /// Defaults to 4.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("4")]
        public int TrackElapsedTimeColIndex
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["TrackElapsedTimeColIndex"]);
                return result;
            }
            set
            {
                this["TrackElapsedTimeColIndex"] = value;
            }
        }

        /// <summary>
        /// Defaults to 60. The 120 of the start time width does not carry over here; each width is
        /// its own key.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("60")]
        public int TrackElapsedTimeColWidth
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["TrackElapsedTimeColWidth"]);
                return result;
            }
            set
            {
                this["TrackElapsedTimeColWidth"] = value;
            }
        }

        /// <summary>
        /// Defaults to 5. RouteLengthColIndex defaults to 2, and the two settings are independent.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("5")]
        public int TrackLengthColIndex
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["TrackLengthColIndex"]);
                return result;
            }
            set
            {
                this["TrackLengthColIndex"] = value;
            }
        }

        /// <summary>
        /// Defaults to 60.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("60")]
        public int TrackLengthColWidth
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["TrackLengthColWidth"]);
                return result;
            }
            set
            {
                this["TrackLengthColWidth"] = value;
            }
        }

        /// <summary>
        /// Defaults to 6.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("6")]
        public int TrackAreaColIndex
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["TrackAreaColIndex"]);
                return result;
            }
            set
            {
                this["TrackAreaColIndex"] = value;
            }
        }

        /// <summary>
        /// Defaults to 88, the same as BirdsEyeAreaColWidth and both display mode widths.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("88")]
        public int TrackAreaColWidth
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["TrackAreaColWidth"]);
                return result;
            }
            set
            {
                this["TrackAreaColWidth"] = value;
            }
        }

        /// <summary>
        /// Defaults to 7.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("7")]
        public int TrackAvgSpeedColIndex
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["TrackAvgSpeedColIndex"]);
                return result;
            }
            set
            {
                this["TrackAvgSpeedColIndex"] = value;
            }
        }

        /// <summary>
        /// Defaults to 60.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("60")]
        public int TrackAvgSpeedColWidth
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["TrackAvgSpeedColWidth"]);
                return result;
            }
            set
            {
                this["TrackAvgSpeedColWidth"] = value;
            }
        }

        /// <summary>
        /// Defaults to 8, the highest Track index default.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("8")]
        public int TrackColorColIndex
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["TrackColorColIndex"]);
                return result;
            }
            set
            {
                this["TrackColorColIndex"] = value;
            }
        }

        /// <summary>
        /// Defaults to 60, the last of the nine Track widths, which total 808.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("60")]
        public int TrackColorColWidth
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["TrackColorColWidth"]);
                return result;
            }
            set
            {
                this["TrackColorColWidth"] = value;
            }
        }
        // ************* birds eye sat

        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("0")]
        public int BirdsEyeSymbolColIndex
        {
            // Reads BirdsEyeSymbolColIndex, whose default is 0. The BirdsEye group has seven index
            // settings with defaults 0 through 6, each used once.
            get
            {
                int result = global::System.Convert.ToInt32(this["BirdsEyeSymbolColIndex"]);
                return result;
            }
            set
            {
                this["BirdsEyeSymbolColIndex"] = value;
            }
        }

        /// <summary>
        /// Defaults to 60. The BirdsEye width defaults add up to 60 + 240 + 120 + 88 + 90 + 120 +
        /// 120 = 838.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("60")]
        public int BirdsEyeSymbolColWidth
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["BirdsEyeSymbolColWidth"]);
                return result;
            }
            set
            {
                this["BirdsEyeSymbolColWidth"] = value;
            }
        }

        /// <summary>
        /// Defaults to 1.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("1")]
        public int BirdsEyeNameColIndex
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["BirdsEyeNameColIndex"]);
                return result;
            }
            set
            {
                this["BirdsEyeNameColIndex"] = value;
            }
        }

        /// <summary>
        /// Defaults to 240.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("240")]
        public int BirdsEyeNameColWidth
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["BirdsEyeNameColWidth"]);
                return result;
            }
            set
            {
                this["BirdsEyeNameColWidth"] = value;
            }
        }

        /// <summary>
        /// Defaults to 2.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("2")]
        public int BirdsEyeDownloadStatusColIndex
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["BirdsEyeDownloadStatusColIndex"]);
                return result;
            }
            set
            {
                this["BirdsEyeDownloadStatusColIndex"] = value;
            }
        }

        /// <summary>
        /// Defaults to 120, the same as the download date and draw order widths in this group.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("120")]
        public int BirdsEyeDownloadStatusColWidth
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["BirdsEyeDownloadStatusColWidth"]);
                return result;
            }
            set
            {
                this["BirdsEyeDownloadStatusColWidth"] = value;
            }
        }

        /// <summary>
        /// Defaults to 3. TrackAreaColIndex defaults to 6, so identical column names do not share
        /// positions across groups.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("3")]
        public int BirdsEyeAreaColIndex
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["BirdsEyeAreaColIndex"]);
                return result;
            }
            set
            {
                this["BirdsEyeAreaColIndex"] = value;
            }
        }

        /// <summary>
        /// Defaults to 88.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("88")]
        public int BirdsEyeAreaColWidth
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["BirdsEyeAreaColWidth"]);
                return result;
            }
            set
            {
                this["BirdsEyeAreaColWidth"] = value;
            }
        }

        /// <summary>
        /// Defaults to 4.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("4")]
        public int BirdsEyeProviderColIndex
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["BirdsEyeProviderColIndex"]);
                return result;
            }
            set
            {
                this["BirdsEyeProviderColIndex"] = value;
            }
        }

        /// <summary>
        /// Defaults to 90, a value used only by this setting in the class.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("90")]
        public int BirdsEyeProviderColWidth
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["BirdsEyeProviderColWidth"]);
                return result;
            }
            set
            {
                this["BirdsEyeProviderColWidth"] = value;
            }
        }

        /// <summary>
        /// Defaults to 5.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("5")]
        public int BirdsEyeDownloadDateColIndex
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["BirdsEyeDownloadDateColIndex"]);
                return result;
            }
            set
            {
                this["BirdsEyeDownloadDateColIndex"] = value;
            }
        }

        /// <summary>
        /// Defaults to 120.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("120")]
        public int BirdsEyeDownloadDateColWidth
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["BirdsEyeDownloadDateColWidth"]);
                return result;
            }
            set
            {
                this["BirdsEyeDownloadDateColWidth"] = value;
            }
        }

        /// <summary>
        /// Defaults to 6, the last BirdsEye index default. KmlDrawOrderColIndex defaults to 2
        /// instead.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("6")]
        public int BirdsEyeDrawOrderColIndex
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["BirdsEyeDrawOrderColIndex"]);
                return result;
            }
            set
            {
                this["BirdsEyeDrawOrderColIndex"] = value;
            }
        }

        /// <summary>
        /// Defaults to 120, the same as KmlDrawOrderColWidth.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("120")]
        public int BirdsEyeDrawOrderColWidth
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["BirdsEyeDrawOrderColWidth"]);
                return result;
            }
            set
            {
                this["BirdsEyeDrawOrderColWidth"] = value;
            }
        }

        // ************* kml

        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("0")]
        public int KmlSymbolColIndex
        {
            // Reads KmlSymbolColIndex, whose default is 0. The Kml group has six index settings
            // with defaults 0 through 5, each used once.
            get
            {
                int result = global::System.Convert.ToInt32(this["KmlSymbolColIndex"]);
                return result;
            }
            set
            {
                this["KmlSymbolColIndex"] = value;
            }
        }

        /// <summary>
        /// Defaults to 60. The Kml width defaults add up to 60 + 240 + 4 × 120 = 780.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("60")]
        public int KmlSymbolColWidth
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["KmlSymbolColWidth"]);
                return result;
            }
            set
            {
                this["KmlSymbolColWidth"] = value;
            }
        }

        /// <summary>
        /// Defaults to 1.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("1")]
        public int KmlNameColIndex
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["KmlNameColIndex"]);
                return result;
            }
            set
            {
                this["KmlNameColIndex"] = value;
            }
        }

        /// <summary>
        /// Defaults to 240.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("240")]
        public int KmlNameColWidth
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["KmlNameColWidth"]);
                return result;
            }
            set
            {
                this["KmlNameColWidth"] = value;
            }
        }

        /// <summary>
        /// Defaults to 2.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("2")]
        public int KmlDrawOrderColIndex
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["KmlDrawOrderColIndex"]);
                return result;
            }
            set
            {
                this["KmlDrawOrderColIndex"] = value;
            }
        }

        /// <summary>
        /// Defaults to 120. Every Kml width after the name width defaults to 120.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("120")]
        public int KmlDrawOrderColWidth
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["KmlDrawOrderColWidth"]);
                return result;
            }
            set
            {
                this["KmlDrawOrderColWidth"] = value;
            }
        }

        /// <summary>
        /// Defaults to 3. The setter does not tie this to the image resolution index, so the two
        /// can hold the same number.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("3")]
        public int KmlImageCountColIndex
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["KmlImageCountColIndex"]);
                return result;
            }
            set
            {
                this["KmlImageCountColIndex"] = value;
            }
        }

        /// <summary>
        /// Defaults to 120.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("120")]
        public int KmlImageCountColWidth
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["KmlImageCountColWidth"]);
                return result;
            }
            set
            {
                this["KmlImageCountColWidth"] = value;
            }
        }

        /// <summary>
        /// Defaults to 4.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("4")]
        public int KmlImageResolutionColIndex
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["KmlImageResolutionColIndex"]);
                return result;
            }
            set
            {
                this["KmlImageResolutionColIndex"] = value;
            }
        }

        /// <summary>
        /// Defaults to 120.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("120")]
        public int KmlImageResolutionColWidth
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["KmlImageResolutionColWidth"]);
                return result;
            }
            set
            {
                this["KmlImageResolutionColWidth"] = value;
            }
        }

        /// <summary>
        /// Defaults to 5, the last Kml index default.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("5")]
        public int KmlLargestFileColIndex
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["KmlLargestFileColIndex"]);
                return result;
            }
            set
            {
                this["KmlLargestFileColIndex"] = value;
            }
        }

        /// <summary>
        /// Defaults to 120, which completes the 780 total of the Kml widths.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("120")]
        public int KmlLargestFileColWidth
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["KmlLargestFileColWidth"]);
                return result;
            }
            set
            {
                this["KmlLargestFileColWidth"] = value;
            }
        }

        // ************* geocache

        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("0")]
        public int GeoCacheSymbolColIndex
        {
            // Reads GeoCacheSymbolColIndex, whose default is 0. The GeoCache group has twelve
            // index settings with defaults 0 through 11, each used once.
            get
            {
                int result = global::System.Convert.ToInt32(this["GeoCacheSymbolColIndex"]);
                return result;
            }
            set
            {
                this["GeoCacheSymbolColIndex"] = value;
            }
        }

        /// <summary>
        /// Defaults to 60. The GeoCache width defaults add up to 60 + 240 + 60 + 95 + 80 + 80 + 75
        /// + 150 + 80 + 150 + 80 + 70 = 1220.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("60")]
        public int GeoCacheSymbolColWidth
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["GeoCacheSymbolColWidth"]);
                return result;
            }
            set
            {
                this["GeoCacheSymbolColWidth"] = value;
            }
        }

        /// <summary>
        /// Defaults to 1.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("1")]
        public int GeoCacheNameColIndex
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["GeoCacheNameColIndex"]);
                return result;
            }
            set
            {
                this["GeoCacheNameColIndex"] = value;
            }
        }

        /// <summary>
        /// Defaults to 240.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("240")]
        public int GeoCacheNameColWidth
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["GeoCacheNameColWidth"]);
                return result;
            }
            set
            {
                this["GeoCacheNameColWidth"] = value;
            }
        }

        /// <summary>
        /// Defaults to 2. AllDataTypeColIndex also defaults to 2 but is a different key.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("2")]
        public int GeoCacheTypeColIndex
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["GeoCacheTypeColIndex"]);
                return result;
            }
            set
            {
                this["GeoCacheTypeColIndex"] = value;
            }
        }

        /// <summary>
        /// Defaults to 60, much narrower than the 150 default of AllDataTypeColWidth.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("60")]
        public int GeoCacheTypeColWidth
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["GeoCacheTypeColWidth"]);
                return result;
            }
            set
            {
                this["GeoCacheTypeColWidth"] = value;
            }
        }

        /// <summary>
        /// Defaults to 3.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("3")]
        public int GeoCacheAwesomenessColIndex
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["GeoCacheAwesomenessColIndex"]);
                return result;
            }
            set
            {
                this["GeoCacheAwesomenessColIndex"] = value;
            }
        }

        /// <summary>
        /// Defaults to 95, a value used only by this setting in the class.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("95")]
        public int GeoCacheAwesomenessColWidth
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["GeoCacheAwesomenessColWidth"]);
                return result;
            }
            set
            {
                this["GeoCacheAwesomenessColWidth"] = value;
            }
        }

        /// <summary>
        /// Defaults to 4.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("4")]
        public int GeoCacheDifficultyColIndex
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["GeoCacheDifficultyColIndex"]);
                return result;
            }
            set
            {
                this["GeoCacheDifficultyColIndex"] = value;
            }
        }

        /// <summary>
        /// Defaults to 80, the same as the terrain, placed-by and found-status widths.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("80")]
        public int GeoCacheDifficultyColWidth
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["GeoCacheDifficultyColWidth"]);
                return result;
            }
            set
            {
                this["GeoCacheDifficultyColWidth"] = value;
            }
        }

        /// <summary>
        /// Defaults to 5.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("5")]
        public int GeoCacheTerrainColIndex
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["GeoCacheTerrainColIndex"]);
                return result;
            }
            set
            {
                this["GeoCacheTerrainColIndex"] = value;
            }
        }

        /// <summary>
        /// Defaults to 80.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("80")]
        public int GeoCacheTerrainColWidth
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["GeoCacheTerrainColWidth"]);
                return result;
            }
            set
            {
                this["GeoCacheTerrainColWidth"] = value;
            }
        }

        /// <summary>
        /// Defaults to 6.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("6")]
        public int GeoCacheContainerColIndex
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["GeoCacheContainerColIndex"]);
                return result;
            }
            set
            {
                this["GeoCacheContainerColIndex"] = value;
            }
        }

        /// <summary>
        /// Defaults to 75, another value used only once in the class.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("75")]
        public int GeoCacheContainerColWidth
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["GeoCacheContainerColWidth"]);
                return result;
            }
            set
            {
                this["GeoCacheContainerColWidth"] = value;
            }
        }

        /// <summary>
        /// Defaults to 7.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("7")]
        public int GeoCachePositionColIndex
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["GeoCachePositionColIndex"]);
                return result;
            }
            set
            {
                this["GeoCachePositionColIndex"] = value;
            }
        }

        /// <summary>
        /// Defaults to 150, the same as WaypointPositionColWidth.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("150")]
        public int GeoCachePositionColWidth
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["GeoCachePositionColWidth"]);
                return result;
            }
            set
            {
                this["GeoCachePositionColWidth"] = value;
            }
        }

        /// <summary>
        /// Defaults to 8.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("8")]
        public int GeoCachePlacedByColIndex
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["GeoCachePlacedByColIndex"]);
                return result;
            }
            set
            {
                this["GeoCachePlacedByColIndex"] = value;
            }
        }

        /// <summary>
        /// Defaults to 80.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("80")]
        public int GeoCachePlacedByColWidth
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["GeoCachePlacedByColWidth"]);
                return result;
            }
            set
            {
                this["GeoCachePlacedByColWidth"] = value;
            }
        }

        /// <summary>
        /// Defaults to 9.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("9")]
        public int GeoCacheLocationColIndex
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["GeoCacheLocationColIndex"]);
                return result;
            }
            set
            {
                this["GeoCacheLocationColIndex"] = value;
            }
        }

        /// <summary>
        /// Defaults to 150, which ties with the position width as the widest GeoCache default after
        /// the name width.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("150")]
        public int GeoCacheLocationColWidth
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["GeoCacheLocationColWidth"]);
                return result;
            }
            set
            {
                this["GeoCacheLocationColWidth"] = value;
            }
        }

        /// <summary>
        /// Defaults to 10. Its width is declared after the found status settings, but lookup is by
        /// name, so the order of declarations changes nothing.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("10")]
        public int GeoCacheGCCodeColIndex
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["GeoCacheGCCodeColIndex"]);
                return result;
            }
            set
            {
                this["GeoCacheGCCodeColIndex"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to 11, the highest index default in the class, which makes twelve distinct
        /// GeoCache positions.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("11")]
        public int GeoCacheFoundStatusColIndex
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["GeoCacheFoundStatusColIndex"]);
                return result;
            }
            set
            {
                this["GeoCacheFoundStatusColIndex"] = value;
            }
        }

        /// <summary>
        /// Defaults to 80.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("80")]
        public int GeoCacheFoundStatusColWidth
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["GeoCacheFoundStatusColWidth"]);
                return result;
            }
            set
            {
                this["GeoCacheFoundStatusColWidth"] = value;
            }
        }

        /// <summary>
        /// Defaults to 70. It pairs with GeoCacheGCCodeColIndex by name, not by where it sits in
        /// the class.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("70")]
        public int GeoCacheGCCodeColWidth
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["GeoCacheGCCodeColWidth"]);
                return result;
            }
            set
            {
                this["GeoCacheGCCodeColWidth"] = value;
            }
        }

        // ************* geotagged photo

        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("0")]
        public int GeoTaggedPhotoSymbolColIndex
        {
            // Reads GeoTaggedPhotoSymbolColIndex, whose default is 0. The GeoTaggedPhoto group has
            // six index settings with defaults 0, 1, 3, 8, 9 and 10.
            get
            {
                int result = global::System.Convert.ToInt32(this["GeoTaggedPhotoSymbolColIndex"]);
                return result;
            }
            set
            {
                this["GeoTaggedPhotoSymbolColIndex"] = value;
            }
        }

        /// <summary>
        /// Defaults to 60. The GeoTaggedPhoto width defaults add up to 60 + 240 + 150 + 88 + 130 +
        /// 130 = 798.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("60")]
        public int GeoTaggedPhotoSymbolColWidth
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["GeoTaggedPhotoSymbolColWidth"]);
                return result;
            }
            set
            {
                this["GeoTaggedPhotoSymbolColWidth"] = value;
            }
        }

        /// <summary>
        /// Defaults to 1.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("1")]
        public int GeoTaggedPhotoNameColIndex
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["GeoTaggedPhotoNameColIndex"]);
                return result;
            }
            set
            {
                this["GeoTaggedPhotoNameColIndex"] = value;
            }
        }

        /// <summary>
        /// Defaults to 240.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("240")]
        public int GeoTaggedPhotoNameColWidth
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["GeoTaggedPhotoNameColWidth"]);
                return result;
            }
            set
            {
                this["GeoTaggedPhotoNameColWidth"] = value;
            }
        }

        /// <summary>
        /// Defaults to 3, the same as WaypointPositionColIndex, and the next GeoTaggedPhoto index
        /// default after the name index 1.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("3")]
        public int GeoTaggedPhotoPositionColIndex
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["GeoTaggedPhotoPositionColIndex"]);
                return result;
            }
            set
            {
                this["GeoTaggedPhotoPositionColIndex"] = value;
            }
        }

        /// <summary>
        /// Defaults to 150.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("150")]
        public int GeoTaggedPhotoPositionColWidth
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["GeoTaggedPhotoPositionColWidth"]);
                return result;
            }
            set
            {
                this["GeoTaggedPhotoPositionColWidth"] = value;
            }
        }

        /// <summary>
        /// Defaults to 8, the same as WaypointDisplayModeColIndex.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("8")]
        public int GeoTaggedPhotoDisplayModeColIndex
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["GeoTaggedPhotoDisplayModeColIndex"]);
                return result;
            }
            set
            {
                this["GeoTaggedPhotoDisplayModeColIndex"] = value;
            }
        }

        /// <summary>
        /// Defaults to 88.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("88")]
        public int GeoTaggedPhotoDisplayModeColWidth
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["GeoTaggedPhotoDisplayModeColWidth"]);
                return result;
            }
            set
            {
                this["GeoTaggedPhotoDisplayModeColWidth"] = value;
            }
        }

        /// <summary>
        /// Defaults to 9, the same as WaypointDateModifiedColIndex; the two are separate keys.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("9")]
        public int GeoTaggedPhotoDateModifiedColIndex
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["GeoTaggedPhotoDateModifiedColIndex"]);
                return result;
            }
            set
            {
                this["GeoTaggedPhotoDateModifiedColIndex"] = value;
            }
        }

        /// <summary>
        /// Defaults to 10, the highest GeoTaggedPhoto index default.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("10")]
        public int GeoTaggedPhotoDateCreatedColIndex
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["GeoTaggedPhotoDateCreatedColIndex"]);
                return result;
            }
            set
            {
                this["GeoTaggedPhotoDateCreatedColIndex"] = value;
            }
        }

        /// <summary>
        /// Defaults to 130.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("130")]
        public int GeoTaggedPhotoDateModifiedColWidth
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["GeoTaggedPhotoDateModifiedColWidth"]);
                return result;
            }
            set
            {
                this["GeoTaggedPhotoDateModifiedColWidth"] = value;
            }
        }

        /// <summary>
        /// Defaults to 130, matching the other three date width defaults in the class. Like every
        /// setting here, a change made through the setter persists only after Save.
        /// </summary>
        [global::System.Configuration.SettingsSerializeAs(SettingsSerializeAs.String)]
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("130")]
        public int GeoTaggedPhotoDateCreatedColWidth
        {
            get
            {
                int result = global::System.Convert.ToInt32(this["GeoTaggedPhotoDateCreatedColWidth"]);
                return result;
            }
            set
            {
                this["GeoTaggedPhotoDateCreatedColWidth"] = value;
            }
        }        
    } //  class
} //  namespace
