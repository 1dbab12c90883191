/*
 * Pairs each display mode with a display text, giving one shared tag object per mode. DisplayMode
 * builds tags on first request under a lock and keeps them in a static map keyed by the mode's
 * integer value, so later requests get the same object back. IncludesSymbol and IncludesImage sort
 * the modes into groups, and ToString returns the text.
 */
using System;
using System.Collections.Generic;

namespace bc
{
    internal class DisplayModeTag_t
    {
        #region C++ Internal Members

        /// <summary>
        /// Held as an int; Enum casts it back to the mode on each read.
        /// </summary>
        private int mEnum;
        private string mText;

        #region Accessors

        public gdb.DisplayMode_t Enum
        {
            get
            {
                return (gdb.DisplayMode_t) mEnum;
            }
        }

        public bool IncludesSymbol
        {
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                // True for exactly four modes, those that show a symbol.
                return (mEnum == (int) gdb.DisplayMode_t.RecordInfo) || 
                    (mEnum == (int) gdb.DisplayMode_t.SymbolOnly) || 
                    (mEnum == (int) gdb.DisplayMode_t.SymbolAndInfo) || 
                    (mEnum == (int) gdb.DisplayMode_t.MapSymbol);
            }
        }

        public bool IncludesImage
        {
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                // True only for the two photo modes.
                return (mEnum == (int) gdb.DisplayMode_t.PhotoOnly) || (mEnum == (int) gdb.DisplayMode_t.PhotoAndInfo);
            }
        }

        #endregion Accessors

        #region C++ Methods

        /// <summary>
        /// Returns the localized text, so any control that shows items through ToString shows the
        /// mode's name.
        /// </summary>
        public override string ToString()
        {
            return mText;
        }

        #endregion C++ Methods

        #region Member declarations
        #endregion Member declarations

        #region Initialization

        private static Dictionary<int, DisplayModeTag_t> mTagMap;

        /// <summary>
        /// The one tag of each display mode, made on first use, so tags compare by reference
        /// (WaypointTag_t.DisplayMode does). Its text names the mode in the user's language.
        /// </summary>
        public static unsafe DisplayModeTag_t DisplayMode(gdb.DisplayMode_t aEnum)
        {
            // The lock stops two threads from both creating the map or both adding the same mode,
            // where Add would throw on the duplicate key.
            lock (typeof(DisplayModeTag_t))
            {
                if (mTagMap == null)
                {
                    mTagMap = new Dictionary<int, DisplayModeTag_t>();
                }
                DisplayModeTag_t tag;
                if (!mTagMap.TryGetValue((int)aEnum, out tag))
                {
                    // The text stays with the tag for the life of the program.
                    NativeStd.NativeString* text = null;
                    // The resource lookup uses the English key from DisplayModeText, so the tag's
                    // text follows the user's language.
                    Module1.NewManagedNativeString(ref text, Module1.GetResManager2().GetString(DisplayModeText(aEnum)));
                    tag = new DisplayModeTag_t(aEnum, text);
                    mTagMap.Add((int)aEnum, tag);
                }
                return tag;
            }
        }

        private static string DisplayModeText(gdb.DisplayMode_t aEnum)
        {
            // Any mode without its own case falls through to the "Map Symbol" key.
            switch (aEnum)
            {
                case gdb.DisplayMode_t.kSymbolOnly: return "Symbol Only";
                case gdb.DisplayMode_t.kSymbolAndName: return "Symbol & Name";
                case gdb.DisplayMode_t.kPositionAndSymbol: return "Position & Symbol";
                case gdb.DisplayMode_t.kPositionOnly: return "Position Only";
                case gdb.DisplayMode_t.kPositionAndName: return "Position & Name";
                default: return "Map Symbol";
            }
        }

        private unsafe DisplayModeTag_t(gdb.DisplayMode_t aEnum, NativeStd.NativeString* aText)
        {
            mEnum = (int) aEnum;
            mText = Module1.ToManagedString(aText);
        }

        #endregion Initialization

        #endregion C++ Internal Members
    }
}
