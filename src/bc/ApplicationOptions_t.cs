/*
 * Keeps the program's per-user settings on top of ApplicationSettingsBase: each property reads and
 * writes one named slot through the base class indexer. The attributes on each property tell the
 * settings system three things: the value belongs to the current user and can be written, how it
 * is turned into stored text or bytes, and what value to start from when nothing has been saved.
 * Window and dialog geometry, splitter positions, list sort choices, tool strip placement and many
 * show-or-hide flags share this one path. AppDisplayMode and RemovableMediaTransferMode also
 * compare old and new values in their setters, and raise this class's own events after the new
 * value is stored. Setters change only the value the base class holds in memory; writing it out is
 * left to the base class's save mechanism.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;

namespace bc
{
    /// <summary>
    /// Marks the indexer, which C# names Item and which the base class declares, as the default
    /// member for callers that find members by reflection. The typed properties below read and
    /// write their values through that indexer.
    /// </summary>
    [
        global::System.Reflection.DefaultMember("Item")
    ]
    internal class ApplicationOptions_t : global::System.Configuration.ApplicationSettingsBase
    {
        #region Event Handlers

        /// <summary>
        /// NOTE: this is raised in the context of whatever thread updated the property.The event handler should make no calls to the UI
        /// other than querying control.InvokeRequired.
        /// </summary>
        public delegate void AppDisplayModeChangedHander(AppDisplayMode_t aOldAppDisplayMode, AppDisplayMode_t aAppDisplayMode);
        /// <summary>
        /// Backing multicast delegate for AppDisplayModeChanged; it is null while no handler is
        /// attached. Delegates are immutable, so each add or remove replaces this reference with a
        /// new combined delegate rather than editing a list in place.
        /// </summary>
        private AppDisplayModeChangedHander AppDisplayModeChangedHanderList;
        /// <summary>
        /// Custom accessors make attaching and detaching handlers serialized, while raising reads
        /// the field without taking any lock.
        /// </summary>
        public event AppDisplayModeChangedHander AppDisplayModeChanged
        {
            // MethodImplOptions.Synchronized on an instance accessor locks this settings object
            // for the duration of the call. Two threads adding handlers at the same moment
            // therefore cannot both read the old delegate and lose one of the combinations.
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { AppDisplayModeChangedHanderList += value; }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { AppDisplayModeChangedHanderList -= value; }
        }
        /// <summary>
        /// Inside this class it is called from the AppDisplayMode setter after the new value is
        /// stored, with the previous mode first and the new mode second. It is protected, so
        /// derived classes can raise the event as well.
        /// </summary>
        protected void raise_AppDisplayModeChanged(AppDisplayMode_t value0, AppDisplayMode_t value1)
        {
            // Copying the field to a local first means a concurrent remove that sets the field to
            // null between the null check and the call cannot cause a NullReferenceException. A
            // handler removed after the copy is taken may still be invoked this once.
            AppDisplayModeChangedHander handler = AppDisplayModeChangedHanderList;
            // Handlers run synchronously on the caller's thread in the order they were added. An
            // exception from one handler skips the rest and propagates out of the setter, after
            // the setting has already changed.
            if (handler != null) handler(value0, value1);
        }
        /// <summary>
        /// NOTE: this is raised in the context of whatever thread updated the property.The event handler should make no calls to the UI
        /// other than querying control.InvokeRequired.
        /// </summary>
        public delegate void RemovableMediaTransferModeChangedHandler(RemovableMediaTransferMode_t aTransferMode);
        /// <summary>
        /// Backing multicast delegate for RemovableMediaTransferModeChanged, null until a handler
        /// is added. It follows the same replace-on-change pattern as the display mode delegate
        /// above.
        /// </summary>
        private RemovableMediaTransferModeChangedHandler RemovableMediaTransferModeChangedHandlerList;
        /// <summary>
        /// Add and remove go through locked accessors like AppDisplayModeChanged, so handlers may
        /// subscribe from any thread.
        /// </summary>
        public event RemovableMediaTransferModeChangedHandler RemovableMediaTransferModeChanged
        {
            // Locks this object while combining, so simultaneous subscriptions from different
            // threads keep every handler.
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { RemovableMediaTransferModeChangedHandlerList += value; }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { RemovableMediaTransferModeChangedHandlerList -= value; }
        }
        /// <summary>
        /// Passes only the new transfer mode, unlike the display mode event, which also passes the
        /// previous value. A handler that needs the old mode must remember it itself.
        /// </summary>
        protected void raise_RemovableMediaTransferModeChanged(RemovableMediaTransferMode_t value0)
        {
            // The local copy protects against the field becoming null between the test and the
            // invocation when another thread removes the last handler.
            RemovableMediaTransferModeChangedHandler handler = RemovableMediaTransferModeChangedHandlerList;
            if (handler != null) handler(value0);
        }

        #endregion
        /// <summary>
        /// The AppDisplayMode setting serializes as String, so this enum is stored by member name.
        /// Renaming a member stops previously saved text from matching it, while changing a numeric
        /// value leaves the saved text alone. The numbers still matter to any code that casts
        /// integers to this type.
        /// </summary>
        public enum AppDisplayMode_t
        {
            /// <summary>
            /// Declared first but given value 2, so declaration order differs from numeric order.
            /// eMap, with value 0, is what default(AppDisplayMode_t) yields, and it is also the
            /// setting's declared default.
            /// </summary>
            eMapWithFilters = 2,
            eMap = 0,
            eData = 1,
        }

        /// <summary>
        /// Backs RemovableMediaTransferMode, which also stores the member name as text. eAdm has
        /// value 0 and is the setting's declared default, so the enum's zero value and the
        /// setting's starting value coincide.
        /// </summary>
        public enum RemovableMediaTransferMode_t
        {
            eGpx = 1,
            eAdm = 0,
        }

        #region Misc Options - Hidden
        /// <summary>
        /// Serialized as Binary because a Dictionary has no converter to a single string and
        /// XmlSerializer does not write dictionaries; the whole dictionary is stored as one value.
        /// No default value is declared for it.
        /// </summary>
        [
            global::System.Configuration.UserScopedSettingAttribute()
            ,
            global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.Binary)
            ,
        ]
        public global::System.Collections.Generic.Dictionary<string, bool> IsDisplayGroupCollapsed
        {
            get
            {
                // The cast throws InvalidCastException if the stored object is some other type. A
                // null stored value casts to null, so readers should handle a null dictionary.
                return ((global::System.Collections.Generic.Dictionary<string, bool>)(this["IsDisplayGroupCollapsed"]));
            }
            set
            {
                // Assigning replaces the whole stored dictionary; the base class indexer records
                // the change for the next save.
                this["IsDisplayGroupCollapsed"] = value;
            }
        }


        /// <summary>
        /// Stored under the same rules as IsDisplayGroupCollapsed: one binary value for the whole
        /// dictionary and no declared default. Keys are int and values are DateTime, so the key and
        /// value types must stay serializable for saving to succeed.
        /// </summary>
        [
            global::System.Configuration.UserScopedSettingAttribute()
            ,
            global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.Binary)
        ]
        public global::System.Collections.Generic.Dictionary<int, DateTime> DeviceAdventurePromptLogs
        {
            get
            {
                // Unboxing cast to the exact dictionary type; a stored dictionary with other type
                // arguments would throw InvalidCastException here.
                return ((global::System.Collections.Generic.Dictionary<int, DateTime>)(this["DeviceAdventurePromptLogs"]));
            }
            set
            {
                this["DeviceAdventurePromptLogs"] = value;
            }
        }
        #endregion

        #region Window size options
        /// <summary>
        /// The Rectangle type converter parses the default text as x, y, width and height: x=100,
        /// y=100, width=1000, height=720. The right edge is therefore at 1100 and the bottom at
        /// 820. The same converter writes the value back as text when settings are saved.
        /// </summary>
        [
            global::System.Configuration.UserScopedSettingAttribute()
            ,
            global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)
            ,
            global::System.Configuration.DefaultSettingValueAttribute("100,100,1000,720")
        ]
        public global::System.Drawing.Rectangle Bounds
        {
            get
            {
                // The indexer returns object; the unboxing cast needs the stored value to be a
                // Rectangle, which the settings system produces from the declared property type.
                return ((global::System.Drawing.Rectangle)(this["Bounds"]));
            }
            set
            {
                this["Bounds"] = value;
            }
        }

        /// <summary>
        /// The Size converter reads the default as width then height, here 780 wide by 530 high.
        /// Each dialog size below is its own setting, so resizing one dialog leaves the others
        /// unchanged.
        /// </summary>
        [
            global::System.Configuration.UserScopedSettingAttribute()
            ,
            global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)
            ,
            global::System.Configuration.DefaultSettingValueAttribute("780,530")
        ]
        public global::System.Drawing.Size RoutePropertiesDialogSize
        {
            get
            {
                return ((global::System.Drawing.Size)(this["RoutePropertiesDialogSize"]));
            }
            set
            {
                this["RoutePropertiesDialogSize"] = value;
            }
        }

        /// <summary>
        /// Starts at the same 780 by 530 as the route dialog, but is stored separately so each
        /// dialog keeps its own size once changed.
        /// </summary>
        [
            global::System.Configuration.UserScopedSettingAttribute()
            ,
            global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)
            ,
            global::System.Configuration.DefaultSettingValueAttribute("780,530")
        ]
        public global::System.Drawing.Size TrackPropertiesDialogSize
        {
            get
            {
                return ((global::System.Drawing.Size)(this["TrackPropertiesDialogSize"]));
            }
            set
            {
                this["TrackPropertiesDialogSize"] = value;
            }
        }

        /// <summary>
        /// 350 wide by 500 high, taller than it is wide, unlike the route and track dialogs;
        /// BulkWaypointPropertiesDialogSize starts from the same size.
        /// </summary>
        [
            global::System.Configuration.UserScopedSettingAttribute()
            ,
            global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)
            ,
            global::System.Configuration.DefaultSettingValueAttribute("350,500")
        ]
        public global::System.Drawing.Size WaypointPropertiesDialogSize
        {
            get
            {
                return ((global::System.Drawing.Size)(this["WaypointPropertiesDialogSize"]));
            }
            set
            {
                this["WaypointPropertiesDialogSize"] = value;
            }
        }

        /// <summary>
        /// The Size converter reads this default as 652 wide by 477 high.
        /// </summary>
        [
            global::System.Configuration.UserScopedSettingAttribute()
            ,
            global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)
            ,
            global::System.Configuration.DefaultSettingValueAttribute("652, 477")
        ]
        public global::System.Drawing.Size VideoWaypointPropertiesDialogSize
        {
            get
            {
                return ((global::System.Drawing.Size)(this["VideoWaypointPropertiesDialogSize"]));
            }
            set
            {
                this["VideoWaypointPropertiesDialogSize"] = value;
            }
        }

        /// <summary>
        /// Parsed as width 360 and height 305.
        /// </summary>
        [
            global::System.Configuration.UserScopedSettingAttribute()
            ,
            global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)
            ,
            global::System.Configuration.DefaultSettingValueAttribute("360, 305")
        ]
        public global::System.Drawing.Size AnnotationPropertiesDialogSize
        {
            get
            {
                return ((global::System.Drawing.Size)(this["AnnotationPropertiesDialogSize"]));
            }
            set
            {
                this["AnnotationPropertiesDialogSize"] = value;
            }
        }

        /// <summary>
        /// Parsed as width 725 and height 575.
        /// </summary>
        [
            global::System.Configuration.UserScopedSettingAttribute()
            ,
            global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)
            ,
            global::System.Configuration.DefaultSettingValueAttribute("725,575")
        ]
        public global::System.Drawing.Size GeoTagPhotoPropertiesDialogSize
        {
            get
            {
                return ((global::System.Drawing.Size)(this["GeoTagPhotoPropertiesDialogSize"]));
            }
            set
            {
                this["GeoTagPhotoPropertiesDialogSize"] = value;
            }
        }

        /// <summary>
        /// Parsed as width 640 and height 480.
        /// </summary>
        [
            global::System.Configuration.UserScopedSettingAttribute()
            ,
            global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)
            ,
            global::System.Configuration.DefaultSettingValueAttribute("640,480")
        ]
        public global::System.Drawing.Size GeoCachePropertiesDialogSize
        {
            get
            {
                return ((global::System.Drawing.Size)(this["GeoCachePropertiesDialogSize"]));
            }
            set
            {
                this["GeoCachePropertiesDialogSize"] = value;
            }
        }

        /// <summary>
        /// Parsed as width 680 and height 340; JnxPropertiesDialogSize and
        /// BulkOverlayPropertiesDialogSize share this starting size.
        /// </summary>
        [
            global::System.Configuration.UserScopedSettingAttribute()
            ,
            global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)
            ,
            global::System.Configuration.DefaultSettingValueAttribute("680,340")
        ]
        public global::System.Drawing.Size KmlPropertiesDialogSize
        {
            get
            {
                return ((global::System.Drawing.Size)(this["KmlPropertiesDialogSize"]));
            }
            set
            {
                this["KmlPropertiesDialogSize"] = value;
            }
        }

        /// <summary>
        /// 680 by 340, the same starting size as the Kml dialog, but stored under its own key.
        /// </summary>
        [
            global::System.Configuration.UserScopedSettingAttribute()
            ,
            global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)
            ,
            global::System.Configuration.DefaultSettingValueAttribute("680,340")
        ]
        public global::System.Drawing.Size JnxPropertiesDialogSize
        {
            get
            {
                return ((global::System.Drawing.Size)(this["JnxPropertiesDialogSize"]));
            }
            set
            {
                this["JnxPropertiesDialogSize"] = value;
            }
        }

        /// <summary>
        /// Same width as the single route dialog (780) but only 230 high instead of 530.
        /// </summary>
        [
            global::System.Configuration.UserScopedSettingAttribute()
            ,
            global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)
            ,
            global::System.Configuration.DefaultSettingValueAttribute("780,230")
        ]
        public global::System.Drawing.Size BulkRoutePropertiesDialogSize
        {
            get
            {
                return ((global::System.Drawing.Size)(this["BulkRoutePropertiesDialogSize"]));
            }
            set
            {
                this["BulkRoutePropertiesDialogSize"] = value;
            }
        }

        /// <summary>
        /// Matches the bulk route default of 780 by 230, while staying a separate setting.
        /// </summary>
        [
            global::System.Configuration.UserScopedSettingAttribute()
            ,
            global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)
            ,
            global::System.Configuration.DefaultSettingValueAttribute("780,230")
        ]
        public global::System.Drawing.Size BulkTrackPropertiesDialogSize
        {
            get
            {
                return ((global::System.Drawing.Size)(this["BulkTrackPropertiesDialogSize"]));
            }
            set
            {
                this["BulkTrackPropertiesDialogSize"] = value;
            }
        }

        /// <summary>
        /// Same 350 by 500 start as the single waypoint dialog.
        /// </summary>
        [
            global::System.Configuration.UserScopedSettingAttribute()
            ,
            global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)
            ,
            global::System.Configuration.DefaultSettingValueAttribute("350,500")
        ]
        public global::System.Drawing.Size BulkWaypointPropertiesDialogSize
        {
            get
            {
                return ((global::System.Drawing.Size)(this["BulkWaypointPropertiesDialogSize"]));
            }
            set
            {
                this["BulkWaypointPropertiesDialogSize"] = value;
            }
        }

        /// <summary>
        /// 680 wide by 340 high, like the Kml and Jnx dialogs.
        /// </summary>
        [
            global::System.Configuration.UserScopedSettingAttribute()
            ,
            global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)
            ,
            global::System.Configuration.DefaultSettingValueAttribute("680,340")
        ]
        public global::System.Drawing.Size BulkOverlayPropertiesDialogSize
        {
            get
            {
                return ((global::System.Drawing.Size)(this["BulkOverlayPropertiesDialogSize"]));
            }
            set
            {
                this["BulkOverlayPropertiesDialogSize"] = value;
            }
        }

        /// <summary>
        /// Parsed as width 420 and height 270.
        /// </summary>
        [
            global::System.Configuration.UserScopedSettingAttribute()
            ,
            global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)
            ,
            global::System.Configuration.DefaultSettingValueAttribute("420,270")
        ]
        public global::System.Drawing.Size ChartPropertiesDialogSize
        {
            get
            {
                return ((global::System.Drawing.Size)(this["ChartPropertiesDialogSize"]));
            }
            set
            {
                this["ChartPropertiesDialogSize"] = value;
            }
        }

        /// <summary>
        /// Same width as the chart dialog, 420, but 165 high.
        /// </summary>
        [
            global::System.Configuration.UserScopedSettingAttribute()
            ,
            global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)
            ,
            global::System.Configuration.DefaultSettingValueAttribute("420,165")
        ]
        public global::System.Drawing.Size SonarPropertiesDialogSize
        {
            get
            {
                return ((global::System.Drawing.Size)(this["SonarPropertiesDialogSize"]));
            }
            set
            {
                this["SonarPropertiesDialogSize"] = value;
            }
        }

        /// <summary>
        /// A single window state value, not one per dialog like the sizes above. The default text
        /// names FormWindowState.Normal and is parsed by the enum converter.
        /// </summary>
        [
            global::System.Configuration.UserScopedSettingAttribute()
            ,
            global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)
            ,
            global::System.Configuration.DefaultSettingValueAttribute("Normal")
        ]
        public global::System.Windows.Forms.FormWindowState PropertiesDialogWindowState
        {
            get
            {
                return ((global::System.Windows.Forms.FormWindowState)(this["PropertiesDialogWindowState"]));
            }
            set
            {
                this["PropertiesDialogWindowState"] = value;
            }
        }

        /// <summary>
        /// Defaults to an all-zero rectangle, for which Rectangle.IsEmpty is true, so a stored
        /// empty value differs from any bounds that have a size.
        /// </summary>
        [
            global::System.Configuration.UserScopedSettingAttribute()
            ,
            global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)
            ,
            global::System.Configuration.DefaultSettingValueAttribute("0,0,0,0")
        ]
        public global::System.Drawing.Rectangle WaypointSelectionDialogBounds
        {
            get
            {
                return ((global::System.Drawing.Rectangle)(this["WaypointSelectionDialogBounds"]));
            }
            set
            {
                this["WaypointSelectionDialogBounds"] = value;
            }
        }

        /// <summary>
        /// The default text names SortOrder.None; the enum is stored by member name.
        /// </summary>
        [
            global::System.Configuration.UserScopedSettingAttribute()
            ,
            global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)
            ,
            global::System.Configuration.DefaultSettingValueAttribute("None")
        ]
        public global::System.Windows.Forms.SortOrder WaypointSelectionDialogSortOrder
        {
            get
            {
                return ((global::System.Windows.Forms.SortOrder)(this["WaypointSelectionDialogSortOrder"]));
            }
            set
            {
                this["WaypointSelectionDialogSortOrder"] = value;
            }
        }

        /// <summary>
        /// The default text must name a member of FolderDataListHeader_t.ColumnType_t. Renaming
        /// eName in that enum would stop both the default and saved values from parsing into it.
        /// </summary>
        [
            global::System.Configuration.UserScopedSettingAttribute()
            ,
            global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)
            ,
            global::System.Configuration.DefaultSettingValueAttribute("eName")
        ]
        public FolderDataListHeader_t.ColumnType_t WaypointSelectionDialogSortByColumn
        {
            get
            {
                return ((FolderDataListHeader_t.ColumnType_t)(this["WaypointSelectionDialogSortByColumn"]));
            }
            set
            {
                this["WaypointSelectionDialogSortByColumn"] = value;
            }
        }

        /// <summary>
        /// Parsed by the Point converter as x=0, y=0.
        /// </summary>
        [
            global::System.Configuration.UserScopedSettingAttribute()
            ,
            global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)
            ,
            global::System.Configuration.DefaultSettingValueAttribute("0,0")
        ]
        public global::System.Drawing.Point PropertiesDialogPosition
        {
            get
            {
                return ((global::System.Drawing.Point)(this["PropertiesDialogPosition"]));
            }
            set
            {
                this["PropertiesDialogPosition"] = value;
            }
        }

        /// <summary>
        /// Read through Convert.ToInt32 rather than an unboxing cast. That accepts any stored
        /// numeric type or numeric string and gives 0 for null. The default of 210 is shared with
        /// DataViewSplitterDistance.
        /// </summary>
        [
            global::System.Configuration.UserScopedSettingAttribute()
            ,
            global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)
            ,
            global::System.Configuration.DefaultSettingValueAttribute("210")
        ]
        public int FolderMapSplitterDistance
        {
            get
            {
                return System.Convert.ToInt32(this["FolderMapSplitterDistance"]);
            }
            set
            {
                this["FolderMapSplitterDistance"] = value;
            }
        }

        /// <summary>
        /// Same default of 210 as FolderMapSplitterDistance, kept as a separate value.
        /// </summary>
        [
            global::System.Configuration.UserScopedSettingAttribute()
            ,
            global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)
            ,
            global::System.Configuration.DefaultSettingValueAttribute("210")
        ]
        public int DataViewSplitterDistance
        {
            get
            {
                return System.Convert.ToInt32(this["DataViewSplitterDistance"]);
            }
            set
            {
                this["DataViewSplitterDistance"] = value;
            }
        }

        /// <summary>
        /// Default 490, read through Convert.ToInt32 like the other splitter settings.
        /// </summary>
        [
            global::System.Configuration.UserScopedSettingAttribute()
            ,
            global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)
            ,
            global::System.Configuration.DefaultSettingValueAttribute("490")
        ]
        public int ContentFindSplitterDistance
        {
            get
            {
                return System.Convert.ToInt32(this["ContentFindSplitterDistance"]);
            }
            set
            {
                this["ContentFindSplitterDistance"] = value;
            }
        }
        /// <summary>
        /// Default 208, two less than the folder map and data view splitters.
        /// </summary>
        [
            global::System.Configuration.UserScopedSettingAttribute()
            ,
            global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)
            ,
            global::System.Configuration.DefaultSettingValueAttribute("208")
        ]
        public int FolderSplitterDistance
        {
            get
            {
                return System.Convert.ToInt32(this["FolderSplitterDistance"]);
            }
            set
            {
                this["FolderSplitterDistance"] = value;
            }
        }

        /// <summary>
        /// Default 407, converted to int on every read.
        /// </summary>
        [
            global::System.Configuration.UserScopedSettingAttribute()
            ,
            global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)
            ,
            global::System.Configuration.DefaultSettingValueAttribute("407")
        ]
        public int MapViewSplitterDistance
        {
            get
            {
                return System.Convert.ToInt32(this["MapViewSplitterDistance"]);
            }
            set
            {
                this["MapViewSplitterDistance"] = value;
            }
        }

        /// <summary>
        /// Parsed as x=610, y=0, width=160, height=170, so the right edge sits at 770 and the
        /// bottom at 170.
        /// </summary>
        [
            global::System.Configuration.UserScopedSettingAttribute()
            ,
            global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)
            ,
            global::System.Configuration.DefaultSettingValueAttribute("610,0,160,170")
        ]
        public global::System.Drawing.Rectangle MiniMapWindowBounds
        {
            get
            {
                return ((global::System.Drawing.Rectangle)(this["MiniMapWindowBounds"]));
            }
            set
            {
                this["MiniMapWindowBounds"] = value;
            }
        }

        /// <summary>
        /// Kept separately from Bounds, so the saved window state and the saved rectangle can be
        /// restored independently. The default names FormWindowState.Normal.
        /// </summary>
        [
            global::System.Configuration.UserScopedSettingAttribute()
            ,
            global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)
            ,
            global::System.Configuration.DefaultSettingValueAttribute("Normal")
        ]
        public global::System.Windows.Forms.FormWindowState WindowState
        {
            get
            {
                return ((global::System.Windows.Forms.FormWindowState)(this["WindowState"]));
            }
            set
            {
                this["WindowState"] = value;
            }
        }

        /// <summary>
        /// Convert.ToBoolean returns false for a null stored value and accepts the text true or
        /// false, so this read does not throw when the slot is empty.
        /// </summary>
        [
            global::System.Configuration.UserScopedSettingAttribute()
            ,
            global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)
            ,
            global::System.Configuration.DefaultSettingValueAttribute("true")
        ]
        public bool VisibleMiniMap
        {
            get
            {
                return System.Convert.ToBoolean(this["VisibleMiniMap"]);
            }
            set
            {
                this["VisibleMiniMap"] = value;
            }
        }

        /// <summary>
        /// Defaults to false, unlike VisibleMiniMap just above.
        /// </summary>
        [
            global::System.Configuration.UserScopedSettingAttribute()
            ,
            global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)
            ,
            global::System.Configuration.DefaultSettingValueAttribute("false")
        ]
        public bool UseGlobalTimeControl
        {
            get
            {
                return System.Convert.ToBoolean(this["UseGlobalTimeControl"]);
            }
            set
            {
                this["UseGlobalTimeControl"] = value;
            }
        }

        /// <summary>
        /// The default is -1 rather than a positive number. Convert.ToInt32 passes it through
        /// unchanged, so readers receive -1 until another value is stored.
        /// </summary>
        [
            global::System.Configuration.UserScopedSettingAttribute()
            ,
            global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)
            ,
            global::System.Configuration.DefaultSettingValueAttribute("-1")
        ]
        public int MaxPointsOnRouteFromTrack
        {
            get
            {
                return System.Convert.ToInt32(this["MaxPointsOnRouteFromTrack"]);
            }
            set
            {
                this["MaxPointsOnRouteFromTrack"] = value;
            }
        }


        /// <summary>
        /// The default text must match a member name of OnscreenControl_t.ViewMode_t.
        /// </summary>
        [
            global::System.Configuration.UserScopedSettingAttribute()
            ,
            global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)
            ,
            global::System.Configuration.DefaultSettingValueAttribute("eAuto")
        ]
        public OnscreenControl_t.ViewMode_t ViewMode
        {
            get
            {
                return ((OnscreenControl_t.ViewMode_t)(this["ViewMode"]));
            }
            set
            {
                this["ViewMode"] = value;
            }
        }

        /// <summary>
        /// The only setting with both a change check and an event that carries the old and new
        /// values.
        /// </summary>
        [
            global::System.Configuration.UserScopedSettingAttribute()
            ,
            global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)
            ,
            global::System.Configuration.DefaultSettingValueAttribute("eMap")
        ]
        public AppDisplayMode_t AppDisplayMode
        {
            get
            {
                return ((AppDisplayMode_t)(this["AppDisplayMode"]));
            }
            set
            {
                // Reads the current value through the getter, so the comparison uses the same cast
                // that readers use.
                AppDisplayMode_t OldAppDisplayMode = this.AppDisplayMode;
                // For example, setting eData while the mode is eMap stores eData and raises (eMap,
                // eData). Setting eData again stores nothing and raises nothing, so this setter
                // never reports equal old and new values.
                if (OldAppDisplayMode != value)
                {
                    // The value is stored before the event is raised. Reversing these two lines
                    // would let handlers that read AppDisplayMode see the old mode.
                    this["AppDisplayMode"] = value;
                    raise_AppDisplayModeChanged(OldAppDisplayMode, value);
                }
            }
        }

        /// <summary>
        /// The default names FolderDataListCache_t.FilterType_t.eAll and is parsed by name.
        /// </summary>
        [
            global::System.Configuration.UserScopedSettingAttribute()
            ,
            global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)
            ,
            global::System.Configuration.DefaultSettingValueAttribute("eAll")
        ]
        public FolderDataListCache_t.FilterType_t UserDataFilter
        {
            get
            {
                return ((FolderDataListCache_t.FilterType_t)(this["UserDataFilter"]));
            }
            set
            {
                this["UserDataFilter"] = value;
            }
        }

        /// <summary>
        /// Defaults to true, like the other confirmation flags that follow; each flag is an
        /// independent setting, so clearing one leaves the rest untouched.
        /// </summary>
        [
            global::System.Configuration.UserScopedSettingAttribute()
            ,
            global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)
            ,
            global::System.Configuration.DefaultSettingValueAttribute("true")
        ]
        public bool ShowDeleteUserDataConfirmation
        {
            get
            {
                return System.Convert.ToBoolean(this["ShowDeleteUserDataConfirmation"]);
            }
            set
            {
                this["ShowDeleteUserDataConfirmation"] = value;
            }
        }

        /// <summary>
        /// Separate from ShowDeleteFolderConfirmation, so the two prompts can be switched off
        /// independently.
        /// </summary>
        [
            global::System.Configuration.UserScopedSettingAttribute()
            ,
            global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)
            ,
            global::System.Configuration.DefaultSettingValueAttribute("true")
        ]
        public bool ShowDeleteCloudStorageFolderConfirmation
        {
            get
            {
                return System.Convert.ToBoolean(this["ShowDeleteCloudStorageFolderConfirmation"]);
            }
            set
            {
                this["ShowDeleteCloudStorageFolderConfirmation"] = value;
            }
        }

        /// <summary>
        /// Defaults to true; Convert.ToBoolean reads a null slot as false.
        /// </summary>
        [
            global::System.Configuration.UserScopedSettingAttribute()
            ,
            global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)
            ,
            global::System.Configuration.DefaultSettingValueAttribute("true")
        ]
        public bool ShowDeleteFolderConfirmation
        {
            get
            {
                return System.Convert.ToBoolean(this["ShowDeleteFolderConfirmation"]);
            }
            set
            {
                this["ShowDeleteFolderConfirmation"] = value;
            }
        }

        /// <summary>
        /// Independent of the delete confirmations; defaults to true.
        /// </summary>
        [
            global::System.Configuration.UserScopedSettingAttribute()
            ,
            global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)
            ,
            global::System.Configuration.DefaultSettingValueAttribute("true")
        ]
        public bool ShowRemoveFolderConfirmation
        {
            get
            {
                return System.Convert.ToBoolean(this["ShowRemoveFolderConfirmation"]);
            }
            set
            {
                this["ShowRemoveFolderConfirmation"] = value;
            }
        }

        /// <summary>
        /// Defaults to true and is stored under its own key.
        /// </summary>
        [
            global::System.Configuration.UserScopedSettingAttribute()
            ,
            global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)
            ,
            global::System.Configuration.DefaultSettingValueAttribute("true")
        ]
        public bool ShowRemoveListConfirmation
        {
            get
            {
                return System.Convert.ToBoolean(this["ShowRemoveListConfirmation"]);
            }
            set
            {
                this["ShowRemoveListConfirmation"] = value;
            }
        }

        /// <summary>
        /// Defaults to true; like every flag here it is a per-user setting.
        /// </summary>
        [
            global::System.Configuration.UserScopedSettingAttribute()
            ,
            global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)
            ,
            global::System.Configuration.DefaultSettingValueAttribute("true")
        ]
        public bool ShowExportOverlayWarningConfirmation
        {
            get
            {
                return System.Convert.ToBoolean(this["ShowExportOverlayWarningConfirmation"]);
            }
            set
            {
                this["ShowExportOverlayWarningConfirmation"] = value;
            }
        }

        /// <summary>
        /// Defaults to true; the getter converts the stored object with Convert.ToBoolean.
        /// </summary>
        [
            global::System.Configuration.UserScopedSettingAttribute()
            ,
            global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)
            ,
            global::System.Configuration.DefaultSettingValueAttribute("true")
        ]
        public bool ShowBirdsEyeAvailableDialog
        {
            get
            {
                return System.Convert.ToBoolean(this["ShowBirdsEyeAvailableDialog"]);
            }
            set
            {
                this["ShowBirdsEyeAvailableDialog"] = value;
            }
        }

        /// <summary>
        /// Defaults to true, so the dialog flag starts on for every new user settings store.
        /// </summary>
        [
            global::System.Configuration.UserScopedSettingAttribute()
            ,
            global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)
            ,
            global::System.Configuration.DefaultSettingValueAttribute("true")
        ]
        public bool ShowDeviceAdventureCreateDialog
        {
            get
            {
                return System.Convert.ToBoolean(this["ShowDeviceAdventureCreateDialog"]);
            }
            set
            {
                this["ShowDeviceAdventureCreateDialog"] = value;
            }
        }

        /// <summary>
        /// Defaults to true and is read with Convert.ToBoolean.
        /// </summary>
        [
            global::System.Configuration.UserScopedSettingAttribute()
            ,
            global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)
            ,
            global::System.Configuration.DefaultSettingValueAttribute("true")
        ]
        public bool ShowFullScreenTipDialog
        {
            get
            {
                return System.Convert.ToBoolean(this["ShowFullScreenTipDialog"]);
            }
            set
            {
                this["ShowFullScreenTipDialog"] = value;
            }
        }

        /// <summary>
        /// Separate from ShowBirdsEyeAvailableDialog, so the two flags can differ.
        /// </summary>
        [
            global::System.Configuration.UserScopedSettingAttribute()
            ,
            global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)
            ,
            global::System.Configuration.DefaultSettingValueAttribute("true")
        ]
        public bool ShowBirdsEyeDownloadFailedDialog
        {
            get
            {
                return System.Convert.ToBoolean(this["ShowBirdsEyeDownloadFailedDialog"]);
            }
            set
            {
                this["ShowBirdsEyeDownloadFailedDialog"] = value;
            }
        }

        /// <summary>
        /// Defaults to true.
        /// </summary>
        [
            global::System.Configuration.UserScopedSettingAttribute()
            ,
            global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)
            ,
            global::System.Configuration.DefaultSettingValueAttribute("true")
        ]
        public bool SwitchToMapDeviceAutomatically
        {
            get
            {
                return System.Convert.ToBoolean(this["SwitchToMapDeviceAutomatically"]);
            }
            set
            {
                this["SwitchToMapDeviceAutomatically"] = value;
            }
        }

        /// <summary>
        /// Its name is negated, unlike the Show flags around it, and its default is false rather
        /// than true.
        /// </summary>
        [
            global::System.Configuration.UserScopedSettingAttribute()
            ,
            global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)
            ,
            global::System.Configuration.DefaultSettingValueAttribute("false")
        ]
        public bool DoNotShowWarningsOnlyImportDialog
        {
            get
            {
                return System.Convert.ToBoolean(this["DoNotShowWarningsOnlyImportDialog"]);
            }
            set
            {
                this["DoNotShowWarningsOnlyImportDialog"] = value;
            }
        }

        /// <summary>
        /// Defaults to true, like the other confirmation flags.
        /// </summary>
        [
            global::System.Configuration.UserScopedSettingAttribute()
            ,
            global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)
            ,
            global::System.Configuration.DefaultSettingValueAttribute("true")
        ]
        public bool ShowDownloadAgainWarningConfirmation
        {
            get
            {
                return System.Convert.ToBoolean(this["ShowDownloadAgainWarningConfirmation"]);
            }
            set
            {
                this["ShowDownloadAgainWarningConfirmation"] = value;
            }
        }

        /// <summary>
        /// A separate setting from SaveBaseStationContacts below; both default to true, and
        /// changing one does not change the other.
        /// </summary>
        [
            global::System.Configuration.UserScopedSettingAttribute()
            ,
            global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)
            ,
            global::System.Configuration.DefaultSettingValueAttribute("true")
        ]
        public bool ShowSaveBaseStationContactsDialog
        {
            get
            {
                return System.Convert.ToBoolean(this["ShowSaveBaseStationContactsDialog"]);
            }
            set
            {
                this["ShowSaveBaseStationContactsDialog"] = value;
            }
        }

        /// <summary>
        /// Defaults to true and is read through Convert.ToBoolean.
        /// </summary>
        [
            global::System.Configuration.UserScopedSettingAttribute()
            ,
            global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)
            ,
            global::System.Configuration.DefaultSettingValueAttribute("true")
        ]
        public bool SaveBaseStationContacts
        {
            get
            {
                return System.Convert.ToBoolean(this["SaveBaseStationContacts"]);
            }
            set
            {
                this["SaveBaseStationContacts"] = value;
            }
        }

        /// <summary>
        /// The string cast returns null instead of throwing when the slot holds null. UserEmail
        /// uses Convert.ToString instead, which turns null into an empty string.
        /// </summary>
        [
            global::System.Configuration.UserScopedSettingAttribute()
            ,
            global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)
            ,
            global::System.Configuration.DefaultSettingValueAttribute("")
        ]
        public string BirdsEyeUsername
        {
            get
            {
                return ((string)(this["BirdsEyeUsername"]));
            }
            set
            {
                this["BirdsEyeUsername"] = value;
            }
        }

        /// <summary>
        /// Defaults to true.
        /// </summary>
        [
            global::System.Configuration.UserScopedSettingAttribute()
            ,
            global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)
            ,
            global::System.Configuration.DefaultSettingValueAttribute("true")
        ]
        public bool ShowRouteCreationDialog
        {
            get
            {
                return System.Convert.ToBoolean(this["ShowRouteCreationDialog"]);
            }
            set
            {
                this["ShowRouteCreationDialog"] = value;
            }
        }

        /// <summary>
        /// Uses a direct (int) unboxing cast, unlike the other int settings that use
        /// Convert.ToInt32, so the stored object must be exactly an int. The settings system builds
        /// that int from the declared property type, starting at 0.
        /// </summary>
        [
            global::System.Configuration.UserScopedSettingAttribute()
            ,
            global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)
            ,
            global::System.Configuration.DefaultSettingValueAttribute("0")
        ]
        public int SelectedPhotoShareService
        {
            get
            {
                return ((int)(this["SelectedPhotoShareService"]));
            }
            set
            {
                this["SelectedPhotoShareService"] = value;
            }
        }

        /// <summary>
        /// Until something else is stored, readers get the literal text None instead of null or an
        /// empty string.
        /// </summary>
        [
            global::System.Configuration.UserScopedSettingAttribute()
            ,
            global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)
            ,
            global::System.Configuration.DefaultSettingValueAttribute("None")
        ]
        public string PreviousVersionString
        {
            get
            {
                return ((string)(this["PreviousVersionString"]));
            }
            set
            {
                this["PreviousVersionString"] = value;
            }
        }

        /// <summary>
        /// Read with a string cast, so a null slot yields null.
        /// </summary>
        [
            global::System.Configuration.UserScopedSettingAttribute()
            ,
            global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)
            ,
            global::System.Configuration.DefaultSettingValueAttribute("")
        ]
        public string SelectedDisplayGroup
        {
            get
            {
                return ((string)(this["SelectedDisplayGroup"]));
            }
            set
            {
                this["SelectedDisplayGroup"] = value;
            }
        }

        /// <summary>
        /// Same attributes as the longer form above, written more compactly; the default must name
        /// a member of ToolBelt_t.ToolType_t.
        /// </summary>
        [
        global::System.Configuration.UserScopedSettingAttribute(),
        global::System.Configuration.SettingsSerializeAs(System.Configuration.SettingsSerializeAs.String),
        global::System.Configuration.DefaultSettingValueAttribute("eHand")]
        public ToolBelt_t.ToolType_t SelectedTool
        {
            get { return ((ToolBelt_t.ToolType_t)(this["SelectedTool"])); }
            set { this["SelectedTool"] = value; }
        }

        /// <summary>
        /// Defaults to false and is read with Convert.ToBoolean.
        /// </summary>
        [
        global::System.Configuration.UserScopedSettingAttribute(),
        global::System.Configuration.SettingsSerializeAs(System.Configuration.SettingsSerializeAs.String),
        global::System.Configuration.DefaultSettingValueAttribute("false")]
        public bool PromptUserAboutActivityProfiles
        {
            get { return System.Convert.ToBoolean(this["PromptUserAboutActivityProfiles"]); }
            set { this["PromptUserAboutActivityProfiles"] = value; }
        }
        /// <summary>
        /// The default names SortOrder.None, matching WaypointSelectionDialogSortOrder, but it is a
        /// separate setting.
        /// </summary>
        [
        global::System.Configuration.UserScopedSettingAttribute(),
        global::System.Configuration.SettingsSerializeAs(System.Configuration.SettingsSerializeAs.String),
        global::System.Configuration.DefaultSettingValueAttribute("None")]
        public System.Windows.Forms.SortOrder MapViewSortOrder
        {
            get { return ((System.Windows.Forms.SortOrder)(this["MapViewSortOrder"])); }
            set { this["MapViewSortOrder"] = value; }
        }

        /// <summary>
        /// Defaults to eSymbol, whereas the waypoint selection dialog's sort column defaults to
        /// eName.
        /// </summary>
        [
        global::System.Configuration.UserScopedSettingAttribute(),
        global::System.Configuration.SettingsSerializeAs(System.Configuration.SettingsSerializeAs.String),
        global::System.Configuration.DefaultSettingValueAttribute("eSymbol")]
        public FolderDataListHeader_t.ColumnType_t MapViewSortByColumn
        {
            get { return ((FolderDataListHeader_t.ColumnType_t)(this["MapViewSortByColumn"])); }
            set { this["MapViewSortByColumn"] = value; }
        }


        /// <summary>
        /// Separate from MapViewSortOrder, so each view keeps its own sort order.
        /// </summary>
        [
        global::System.Configuration.UserScopedSettingAttribute(),
        global::System.Configuration.SettingsSerializeAs(System.Configuration.SettingsSerializeAs.String),
        global::System.Configuration.DefaultSettingValueAttribute("None")]
        public System.Windows.Forms.SortOrder DataViewSortOrder
        {
            get { return ((System.Windows.Forms.SortOrder)(this["DataViewSortOrder"])); }
            set { this["DataViewSortOrder"] = value; }
        }

        /// <summary>
        /// Also defaults to eSymbol, but it is stored apart from MapViewSortByColumn.
        /// </summary>
        [
        global::System.Configuration.UserScopedSettingAttribute(),
        global::System.Configuration.SettingsSerializeAs(System.Configuration.SettingsSerializeAs.String),
        global::System.Configuration.DefaultSettingValueAttribute("eSymbol")]
        public FolderDataListHeader_t.ColumnType_t DataViewSortByColumn
        {
            get { return ((FolderDataListHeader_t.ColumnType_t)(this["DataViewSortByColumn"])); }
            set { this["DataViewSortByColumn"] = value; }
        }

        /// <summary>
        /// Defaults to false; the route counterpart follows as its own setting.
        /// </summary>
        [
        global::System.Configuration.UserScopedSettingAttribute(),
        global::System.Configuration.SettingsSerializeAs(System.Configuration.SettingsSerializeAs.String),
        global::System.Configuration.DefaultSettingValueAttribute("false")]
        public bool AutoCenterMapForTracks
        {
            get { return System.Convert.ToBoolean(this["AutoCenterMapForTracks"]); }
            set { this["AutoCenterMapForTracks"] = value; }
        }
        /// <summary>
        /// Defaults to false, independent of AutoCenterMapForTracks.
        /// </summary>
        [
        global::System.Configuration.UserScopedSettingAttribute(),
        global::System.Configuration.SettingsSerializeAs(System.Configuration.SettingsSerializeAs.String),
        global::System.Configuration.DefaultSettingValueAttribute("false")]
        public bool AutoCenterMapForRoutes
        {
            get { return System.Convert.ToBoolean(this["AutoCenterMapForRoutes"]); }
            set { this["AutoCenterMapForRoutes"] = value; }
        }

        /// <summary>
        /// Defaults to false.
        /// </summary>
        [
        global::System.Configuration.UserScopedSettingAttribute(),
        global::System.Configuration.SettingsSerializeAs(System.Configuration.SettingsSerializeAs.String),
        global::System.Configuration.DefaultSettingValueAttribute("false")]
        public bool AdvancedViewForRoutes
        {
            get { return System.Convert.ToBoolean(this["AdvancedViewForRoutes"]); }
            set { this["AdvancedViewForRoutes"] = value; }
        }

        /// <summary>
        /// Stored as a plain int, not an enum, so the saved text is a number; the default is 1 here
        /// and 2 for the second series.
        /// </summary>
        [
        global::System.Configuration.UserScopedSettingAttribute(),
        global::System.Configuration.SettingsSerializeAs(System.Configuration.SettingsSerializeAs.String),
        global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int ProfilePlotYSeries1Type
        {
            get { return System.Convert.ToInt32(this["ProfilePlotYSeries1Type"]); }
            set { this["ProfilePlotYSeries1Type"] = value; }
        }
        /// <summary>
        /// Default 2, read through Convert.ToInt32 like the first series type.
        /// </summary>
        [
        global::System.Configuration.UserScopedSettingAttribute(),
        global::System.Configuration.SettingsSerializeAs(System.Configuration.SettingsSerializeAs.String),
        global::System.Configuration.DefaultSettingValueAttribute("2")]
        public int ProfilePlotYSeries2Type
        {
            get { return System.Convert.ToInt32(this["ProfilePlotYSeries2Type"]); }
            set { this["ProfilePlotYSeries2Type"] = value; }
        }

        /// <summary>
        /// Defaults to true.
        /// </summary>
        [
        global::System.Configuration.UserScopedSettingAttribute(),
        global::System.Configuration.SettingsSerializeAs(System.Configuration.SettingsSerializeAs.String),
        global::System.Configuration.DefaultSettingValueAttribute("true")]
        public bool ShowIntroDialog
        {
            get { return System.Convert.ToBoolean(this["ShowIntroDialog"]); }
            set { this["ShowIntroDialog"] = value; }
        }

        [
        global::System.Configuration.UserScopedSettingAttribute(),
        global::System.Configuration.SettingsSerializeAs(System.Configuration.SettingsSerializeAs.String),
        global::System.Configuration.DefaultSettingValueAttribute("false")]
        public bool ShowNamedTrailOptions
        {
            get
            {
                return false;
            }
            set { this["ShowNamedTrailOptions"] = value; }
        }

        /// <summary>
        /// The default names eAdm, which is also the enum's zero value.
        /// </summary>
        [
        global::System.Configuration.UserScopedSettingAttribute(),
        global::System.Configuration.SettingsSerializeAs(System.Configuration.SettingsSerializeAs.String),
        global::System.Configuration.DefaultSettingValueAttribute("eAdm")]
        public RemovableMediaTransferMode_t RemovableMediaTransferMode
        {
            get { return ((RemovableMediaTransferMode_t)(this["RemovableMediaTransferMode"])); }
            set 
            { 
                // Comparing with the current value means assigning the mode it already has neither
                // rewrites the setting nor raises the event. For example, changing from eAdm to
                // eGpx stores eGpx and raises the event with eGpx.
                if (this.RemovableMediaTransferMode != value)
                {
                                   // The value is stored before the event is raised, so handlers
                                   // that read RemovableMediaTransferMode already see the new
                                   // mode.
                                   this["RemovableMediaTransferMode"] = value;
                raise_RemovableMediaTransferModeChanged(value);
                }
            }
        }

        /// <summary>
        /// Defaults to false and is stored apart from UseLocalGrid below.
        /// </summary>
        [
        global::System.Configuration.UserScopedSettingAttribute(),
        global::System.Configuration.SettingsSerializeAs(System.Configuration.SettingsSerializeAs.String),
        global::System.Configuration.DefaultSettingValueAttribute("false")]
        public bool ShowLocalGridOptions
        {
            get { return System.Convert.ToBoolean(this["ShowLocalGridOptions"]); }
            set { this["ShowLocalGridOptions"] = value; }
        }

        /// <summary>
        /// Defaults to false.
        /// </summary>
        [
        global::System.Configuration.UserScopedSettingAttribute(),
        global::System.Configuration.SettingsSerializeAs(System.Configuration.SettingsSerializeAs.String),
        global::System.Configuration.DefaultSettingValueAttribute("false")]
        public bool UseLocalGrid
        {
            get { return System.Convert.ToBoolean(this["UseLocalGrid"]); }
            set { this["UseLocalGrid"] = value; }
        }

        #region CoordinateSystem
        /// <summary>
        /// No DefaultSettingValue is declared, unlike the neighbouring settings, so the getter
        /// supplies its own fallback when the slot is empty.
        /// </summary>
        [
        global::System.Configuration.UserScopedSettingAttribute(),
        global::System.Configuration.SettingsSerializeAs(System.Configuration.SettingsSerializeAs.String)]
        public int LocalGridId
        {
            get
            {
                Object O = null;
                O = this["LocalGridId"];
                // A null stored object yields 25; any other value goes through Convert.ToInt32, so
                // a stored 7 returns 7. The fallback is only returned, never written back, so
                // reading does not change what gets saved.
                if (O == null)
                    return 25;
                else
                    return System.Convert.ToInt32(O);
            }
            set
            {
                this["LocalGridId"] = value;
            }
        }
        #endregion

        #region Current User
        /// <summary>
        /// Convert.ToString turns a null slot into an empty string, so readers always get a
        /// non-null string here.
        /// </summary>
        [
        global::System.Configuration.UserScopedSettingAttribute(),
        global::System.Configuration.SettingsSerializeAs(System.Configuration.SettingsSerializeAs.String),
        global::System.Configuration.DefaultSettingValueAttribute("")]
        public string UserEmail
        {
            get { return System.Convert.ToString(this["UserEmail"]); }
            set { this["UserEmail"] = value; }
        }
        #endregion

        /// <summary>
        /// Defaults to false.
        /// </summary>
        [
        global::System.Configuration.UserScopedSettingAttribute(),
        global::System.Configuration.SettingsSerializeAs(System.Configuration.SettingsSerializeAs.String),
        global::System.Configuration.DefaultSettingValueAttribute("false")]
        public bool LoadCustomToolbarState
        {
            get { return System.Convert.ToBoolean(this["LoadCustomToolbarState"]); }
            set { this["LoadCustomToolbarState"] = value; }
        }

        /// <summary>
        /// Defaults to true.
        /// </summary>
        [
        global::System.Configuration.UserScopedSettingAttribute(),
        global::System.Configuration.SettingsSerializeAs(System.Configuration.SettingsSerializeAs.String),
        global::System.Configuration.DefaultSettingValueAttribute("true")]
        public bool ShowAdventureSideBanner
        {
            get { return System.Convert.ToBoolean(this["ShowAdventureSideBanner"]); }
            set { this["ShowAdventureSideBanner"] = value; }
        }

        /// <summary>
        /// Read with a plain string cast, so it may return null.
        /// </summary>
        [
        global::System.Configuration.UserScopedSettingAttribute(),
        global::System.Configuration.SettingsSerializeAs(System.Configuration.SettingsSerializeAs.String),
        global::System.Configuration.DefaultSettingValueAttribute("")]
        public string BirdsEyeDeviceSelectionDeviceName
        {
            get { return ((string)(this["BirdsEyeDeviceSelectionDeviceName"])); }
            set { this["BirdsEyeDeviceSelectionDeviceName"] = value; }
        }
        #region Cloud Storage
        /// <summary>
        /// A (bool) unboxing cast rather than Convert.ToBoolean, so a null slot throws instead of
        /// reading as false.
        /// </summary>
        [
        global::System.Configuration.UserScopedSettingAttribute(),
        global::System.Configuration.SettingsSerializeAs(System.Configuration.SettingsSerializeAs.String),
        global::System.Configuration.DefaultSettingValueAttribute("false")]
        public bool IsCloudStorageEnabled
        {
            get
            {
                return (bool)this["IsCloudStorageEnabled"];
            }
            set { this["IsCloudStorageEnabled"] = value; }
        }
        #endregion

        /// <summary>
        /// Each tool strip has a location and a visibility setting. Locations default to x=0, y=0,
        /// and the visibility getters use direct (bool) unboxing casts.
        /// </summary>
        [
        global::System.Configuration.UserScopedSettingAttribute(),
        global::System.Configuration.SettingsSerializeAs(System.Configuration.SettingsSerializeAs.String),
        global::System.Configuration.DefaultSettingValueAttribute("0,0")]
        public Point ViewToolStripLocation
        {
            get { return ((Point)(this["ViewToolStripLocation"])); }
            set { this["ViewToolStripLocation"] = value; }
        }

        /// <summary>
        /// Defaults to true; a null slot would throw on the unboxing cast.
        /// </summary>
        [
        global::System.Configuration.UserScopedSettingAttribute(),
        global::System.Configuration.SettingsSerializeAs(System.Configuration.SettingsSerializeAs.String),
        global::System.Configuration.DefaultSettingValueAttribute("true")]
        public bool ViewToolStripVisible
        {
            get { return (bool)this["ViewToolStripVisible"]; }
            set { this["ViewToolStripVisible"] = value; }
        }

        /// <summary>
        /// Default location 0,0, parsed by the Point converter.
        /// </summary>
        [
        global::System.Configuration.UserScopedSettingAttribute(),
        global::System.Configuration.SettingsSerializeAs(System.Configuration.SettingsSerializeAs.String),
        global::System.Configuration.DefaultSettingValueAttribute("0,0")]
        public Point EditToolStripLocation
        {
            get { return ((Point)(this["EditToolStripLocation"])); }
            set { this["EditToolStripLocation"] = value; }
        }

        /// <summary>
        /// Defaults to true, like the view strip.
        /// </summary>
        [
        global::System.Configuration.UserScopedSettingAttribute(),
        global::System.Configuration.SettingsSerializeAs(System.Configuration.SettingsSerializeAs.String),
        global::System.Configuration.DefaultSettingValueAttribute("true")]
        public bool EditToolStripVisible
        {
            get { return (bool)this["EditToolStripVisible"]; }
            set { this["EditToolStripVisible"] = value; }
        }

        /// <summary>
        /// Default location 0,0.
        /// </summary>
        [
        global::System.Configuration.UserScopedSettingAttribute(),
        global::System.Configuration.SettingsSerializeAs(System.Configuration.SettingsSerializeAs.String),
        global::System.Configuration.DefaultSettingValueAttribute("0,0")]
        public Point DrawingToolStripLocation
        {
            get { return ((Point)(this["DrawingToolStripLocation"])); }
            set { this["DrawingToolStripLocation"] = value; }
        }

        /// <summary>
        /// Defaults to true.
        /// </summary>
        [
        global::System.Configuration.UserScopedSettingAttribute(),
        global::System.Configuration.SettingsSerializeAs(System.Configuration.SettingsSerializeAs.String),
        global::System.Configuration.DefaultSettingValueAttribute("true")]
        public bool DrawingToolStripVisible
        {
            get { return (bool)this["DrawingToolStripVisible"]; }
            set { this["DrawingToolStripVisible"] = value; }
        }

        /// <summary>
        /// Default location 0,0, stored apart from ViewToolStripLocation.
        /// </summary>
        [
        global::System.Configuration.UserScopedSettingAttribute(),
        global::System.Configuration.SettingsSerializeAs(System.Configuration.SettingsSerializeAs.String),
        global::System.Configuration.DefaultSettingValueAttribute("0,0")]
        public Point ViewToolsToolStripLocation
        {
            get { return ((Point)(this["ViewToolsToolStripLocation"])); }
            set { this["ViewToolsToolStripLocation"] = value; }
        }

        /// <summary>
        /// Defaults to true.
        /// </summary>
        [
        global::System.Configuration.UserScopedSettingAttribute(),
        global::System.Configuration.SettingsSerializeAs(System.Configuration.SettingsSerializeAs.String),
        global::System.Configuration.DefaultSettingValueAttribute("true")]
        public bool ViewToolsToolStripVisible
        {
            get { return (bool)this["ViewToolsToolStripVisible"]; }
            set { this["ViewToolsToolStripVisible"] = value; }
        }

        /// <summary>
        /// Default location 0,0.
        /// </summary>
        [
        global::System.Configuration.UserScopedSettingAttribute(),
        global::System.Configuration.SettingsSerializeAs(System.Configuration.SettingsSerializeAs.String),
        global::System.Configuration.DefaultSettingValueAttribute("0,0")]
        public Point ProductSelectionToolStripLocation
        {
            get { return ((Point)(this["ProductSelectionToolStripLocation"])); }
            set { this["ProductSelectionToolStripLocation"] = value; }
        }

        /// <summary>
        /// Defaults to true.
        /// </summary>
        [
        global::System.Configuration.UserScopedSettingAttribute(),
        global::System.Configuration.SettingsSerializeAs(System.Configuration.SettingsSerializeAs.String),
        global::System.Configuration.DefaultSettingValueAttribute("true")]
        public bool ProductSelectionToolStripVisible
        {
            get { return (bool)this["ProductSelectionToolStripVisible"]; }
            set { this["ProductSelectionToolStripVisible"] = value; }
        }

        /// <summary>
        /// Default location 0,0.
        /// </summary>
        [
        global::System.Configuration.UserScopedSettingAttribute(),
        global::System.Configuration.SettingsSerializeAs(System.Configuration.SettingsSerializeAs.String),
        global::System.Configuration.DefaultSettingValueAttribute("0,0")]
        public Point DeviceSendReceiveToolStripLocation
        {
            get { return ((Point)(this["DeviceSendReceiveToolStripLocation"])); }
            set { this["DeviceSendReceiveToolStripLocation"] = value; }
        }

        /// <summary>
        /// Defaults to true, the last of the strips that start visible.
        /// </summary>
        [
        global::System.Configuration.UserScopedSettingAttribute(),
        global::System.Configuration.SettingsSerializeAs(System.Configuration.SettingsSerializeAs.String),
        global::System.Configuration.DefaultSettingValueAttribute("true")]
        public bool DeviceSendReceiveToolStripVisible
        {
            get { return (bool)this["DeviceSendReceiveToolStripVisible"]; }
            set { this["DeviceSendReceiveToolStripVisible"] = value; }
        }

        /// <summary>
        /// Default location 0,0.
        /// </summary>
        [
        global::System.Configuration.UserScopedSettingAttribute(),
        global::System.Configuration.SettingsSerializeAs(System.Configuration.SettingsSerializeAs.String),
        global::System.Configuration.DefaultSettingValueAttribute("0,0")]
        public Point DetailLevelToolStripLocation
        {
            get { return ((Point)(this["DetailLevelToolStripLocation"])); }
            set { this["DetailLevelToolStripLocation"] = value; }
        }

        /// <summary>
        /// Defaults to false; this strip and those below start hidden, unlike the strips above.
        /// </summary>
        [
        global::System.Configuration.UserScopedSettingAttribute(),
        global::System.Configuration.SettingsSerializeAs(System.Configuration.SettingsSerializeAs.String),
        global::System.Configuration.DefaultSettingValueAttribute("false")]
        public bool DetailLevelToolStripVisible
        {
            get { return (bool)this["DetailLevelToolStripVisible"]; }
            set { this["DetailLevelToolStripVisible"] = value; }
        }

        /// <summary>
        /// Default location 0,0.
        /// </summary>
        [
        global::System.Configuration.UserScopedSettingAttribute(),
        global::System.Configuration.SettingsSerializeAs(System.Configuration.SettingsSerializeAs.String),
        global::System.Configuration.DefaultSettingValueAttribute("0,0")]
        public Point AnimatorToolStripLocation
        {
            get { return ((Point)(this["AnimatorToolStripLocation"])); }
            set { this["AnimatorToolStripLocation"] = value; }
        }

        /// <summary>
        /// Defaults to false.
        /// </summary>
        [
        global::System.Configuration.UserScopedSettingAttribute(),
        global::System.Configuration.SettingsSerializeAs(System.Configuration.SettingsSerializeAs.String),
        global::System.Configuration.DefaultSettingValueAttribute("false")]
        public bool AnimatorToolStripVisible
        {
            get { return (bool)this["AnimatorToolStripVisible"]; }
            set { this["AnimatorToolStripVisible"] = value; }
        }

        /// <summary>
        /// Default location 0,0, kept apart from AnimatorToolStripLocation.
        /// </summary>
        [
        global::System.Configuration.UserScopedSettingAttribute(),
        global::System.Configuration.SettingsSerializeAs(System.Configuration.SettingsSerializeAs.String),
        global::System.Configuration.DefaultSettingValueAttribute("0,0")]
        public Point AnimatorStatsToolStripLocation
        {
            get { return ((Point)(this["AnimatorStatsToolStripLocation"])); }
            set { this["AnimatorStatsToolStripLocation"] = value; }
        }

        /// <summary>
        /// Defaults to false, independent of AnimatorToolStripVisible.
        /// </summary>
        [
        global::System.Configuration.UserScopedSettingAttribute(),
        global::System.Configuration.SettingsSerializeAs(System.Configuration.SettingsSerializeAs.String),
        global::System.Configuration.DefaultSettingValueAttribute("false")]
        public bool AnimatorStatsToolStripVisible
        {
            get { return (bool)this["AnimatorStatsToolStripVisible"]; }
            set { this["AnimatorStatsToolStripVisible"] = value; }
        }

        /// <summary>
        /// Default location 0,0.
        /// </summary>
        [
        global::System.Configuration.UserScopedSettingAttribute(),
        global::System.Configuration.SettingsSerializeAs(System.Configuration.SettingsSerializeAs.String),
        global::System.Configuration.DefaultSettingValueAttribute("0,0")]
        public Point TideCurrentToolStripLocation
        {
            get { return ((Point)(this["TideCurrentToolStripLocation"])); }
            set { this["TideCurrentToolStripLocation"] = value; }
        }

        /// <summary>
        /// Defaults to false.
        /// </summary>
        [
        global::System.Configuration.UserScopedSettingAttribute(),
        global::System.Configuration.SettingsSerializeAs(System.Configuration.SettingsSerializeAs.String),
        global::System.Configuration.DefaultSettingValueAttribute("false")]
        public bool TideCurrentToolStripVisible
        {
            get { return (bool)this["TideCurrentToolStripVisible"]; }
            set { this["TideCurrentToolStripVisible"] = value; }
        }

        /// <summary>
        /// Default location 0,0.
        /// </summary>
        [
        global::System.Configuration.UserScopedSettingAttribute(),
        global::System.Configuration.SettingsSerializeAs(System.Configuration.SettingsSerializeAs.String),
        global::System.Configuration.DefaultSettingValueAttribute("0,0")]
        public Point TimeToolStripLocation
        {
            get { return ((Point)(this["TimeToolStripLocation"])); }
            set { this["TimeToolStripLocation"] = value; }
        }

        /// <summary>
        /// Defaults to false.
        /// </summary>
        [
        global::System.Configuration.UserScopedSettingAttribute(),
        global::System.Configuration.SettingsSerializeAs(System.Configuration.SettingsSerializeAs.String),
        global::System.Configuration.DefaultSettingValueAttribute("false")]
        public bool TimeToolStripVisible
        {
            get { return (bool)this["TimeToolStripVisible"]; }
            set { this["TimeToolStripVisible"] = value; }
        }

        /// <summary>
        /// Unlike the tool strip flags above, this one is read with Convert.ToBoolean, so a null
        /// slot reads as false rather than throwing; the default is false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()
        ,
        global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)
        ,
        global::System.Configuration.DefaultSettingValueAttribute("false")]
        public bool VisibleGrid
        {
            get
            {
                return System.Convert.ToBoolean(this["VisibleGrid"]);
            }
            set
            {
                this["VisibleGrid"] = value;
            }
        }

       /// <summary>
       /// Defaults to true and is read with Convert.ToBoolean, so a null slot reads as false.
       /// </summary>
       [
        global::System.Configuration.UserScopedSettingAttribute(),
        global::System.Configuration.SettingsSerializeAs(System.Configuration.SettingsSerializeAs.String),
        global::System.Configuration.DefaultSettingValueAttribute("true")]
        public bool ShowWarnings
        {
            get { return System.Convert.ToBoolean(this["ShowWarnings"]); }
            set { this["ShowWarnings"] = value; }
        }

        

        #endregion
    }
}
