using System;
using System.Collections.Generic;

namespace bc
{
    /// <summary>
    /// A display mode paired with its text, which ToString returns for list controls.
    /// </summary>
    internal class DisplayModeTag_t
    {
        #region C++ Internal Members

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

        /// <summary>
        /// These four modes draw a symbol. The photo modes are covered by IncludesImage instead.
        /// </summary>
        public bool IncludesSymbol
        {
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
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
                return (mEnum == (int) gdb.DisplayMode_t.PhotoOnly) || (mEnum == (int) gdb.DisplayMode_t.PhotoAndInfo);
            }
        }

        #endregion Accessors

        #region C++ Methods

        public override string ToString()
        {
            return mText;
        }

        #endregion C++ Methods

        #region Member declarations
        #endregion Member declarations

        #region Initialization

        private static Dictionary<int, DisplayModeTag_t> mTagMap;

        private unsafe DisplayModeTag_t(gdb.DisplayMode_t aEnum, NativeStd.NativeString* aText)
        {
            mEnum = (int) aEnum;
            mText = Module1.ToManagedString(aText);
        }

        #endregion Initialization

        #endregion C++ Internal Members
    }
}
