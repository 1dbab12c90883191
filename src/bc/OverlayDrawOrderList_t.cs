/*
 * Shows JNX and KML overlay tags in an owner-drawn, virtual, single-select list backed by
 * OverlayDrawOrderListCache_t. Display fills the cache. The cache's before and after change events
 * first shrink the list to zero rows, then resize it and restore the selection. Rows are fetched
 * from the cache on demand. The selected overlay is kept as an object reference rather than a row
 * index, so it can be found again after a refill. Drawing uses that reference, not the ListView's
 * own selection state, to decide which row is highlighted.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using gps;
using mvFormattedListView;
using Native;

namespace bc
{
  internal partial class OverlayDrawOrderList_t : System.Windows.Forms.ListView
  {
    private OverlayDrawOrderListCache_t mCache;
    /// <summary>
    /// Either a JnxOverlayTag_t, a KmlOverlayTag_t or null. It outlives cache refills and is
    /// cleared only by HideDrawOrders.
    /// </summary>
    private object mSelectedOverlay;
    private bool mUpdatingSelection;

    public OverlayDrawOrderList_t()
    { //:base()
      mCache = new OverlayDrawOrderListCache_t();
      mSelectedOverlay = (object) null;
      this.mUpdatingSelection = false;
      bool flag = false;
      try
      {
        // Hooked before anything else touches the cache, so no refill goes unseen.
        mCache.BeforeDisplayCacheChange += new DisplayCacheChangedHandler(this.HandleBeforeDisplayCacheChange);
        mCache.DisplayCacheChanged += new DisplayCacheChangedHandler(this.HandleDisplayCacheChanged);
        mCache.SetColumns(this.Columns);
        this.SmallImageList = mCache.FolderDataListImageList.ImageList;
        this.FullRowSelect = true;
        this.HeaderStyle = ColumnHeaderStyle.Nonclickable;
        this.HideSelection = false;
        this.LabelEdit = false;
        this.LabelWrap = false;
        this.MultiSelect = false;
        this.DoubleBuffered = true;
        this.OwnerDraw = true;
        this.View = View.Details;
        // In virtual mode the rows exist only as VirtualListSize, and each row is built by
        // HandleRetrieveVirtualItem from the cache.
        this.VirtualMode = true;
        this.RetrieveVirtualItem += new RetrieveVirtualItemEventHandler(this.HandleRetrieveVirtualItem);
        flag = true;
      }
      finally
      {
        if (!flag)
          base.Dispose(true);
      }
    }

    public void Display(List<JnxOverlayTag_t> aJnxTags, List<KmlOverlayTag_t> aKmlTags)
    {
  using (WaitCursor_t waitCursor = new WaitCursor_t())
  {
    mCache.Fill(aJnxTags, aKmlTags);
  }
    }

    public void HideDrawOrders()
    {
      // Clears the selection along with the rows, so the Has/Selected queries report nothing
      // afterwards.
      this.mCache.ClearCache();
      this.mSelectedOverlay = (object) null;
    }

    public bool HasSelectedKml()
    {
      if (this.mSelectedOverlay == null)
        return false;
      KmlOverlayTag_t selectedOverlay = this.mSelectedOverlay as KmlOverlayTag_t;
      // A reference left over from an earlier fill does not count as selected once it is no longer
      // in the cache.
      if (selectedOverlay != null)
        return this.mCache.GetIndex(selectedOverlay) != -1;
      return false;
    }

    public bool HasSelectedJnx()
    {
      if (this.mSelectedOverlay == null)
        return false;
      JnxOverlayTag_t selectedOverlay = this.mSelectedOverlay as JnxOverlayTag_t;
      if (selectedOverlay != null)
        return this.mCache.GetIndex(selectedOverlay) != -1;
      return false;
    }

    /// <summary>
    /// The selected KML overlay (null when the selection is none or a BirdsEye overlay).
    /// </summary>
    public KmlOverlayTag_t SelectedKml()
    {
      return this.mSelectedOverlay as KmlOverlayTag_t;
    }

    /// <summary>
    /// The selected BirdsEye (JNX) overlay (null when the selection is none or a KML overlay).
    /// </summary>
    public JnxOverlayTag_t SelectedJnx()
    {
      return this.mSelectedOverlay as JnxOverlayTag_t;
    }

    protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs aArgs)
    {
      Module1.DrawColumnHeader(aArgs);
    }

    protected override void OnDrawItem(DrawListViewItemEventArgs aArgs)
    {
      // Highlight is decided by reference equality with the overlay at this row, so the right row
      // is highlighted even when SelectedIndices is empty, as after PerformSelectionChange picks
      // the first overlay.
      if (this.mSelectedOverlay == this.mCache.GetOverlay(aArgs.ItemIndex))
      {
        Module1.DrawSelectedItem(aArgs, false);
      }
      else if (!this.Enabled)
      {
        Rectangle Bounds = aArgs.Bounds;
        aArgs.Graphics.FillRectangle(SystemBrushes.Control, Bounds);
      }
      else
        aArgs.DrawBackground();
      base.OnDrawItem(aArgs);
    }

    protected override void OnDrawSubItem(DrawListViewSubItemEventArgs aArgs)
    {
      Module1.DrawSubItem(aArgs);
      base.OnDrawSubItem(aArgs);
    }

    protected override void OnSelectedIndexChanged(EventArgs e)
    {
      KmlOverlayTag_t kmlOverlayTag = (KmlOverlayTag_t) null;
      JnxOverlayTag_t jnxOverlayTag = (JnxOverlayTag_t) null;
      if (this.SelectedIndices.Count > 0)
      {
        // The previous selection's row is looked up in the cache and repainted as unselected, then
        // the new row is repainted as selected. For example, moving from row 2 to row 5 redraws
        // row 2 plain and row 5 highlighted. When SelectedIndices is empty, mSelectedOverlay is
        // kept unchanged.
        jnxOverlayTag = this.mSelectedOverlay as JnxOverlayTag_t;
        kmlOverlayTag = this.mSelectedOverlay as KmlOverlayTag_t;
        int num = -1;
        int index = this.SelectedIndices[0];
        if (jnxOverlayTag != null)
          num = this.mCache.GetIndex(jnxOverlayTag);
        else if (kmlOverlayTag != null)
          num = this.mCache.GetIndex(kmlOverlayTag);
        if (num != -1)
          this.RedrawItems(num, num, true);
        this.mSelectedOverlay = this.mCache.GetOverlay(index);
        this.RedrawItems(index, index, true);
      }
      base.OnSelectedIndexChanged(e);
    }

    protected override void OnColumnWidthChanged(ColumnWidthChangedEventArgs aArgs)
    {
      this.Invalidate();
      base.OnColumnWidthChanged(aArgs);
    }

    private void HandleRetrieveVirtualItem(object aSender, RetrieveVirtualItemEventArgs aArgs)
    {
      aArgs.Item = this.mCache.GetItem(aArgs.ItemIndex);
    }

    private void HandleBeforeDisplayCacheChange()
    {
      // With zero rows, the list requests no items from the cache while its contents are changing.
      this.VirtualListSize = 0;
    }

    private void HandleDisplayCacheChanged()
    {
      int count = this.mCache.Count;
      this.VirtualListSize = count;
      // An empty cache leaves the selection untouched, so a kept overlay reference can be matched
      // on a later fill.
      if (count <= 0)
        return;
      this.PerformSelectionChange();
    }

    private void PerformSelectionChange()
    {
      JnxOverlayTag_t jnxOverlayTag1 = (JnxOverlayTag_t) null;
      KmlOverlayTag_t kmlOverlayTag1 = (KmlOverlayTag_t) null;
      using (WaitCursor_t waitCursor = new WaitCursor_t())
      {
        this.BeginUpdate();
        this.mUpdatingSelection = true;
        // The selection is rebuilt from mSelectedOverlay, because row indices from before the
        // refill may now point at other overlays.
        this.SelectedIndices.Clear();
        if (this.mSelectedOverlay != null)
        {
          jnxOverlayTag1 = this.mSelectedOverlay as JnxOverlayTag_t;
          kmlOverlayTag1 = this.mSelectedOverlay as KmlOverlayTag_t;
          int num = -1;
          if (jnxOverlayTag1 != null)
            num = this.mCache.GetIndex(jnxOverlayTag1);
          else if (kmlOverlayTag1 != null)
            num = this.mCache.GetIndex(kmlOverlayTag1);
          if (num != -1)
            this.SelectedIndices.Add(num);
        }
        else if (this.mCache.Count > 0)
        {
          // With no earlier selection, the first overlay becomes selected. It is set only through
          // mSelectedOverlay, not SelectedIndices, and raising the event lets listeners such as
          // the tab show its draw order.
          this.mSelectedOverlay = this.mCache.GetOverlay(0);
          this.OnSelectedIndexChanged(EventArgs.Empty);
        }
        this.mUpdatingSelection = false;
        this.EndUpdate();
      }
    }

    /// <summary>
    /// Stops following the overlay cache and disposes it.
    /// </summary>
    private void ReleaseManagedResources()
    {
        if ( mCache != null )
        {
            // Unhooked before disposal, so a disposed cache cannot call back into this list.
            mCache.BeforeDisplayCacheChange -= new DisplayCacheChangedHandler(this.HandleBeforeDisplayCacheChange);
            mCache.DisplayCacheChanged -= new DisplayCacheChangedHandler(this.HandleDisplayCacheChanged);
            mCache.Dispose();
            mCache = null;
        }
    }

    protected override void Dispose(bool aDisposing)
    {
      if (!aDisposing)
      {
        base.Dispose(false);
      }
      else
      {
        try
        {
          this.ReleaseManagedResources();
        }
        finally
        {
          base.Dispose(true);
        }
      }
    }
  }
}
