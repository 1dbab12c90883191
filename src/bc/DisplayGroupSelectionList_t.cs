/*
 * Shows the display-group tree from the display group manager as a flat, owner-drawn,
 * single-column ListView in which collapsed groups hide their descendants. RefreshList walks every
 * root through Populate, which skips ignored groups, map devices and groups with IsGroup set but
 * no children. Populate reuses or creates one item per group Id in mItemsDictionary and recurses
 * only into expanded items; ShowItems then reconciles the control's Items with that ordered list.
 * OnItemSelectionChanged tracks the selection in mSelectedItem, refuses rows that cannot be
 * selected, and swaps icons through ChangeItemSelectedState. Mouse, double-click and arrow-key
 * handlers toggle Collapsed and rebuild the list, while two timers defer column resizing and a
 * scroll message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace bc
{
    internal partial class DisplayGroupSelectionList_t : ListView
    {
        /// <summary>
        /// Win32 vertical scroll message that HandleScrollTimerTick sends, with mScrollDirection as
        /// its wParam.
        /// </summary>
        private const uint WM_VSCROLL = 0x115;

        /// <summary>
        /// Row this control treats as selected. OnDrawItem and ChangeItemSelectedState compare
        /// against it rather than the ListView's own Selected state, so deselection events do not
        /// clear it.
        /// </summary>
        private System.Windows.Forms.ListViewItem mSelectedItem;
        /// <summary>
        /// Last FolderListItem_t under the pointer, or null over empty space. Its IsMouseHover flag
        /// is true only while the pointer is over its glyph.
        /// </summary>
        private bc.FolderListItem_t mMouseHoverItem;
        /// <summary>
        /// Built in the constructor from four arrow images: unselected and selected, each with a
        /// hover variant.
        /// </summary>
        private bc.DropDownArrow_t mDropDownArrow;
        /// <summary>
        /// Small image list for the rows; each ImageIndex comes from a Module1 icon helper that is
        /// given this list.
        /// </summary>
        private System.Windows.Forms.ImageList mFolderImages;
        private System.Windows.Forms.ColumnHeader mFolderName;
        /// <summary>
        /// Maps a group Id to its list item. Entries outlive their rows, so a row hidden by a
        /// collapsed parent is reused on expand. Create fills the map with Dictionary.Add, which
        /// throws on a duplicate Id, so every caller must check ContainsKey first, as Populate
        /// does.
        /// </summary>
        private System.Collections.Generic.Dictionary<System.Guid,bc.FolderListItem_t> mItemsDictionary;
        /// <summary>
        /// Groups to leave out. ShouldDisplay reads it on each rebuild, so changes made through
        /// IgnoreList take effect on the next Fill or collapse change.
        /// </summary>
        private System.Collections.Generic.List<bc.DisplayGroup_t> mIgnoreList;
        /// <summary>
        /// Started by OnSizeChanged. Its tick stops it and stretches the column after 500 ms.
        /// </summary>
        private System.Windows.Forms.Timer mSizeChangedTimer;
        private System.Windows.Forms.Timer mScrollTimer;
        /// <summary>
        /// Passed as the wParam of WM_VSCROLL when mScrollTimer ticks.
        /// </summary>
        private int mScrollDirection;
        /// <summary>
        /// When true, OnItemSelectionChanged ignores every selection event.
        /// </summary>
        private bool mSuspendItemSelectionChanged;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Defaults to true in the constructor and is only stored and read back through
        /// ShowFlatGroups.
        /// </summary>
        private bool mShowFlatGroups;

        public DisplayGroupSelectionList_t()
        {
            this.mItemsDictionary = new System.Collections.Generic.Dictionary<System.Guid,bc.FolderListItem_t>();
            this.mIgnoreList = new System.Collections.Generic.List<bc.DisplayGroup_t>();
            this.mShowFlatGroups = true;
            // Becomes true only once construction finishes. If InitializeComponent or a resource
            // lookup throws, the finally disposes the half-built control before the exception
            // propagates.
            bool disposing_complete = false;
            try
            {
                // Must run first, because it creates mFolderName, which the next lines label.
                this.InitializeComponent();
                this.mDropDownArrow = new bc.DropDownArrow_t(Module1.GetResManager2().Image("ArrowUnselectedHover"), Module1.GetResManager2().Image("ArrowUnselected"), Module1.GetResManager2().Image("ArrowSelectedHover"), Module1.GetResManager2().Image("ArrowSelected"));
                this.mFolderName.Text = Module1.GetResManager2().GetString("Name");
                this.DoubleBuffered = true;
                disposing_complete = true;
            }
            finally
            {
                if (!disposing_complete)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Rebuilds from scratch. Clearing the id map makes Populate create fresh items for every
        /// shown group. BeginUpdate and EndUpdate keep the control from painting between the clear
        /// and the refill.
        /// </summary>
        public void Fill()
        {
            this.BeginUpdate();
            // Dropped before Items is cleared, so a later mouse event cannot redraw a row that is
            // gone.
            this.mMouseHoverItem = null;
            this.mItemsDictionary.Clear();
            base.Items.Clear();
            this.RefreshList();
            this.EndUpdate();
            this.Invalidate();
        }

        public System.Windows.Forms.ListViewItem SelectedItem()
        {
            return this.mSelectedItem;
        }

        /// <summary>
        /// Returns the live list, not a copy.
        /// </summary>
        public System.Collections.Generic.List<DisplayGroup_t> IgnoreList
        {
            get
            {
                return this.mIgnoreList;
            }
        }

        public bool ShowFlatGroups
        {
            // The U1 marshalling attributes only matter for interop; managed callers see a plain
            // bool.
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.mShowFlatGroups;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.mShowFlatGroups = value;
            }
        }

        /// <summary>
        /// Selects the first row whose Tag equals aDisplayGroup by ==. Setting Selected raises
        /// OnItemSelectionChanged, which records the row or undoes the selection if the row cannot
        /// be selected. Groups hidden under a collapsed parent are not in Items, so they are not
        /// found.
        /// </summary>
        public void SelectDisplayGroup(DisplayGroup_t aDisplayGroup)
        {
            System.Collections.IEnumerator enumerator = null;
            ListViewItem item = null;
            IDisposable disposable;
            DisplayGroup_t tag = null;
            enumerator = base.Items.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    item = (ListViewItem) enumerator.Current;
                    tag = (DisplayGroup_t) item.Tag;
                    if (aDisplayGroup == tag)
                    {
                        item.Selected = true;
                        break;
                    }
                }
            }
            finally
            {
                // Disposes the enumerator when it implements IDisposable, as a foreach would.
                disposable = enumerator as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
        }

        /// <summary>
        /// Removes the group's row and, if that row was selected, reselects a neighbour at the old
        /// index. The index is clamped to the new last row. If that row cannot be selected, the
        /// search runs down to the end and then back up toward row 0. A new selection happens only
        /// when the index ends above 0. Removing an unselected group (index stays 0), the row at 0,
        /// or the last remaining row (the clamp gives -1) leaves nothing newly selected.
        /// </summary>
        public void RemoveDisplayGroup(DisplayGroup_t aGroup)
        {
            bc.FolderListItem_t base2;
            int index;
            ListViewItem item = null;
            base2 = null;
            index = 0;
            // References to the removed row are dropped before it leaves Items, so later redraws
            // or selection swaps do not use it.
            if ((this.mSelectedItem != null) && (this.mSelectedItem.Tag == aGroup))
            {
                index = this.mSelectedItem.Index;
                this.mSelectedItem = null;
            }
            if ((this.mMouseHoverItem != null) && (this.mMouseHoverItem.Tag == aGroup))
            {
                this.mMouseHoverItem = null;
            }
            System.Guid guid;
            System.Guid guid2 = aGroup.Id;
            // A group that never got a row, because it was filtered out or sits under a parent
            // never expanded, has no entry. For such a group this block is skipped, but
            // RemoveEmptyGroup still runs.
            if (this.mItemsDictionary.ContainsKey(guid2))
            {
                guid = aGroup.Id;
                item = this.mItemsDictionary[guid];
                guid = aGroup.Id;
                this.mItemsDictionary.Remove(guid);
                base.Items.Remove(item);
                index = Math.Max(index, 0);
                // Example: rows 0 to 4 with row 2 selected and removed leaves rows 0 to 3. The
                // index stays 2, which now points at the old row 3.
                index = Math.Min(index, base.Items.Count - 1);
                if (index > 0)
                {
                    base2 = (bc.FolderListItem_t) base.Items[index];
                    if (!base2.CanBeSelected)
                    {
                        // Continuing that example: if row 2 cannot be selected, rows 3, then 2, 1
                        // and 0 are tried. The second loop starts from wherever the first stopped.
                        while (!base2.CanBeSelected && ((base2.Index + 1) < base.Items.Count))
                        {
                            base2 = (bc.FolderListItem_t) base.Items[base2.Index + 1];
                        }
                        while (!base2.CanBeSelected && (base2.Index > 0))
                        {
                            base2 = (bc.FolderListItem_t) base.Items[base2.Index - 1];
                        }
                    }
                    // If no selectable row turned up, base2 is still unselectable, and
                    // OnItemSelectionChanged immediately deselects it.
                    base2.Selected = true;
                }
            }
            // Removing a child can leave its parent group empty. Such rows leave Items, but their
            // entries stay in the id map.
            this.RemoveEmptyGroup();
            this.Invalidate();
        }

        /// <summary>
        /// Renames the row and reruns RefreshList, so Items follows whatever order the group
        /// manager now reports. If the renamed group is selected, it is scrolled into view. Groups
        /// without a row are ignored.
        /// </summary>
        public void RenameDisplayGroup(DisplayGroup_t aGroup)
        {
            // This local shadows the field. The check below deliberately uses this.mSelectedItem.
            ListViewItem mSelectedItem = null;
            System.Guid key;
            System.Guid guid2 = aGroup.Id;
            if (this.mItemsDictionary.ContainsKey(guid2))
            {
                key = aGroup.Id;
                mSelectedItem = this.mItemsDictionary[key];
                mSelectedItem.Text = aGroup.Name;
                this.RefreshList();
                if ((this.mSelectedItem != null) && (this.mSelectedItem.Tag == aGroup))
                {
                    this.EnsureVisible((bc.FolderListItem_t) this.mSelectedItem);
                }
                this.Invalidate();
            }
        }

        protected override void OnLostFocus(EventArgs aArgs)
        {
            // An Index of -1 means the row is no longer in Items, and RedrawItems would reject it.
            // Otherwise the selected row is repainted so OnDrawItem can draw it for the unfocused
            // state.
            if ((this.mSelectedItem != null) && (this.mSelectedItem.Index != -1))
            {
                this.RedrawItems(this.mSelectedItem.Index, this.mSelectedItem.Index, true);
            }
            base.OnLostFocus(aArgs);
        }

        /// <summary>
        /// With OwnerDraw set, each row paints itself through FolderListItem_t.Draw. IsSelected is
        /// refreshed from mSelectedItem before every draw. Every row is cast to
        /// DisplayGroupSelectionListItem_t, and the cast throws for any other item type.
        /// </summary>
        protected override void OnDrawItem(DrawListViewItemEventArgs aArgs)
        {
            bc.DisplayGroupSelectionListItem_t item = null;
            base.OnDrawItem(aArgs);
            if (aArgs.ItemIndex >= 0)
            {
                item = (bc.DisplayGroupSelectionListItem_t) aArgs.Item;
                item.IsSelected = aArgs.Item == this.mSelectedItem;
                ((bc.FolderListItem_t) item).Draw(aArgs);
            }
        }

        protected override void OnSizeChanged(EventArgs aArgs)
        {
            base.OnSizeChanged(aArgs);
            // The null check covers calls made before InitializeComponent has created the timer.
            if (this.mSizeChangedTimer != null)
            {
                this.mSizeChangedTimer.Start();
            }
        }

        /// <summary>
        /// A double-click anywhere on a row toggles Collapsed without checking CanCollapse, and
        /// RefreshList then adds or drops the children. The position comes from
        /// Control.MousePosition because EventArgs carries none.
        /// </summary>
        protected override void OnDoubleClick(EventArgs e)
        {
            bc.FolderListItem_t baseItem;
            ListViewItem item = null;
            baseItem = null;
            base.OnDoubleClick(e);
            Point clientPoint = this.PointToClient(Control.MousePosition);
            item = this.GetItemAt(clientPoint.X, clientPoint.Y);
            if (item != null)
            {
                baseItem = (bc.FolderListItem_t) item;
                baseItem.Collapsed = !baseItem.Collapsed;
                this.HandleDisplayGroupCollapsedChanged(baseItem.DisplayGroup);
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            bc.FolderListItem_t baseItem;
            ListViewItem item = null;
            baseItem = null;
            base.OnMouseClick(e);
            // Only a left click inside the glyph rectangle toggles. Rows whose Glyph is eNone have
            // no glyph to hit.
            if (e.Button == MouseButtons.Left)
            {
                item = this.GetItemAt(e.X, e.Y);
                if (item != null)
                {
                    baseItem = (bc.FolderListItem_t) item;
                    if (baseItem.Glyph != RenderUtilItem_t.Glyph_t.eNone)
                    {
                        if (baseItem.GlyphBounds.Contains(e.Location))
                        {
                            baseItem.Collapsed = !baseItem.Collapsed;
                            this.HandleDisplayGroupCollapsedChanged(baseItem.DisplayGroup);
                        }
                    }
                }
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // Clears the glyph highlight when the pointer leaves the control. The row is redrawn
            // only if it is still in Items.
            if (this.mMouseHoverItem != null)
            {
                this.mMouseHoverItem.IsMouseHover = false;
                if (this.mMouseHoverItem.Index != -1)
                {
                    this.RedrawItems(this.mMouseHoverItem.Index, this.mMouseHoverItem.Index, true);
                }
                this.mMouseHoverItem = null;
            }
        }

        /// <summary>
        /// Hover tracking pauses while the left button is held. flag is true only over a glyph. The
        /// previous row loses its highlight when the pointer leaves its glyph or reaches another
        /// row. The row under the pointer is always stored, but it is highlighted and redrawn only
        /// when over its glyph and not yet highlighted, so moving within one glyph causes no
        /// repaint.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            bc.FolderListItem_t baseItem;
            ListViewItem listViewItem = null;
            baseItem = null;
            base.OnMouseMove(e);
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
            {
                return;
            }
            bool flag = false;
            listViewItem = this.GetItemAt(e.X, e.Y);
            baseItem = listViewItem as bc.FolderListItem_t;
            if ((listViewItem != null) && (baseItem.Glyph != RenderUtilItem_t.Glyph_t.eNone))
            {
                if (baseItem.GlyphBounds.Contains(e.Location))
                {
                    flag = true;
                }
            }
            if (this.mMouseHoverItem != null)
            {
                if (!flag || (listViewItem != this.mMouseHoverItem))
                {
                    this.mMouseHoverItem.IsMouseHover = false;
                    if (this.mMouseHoverItem.Index != -1)
                    {
                        this.RedrawItems(this.mMouseHoverItem.Index, this.mMouseHoverItem.Index, true);
                    }
                }
            }
            this.mMouseHoverItem = baseItem;
            if (((this.mMouseHoverItem != null) && !this.mMouseHoverItem.IsMouseHover) && flag)
            {
                this.mMouseHoverItem.IsMouseHover = true;
                if (this.mMouseHoverItem.Index != -1)
                {
                    this.RedrawItems(this.mMouseHoverItem.Index, this.mMouseHoverItem.Index, true);
                }
            }
        }

        /// <summary>
        /// An unselectable row is deselected at once, which raises this handler again with
        /// IsSelected false. Otherwise the old row gets its unselected icon and is redrawn, and the
        /// new row becomes focused, gets its selected icon and is redrawn. Deselection events leave
        /// mSelectedItem alone, so the last selection keeps drawing as selected. Any open context
        /// menu is closed unless the selection was rejected.
        /// </summary>
        protected override void OnItemSelectionChanged(ListViewItemSelectionChangedEventArgs e)
        {
            ListViewItem mSelectedItem;
            bc.FolderListItem_t baseItem = null;
            mSelectedItem = null;
            base.OnItemSelectionChanged(e);
            if (!this.mSuspendItemSelectionChanged)
            {
                if (e.IsSelected)
                {
                    baseItem = (bc.FolderListItem_t) e.Item;
                    if (!baseItem.CanBeSelected)
                    {
                        e.Item.Selected = false;
                        return;
                    }
                    mSelectedItem = this.mSelectedItem;
                    // Must be assigned before ChangeItemSelectedState runs, because that method
                    // picks the selected icon by comparing the row with mSelectedItem.
                    this.mSelectedItem = e.Item;
                    if (mSelectedItem != null)
                    {
                        this.ChangeItemSelectedState(mSelectedItem);
                        if (mSelectedItem.Index != -1)
                        {
                            this.RedrawItems(mSelectedItem.Index, mSelectedItem.Index, true);
                        }
                    }
                    base.FocusedItem = this.mSelectedItem;
                    this.ChangeItemSelectedState(this.mSelectedItem);
                    this.RedrawItems(this.mSelectedItem.Index, this.mSelectedItem.Index, true);
                }
                if (base.ContextMenuStrip != null)
                {
                    base.ContextMenuStrip.Close();
                }
            }
        }

        /// <summary>
        /// Left collapses an expanded, collapsible selected row; otherwise it selects the parent if
        /// that parent can be selected. Right expands a collapsed row; if the row is already
        /// expanded and has children, it selects the first child.
        /// </summary>
        protected override void OnKeyUp(KeyEventArgs e)
        {
            bc.FolderListItem_t baseItem = null;
            bc.FolderListItem_t item = null;
            base.OnKeyUp(e);
            if ((e.KeyCode == Keys.Left) && (this.mSelectedItem != null))
            {
                baseItem = (bc.FolderListItem_t) this.mSelectedItem;
                if (baseItem.CanCollapse && !baseItem.Collapsed)
                {
                    e.Handled = true;
                    baseItem.Collapsed = true;
                    this.HandleDisplayGroupCollapsedChanged(baseItem.DisplayGroup);
                }
                else if ((baseItem.Parent != null) && baseItem.Parent.CanBeSelected)
                {
                    e.Handled = true;
                    baseItem.Parent.Selected = true;
                }
            }
            else if ((e.KeyCode == Keys.Right) && (this.mSelectedItem != null))
            {
                item = (bc.FolderListItem_t) this.mSelectedItem;
                if (item.CanCollapse)
                {
                    if (item.Collapsed)
                    {
                        e.Handled = true;
                        item.Collapsed = false;
                        this.HandleDisplayGroupCollapsedChanged(item.DisplayGroup);
                    }
                    else if (item.DisplayGroup.Children.Count != 0)
                    {
                        e.Handled = true;
                        // The first child is selected only if it has an item; after expanding,
                        // Populate has created it unless it was filtered out.
                        System.Guid key = item.DisplayGroup.Children[0].Id;
                        bc.FolderListItem_t child = null;
                        if (this.mItemsDictionary.TryGetValue(key, out child))
                        {
                            child.Selected = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Up and Down are handled here so that unselectable rows are skipped. The search walks
        /// from the selected index to the nearest selectable row; if none exists, the selection
        /// stays. Example: row 0 selectable, row 1 not, row 2 selected. Up checks row 1, skips it
        /// and selects row 0. Handled is set so the base ListView does not move the selection too.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            int num;
            bc.FolderListItem_t baseItem;
            bc.FolderListItem_t item2 = null;
            baseItem = null;
            if ((e.KeyCode == Keys.Up) && (this.mSelectedItem != null))
            {
                e.Handled = true;
                num = this.mSelectedItem.Index;
                num--;
                while (num >= 0)
                {
                    item2 = (bc.FolderListItem_t) base.Items[num];
                    if (item2.CanBeSelected)
                    {
                        item2.Selected = true;
                        break;
                    }
                    num--;
                }
            }
            else if ((e.KeyCode == Keys.Down) && (this.mSelectedItem != null))
            {
                e.Handled = true;
                num = this.mSelectedItem.Index;
                num++;
                while (num < base.Items.Count)
                {
                    baseItem = (bc.FolderListItem_t) base.Items[num];
                    if (baseItem.CanBeSelected)
                    {
                        baseItem.Selected = true;
                        break;
                    }
                    num++;
                }
            }
            base.OnKeyDown(e);
        }

        /// <summary>
        /// Depth-first walk that appends rows in display order. A group is skipped together with
        /// its whole subtree if ShouldDisplay rejects it or if it has IsGroup set and no children.
        /// Existing rows are reused from the id map and missing ones are made by Create. Children
        /// are visited only when the row is not collapsed. Create returns null for unrecognised
        /// group types, which drops that subtree.
        /// </summary>
        private void Populate(DisplayGroup_t aDisplayGroup, System.Collections.Generic.List<bc.FolderListItem_t> aListOfItems)
        {
            bc.FolderListItem_t item = null;
            DisplayGroup_t local2 = null;
            if (this.ShouldDisplay(aDisplayGroup))
            {
                if (!aDisplayGroup.IsGroup ||  (aDisplayGroup.Children.Count != 0))
                {
                    item = null;
                    System.Guid key;
                    System.Guid guid2 = aDisplayGroup.Id;
                    if (this.mItemsDictionary.ContainsKey(guid2))
                    {
                        key = aDisplayGroup.Id;
                        item = this.mItemsDictionary[key];
                    }
                    else
                    {
                        item = this.Create(aDisplayGroup);
                    }
                    if (item != null)
                    {
                        aListOfItems.Add(item);
                        if (!item.Collapsed)
                        {
                            System.Collections.Generic.List<DisplayGroup_t>.Enumerator enumerator = aDisplayGroup.Children.GetEnumerator();

                            while (enumerator.MoveNext())
                            {
                                local2 = enumerator.Current;
                                this.Populate(local2, aListOfItems);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the wanted order from every root, then lets ShowItems edit Items toward it. Rows
        /// already in place are not touched, and existing ListViewItem objects are reused.
        /// </summary>
        private void RefreshList()
        {
            System.Collections.Generic.IEnumerator<DisplayGroup_t> enumerator = null;
            System.Collections.Generic.List<bc.FolderListItem_t> aListOfItems = null;
            IDisposable disposable;
            DisplayGroup_t current;
            System.Collections.Generic.IEnumerable<DisplayGroup_t> roots = null;
            enumerator = null;
            current = null;
            aListOfItems = new System.Collections.Generic.List<bc.FolderListItem_t>();
            roots = Module1.GetDisplayGroupManager().Roots;
            enumerator = roots.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    current = enumerator.Current;
                    this.Populate(current, aListOfItems);
                }
            }
            finally
            {
                disposable = enumerator;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
            this.ShowItems(aListOfItems);
        }

        /// <summary>
        /// Sets up the single column, the image list and the two timers. Module1's icon helpers
        /// return indices into mFolderImages. A column Width of -2 sizes the column to its header
        /// until the size timer sets it to the client width. OwnerDraw routes all painting to
        /// OnDrawItem.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.ColumnHeader[] headerArray;
            System.ComponentModel.ComponentResourceManager manager = null;
            headerArray = null;
            this.components = new Container();
            manager = new System.ComponentModel.ComponentResourceManager(typeof(bc.DisplayGroupSelectionList_t));
            this.mFolderName = new System.Windows.Forms.ColumnHeader();
            this.mFolderImages = new System.Windows.Forms.ImageList(this.components);
            this.mSizeChangedTimer = new System.Windows.Forms.Timer(this.components);
            this.mScrollTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            this.mFolderName.Width = -2;
            this.mFolderImages.ImageStream = (System.Windows.Forms.ImageListStreamer) manager.GetObject("mFolderImages.ImageStream");
            this.mFolderImages.TransparentColor = Color.Transparent;
            this.mFolderImages.Images.SetKeyName(0, "AllData.png");
            this.mFolderImages.Images.SetKeyName(1, "AllDataPending.png");
            this.mFolderImages.Images.SetKeyName(2, "AllDataComplete.png");
            this.mFolderImages.Images.SetKeyName(3, "AllDataSelected.png");
            this.mFolderImages.Images.SetKeyName(4, "AllDataSelectedPending.png");
            this.mFolderImages.Images.SetKeyName(5, "AllDataSelectedComplete.png");
            this.mFolderImages.Images.SetKeyName(6, "Folder.png");
            this.mFolderImages.Images.SetKeyName(7, "FolderPending.png");
            this.mFolderImages.Images.SetKeyName(8, "FolderComplete.png");
            this.mFolderImages.Images.SetKeyName(9, "FolderSelected.png");
            this.mFolderImages.Images.SetKeyName(10, "FolderSelectedPending.png");
            this.mFolderImages.Images.SetKeyName(11, "FolderSelectedComplete.png");
            this.mFolderImages.Images.SetKeyName(12, "SpecialFolder.png");
            this.mFolderImages.Images.SetKeyName(13, "SpecialFolderPending.png");
            this.mFolderImages.Images.SetKeyName(14, "SpecialFolderComplete.png");
            this.mFolderImages.Images.SetKeyName(15, "SpecialFolderSelected.png");
            this.mFolderImages.Images.SetKeyName(16, "SpecialFolderSelectedPending.png");
            this.mFolderImages.Images.SetKeyName(17, "SpecialFolderSelectedComplete.png");
            this.mFolderImages.Images.SetKeyName(18, "List.png");
            this.mFolderImages.Images.SetKeyName(19, "ListPending.png");
            this.mFolderImages.Images.SetKeyName(20, "ListComplete.png");
            this.mFolderImages.Images.SetKeyName(21, "ListSelected.png");
            this.mFolderImages.Images.SetKeyName(22, "ListSelectedPending.png");
            this.mFolderImages.Images.SetKeyName(23, "ListSelectedComplete.png");
            this.mFolderImages.Images.SetKeyName(24, "Colorado.png");
            this.mFolderImages.Images.SetKeyName(25, "Rhino.png");
            this.mFolderImages.Images.SetKeyName(26, "Nuvi.png");
            this.mFolderImages.Images.SetKeyName(27, "USB.png");
            this.mFolderImages.Images.SetKeyName(28, "RemovableMedia.png");
            this.mFolderImages.Images.SetKeyName(29, "Chartplotter.png");
            this.mFolderImages.Images.SetKeyName(30, "Chart.png");
            this.mFolderImages.Images.SetKeyName(31, "DataCardProgrammer.png");
            this.mFolderImages.Images.SetKeyName(32, "Map.png");
            this.mFolderImages.Images.SetKeyName(33, "GeocacheQuery.png");
            this.mFolderImages.Images.SetKeyName(34, "Zumo.png");
            this.mFolderImages.Images.SetKeyName(35, "Oregon.png");
            this.mFolderImages.Images.SetKeyName(36, "AdmFile.png");
            this.mFolderImages.Images.SetKeyName(37, "AdmFileComplete.png");
            this.mFolderImages.Images.SetKeyName(38, "AdmFilePending.png");
            this.mFolderImages.Images.SetKeyName(39, "AdmFileSelected.png");
            this.mFolderImages.Images.SetKeyName(40, "AdmFileSelectedComplete.png");
            this.mFolderImages.Images.SetKeyName(41, "AdmFileSelectedPending.png");
            this.mFolderImages.Images.SetKeyName(42, "Adventure.png");
            this.mFolderImages.Images.SetKeyName(43, "Adv Activity Hiking Template.png");
            this.mFolderImages.Images.SetKeyName(44, "Adv Activity Running Template.png");
            this.mFolderImages.Images.SetKeyName(45, "Adv Activity Off Roading Template.png");
            this.mFolderImages.Images.SetKeyName(46, "Adv Activity Bicycling Template.png");
            this.mFolderImages.Images.SetKeyName(47, "Adv Activity Dirt Biking Template.png");
            this.mFolderImages.Images.SetKeyName(48, "Adv Activity Motorcycling Template.png");
            this.mFolderImages.Images.SetKeyName(49, "Adv Activity Walking Template.png");
            this.mFolderImages.Images.SetKeyName(50, "Adv Activity Rock climbing Template.png");
            this.mFolderImages.Images.SetKeyName(51, "Adv Activity Mountaineering Template.png");
            this.mFolderImages.Images.SetKeyName(52, "Adv Activity Hunting Template.png");
            this.mFolderImages.Images.SetKeyName(53, "Adv Activity Skiing Template.png");
            this.mFolderImages.Images.SetKeyName(54, "Adv Activity Snowboarding Template.png");
            this.mFolderImages.Images.SetKeyName(55, "Adv Activity Mountain Biking Template.png");
            this.mFolderImages.Images.SetKeyName(56, "Adv Activity Geocaching Template.png");
            this.mFolderImages.Images.SetKeyName(57, "Adv Activity Gliding Template.png");
            this.mFolderImages.Images.SetKeyName(58, "Adv Activity Horseback Riding Template.png");
            this.mFolderImages.Images.SetKeyName(59, "Adv Activity Trekking Template.png");
            this.mFolderImages.Images.SetKeyName(60, "Adv Activity Cross Country Skiing Template.png");
            this.mFolderImages.Images.SetKeyName(61, "Adv Activity Scenic Drive Template.png");
            this.mFolderImages.Images.SetKeyName(62, "Adv Activity Touring Template.png");
            this.mFolderImages.Images.SetKeyName(63, "WhatIsThis.png");
            this.mSizeChangedTimer.Interval = 500;
            this.mSizeChangedTimer.Tick += new EventHandler(this.HandleSizeChangedTimerTick);
            this.mScrollTimer.Interval = 400;
            this.mScrollTimer.Tick += new EventHandler(this.HandleScrollTimerTick);
            headerArray = new System.Windows.Forms.ColumnHeader[] { this.mFolderName };
            base.Columns.AddRange(headerArray);
            this.FullRowSelect = true;
            this.HeaderStyle = ColumnHeaderStyle.None;
            this.HideSelection = false;
            this.LabelWrap = false;
            this.MultiSelect = false;
            this.OwnerDraw = true;
            this.ShowGroups = false;
            this.ShowItemToolTips = true;
            this.SmallImageList = this.mFolderImages;
            this.View = View.Details;
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Picks an overload by runtime type in a fixed order: Search_t, ListTag_t,
        /// ListFolderTag_t, Device_t, GroupTag_t. An object matching several of these goes to the
        /// first match. Any other type yields null and gets no map entry.
        /// </summary>
        private bc.DisplayGroupSelectionListItem_t Create(bc.DisplayGroup_t aGroup)
        {
            bc.DisplayGroupSelectionListItem_t item;
            bc.GroupTag_t local3;
            bc.Device_t local4;
            bc.ListFolderTag_t local5;
            bc.ListTag_t local6;
            bc.Search_t search = null;
            local6 = null;
            local5 = null;
            local4 = null;
            local3 = null;
            search = aGroup as bc.Search_t;
            if (search != null)
            {
                item = this.Create(search);
            }
            else
            {
                local6 = aGroup as bc.ListTag_t;
                if (local6 != null)
                {
                    item = this.Create(local6);
                }
                else
                {
                    local5 = aGroup as bc.ListFolderTag_t;
                    if (local5 != null)
                    {
                        item = this.Create(local5);
                    }
                    else
                    {
                        local4 = aGroup as bc.Device_t;
                        if (local4 != null)
                        {
                            item = this.Create(local4);
                        }
                        else
                        {
                            local3 = aGroup as bc.GroupTag_t;
                            if (local3 != null)
                            {
                                item = this.Create(local3);
                            }
                            else
                            {
                                item = null;
                            }
                        }
                    }
                }
            }
            return item;
        }

        /// <summary>
        /// Each Create overload builds the row with the shared id map, sets its unselected icon
        /// (the false flag), and registers the row under its Id. Dictionary.Add throws if the Id is
        /// already present.
        /// </summary>
        private bc.DisplayGroupSelectionListItem_t Create(bc.Search_t aSearch)
        {
            bc.DisplayGroupSelectionListItem_t item;
            bc.DisplayGroupSelectionListItem_t item2 = null;
            item2 = new bc.DisplayGroupSelectionListItem_t(aSearch, this.mItemsDictionary);
            item2.ImageIndex = Module1.GetDisplayGroupIconIndex(aSearch, this.mFolderImages, false);
            System.Guid key = aSearch.Id;
            this.mItemsDictionary.Add(key, item2);
            item = item2;
            return item;
        }

        private bc.DisplayGroupSelectionListItem_t Create(bc.ListFolderTag_t aTag)
        {
            bc.DisplayGroupSelectionListItem_t item;
            bc.DisplayGroupSelectionListItem_t item2 = null;
            item2 = new bc.DisplayGroupSelectionListItem_t(aTag, this.mItemsDictionary);
            item2.ImageIndex = Module1.GetListFolderTagIconIndex(aTag, this.mFolderImages, false, false);
            System.Guid key = aTag.Id;
            this.mItemsDictionary.Add(key, item2);
            item = item2;
            return item;
        }

        private bc.DisplayGroupSelectionListItem_t Create(bc.ListTag_t aListTag)
        {
            bc.DisplayGroupSelectionListItem_t item;
            bc.DisplayGroupSelectionListItem_t item2 = null;
            item2 = new bc.DisplayGroupSelectionListItem_t(aListTag, this.mItemsDictionary);
            item2.ImageIndex = Module1.GetListTagIconIndex(aListTag, this.mFolderImages, false, false);
            System.Guid key = aListTag.Id;
            this.mItemsDictionary.Add(key, item2);
            item = item2;
            return item;
        }

        private bc.DisplayGroupSelectionListItem_t Create(bc.GroupTag_t aGroup)
        {
            bc.DisplayGroupSelectionListItem_t item = new bc.DisplayGroupSelectionListItem_t(aGroup, this.mItemsDictionary);
            // GroupTag_t and Search_t rows keep this icon, because ChangeItemSelectedState only
            // swaps icons for devices, lists and list folders.
            item.ImageIndex = Module1.GetGroupIconIndex(aGroup, this.mFolderImages);
            this.mItemsDictionary.Add(aGroup.Id, item);
            return item;
        }

        private bc.DisplayGroupSelectionListItem_t Create(bc.Device_t aDevice)
        {
            bc.DisplayGroupSelectionListItem_t item = new bc.DisplayGroupSelectionListItem_t(aDevice, this.mItemsDictionary);
            item.ImageIndex = Module1.GetDeviceIconIndex(aDevice, this.mFolderImages, false, false);
            this.mItemsDictionary.Add(aDevice.Id, item);
            return item;
        }

        /// <summary>
        /// If the row is not in Items, the method first recurses to its parent, so ancestors are
        /// handled from the outermost inward. Each collapsed, collapsible ancestor is expanded
        /// inside BeginUpdate and EndUpdate. The final scroll happens only if the row ends up with
        /// a valid Index.
        /// </summary>
        private void EnsureVisible(bc.FolderListItem_t aItem)
        {
            bc.FolderListItem_t parent = null;
            if (!base.Items.Contains(aItem) && (aItem.Parent != null))
            {
                parent = (bc.FolderListItem_t) aItem.Parent;
                this.EnsureVisible(parent);
                if (parent.CanCollapse && parent.Collapsed)
                {
                    this.BeginUpdate();
                    parent.Collapsed = false;
                    this.EndUpdate();
                }
            }
            if (aItem.Index != -1)
            {
                base.EnsureVisible(aItem.Index);
            }
        }

        /// <summary>
        /// Edits Items until it matches aListOfItems slot by slot. A missing slot is appended. A
        /// mismatched slot gets the wanted row, moved from its current position or inserted if
        /// absent. Rows left past the end are removed. Example: Items [A,B,C] and wanted [A,C]. At
        /// slot 1, B differs, so C is removed from slot 2 and inserted at 1, giving [A,C,B]; the
        /// trailing B is then removed.
        /// </summary>
        private void ShowItems(System.Collections.Generic.List<bc.FolderListItem_t> aListOfItems)
        {
            int num1;
            this.BeginUpdate();
            num1 = 0;
            while (num1 < aListOfItems.Count)
            {
                if (num1 >= base.Items.Count)
                {
                    base.Items.Add(aListOfItems[num1]);
                }
                else if (base.Items[num1] != aListOfItems[num1])
                {
                    int num2 = base.Items.IndexOf(aListOfItems[num1]);
                    if (num2 != -1)
                    {
                        base.Items.RemoveAt(num2);
                    }
                    base.Items.Insert(num1, aListOfItems[num1]);
                }
                num1++;
            }
            // Each RemoveAt shifts later rows down, so the index stays fixed until the tail is
            // gone.
            while (num1 < base.Items.Count)
            {
                base.Items.RemoveAt(num1);
            }
            this.EndUpdate();
            this.Invalidate();
        }

        /// <summary>
        /// Walks from the last row backwards so that RemoveAt does not shift rows still to be
        /// visited. Example: with rows 3 and 4 both empty groups, row 4 goes first, and row 3 is
        /// still at index 3.
        /// </summary>
        private void RemoveEmptyGroup()
        {
            int num;
            DisplayGroup_t tag;
            ListViewItem item = null;
            tag = null;
            num = base.Items.Count - 1;
            while (true)
            {

                if (num >= 0)
                {
                    item = base.Items[num];
                    tag = (DisplayGroup_t) item.Tag;
                    if (tag.IsGroup && (tag.Children.Count == 0))
                    {
                        base.Items.RemoveAt(num);
                    }
                    num--;
                    continue;
                }
                break;
            }
        }

        /// <summary>
        /// Recomputes the icon for device, list and list-folder rows, choosing the selected variant
        /// only when aItem is mSelectedItem. Rows no longer in Items keep their icon. The three
        /// checks are independent, so a tag matching more than one type ends with the last match's
        /// icon.
        /// </summary>
        private void ChangeItemSelectedState(ListViewItem aItem)
        {
            ListFolderTag_t tag;
            ListTag_t tag2;
            Device_t tag3 = null;
            tag2 = null;
            tag = null;
            if (aItem.Index != -1)
            {
                tag3 = aItem.Tag as Device_t;
                if (tag3 != null)
                {
                    aItem.ImageIndex = Module1.GetDeviceIconIndex(tag3, this.mFolderImages, aItem == this.mSelectedItem,
                                                    false);
                }
                tag2 = aItem.Tag as ListTag_t;
                if (tag2 != null)
                {
                    aItem.ImageIndex = Module1.GetListTagIconIndex(tag2, this.mFolderImages, aItem == this.mSelectedItem,
                                                    false);
                }
                tag = aItem.Tag as ListFolderTag_t;
                if (tag != null)
                {
                    aItem.ImageIndex = Module1.GetListFolderTagIconIndex(tag, this.mFolderImages, aItem == this.mSelectedItem,
                                                    false);
                }
            }
        }

        /// <summary>
        /// Rejects groups in the ignore list and every MapDevice_t. Because Populate stops at a
        /// rejected group, its whole subtree is hidden.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private bool ShouldDisplay(DisplayGroup_t aDisplayGroup)
        {
            bool flag;
            MapDevice_t t = null;
            if (!this.mIgnoreList.Contains(aDisplayGroup))
            {
                t = aDisplayGroup as MapDevice_t;
                if (t != null)
                {
                    flag = false;
                }
                else
                {
                    flag = true;
                }
            }
            else
            {
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// Every collapse or expand rebuilds the whole ordered list rather than editing only the
        /// affected rows.
        /// </summary>
        private void HandleDisplayGroupCollapsedChanged(DisplayGroup_t aDisplayGroup)
        {
            this.RefreshList();
        }

        private void HandleSizeChangedTimerTick(object sender, EventArgs e)
        {
            // Stopped first so the tick runs once per start. The single column is then stretched
            // to the client width.
            this.mSizeChangedTimer.Stop();
            if (base.Columns.Count != 0)
            {
                base.Columns[0].Width = base.ClientRectangle.Width;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Sends WM_VSCROLL once per timer start, with mScrollDirection as wParam and 0 as lParam.
        /// The handle is converted to the pointer type that Module1.SendMessage takes.
        /// </summary>
        private unsafe void HandleScrollTimerTick(object sender, EventArgs e)
        {
            IntPtr handle;
            this.mScrollTimer.Stop();
            handle = this.Handle;
            Module1.SendMessage((NativeWindowHandle*)handle.ToPointer(), WM_VSCROLL,
                                (uint)this.mScrollDirection, 0);

        }

        /// <summary>
        /// Removes a map device once it reports ProductFiltered. If its progress control shows an
        /// error, removal waits for a one-shot timer of 0x1770 ms (6000 ms) that carries the device
        /// in its Tag.
        /// </summary>
        private void HandleDeviceProductFiltered(object sender, EventArgs e)
        {
            MapDevice_t aGroup = null;
            Timer timer = null;
            aGroup = sender as MapDevice_t;
            if ((aGroup != null) && aGroup.ProductFiltered)
            {
                if ((aGroup.ProgressControl != null) && aGroup.ProgressControl.Error)
                {
                    timer = new Timer();
                    timer.Interval = 0x1770;
                    timer.Tag = aGroup;
                    timer.Tick += new EventHandler(this.HandleDeviceFilteredTimerTick);
                    timer.Start();
                }
                else
                {
                    this.RemoveDisplayGroup(aGroup);
                }
            }
        }

        /// <summary>
        /// Each delayed timer stops itself, removes its own device and disposes itself, so several
        /// can be pending at once without sharing state.
        /// </summary>
        private void HandleDeviceFilteredTimerTick(object sender, EventArgs e)
        {
            Timer timer = null;
            MapDevice_t tag = null;
            timer = sender as Timer;
            if (timer != null)
            {
                timer.Stop();
                tag = timer.Tag as MapDevice_t;
                if (tag != null)
                {
                    this.RemoveDisplayGroup(tag);
                }
                IDisposable disposable = timer;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
        }

        /// <summary>
        /// The timers and images belong to components; the items and the id map are dropped.
        /// </summary>
        private void DisposeManagedResources()
        {
            // References are dropped first. Disposing components then disposes mFolderImages and
            // both component timers, so neither component timer ticks afterwards.
            this.mMouseHoverItem = null;
            this.mSelectedItem = null;
            this.mItemsDictionary.Clear();
            this.mIgnoreList.Clear();
            if (this.components != null)
            {
                this.components.Dispose();
            }
        }

        /// <summary>
        /// Managed cleanup runs only when disposing. The finally ensures base.Dispose still runs if
        /// that cleanup throws.
        /// </summary>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.DisposeManagedResources();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
    }
}
