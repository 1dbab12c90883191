namespace Native {
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Microsoft.Win32;

    /// <summary>
    /// The construction, visibility and persistence of the persistent column header: the header
    /// keeps its own registry key, the sub key aName of the super key, and under it one sub key
    /// per column (named after the column's index) holding the column's width and display order.
    /// </summary>
    internal unsafe partial class PersistentColumnHeader_t {
        /// <summary>
        /// Path of the header's key below HKEY_CURRENT_USER (the native string at +36 of mKey).
        /// </summary>
        private readonly string mKeyPath;

        /// <summary>
        /// Width each hidden column had when it was hidden, by column index.
        /// </summary>
        private readonly Dictionary<int, int> mHiddenWidths = new Dictionary<int, int> ();

        /// <summary>
        /// Makes the header's key, sub key aName of aSuperKey; aCapacity is the number of columns
        /// the derived header adds.
        /// </summary>
        public PersistentColumnHeader_t (Windows2.RegKey_t* aSuperKey, string aName, uint aCapacity)
            : base ((int)aCapacity) {
            string lSuperPath = aSuperKey != null ? Module1.ToManagedString (Module1.GetKeyName (aSuperKey)) : string.Empty;
            // a key without a path stands for the program's own key (see Module1.Registry.cs)
            if (string.IsNullOrEmpty (lSuperPath)) {
                lSuperPath = "Software\\HomePort";
            }
            mKeyPath = lSuperPath + "\\" + aName;

            Windows2.RegKey_t* lKey = (Windows2.RegKey_t*)Module1.@new (64u);
            for (int i = 0; i < 64; i++) {
                ((byte*)lKey)[i] = 0;
            }
            Module1.AssignManagedString (Module1.InitEmptyNativeString (Module1.GetKeyName (lKey)), mKeyPath);
            mKey = new SafeRegKeyHandle (lKey);
        }

        /// <summary>
        /// Adds a left-aligned column whose label is the string resource aLabelId.
        /// </summary>
        protected void AddColumn (uint aIndex, uint aLabelId) {
            AddColumn (aIndex, aLabelId, HorizontalAlignment.Left);
        }

        /// <summary>
        /// Adds a column whose label is the string resource aLabelId.
        /// </summary>
        protected void AddColumn (uint aIndex, uint aLabelId, HorizontalAlignment aTextAlign) {
            NativeStd.NativeString* lLabel = stackalloc NativeStd.NativeString[1];
            Module1.AssignManagedString (Module1.InitEmptyNativeString (lLabel), Module1.GetStringById (aLabelId));
            try {
                AddColumn (aIndex, lLabel, aTextAlign);
            } finally {
                Module1.TidyNativeString (lLabel);
            }
        }

        private ColumnHeader FindColumn (int aColumnIndex) {
            foreach (ColumnHeader lCol in this) {
                if (lCol.Tag is ColumnHeaderTag lTag && lTag.Index == aColumnIndex) {
                    return lCol;
                }
            }
            return null;
        }

        /// <summary>
        /// Shows a hidden column again with the width it had when it was hidden.
        /// </summary>
        protected void ShowColumn (int aColumnIndex) {
            ColumnHeader lCol = FindColumn (aColumnIndex);
            if (lCol == null || !((ColumnHeaderTag)lCol.Tag).IsHidden) {
                return;
            }
            ((ColumnHeaderTag)lCol.Tag).IsHidden = false;
            int lWidth;
            if (mHiddenWidths.TryGetValue (aColumnIndex, out lWidth)) {
                mHiddenWidths.Remove (aColumnIndex);
                lCol.Width = lWidth;
            }
        }

        /// <summary>
        /// Hides a column by giving it no width; its width is kept for ShowColumn and Save.
        /// </summary>
        protected void HideColumn (int aColumnIndex) {
            ColumnHeader lCol = FindColumn (aColumnIndex);
            if (lCol == null || ((ColumnHeaderTag)lCol.Tag).IsHidden) {
                return;
            }
            ((ColumnHeaderTag)lCol.Tag).IsHidden = true;
            mHiddenWidths[aColumnIndex] = lCol.Width;
            lCol.Width = 0;
        }

        /// <summary>
        /// Deletes the stored values of every column.
        /// </summary>
        protected void RemoveSubkeys () {
            using (RegistryKey lKey = Registry.CurrentUser.OpenSubKey (mKeyPath, true)) {
                if (lKey == null) {
                    return;
                }
                foreach (string lName in lKey.GetSubKeyNames ()) {
                    lKey.DeleteSubKeyTree (lName, false);
                }
            }
        }

        /// <summary>
        /// Stores the width and display order of every column of the list view.
        /// </summary>
        public void Save (ListView aListCtrl) {
            using (RegistryKey lKey = Registry.CurrentUser.CreateSubKey (mKeyPath)) {
                foreach (ColumnHeader lCol in aListCtrl.Columns) {
                    ColumnHeaderTag lTag = lCol.Tag as ColumnHeaderTag;
                    if (lTag == null) {
                        continue;
                    }
                    int lWidth = lCol.Width;
                    if (lTag.IsHidden && !mHiddenWidths.TryGetValue (lTag.Index, out lWidth)) {
                        continue;
                    }
                    using (RegistryKey lColKey = lKey.CreateSubKey (lTag.ToString ())) {
                        lColKey.SetValue ("Width", lWidth, RegistryValueKind.DWord);
                        lColKey.SetValue ("DisplayIndex", lCol.DisplayIndex, RegistryValueKind.DWord);
                    }
                }
            }
        }

        /// <summary>
        /// Puts all columns into the list view and gives them the stored widths and display order.
        /// </summary>
        public void Restore (ListView aListCtrl) {
            AddAllColumns (aListCtrl);
            List<KeyValuePair<int, ColumnHeader>> lOrders = new List<KeyValuePair<int, ColumnHeader>> ();
            using (RegistryKey lKey = Registry.CurrentUser.OpenSubKey (mKeyPath)) {
                if (lKey == null) {
                    return;
                }
                foreach (ColumnHeader lCol in this) {
                    ColumnHeaderTag lTag = (ColumnHeaderTag)lCol.Tag;
                    using (RegistryKey lColKey = lKey.OpenSubKey (lTag.ToString ())) {
                        if (lColKey == null) {
                            continue;
                        }
                        if (lColKey.GetValue ("Width") is int lWidth && lWidth > 0) {
                            if (lTag.IsHidden) {
                                mHiddenWidths[lTag.Index] = lWidth;
                            } else {
                                lCol.Width = lWidth;
                            }
                        }
                        if (lColKey.GetValue ("DisplayIndex") is int lOrder && lOrder >= 0 && lOrder < aListCtrl.Columns.Count) {
                            lOrders.Add (new KeyValuePair<int, ColumnHeader> (lOrder, lCol));
                        }
                    }
                }
            }
            // placed from the front, so that each move leaves the columns placed before it in place
            lOrders.Sort ((a, b) => a.Key.CompareTo (b.Key));
            foreach (KeyValuePair<int, ColumnHeader> lPlace in lOrders) {
                lPlace.Value.DisplayIndex = lPlace.Key;
            }
        }
    }
}
