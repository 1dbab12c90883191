namespace Native {
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Windows.Forms;
    using Microsoft.VisualC;
    using Microsoft.Win32;

    /// <summary>
    /// Encapsulates a column header with a persistent storage to multiple values of that columnheader. The values are distinguished by subkeys. To hide or display
    /// the column use the 'HideColumn() and ShowColumn() methods.
    /// </summary>
    [DefaultMember("Item")]
    internal unsafe partial class PersistentColumnHeader_t : List<ColumnHeader>, IDisposable {
        /// <summary>
        /// Encapsulates a tag of a <see cref="ColumnHeader" />for this class'
        /// </summary>
        public class ColumnHeaderTag {
            /// <summary>
            /// index of the columnns in listview 
            /// </summary>
            private int mIndex;

            /// <summary>
            /// determines if the column is currently hiding
            /// </summary>
            private Boolean mIsHidden;

            public ColumnHeaderTag (int aIndex, Boolean aIsHidden) {
                mIndex    = aIndex;
                mIsHidden = aIsHidden;
            }

            public override string ToString () {
                string lStringValue;
                // The index is the text form, so index 3 gives "3".
                lStringValue = Convert.ToString (Index);
                return lStringValue;
            }

            public int Index {
                get {
                    int lResult;
                    lResult = mIndex;
                    return lResult;
                }
                set {
                    mIndex = value;
                }
            }

            public Boolean IsHidden {
                get {
                    Boolean lResult;
                    lResult = mIsHidden;
                    return lResult;
                }
                set {
                    mIsHidden = value;
                }
            }
        }

        /// <summary>
        /// Registry key where to store the persistent information
        /// </summary>
        private readonly SafeRegKeyHandle mKey;

        private void Dtor () {
        }

        /// <summary>
        /// resets the persistent column header: all subkeys are deleted. All columns of the tooview are replaced
        /// </summary>
        public void Reset (ListView aListCtrl) {
            // The list view's columns are replaced before the stored values are deleted.
            AddAllColumns (aListCtrl);
            RemoveSubkeys ();
        }

        /// <summary>
        /// Adds a column to the internal list
        /// </summary>
        /// <remarks> The column is initially visible. </remarks>
        protected void AddColumn (uint aIndex, NativeStd.NativeString* aLabel, HorizontalAlignment aTextAlign) {
            ColumnHeader lCol = null;
            lCol           = new ColumnHeader ();
            lCol.Text      = Module1.ToManagedString (aLabel);
            lCol.TextAlign = aTextAlign;
            // The unchecked cast wraps indexes above int.MaxValue to negative values, so
            // 4294967295 becomes -1.
            lCol.Tag = new ColumnHeaderTag (unchecked((int)((uint)(aIndex))), false);
            // The column is appended to this list, so list order follows the order of the calls,
            // while the tag keeps the given index apart from that position.
            Add (lCol);
        }

        /// <summary>
        /// Helper method to insert all my columns into the LiscView
        /// </summary>
        protected void AddAllColumns (ListView aListCtrl) {
            ColumnHeader lCol = null;
            // Clearing first detaches this list's headers from the list view, so re-adding them
            // neither duplicates them nor fails because a header already has an owner.
            aListCtrl.Columns.Clear ();
            List<ColumnHeader>.Enumerator iter = GetEnumerator ();
            while (iter.MoveNext ()) {
                lCol = iter.Current;
                aListCtrl.Columns.Add (lCol);
            }
        }

        /// <summary>
        /// Depending on the status set the visibility of the column header
        /// </summary>
        /// <param name="aIsVisible">true means shown, false means hide</param>
        protected void SetVisible (int aColumnIndex, Boolean aIsVisible) {
            if (aIsVisible) {
                ShowColumn (aColumnIndex);
            } else {
                HideColumn (aColumnIndex);
            }
        }

        protected virtual void Dispose (Boolean disposing) {
            // When called with false, nothing is released.
            if (disposing) {
                // The key is disposed even if Dtor throws.
                try {
                    Dtor ();
                } finally {
                    ((IDisposable)mKey).Dispose ();
                }
            }
        }

        // release managed and native resources
        public void Dispose () {
            Dispose (true);
            GC.SuppressFinalize (this);
        }
    }
}
