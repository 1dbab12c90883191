using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace bc
{
    /// <summary>
    /// The rows of the data list: the keys of the user data of the selected library group, those
    /// of the current filter in the current sort order. Fill reads them again; while suspended
    /// the cache does not follow changes.
    /// </summary>
    internal partial class FolderDataListCache_t : IDisposable
    {
        private class TrackKey_t : KeyTag_t
        {
            /// <summary>
            /// Reinterprets the track identifier pointer as a generic key tagged eTrack for cache
            /// lookup.
            /// </summary>
            public unsafe TrackKey_t(gdb.TrackId_t* aName, bool isFromDb)
                : base((gdb.Key_t*)aName, KeyType_t.eTrack)
            {
            }
        }

        /// <summary>
        /// Orders keys by the sort column: the data type column by kind, the name column by name,
        /// every other column by the items' values in it (numbers as numbers, dates as dates, the
        /// others by their texts), the key's own order (by name) breaking ties; descending
        /// reverses it. Each item's value is read once per sort.
        /// </summary>
        private class KeyComparer_t : IComparer<KeyTag_t>
        {
            public KeyComparer_t(ColumnHeader aColumn, SortOrder aOrder)
            {
                mColumn = (aColumn != null && aColumn.Tag is FolderDataListHeader_t.ColumnType_t) ? (FolderDataListHeader_t.ColumnType_t)aColumn.Tag : FolderDataListHeader_t.ColumnType_t.eName;
                mOrder = aOrder;
            }

            public int Compare(KeyTag_t aLeft, KeyTag_t aRight)
            {
                int lResult = 0;
                if (mColumn == FolderDataListHeader_t.ColumnType_t.eDataType)
                {
                    lResult = aLeft.Type.CompareTo(aRight.Type);
                }
                else if (mColumn != FolderDataListHeader_t.ColumnType_t.eName)
                {
                    object lLeft = SortValue(aLeft);
                    object lRight = SortValue(aRight);
                    lResult = (lLeft is string && lRight is string)
                        ? string.Compare((string)lLeft, (string)lRight, StringComparison.CurrentCultureIgnoreCase)
                        : Comparer<object>.Default.Compare(lLeft, lRight);
                }
                if (lResult == 0)
                {
                    lResult = aLeft.CompareTo(aRight);
                }
                return (mOrder == SortOrder.Descending) ? -lResult : lResult;
            }

            /// <summary>
            /// The item's value in the sort column: a number or date as it is, anything else (a
            /// position, a display mode) by its text; null when it has none.
            /// </summary>
            private object SortValue(KeyTag_t aKey)
            {
                object lValue;
                if (!mValues.TryGetValue(aKey, out lValue))
                {
                    string lText;
                    lValue = GetColumnValue(aKey.Tag, mColumn, out lText);
                    lValue = (lValue == null || (lValue is IComparable && !(lValue is string))) ? lValue : lText;
                    mValues[aKey] = lValue;
                }
                return lValue;
            }

            private readonly FolderDataListHeader_t.ColumnType_t mColumn;
            private readonly SortOrder mOrder;
            private readonly Dictionary<KeyTag_t, object> mValues = new Dictionary<KeyTag_t, object>();
        }

        /// <summary>
        /// A cache for a list with its own header (the waypoint selection list): the header keeps
        /// the columns, which the cache sorts by (SortByColumn, SortCache).
        /// </summary>
        public FolderDataListCache_t(FolderDataListHeader_t aHeader)
            : this()
        {
            mHeader = aHeader;
        }

        /// <summary>
        /// The images of the rows (waypoint symbols, route profiles, overlay kinds), made on first
        /// use.
        /// </summary>
        public FolderDataListImageList_t FolderDataListImageList
        {
            get
            {
                if (mFolderDataListImageList == null)
                {
                    mFolderDataListImageList = new FolderDataListImageList_t();
                }
                return mFolderDataListImageList;
            }
        }

        /// <summary>
        /// Sorts the rows by aColumn in aOrder at once (the sort the user chose last time); a
        /// missing column keeps the rows unsorted by column.
        /// </summary>
        public void SortCache(ColumnHeader aColumn, SortOrder aOrder)
        {
            mSortByColumn = aColumn;
            mSortOrder = (aOrder == SortOrder.Descending) ? SortOrder.Descending : SortOrder.Ascending;
            Rebuild();
        }

        public FolderDataListCache_t()
        {
            mAllKeys = new List<KeyTag_t>();
            mSortOrder = SortOrder.Ascending;
            mCurrentFilter = Module1.GetUserSettings().ApplicationOptions.UserDataFilter;
            mCurrentCache = new SortedList<KeyTag_t, ListViewItem>(new KeyComparer_t(null, mSortOrder));
        }

        public event DisplayCacheChangedHandler BeforeDisplayCacheChange;
        public event DisplayCacheChangedHandler DisplayCacheChanged;
        public event DisplayFilterChangedHandler DisplayFilterChanged;
        public event CacheSizeChangedHandler CacheSizeChanged;

        /// <summary>
        /// The rows shown, in order; the row items are made by the list when it shows them.
        /// </summary>
        public SortedList<KeyTag_t, ListViewItem> CurrentCache
        {
            get { return mCurrentCache; }
        }

        public int Count
        {
            get { return mCurrentCache.Count; }
        }

        /// <summary>
        /// The cached row item at that position of the rows shown (null while the list has not
        /// made it yet).
        /// </summary>
        public ListViewItem GetItem(int aIndex)
        {
            return mCurrentCache.Values[aIndex];
        }

        /// <summary>
        /// The row at an index: the item's tag, its name in the name column, its kind in the data
        /// type column and its value in each other column but the symbol's (which shows the
        /// engine's art) as its properties page shows it; made once and kept in the cache. The data
        /// list and the waypoint selection list both take their rows from here, in their columns.
        /// </summary>
        public unsafe void HandleRetrieveVirtualItem(object aSender, RetrieveVirtualItemEventArgs aArgs)
        {
            ListView.ColumnHeaderCollection Columns = ((ListView)aSender).Columns;
            FolderDataListCache_t.KeyTag_t Key = CurrentCache.Keys[aArgs.ItemIndex];
            ListViewItem Item = CurrentCache.Values[aArgs.ItemIndex];

            // A row made while the header still had the previous filter's columns is made again.
            if (Item == null || Item.SubItems.Count != Columns.Count)
            {
                Item = new ListViewItem(new string[Columns.Count]);
                Item.Tag = Key.Tag;

                for (int i = 0; i < Columns.Count; i++)
                {
                    if (Columns[i].Tag is FolderDataListHeader_t.ColumnType_t Type && Type == FolderDataListHeader_t.ColumnType_t.eName)
                    {
                        Item.SubItems[i].Text = Key.DisplayName;
                    }
                    else if (Columns[i].Tag is FolderDataListHeader_t.ColumnType_t DataType && DataType == FolderDataListHeader_t.ColumnType_t.eDataType)
                    {
                        Item.SubItems[i].Text = DataTypeFilterControl_t.FilterTypeName(Module1.GetFilterType(Key.Type));
                    }
                    else if (Columns[i].Tag is FolderDataListHeader_t.ColumnType_t Column && Column != FolderDataListHeader_t.ColumnType_t.eSymbol)
                    {
                        FolderDataListCache_t.GetColumnValue(Item.Tag, Column, out string Text);
                        Item.SubItems[i].Text = Text;
                    }
                }

                CurrentCache[Key] = Item;
            }

            aArgs.Item = Item;
        }

        /// <summary>
        /// Which kind of data the rows show. Changing it rebuilds the rows.
        /// </summary>
        public FilterType_t CurrentFilter
        {
            get { return mCurrentFilter; }
            set
            {
                if (mCurrentFilter != value)
                {
                    mCurrentFilter = value;
                    Rebuild();
                    raise_DisplayFilterChanged();
                }
            }
        }

        /// <summary>
        /// The column the rows are sorted by. Setting the column already used sorts the other
        /// way round; another column sorts ascending.
        /// </summary>
        public ColumnHeader SortByColumn
        {
            get { return mSortByColumn; }
            set
            {
                if (value == mSortByColumn)
                {
                    mSortOrder = (mSortOrder == SortOrder.Ascending) ? SortOrder.Descending : SortOrder.Ascending;
                }
                else
                {
                    mSortByColumn = value;
                    mSortOrder = SortOrder.Ascending;
                }
                Rebuild();
            }
        }

        public SortOrder SortOrder
        {
            get { return mSortOrder; }
        }

        /// <summary>
        /// The number of items of the group of that kind, whatever the current filter.
        /// </summary>
        public int GetItemCount(FilterType_t aFilter)
        {
            int lCount = 0;
            foreach (KeyTag_t lKey in mAllKeys)
            {
                if (Matches(lKey, aFilter))
                {
                    lCount++;
                }
            }
            return lCount;
        }

        public void Suspend()
        {
            mSuspended = true;
        }

        public void Resume()
        {
            mSuspended = false;
        }

        /// <summary>
        /// Reads the keys of the selected group's data again and rebuilds the rows.
        /// </summary>
        public unsafe void Fill()
        {
            if (mSuspended)
            {
                return;
            }

            mAllKeys.Clear();
            DisplayGroup_t lGroup = Module1.GetSelection().SelectedDisplayGroup();
            if (lGroup != null)
            {
                Module1.CollectDataStoreKeys(lGroup.DataStore, mAllKeys);
            }
            Rebuild();
            raise_CacheSizeChanged();
        }

        /// <summary>
        /// Puts the keys of the current filter into the rows in the current order.
        /// </summary>
        private void Rebuild()
        {
            raise_BeforeDisplayCacheChange();

            mCurrentCache = new SortedList<KeyTag_t, ListViewItem>(new KeyComparer_t(mSortByColumn, mSortOrder));
            foreach (KeyTag_t lKey in mAllKeys)
            {
                if (Matches(lKey, mCurrentFilter) && !mCurrentCache.ContainsKey(lKey))
                {
                    mCurrentCache.Add(lKey, null);
                }
            }

            raise_DisplayCacheChanged();
        }

        /// <summary>
        /// Whether a key belongs to a filter: every key to eAll, points (waypoints, geocaches and
        /// geotagged photos) to eAnyPoi, and each kind to its own filter.
        /// </summary>
        private static bool Matches(KeyTag_t aKey, FilterType_t aFilter)
        {
            switch (aFilter)
            {
                case FilterType_t.eAll:
                    return true;
                case FilterType_t.eAnyPoi:
                    return aKey.Type == KeyType_t.eWaypoint || aKey.Type == KeyType_t.eGeoCache || aKey.Type == KeyType_t.eGeotaggedPhoto;
                case FilterType_t.eWaypoint:
                    return aKey.Type == KeyType_t.eWaypoint;
                case FilterType_t.eRoute:
                    return aKey.Type == KeyType_t.eRoute;
                case FilterType_t.eTrack:
                    return aKey.Type == KeyType_t.eTrack;
                case FilterType_t.eGeoCache:
                    return aKey.Type == KeyType_t.eGeoCache;
                case FilterType_t.eGeotaggedPhoto:
                    return aKey.Type == KeyType_t.eGeotaggedPhoto;
                case FilterType_t.eKovl:
                    return aKey.Type == KeyType_t.eKovl;
                case FilterType_t.eJovl:
                    return aKey.Type == KeyType_t.eJovl;
                default:
                    return false;
            }
        }

        private void raise_BeforeDisplayCacheChange()
        {
            DisplayCacheChangedHandler lHandler = BeforeDisplayCacheChange;
            if (lHandler != null)
            {
                lHandler();
            }
        }

        private void raise_DisplayCacheChanged()
        {
            DisplayCacheChangedHandler lHandler = DisplayCacheChanged;
            if (lHandler != null)
            {
                lHandler();
            }
        }

        private void raise_DisplayFilterChanged()
        {
            DisplayFilterChangedHandler lHandler = DisplayFilterChanged;
            if (lHandler != null)
            {
                lHandler();
            }
        }

        private void raise_CacheSizeChanged()
        {
            CacheSizeChangedHandler lHandler = CacheSizeChanged;
            if (lHandler != null)
            {
                lHandler();
            }
        }

        protected virtual void Dispose(bool aDisposing)
        {
            if (aDisposing)
            {
                mAllKeys.Clear();
                mCurrentCache.Clear();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private List<KeyTag_t> mAllKeys;
        private SortedList<KeyTag_t, ListViewItem> mCurrentCache;
        private FilterType_t mCurrentFilter;
        private ColumnHeader mSortByColumn;
        private SortOrder mSortOrder;
        private bool mSuspended;
        private FolderDataListHeader_t mHeader;
        private FolderDataListImageList_t mFolderDataListImageList;
    }
}
