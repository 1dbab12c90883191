/*
 * Holds one row per KML or JNX overlay, sorted by draw order, and builds each row's ListViewItem
 * only when it is first asked for by index. Each overlay is wrapped in a KeyTag_t that serves as
 * the sort key of a SortedList. Two dictionaries map every overlay tag back to that same key
 * object so it can be found and removed later. Fill and ClearCache replace the whole set, and a
 * subscription to each overlay's DrawOrderChanged event moves its row when its draw order changes.
 * BeforeDisplayCacheChange and DisplayCacheChanged are raised around the changes made by Fill,
 * ClearCache and a draw order change, but not around disposal.
 */
using System;
using System.Collections;
using System.Collections.Generic;


using System.Windows.Forms;



namespace bc
{
    partial class OverlayDrawOrderListCache_t : IDisposable
    {
        private enum KeyType_t { KmlOverlay = 0, JnxOverlay = 1 }
        private partial class KeyTag_t : IComparable<KeyTag_t>
        {
            protected object mOverlayTag;
            protected string mKey;
            protected KeyType_t mType;
            /// <summary>
            /// Snapshot of the overlay's draw order. It may only change while the key is out of
            /// mCache, as HandleDrawOrderChanged does, because the SortedList locates keys by
            /// comparing them.
            /// </summary>
            protected int mDrawOrder;
            public KeyTag_t(KmlOverlayTag_t aKmlTag)
            {
                mOverlayTag = aKmlTag;
                mKey = aKmlTag.Name;
                mType = KeyType_t.KmlOverlay;
                mDrawOrder = aKmlTag.DrawOrder;
            }
            public KeyTag_t(JnxOverlayTag_t aJnxTag)
            {
                mOverlayTag = aJnxTag;
                mKey = aJnxTag.Name;
                mType = KeyType_t.JnxOverlay;
                mDrawOrder = aJnxTag.DrawOrder;
            }
            /// <summary>
            /// Rows go by draw order, then by name, then KML before BirdsEye; no two different
            /// overlays compare equal.
            /// </summary>
            public int CompareTo(KeyTag_t aOther)
            {
                // Example: draw orders 2 and 5 give a negative result. Two overlays both at 3 fall
                // through to the ordinal name compare, where "B" comes before "a" because
                // uppercase letters have lower code points.
                int lResult = mDrawOrder.CompareTo(aOther.mDrawOrder);
                if (lResult == 0)
                {
                    lResult = string.CompareOrdinal(mKey, aOther.mKey);
                }
                if (lResult == 0)
                {
                    lResult = mType.CompareTo(aOther.mType);
                }
                return lResult;
            }

            public string Key
            {
                get { return mKey; }
                set { mKey = value; }
            }
            public KeyType_t Type
            {
                get { return mType; }
                set { mType = value; }
            }

            public int DrawOrder
            {
                get { return mDrawOrder; }
                set { mDrawOrder = value; }
            }
            public object OverlayTag
            {
                get { return mOverlayTag; }
            }
            /// <summary>
            /// Builds the row from the key's snapshot. The image column gets empty text and carries
            /// the KML or JNX image sub-item in its Tag, and the ListViewItem is created with image
            /// index 0.
            /// </summary>
            public virtual ListViewItem CreateListViewItem(FolderDataListImageList_t aFolderDataListImageList)
            {
                ListViewItem.ListViewSubItem[] lListViewSubItems = null;
                ListViewItem.ListViewSubItem lImgListViewSubItem = null;
                ListViewItem.ListViewSubItem lNameListViewSubItem = null;
                ListViewItem.ListViewSubItem lDrawOrderListViewSubItem = null;

                ImageSubItem_t lImageSubItem = null;

                FolderDataListImageList_t.ImageTypes_t lImageType = (mType == KeyType_t.KmlOverlay) ? FolderDataListImageList_t.ImageTypes_t.Kml : FolderDataListImageList_t.ImageTypes_t.Jnx;
                lImageSubItem = aFolderDataListImageList.GetImageSubItem(lImageType);
                //  the 3 columns in this list are image, name and drawOrder
                lListViewSubItems = new ListViewItem.ListViewSubItem[3];
                lImgListViewSubItem = new ListViewItem.ListViewSubItem();
                lImgListViewSubItem.Text = String.Empty;
                lImgListViewSubItem.Tag = lImageSubItem;

                lNameListViewSubItem = new ListViewItem.ListViewSubItem();
                lNameListViewSubItem.Text = mKey;

                lDrawOrderListViewSubItem = new ListViewItem.ListViewSubItem();
                lDrawOrderListViewSubItem.Text = Convert.ToString(mDrawOrder);

                lListViewSubItems[0] = lImgListViewSubItem;
                lListViewSubItems[1] = lNameListViewSubItem;
                lListViewSubItems[2] = lDrawOrderListViewSubItem;

                ListViewItem lListViewItem = new ListViewItem(lListViewSubItems, 0);
                return lListViewItem;
            }
        }

        public event DisplayCacheChangedHandler BeforeDisplayCacheChange;
        protected void raise_BeforeDisplayCacheChange()
        {
            // Copying the delegate to a local before the null check means a handler removed on
            // another thread between the check and the call cannot leave a null to invoke.
            DisplayCacheChangedHandler lBeforeDisplayCacheChangeCopy;
            lBeforeDisplayCacheChangeCopy = BeforeDisplayCacheChange;
            if (lBeforeDisplayCacheChangeCopy != null) lBeforeDisplayCacheChangeCopy();
        }
        public event DisplayCacheChangedHandler DisplayCacheChanged;
        protected void raise_DisplayCacheChanged()
        {
            DisplayCacheChangedHandler lDisplayCacheChangedCopy;
            lDisplayCacheChangedCopy = DisplayCacheChanged;
            if (lDisplayCacheChangedCopy != null) lDisplayCacheChangedCopy();
        }

        /// <summary>
        /// Values stay null until GetItem builds the row. Keys are ordered by KeyTag_t.CompareTo,
        /// so a position in this list is a row index.
        /// </summary>
        private SortedList<KeyTag_t, ListViewItem> mCache;
        private FolderDataListImageList_t mFolderDataListImageList;
        /// <summary>
        /// Maps each added KML tag to the exact key object in mCache. A fresh KeyTag_t would carry
        /// the tag's current draw order and could no longer find the old entry.
        /// </summary>
        private Dictionary<KmlOverlayTag_t, KeyTag_t> mKmlKeys;
        private Dictionary<JnxOverlayTag_t, KeyTag_t> mJnxKeys;

        public OverlayDrawOrderListCache_t()
        {
            mCache = new SortedList<KeyTag_t, ListViewItem>();
            mFolderDataListImageList = new FolderDataListImageList_t();
            mKmlKeys = new Dictionary<KmlOverlayTag_t, KeyTag_t>();
            mJnxKeys = new Dictionary<JnxOverlayTag_t, KeyTag_t>();
        }

        /// <summary>
        /// Puts the list's three columns in the order the rows fill them: image, name, draw
        /// order.
        /// </summary>
        public void SetColumns(ListView.ColumnHeaderCollection aColumns)
        {
            aColumns.Clear();
            aColumns.Add(String.Empty, 24);
            aColumns.Add(Module1.GetResManager2().GetString("Name"), 200);
            aColumns.Add(Module1.GetResManager2().GetString("Draw Order"), 80);
        }

        /// <summary>
        /// Returns null for an index at or past Count. Otherwise it builds the row on first request
        /// and stores it under the same key, so later calls return that same ListViewItem until the
        /// key is removed or re-added.
        /// </summary>
        public ListViewItem GetItem(int aIndex)
        {
            ListViewItem lListViewItem = null;
            if (aIndex < mCache.Count)
            {
                if (mCache.Values[aIndex] == null)
                {
                    KeyTag_t lKeyTag = null;
                    lKeyTag = mCache.Keys[aIndex];
                    lListViewItem = lKeyTag.CreateListViewItem(mFolderDataListImageList);
                    mCache[lKeyTag] = lListViewItem;
                }
                else
                {
                    lListViewItem = mCache.Values[aIndex];
                }
            }
            return lListViewItem;
        }

        /// <summary>
        /// Returns the KML or JNX overlay tag behind the row at aIndex, typed as object, or null
        /// past the end.
        /// </summary>
        public object GetOverlay(int aIndex)
        {
            KeyTag_t lKeyTag = null;
            object lResult;
            KmlOverlayTag_t lKmlTag = null;
            JnxOverlayTag_t lJnxTag = null;

            if (aIndex < mCache.Count)
            {
                lKeyTag = mCache.Keys[aIndex];

                if (lKeyTag.Type == KeyType_t.JnxOverlay)
                {
                    lJnxTag = (JnxOverlayTag_t)lKeyTag.OverlayTag;
                    lResult = lJnxTag;
                }
                else if (lKeyTag.Type == KeyType_t.KmlOverlay)
                {
                    lKmlTag = (KmlOverlayTag_t)lKeyTag.OverlayTag;
                    lResult = lKmlTag;
                }
                else
                {
                    lResult = null;
                }
            }
            else
            {
                lResult = null;
            }
            return lResult;
        }

        /// <summary>
        /// Looks up the key kept for this tag and returns its current position in sorted order,
        /// which is the row index GetItem takes. A tag never added, or skipped as a duplicate,
        /// gives -1.
        /// </summary>
        public int GetIndex(KmlOverlayTag_t aKmlTag)
        {
            KeyTag_t lKeyTag = null;
            if(mKmlKeys.ContainsKey(aKmlTag))
            {
                lKeyTag = mKmlKeys[aKmlTag];
            }

            int lResult;
            if (lKeyTag != null)
            {
                lResult = mCache.IndexOfKey(lKeyTag);
            }
            else
            {
                lResult = -1;
            }
            return lResult;
        }

        public int GetIndex(JnxOverlayTag_t aJnxTag)
        {
            KeyTag_t lKeyTag = null;
            if (mJnxKeys.ContainsKey(aJnxTag))
            {
                lKeyTag = mJnxKeys[aJnxTag];
            }

            int lResult;
            if (lKeyTag != null)
            {
                lResult = mCache.IndexOfKey(lKeyTag);
            }
            else
            {
                lResult = -1;
            }
            return lResult;
        }


        /// <summary>
        /// ClearCache raises its own pair of events, so a full Fill raises BeforeDisplayCacheChange
        /// and DisplayCacheChanged twice each. JNX tags are added before KML tags, but each row's
        /// position depends only on the sort order.
        /// </summary>
        public void Fill(List<JnxOverlayTag_t> aJnxTags, List<KmlOverlayTag_t> aKmlTags)
        {
            ClearCache();

            raise_BeforeDisplayCacheChange();
            // add JNX keys to cache list
            foreach (JnxOverlayTag_t lJnx in aJnxTags)
            {
                AddJovl(lJnx);
            }

            // add KML keys to cache list
            foreach (KmlOverlayTag_t lKml in aKmlTags)
            {
                AddKovl(lKml);
            }
            raise_DisplayCacheChanged();
        }

        public void ClearCache()
        {
            List<JnxOverlayTag_t> lListOfJnxOverlays = null;
            List<KmlOverlayTag_t> lListOfKmlOverlays = null;

            raise_BeforeDisplayCacheChange();

            // The keys are copied because RemoveKovl and RemoveJovl remove entries from the
            // dictionaries, and changing a Dictionary while enumerating it throws
            // InvalidOperationException.
            lListOfJnxOverlays = new List<JnxOverlayTag_t>(mJnxKeys.Keys);
            lListOfKmlOverlays = new List<KmlOverlayTag_t>(mKmlKeys.Keys);

            // clear KML Keys
            foreach (KmlOverlayTag_t lKmlTag in lListOfKmlOverlays)
            {
                RemoveKovl(lKmlTag);
            }
            // clear JNX keys
            foreach (JnxOverlayTag_t lJnxTag in lListOfJnxOverlays)
            {
                RemoveJovl(lJnxTag);
            }
            raise_DisplayCacheChanged();
        }

        public int Count
        {
            get { return mCache.Count; }
        }
        public FolderDataListImageList_t FolderDataListImageList
        {
            get
            {
                return mFolderDataListImageList;
            }
        }

        /// <summary>
        /// Adds the overlay only if no key comparing equal is already present. A second JNX overlay
        /// with the same name and draw order as one already listed is not listed, not subscribed to
        /// and not mapped, so GetIndex returns -1 for it.
        /// </summary>
        private void AddJovl(JnxOverlayTag_t aJnx)
        {
            KeyTag_t lKeyTag = null;

            lKeyTag = new KeyTag_t(aJnx);
            if (!mCache.ContainsKey(lKeyTag))
            {
                // Subscribing only here, and unsubscribing in RemoveJovl, keeps the handler
                // attached to exactly the overlays that are in mCache.
                aJnx.DrawOrderChanged += new EventHandler(HandleDrawOrderChanged);
                mCache.Add(lKeyTag, null);
                mJnxKeys.Add(aJnx, lKeyTag);
            }
        }

        private void AddKovl(KmlOverlayTag_t aKml)
        {
            KeyTag_t lKeyTag = null;
            lKeyTag = new KeyTag_t(aKml);
            if (!mCache.ContainsKey(lKeyTag))
            {
                aKml.DrawOrderChanged += new EventHandler(HandleDrawOrderChanged);
                mCache.Add(lKeyTag, null);
                mKmlKeys.Add(aKml, lKeyTag);
            }
        }


        private void RemoveJovl(JnxOverlayTag_t aJnx)
        {
            KeyTag_t lKeyTag = null;
            if (mJnxKeys.TryGetValue(aJnx, out lKeyTag))
            {
                // A new delegate for the same method and target is equal to the one added, so this
                // removes that subscription.
                aJnx.DrawOrderChanged -= new EventHandler(HandleDrawOrderChanged);
                mCache.Remove(lKeyTag);
                mJnxKeys.Remove(aJnx);
            }
        }

        private void RemoveKovl(KmlOverlayTag_t aKml)
        {
            KeyTag_t lKeyTag = null;
            if (mKmlKeys.TryGetValue(aKml, out lKeyTag))
            {
                aKml.DrawOrderChanged -= new EventHandler(HandleDrawOrderChanged);
                mCache.Remove(lKeyTag);
                mKmlKeys.Remove(aKml);
            }
        }

        /// <summary>
        /// An overlay whose draw order changed moves to its new row; its row is built again.
        /// </summary>
        private void HandleDrawOrderChanged(object aSender, EventArgs aArgs)
        {
            KeyTag_t lKeyTag = null;
            KmlOverlayTag_t lKml = aSender as KmlOverlayTag_t;
            JnxOverlayTag_t lJnx = aSender as JnxOverlayTag_t;

            if (lKml != null)
            {
                mKmlKeys.TryGetValue(lKml, out lKeyTag);
            }
            else if (lJnx != null)
            {
                mJnxKeys.TryGetValue(lJnx, out lKeyTag);
            }
            // A sender that is neither tag type, or a tag no longer mapped, is ignored and no
            // events are raised.
            if (lKeyTag == null)
            {
                return;
            }

            raise_BeforeDisplayCacheChange();
            // The key is taken out before its draw order changes, because the SortedList finds it
            // by comparing against the old value. Re-adding it with a null value puts it at its
            // new position, and GetItem then builds the row again; e.g. a snapshot of 4 and a new
            // draw order of 1 moves the row ahead of rows at 2 to 4.
            mCache.Remove(lKeyTag);
            lKeyTag.DrawOrder = (lKml != null) ? lKml.DrawOrder : lJnx.DrawOrder;
            mCache.Add(lKeyTag, null);
            raise_DisplayCacheChanged();
        }

        /// <summary>
        /// Lets go of every overlay tag, without telling the list, and disposes the image list.
        /// </summary>
        private void DisposeManaged()
        {
            foreach (KmlOverlayTag_t lKml in new List<KmlOverlayTag_t>(mKmlKeys.Keys))
            {
                RemoveKovl(lKml);
            }
            foreach (JnxOverlayTag_t lJnx in new List<JnxOverlayTag_t>(mJnxKeys.Keys))
            {
                RemoveJovl(lJnx);
            }
            mFolderDataListImageList.ImageList.Dispose();
        }

        protected virtual void Dispose(bool aDisposing)
        {
            if (aDisposing)
            {
                DisposeManaged();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // Tells the runtime not to finalize this object, since its resources were already
            // released by Dispose(true).
            GC.SuppressFinalize(this);
        }

    }
}
