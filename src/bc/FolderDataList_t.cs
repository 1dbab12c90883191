using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using Native;
using boost.multi_index.detail;
// The program's native helpers, named here by a short name.
using gpsu = Module1;

namespace bc
{
	/// <summary>
	/// FolderDataList_t is an list of display groups with virtual storage
	/// and data displayed in columns.
	/// </summary>
  internal partial class FolderDataList_t : SelectionListView
  {
  private const int WM_SIZE = 0x0005;
  private const int WM_CLOSE = 0x0010;
  private const int WM_HSCROLL = 0x0114;
  private const int WM_VSCROLL = 0x0115;
  private const int WM_MOUSEWHEEL = 0x020A;
  private const int WM_MOUSEHWHEEL = 0x020E;

  public void Initialize(ImportControllerIntf_t aImportController, ToolStripStatusLabel aStatusLabel)
    {
    mImportController = aImportController;

    mStatusLabel = aStatusLabel;

    if (LabelEdit)
      {
      InitializeInPlaceEditingUI();
      }
    }

  /// <summary>
  /// Suspend and Resume must alternate. Each Resume adds the two handlers again, and an unpaired
  /// Resume would attach them twice.
  /// </summary>
  public void Suspend()
    {
    Enabled = false;

    mCache.Suspend();

    //detach attached events
    gpsu.GetSelection().Events().SelectionChanged -= new SelectionEventHandler_t(HandleSelectionChanged);
    gpsu.GetSelection().Events().DisplayGroupSelectionChanged -= new SelectedDisplayGroupChangedHandler_t(HandleDisplayGroupSelectionChanged);
    }

  public void Resume()
    {
    Enabled = true;

    mCache.Resume();

    //attach events
    gpsu.GetSelection().Events().SelectionChanged += new SelectionEventHandler_t(HandleSelectionChanged);
    gpsu.GetSelection().Events().DisplayGroupSelectionChanged += new SelectedDisplayGroupChangedHandler_t(HandleDisplayGroupSelectionChanged);

    //when updating display use Fill() so that we get a full refilter
    //and then let the folderDataList listview retrieve the cached
    //items when they are displayed on screen by the virtual list view
    mCache.Fill();
    }

  public void SelectAll()
    {
    //display wait cursor since this may be an expensive operation when there are lots
    //of DisplayGroup objects in the cache. we need to see retrieve the actual objects
    //prior to making them selected
    using var WaitCursor = new WaitCursor_t();

    //when selecting all we need to use BeginUpdate() around the entire selection operation
    //so that only the screen that is visible will be redrawn during this operation. 
    //Otherwise it becomes prohibitively expensive to select all of the items in a typical cache 
    //(more than 20 seconds for selecting 10,000 items).
   
    BeginUpdate();

    //we need to disable processing of selection change events since them 
    //sending messages to other objects will cause download of map data
    //for each selected map overlay item which will be expensive for 
    //1000 items. 
    mUpdatingSelection = true;

    for (int i = 0; i < VirtualListSize; i++)
      {
      SelectedIndices.Add(i);
      }

    mUpdatingSelection = false;

    EndUpdate();

    //the selection events were suppressed above, so raise a single range changed event
    //that covers the items in the list
    var DummyEvent = new ListViewVirtualItemsSelectionRangeChangedEventArgs(0, Math.Max(VirtualListSize - 1, 0), true);

    OnVirtualItemsSelectionRangeChanged(DummyEvent);

    //need to do only after BeginUpdate/EndUpdate since it causes the current selection to be drawn
    Focus();
    }

  public void RenameSelected()
    {
    if (SelectedIndices.Count == 1)
      {
      Items[SelectedIndices[0]].BeginEdit();
      }
    }

  /// <summary>
  ///  Returns a line separated list of the item names contained in the
  ///  SelectedIndicies
  /// </summary>
  public string SelectedText()
    {
    string TabSeparatedText = "";

    foreach (int NextIndex in SelectedIndices)
      {
      if (!string.IsNullOrEmpty(TabSeparatedText))
        {
        //add separator between items
        TabSeparatedText += "\r\n";
        }

      TabSeparatedText += ((NamedIntf_t)Items[NextIndex].Tag).Name;
      }

    return TabSeparatedText;
    }

  public void ShowOnMap()
    {
    gpsu.GetUserDataEditor().ZoomToSelection();
    }

  public ColumnHeader ColumnHeader(FolderDataListHeader_t.ColumnType_t aType)
    {
    ColumnHeader theHeader = gpsu.FindColumnHeader(Columns, aType, -1);

    return theHeader;
    }

  public void CancelPendingEdits()
    {
    ExitEditMode();
    }

  public FolderDataListCache_t DataCache
    {
    get
      {
      return mCache;
      }
    }

  public bool ShowColumnHeader
    {
    set
      {
      BeginUpdate();

      if (value == true)
        {
        HeaderStyle = ColumnHeaderStyle.Clickable;
        mHeader.DetailsView();
        PositionCueLabel();
        }
      else
        {
        HeaderStyle = ColumnHeaderStyle.None;
        mHeader.SimpleView();
        PositionCueLabel();
        }

      EndUpdate();
      }
    }

  protected override void OnDoubleClick(EventArgs aArgs)
    {
    ListViewItem TheItem = null;

    Point ScreenPoint = Cursor.Position;
    Point TargetPoint = PointToClient(ScreenPoint);

    TheItem = GetItemAt(TargetPoint.X, TargetPoint.Y);

    if (TheItem != null)
      {
      //show properties page for the selection
      Singleton_t<PageManager_t>.Instance.ShowPropertiesPage();
      }

    gpsu.GetUserDataEditor().ZoomToSelection();

    base.OnDoubleClick(aArgs);
    }

  protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs aArgs)
    {
    //get the column type from the Tag
    FolderDataListHeader_t.ColumnType_t Type = (FolderDataListHeader_t.ColumnType_t)aArgs.Header.Tag;

    //If the tag indicates this column contains the sort text, add a drop 
    //down to indicate the current sort selection. 
    FolderDataListHeader_t.ColumnType_t SortType = (FolderDataListHeader_t.ColumnType_t)mCache.SortByColumn.Tag;

    if (Type == SortType)
      {
      gpsu.DrawColumnHeaderWithSortArrow(aArgs, mCache.SortOrder);
      }
    else
      {
      gpsu.DrawColumnHeader(aArgs);
      }

    base.OnDrawColumnHeader(aArgs);
    }

  protected override void OnDrawItem(DrawListViewItemEventArgs aArgs)
    {
    if (SelectedIndices.Contains(aArgs.ItemIndex))
      {
      bool edit = aArgs.Item == mEditItem;

      //highlight row that contains the selected items
      gpsu.DrawSelectedItem(aArgs, edit);
      }
    else
      {
      //if the control is disabled we still have to draw unselected background
      //but using the grayed control color
      if (!Enabled) 
        {
        //rectangle that is region that needs to be redrawn thus is the entire item
        Rectangle TheRect = aArgs.Bounds;

        //fill in un-selected row with the grey control color
        aArgs.Graphics.FillRectangle(SystemBrushes.Control, TheRect);
        }
      else
        {
        //draw un-selected row with normal background color between strips
        aArgs.DrawBackground();
        }
      }

    base.OnDrawItem(aArgs);
    }

  protected override void OnDrawSubItem(DrawListViewSubItemEventArgs aArgs)
    {
    gpsu.DrawSubItem(aArgs);
    base.OnDrawSubItem(aArgs);
    }

  protected override void OnColumnClick(ColumnClickEventArgs aArgs)
    {
    //Display the wait cursor this may be a long operation since it
    //causes all data items to be loaded into the cache (when data
    //items are on a device)
    using var WaitCursor = new WaitCursor_t();

    mCache.SortByColumn = Columns[aArgs.Column];

    base.OnColumnClick(aArgs);
    }

  protected override void OnColumnWidthChanged(ColumnWidthChangedEventArgs aArgs)
    {
    Invalidate();

    base.OnColumnWidthChanged(aArgs);
    }

  protected override void OnColumnWidthChanging(ColumnWidthChangingEventArgs aArgs)
    {
    // A column resize or reorder moves the name cell, so an open edit box would no longer line up
    // with it.
    ExitEditMode();

    base.OnColumnWidthChanging(aArgs);
    }

  protected override void OnColumnReordered(ColumnReorderedEventArgs aArgs)
    {
    ExitEditMode();

    base.OnColumnReordered(aArgs);
    }

  protected override void OnGotFocus(System.EventArgs aArgs)
    {
    base.OnGotFocus(aArgs);

    //restart timer to disable label edit immediately after gaining focus
    if (mSuspendLabelEditTimer != null)
      {
      mSuspendLabelEditTimer.Start();
      }
    }

  /// <summary>
  /// Prefix search for typing in a virtual list. It scans from StartIndex to the end, then wraps to
  /// 0 up to StartIndex. The match is case-insensitive in the current culture, and aArgs.Index
  /// stays -1 when nothing matches.
  /// </summary>
  protected override void OnSearchForVirtualItem(SearchForVirtualItemEventArgs aArgs)
    {
    //search for next item with prefix
    for (int Index = aArgs.StartIndex;
         Index < mCache.CurrentCache.Count; ++Index)
      {
      if (mCache.CurrentCache.Keys[Index].DisplayName.StartsWith(
                                          aArgs.Text,
                                          StringComparison.CurrentCultureIgnoreCase))
        {
        //set found index
        aArgs.Index = Index;
        break;
        }
      }

    //search from start of list
    if (aArgs.Index == -1)
      {
      for (int Index = 0; Index < aArgs.StartIndex; ++Index)
        {
        if (mCache.CurrentCache.Keys[Index].DisplayName.StartsWith(
                                            aArgs.Text,
                                            StringComparison.CurrentCultureIgnoreCase))
          {
          //set found index
          aArgs.Index = Index;
          break;
          }
        }
      }

    base.OnSearchForVirtualItem(aArgs);
    }

  protected override void OnSizeChanged(EventArgs aArgs)
    {
    Invalidate();

    // The resize is deferred to a timer and done only in the headerless view. In the details view
    // the user sets the column widths.
    if (mSizeChangedTimer != null && HeaderStyle == ColumnHeaderStyle.None)
      {
      mSizeChangedTimer.Start();
      }

    base.OnSizeChanged(aArgs);
    }

  protected override void OnItemSelectionChanged(ListViewItemSelectionChangedEventArgs aArgs)
    {
    //selection changes made while updating the selection or starting a label edit
    //are not forwarded to the application selection
    if (mUpdatingSelection || mIgnoreLabelEditSelectionChange)
      {
      //ignore selection test is used to suppress selection changes under certain circumstances
      mIgnoreLabelEditSelectionChange = false;

      base.OnItemSelectionChanged(aArgs);
      }
    else
      {
      //suppress updating the map overlay display groups
      using var DetachDisplayGroupChanged = new Detach_t(gpsu.GetSelection().Events(), "DisplayGroupSelectionChanged",
                                                        new SelectedDisplayGroupChangedHandler_t(HandleDisplayGroupSelectionChanged));

      //suppress updating the display itself
      using var DetachSelectionChanged = new Detach_t(gpsu.GetSelection().Events(), "SelectionChanged",
                                                           new SelectionEventHandler_t(HandleSelectionChanged));

      if (aArgs.IsSelected == true)
        {
        // With exactly one selected row, the application selection is replaced by that item. With
        // several rows, or with Ctrl held, the item is added to the existing selection instead.
        bool ReplaceSelection = SelectedIndices.Count == 1;

        if (!ReplaceSelection || ModifierKeys == Keys.Control)
          {
          gpsu.InsertTaggedItem(aArgs.Item);
          }
        else
          {
          gpsu.GetSelection().Set(aArgs.Item.Tag);
          }

        // The click's deselection before this can write a name typed on a page and re-sort the
        // rows; the list then selects the row that the clicked item had, which holds another now.
        if (aArgs.ItemIndex >= VirtualListSize || !Equals(Items[aArgs.ItemIndex].Tag, aArgs.Item.Tag))
          {
          PerformSelectionChange();
          }

        //make sure selection is visible
        gpsu.GetUserDataEditor().EnsureSelectionVisibleOnMap();
        }
      else
        {
        gpsu.EraseTaggedItem(aArgs.Item);
        }

      //update information displayed
      UpdateStatusLabel();

      base.OnItemSelectionChanged(aArgs);
      }
    }

  /// <summary>
  /// A range of rows selected at once (SelectAll) goes into the application selection row by row,
  /// as a single row's change does; an empty list's range (0 to 0) holds no row. The range of
  /// rows that Mono's list raises as deselected on a click is left alone: the clicked row's own
  /// change has already replaced the selection.
  /// </summary>
  protected override void OnVirtualItemsSelectionRangeChanged(ListViewVirtualItemsSelectionRangeChangedEventArgs aArgs)
    {
    for (int i = aArgs.StartIndex; aArgs.IsSelected && i <= aArgs.EndIndex && i < VirtualListSize; i++)
      {
      OnItemSelectionChanged(new ListViewItemSelectionChangedEventArgs(Items[i], i, aArgs.IsSelected));
      }

    base.OnVirtualItemsSelectionRangeChanged(aArgs);
    }

  /// <summary>
  /// turns on label edit TextBox when user second clicks in place on the item's name (i.e. first sub-item)
  /// </summary>
  protected override void OnBeforeLabelEdit(LabelEditEventArgs e)
    {
    base.OnBeforeLabelEdit(e);

    // The built-in label editor is always cancelled, even on the early return below. Renaming goes
    // through mEditTextBox instead, laid over the name cell.
    e.CancelEdit = true;

    // While mSuspendLabelEditTimer runs (started on focus and on leaving edit mode), a click is
    // not taken as a rename request. This keeps the click that focuses the list, or the one right
    // after an edit, from opening the editor again.
    if (mSuspendLabelEditTimer.Enabled || !gpsu.GetUserDataEditor().RenameEnabled())
      {
      //label editing is suspended or renaming is not allowed
      return;
      }

    // Starting the edit can raise a selection change for the clicked item. This flag makes
    // OnItemSelectionChanged skip forwarding that one change; it clears itself there, or when the
    // edit ends (ExitEditMode) without one.
    mIgnoreLabelEditSelectionChange = true;

    mEditItem = Items[e.Item];

    ColumnHeader TheColumn = gpsu.FindNameColumnHeader(Columns);

    //make text box occupy the first sub-item cell
    Rectangle EditRect = gpsu.GetSubItemBounds(mEditItem, 
                                               Columns, 
                                               TheColumn);

    //copy the label from the name to the edit box
    mEditTextBox.Text = mEditItem.SubItems[TheColumn.Index].Text;

    //make text box occupy the whole sub item cell
    mEditTextBox.Size = EditRect.Size;

    int Margin = 2;

    // Centres the text box vertically in the cell. For example, a cell 20 high and a text box 16
    // high give (20 - 16) / 2 = 2, so with Margin 2 the box sits 4 below the cell top.
    int MarginCenter = (EditRect.Height - mEditTextBox.Size.Height)/2;

    Point TextBoxLocation = new Point(EditRect.X, EditRect.Y + Margin + MarginCenter);

    mEditTextBox.Location = TextBoxLocation;
   
    // Handlers are attached only when the box is added as a child. ExitEditMode detaches them when
    // it removes the box, so each add and remove stays paired and no handler is attached twice.
    if (!Controls.Contains(mEditTextBox))
      {
      mEditTextBox.KeyPress += new KeyPressEventHandler(HandleEditTextBoxKeyPress);
      mEditTextBox.Validating += new CancelEventHandler(HandleEditTextBoxValidating);

      Controls.Add(mEditTextBox);
      }

    //make the edit control visible
    mEditTextBox.BringToFront();

    //give it the input focus so it can receive keyboard events, once Mono's list has
    //focused itself again on ending the cancelled edit
    BeginInvoke(new MethodInvoker(delegate { mEditTextBox.Focus(); }));
    }

  protected override void OnMouseDown(MouseEventArgs e)
    {
    // Mono's ListView, with LabelEdit on, drops the other selected rows while it walks them on a
    // press on a selected row, and starts its own label edit, whose cancel pumps the queued
    // mouse-up before the press is done. The press runs without LabelEdit; OnMouseUp starts the slow-click edit.
    mPressOnSelectedItem = e.Button == MouseButtons.Left && e.Clicks == 1 && ModifierKeys == Keys.None && SelectedIndices.Count == 1 && GetItemAt(e.X, e.Y)?.Selected == true;
    LabelEdit = false;

    // Mono's press then keeps the pressed row alone selected; a drag from a selected row carries
    // the rows selected before the press (HandleItemDrag selects them again).
    mPressSelection = null;
    if (ModifierKeys == Keys.None && GetItemAt(e.X, e.Y)?.Selected == true)
      {
      mPressSelection = new int[SelectedIndices.Count];
      SelectedIndices.CopyTo(mPressSelection, 0);
      }

    base.OnMouseDown(e);

    //compute drag-drop rect max distance 
    if (GetItemAt(e.X, e.Y) != null)
      {
      Size DragSize = SystemInformation.DragSize;

      // The drag threshold box is centred on the press point. For example, a 4x4 DragSize pressed
      // at (100, 50) gives the rectangle (98, 48, 4, 4).
      Point StartPoint = new Point(e.X - (DragSize.Width / 2), e.Y - (DragSize.Height / 2));

      Rectangle DragRect = new Rectangle(StartPoint, DragSize);

      mDragDropBox = DragRect;
      }
    else
      {
      //clear drag drop rectangle
      mDragDropBox = Rectangle.Empty;

      //clear selection on background clicks
      gpsu.GetSelection().Clear();
      }
    }

  protected override void OnMouseUp(MouseEventArgs e)
    {
    base.OnMouseUp(e);

    //clear drag drop rectangle
    mDragDropBox = Rectangle.Empty;

    //a slow second click on the one selected row renames it in place, once no double click has followed
    LabelEdit = true;
    if (mPressOnSelectedItem && GetItemAt(e.X, e.Y)?.Selected == true && !mSuspendLabelEditTimer.Enabled)
      {
      mSuspendLabelEditTimer.Start();
      }
    else
      {
      mPressOnSelectedItem = false;
      }
    }

  protected override void OnDragLeave(EventArgs e)
    {
    base.OnDragLeave(e);

    //remove the insertion mark
    mHoverTimer.Stop();
    InsertionMark.Index = -1;
    }

  protected override void OnDragOver(DragEventArgs aArgs)
    {
    base.OnDragOver(aArgs);

    Point ScreenPoint = new Point(aArgs.X, aArgs.Y);

    Point DragPoint = PointToClient(ScreenPoint);

    var DragData = aArgs.Data.GetData(typeof(DisplayGroupDataDragDrop_t)) as DisplayGroupDataDragDrop_t;

    ListViewItem TargetItem = null;

    if (DragData == null)
      {
      //search results are copied into the list
      var SearchResult = aArgs.Data.GetData(typeof(FindResult_t)) as FindResult_t;

      //highlight target
      if (SearchResult != null)
        {
        aArgs.Effect = DragDropEffects.Copy;
        }
      else if (gpsu.GetSelection().SelectedDisplayGroup().CanImportData &&
               gpsu.HasDroppedFiles(aArgs))
        {
        aArgs.Effect = DragDropEffects.Copy;
        }
      else
        {
        aArgs.Effect = DragDropEffects.None;
        }
      }
    else
      {
      TargetItem = GetItemAt(DragPoint.X, DragPoint.Y);
      aArgs.Effect = gpsu.GetDragDropEffect(DragData, TargetItem);
      }

    // Link and Move mean dropping into or out of a folder, so no insertion position is shown. Only
    // Copy shows where the data will land.
    if (aArgs.Effect == DragDropEffects.Link ||
        aArgs.Effect == DragDropEffects.Move)
      {
      //no insertion mark when items are dragged into or out of folder
      InsertionMark.Index = -1;

      //start the hover timer so that hovering over an item shows its properties
      mHoverTimer.Start();
      }
    else if (aArgs.Effect == DragDropEffects.Copy)
      {
      //get nearest insertion index for the current drag point
      int nearest = InsertionMark.NearestIndex(DragPoint);

      //turn before-after behavior On at nearest index
      if (nearest > -1)
        {
        Rectangle bound = GetItemRect(nearest);

        // The mark goes after the nearest item when the pointer is in its lower half. For example,
        // with Top 40 and Height 20, a point with Y greater than 50 puts the mark after the item.
        if (DragPoint.Y > bound.Top + (bound.Height / 2))
          {
          InsertionMark.AppearsAfterItem = true;
          }
        else
          {
          InsertionMark.AppearsAfterItem = false;
          }
        }
      InsertionMark.Index = nearest;

      //we don't want the hover timer on
      mHoverTimer.Stop();
      }
    else
      {
      //do not allow drop at this target point
      InsertionMark.Index = -1;
      mHoverTimer.Stop();
      }
    }

  protected override void OnKeyDown(KeyEventArgs e)
    {
    base.OnKeyDown(e);

    //F2 line editing replacement for shortcuts
    if (e.KeyCode == Keys.F2)
      {
      e.Handled = true;

      if (gpsu.GetUserDataEditor().RenameEnabled())
        {
        RenameSelected();
        }
      }
    //delete
    else if (e.KeyCode == Keys.Delete && !(e.Control && e.Alt))
      {
      e.Handled = true;

      // Shift+Delete always deletes from the database. A plain Delete removes from the parent only
      // when removal is allowed, and deletes otherwise.
      if (e.Shift)
        {
        //delete from the database
        OnDelete();
        }
      else
        {
        //allow device delete only when remove from parent menu entry is visible
        if (gpsu.GetUserDataEditor().RemoveEnabled())
          {
          OnRemove();
          }
        else
          {
          OnDelete();
          }
        }
      }
    else if ((e.KeyCode == Keys.Return))
      {
      e.Handled = true;

      //show properties page for the selection
      Singleton_t<PageManager_t>.Instance.ShowPropertiesPage();

      //reposition the map to the selection as well
      gpsu.GetUserDataEditor().ZoomToSelection();
      }
    //shortcuts with control key pressed
    else if (e.Control)
      {
      switch (e.KeyCode)
        {
        case Keys.A: // select all
          e.Handled = true;

          SelectAll();
          break;

        case Keys.C: // copy (equivalent to ctrl-ins)

          //Ctrl-C means copy selection to clip board in raw and pure text form (no quotes)
          e.Handled = true;

          var SelectedText = this.SelectedText();

          gpsu.GetUserDataEditor().Copy(SelectedText);

          break;

        case Keys.V: // paste (equivalent to shift-ins)

          //Ctrl-V = Paste from clipboard if importable file is there
          e.Handled = true;
          OnPaste();
          break;

        case Keys.X: // cut (equivalent to shift-del)
          e.Handled = true;
          OnCut();
          break;

        case Keys.Y: // redo

          //Redo
          e.Handled = true;
          gpsu.GetUserDataEditor().Redo();
          break;

        case Keys.Z: // undo

          //Undo
          e.Handled = true;
          gpsu.GetUserDataEditor().Undo();
          break;
        }
      }
    }

  /// <summary>
  /// Scrolling, resizing or closing would leave the edit box at a stale position over the wrong
  /// row. Edit mode is ended before the base processes the message.
  /// </summary>
  protected override void WndProc(ref Message aMessage)
    {
    //leave edit mode when the list is scrolled, resized or closed
    switch (aMessage.Msg)
      {
      case WM_VSCROLL:
      case WM_HSCROLL:
      case WM_MOUSEWHEEL:
      case WM_MOUSEHWHEEL:
      case WM_SIZE:
      case WM_CLOSE:
        {
        //turn off edit mode when list is manually scrolled
        ExitEditMode();
        break;
        }
      }

    base.WndProc(ref aMessage);
    }

  #region methods and event handlers all other GUI elements
  private void InitializeComponent()
    {
    components = new System.ComponentModel.Container();

    ComponentResourceManager resources = new ComponentResourceManager(typeof(FolderDataList_t));

    mContextMenu = new ContextMenuStrip(components);
    mMenuImages = new ImageList(components);

    mCutMenuItem = new ToolStripMenuItem();
    mCopyMenuItem = new ToolStripMenuItem();
    mPasteMenuItem = new ToolStripMenuItem();
    mDeleteMenuItem = new ToolStripMenuItem();
    mRemoveMenuItem = new ToolStripMenuItem();
    mDuplicateMenuItem = new ToolStripMenuItem();
    mRenameMenuItem = new ToolStripMenuItem();
    mAnimate = new ToolStripMenuItem();
    mAdvancedCreateRouteUsingSelectedWaypointMenuItem = new ToolStripMenuItem();
    mAdvancedCreateDirectRouteMenuItem = new ToolStripMenuItem();
    mCreateAdventureMenuItem = new ToolStripMenuItem();
    mCreateTrackFromRouteMenuItem = new ToolStripMenuItem();
    mUpdateGeoCache = new ToolStripMenuItem();
    mConvertToOccGeoCacheMenuItem = new ToolStripMenuItem();
    mMarkAsFoundMenuItem = new ToolStripMenuItem();
    mAdvancedMenuItem = new ToolStripMenuItem();
    mCreateBirdsEyeImageryMenuItem = new ToolStripMenuItem();
    mCancelDownloadItem = new ToolStripMenuItem();
    mResumeDownloadItem = new ToolStripMenuItem();
    mDownloadAgainItem = new ToolStripMenuItem();
    mDownloadFailedItem = new ToolStripMenuItem();
    mSortByMenuItem = new ToolStripMenuItem();
    mSendToItem = new ToolStripMenuItem();
    mShowOnMapMenuItem = new ToolStripMenuItem();
    mViewInGoogleEarthMenuItem = new ToolStripMenuItem();
    mGeoTagPhotosUsingTrackMenuItem = new ToolStripMenuItem();
    mSharePhotosMenuItem = new ToolStripMenuItem();
    mPrintMenuItem = new ToolStripMenuItem();
    mOpen = new ToolStripMenuItem();
    mSetAsMainTrack = new ToolStripMenuItem();
    mCreateGeotaggedPhotoMenuItem = new ToolStripMenuItem();
    mAdvancedJoinSelectedRoutesMenuItem = new ToolStripMenuItem();
    mAdvancedInvertRouteMenuItem = new ToolStripMenuItem();
    mAdvancedRecalculateRouteMenuItem = new ToolStripMenuItem();
    mAdvancedJoinSelectedTracksMenuItem = new ToolStripMenuItem();
    mAdvancedInvertTrackMenuItem = new ToolStripMenuItem();
    mAdvancedFilterTrackMenuItem = new ToolStripMenuItem();
    mColumnHeader = new ColumnHeader();
    mAdvancedSetTrackToMapElevationMenuItem = new ToolStripMenuItem();
    mPlaySonarMenuItem = new ToolStripMenuItem();
    mHeaderContextMenu = new ContextMenuStrip(components);
    mResetHeadersMenuItem = new ToolStripMenuItem();
    mHeaderContextMenu.SuspendLayout();
    SuspendLayout();

    mContextMenu.ImageList = mMenuImages;

    mContextMenu.Name = "mContextMenu";

    mContextMenu.Size = new Size(61, 4);

    mContextMenu.Opening += new CancelEventHandler(HandleMenuOpening);

    mMenuImages.ImageStream = ((ImageListStreamer)(resources.GetObject("mMenuImages.ImageStream")));

    mMenuImages.TransparentColor = Color.Transparent;

    mMenuImages.Images.SetKeyName(0, "DeleteItem.png");
    mMenuImages.Images.SetKeyName(1, "RenameItem.png");
    mMenuImages.Images.SetKeyName(2, "AnimateItem.png");
    mMenuImages.Images.SetKeyName(3, "CutItem.png");
    mMenuImages.Images.SetKeyName(4, "CopyItem.png");
    mMenuImages.Images.SetKeyName(5, "PasteItem.png");
    mMenuImages.Images.SetKeyName(6, "PropertiesItem.png");
    mMenuImages.Images.SetKeyName(7, "BirdsEyeItem.png");
    mMenuImages.Images.SetKeyName(8, "RouteItem.png");
    mMenuImages.Images.SetKeyName(9, "Download.png");
    mMenuImages.Images.SetKeyName(10, "Pause.png");
    mMenuImages.Images.SetKeyName(11, "Redownload.png");
    mMenuImages.Images.SetKeyName(12, "ShowOnMap.png");
    mMenuImages.Images.SetKeyName(13, "RedownloadFailed.png");
    mMenuImages.Images.SetKeyName(14, "GeoTagPhoto.png");
    mMenuImages.Images.SetKeyName(15, "Print.png");
    mMenuImages.Images.SetKeyName(16, "TrackItem.png");
    mMenuImages.Images.SetKeyName(17, "GeocacheQuery.png");
    mMenuImages.Images.SetKeyName(18, "SortBy.png");
    mMenuImages.Images.SetKeyName(19, "PhotoShare.png");
    mMenuImages.Images.SetKeyName(20, "geocache.png");
    mMenuImages.Images.SetKeyName(21, "GoogleEarth.png");
    mMenuImages.Images.SetKeyName(22, "Adventure.png");
    mMenuImages.Images.SetKeyName(23, "SetAsMainTrack.png");

    mCutMenuItem.Name = "mCutMenuItem";

    mCutMenuItem.Size = new Size(67, 22);

    mCutMenuItem.Click += new EventHandler(HandleCutClicked);

    mCopyMenuItem.Name = "mCopyMenuItem";

    mCopyMenuItem.Size = new Size(67, 22);

    mCopyMenuItem.Click += new EventHandler(HandleCopyClicked);

    mPasteMenuItem.Name = "mPasteMenuItem";

    mPasteMenuItem.Size = new Size(67, 22);

    mPasteMenuItem.Click += new EventHandler(HandlePasteClicked);

    mDeleteMenuItem.Name = "mDeleteMenuItem";

    mDeleteMenuItem.Size = new Size(67, 22);

    mDeleteMenuItem.Click += new EventHandler(HandleDeleteClicked);

    mRemoveMenuItem.Name = "mRemoveMenuItem";

    mRemoveMenuItem.Size = new Size(67, 22);

    mRemoveMenuItem.Click += new EventHandler(HandleRemoveClicked);

    mDuplicateMenuItem.Name = "mDuplicateMenuItem";

    mDuplicateMenuItem.Size = new Size(67, 22);

    mDuplicateMenuItem.Click += new EventHandler(HandleDuplicateClicked);

    mRenameMenuItem.Name = "mRenameMenuItem";

    mRenameMenuItem.Size = new Size(67, 22);

    mRenameMenuItem.Click += new EventHandler(HandleRenameClicked);

    mAnimate.Name = "mAnimate";

    mAnimate.Size = new Size(67, 22);

    mAnimate.Click += new EventHandler(HandleAnimateClicked);

    mAdvancedCreateRouteUsingSelectedWaypointMenuItem.Name = "mAdvancedCreateRouteUsingSelectedWaypointMenuItem";

    mAdvancedCreateRouteUsingSelectedWaypointMenuItem.Size = new Size(67, 22);

    mAdvancedCreateRouteUsingSelectedWaypointMenuItem.Click += new EventHandler(HandleAdvancedCreateRouteUsingSelectedWaypointClicked);

    mAdvancedCreateDirectRouteMenuItem.Name = "mAdvancedCreateDirectRouteMenuItem";

    mAdvancedCreateDirectRouteMenuItem.Size = new Size(67, 22);

    mAdvancedCreateDirectRouteMenuItem.Click += new EventHandler(HandleAdvancedCreateDirectRouteClicked);

    mCreateAdventureMenuItem.Name = "mCreateAdventureMenuItem";

    mCreateAdventureMenuItem.Size = new Size(67, 22);

    mCreateAdventureMenuItem.Click += new EventHandler(HandleCreateAdventureClicked);

    mCreateTrackFromRouteMenuItem.Name = "mCreateTrackFromRouteMenuItem";

    mCreateTrackFromRouteMenuItem.Size = new Size(67, 22);

    mCreateTrackFromRouteMenuItem.Click += new EventHandler(HandleCreateTrackFromRouteClicked);

    mUpdateGeoCache.Name = "mUpdateGeoCache";

    mUpdateGeoCache.Size = new Size(67, 22);

    mUpdateGeoCache.Click += new EventHandler(HandleUpdateGeoCacheClicked);

    mConvertToOccGeoCacheMenuItem.Name = "mConvertToOccGeoCacheMenuItem";

    mConvertToOccGeoCacheMenuItem.Size = new Size(67, 22);

    mConvertToOccGeoCacheMenuItem.Click += new EventHandler(HandleConvertToOccGeoCacheClicked);

    mMarkAsFoundMenuItem.Name = "mMarkAsFoundMenuItem";

    mMarkAsFoundMenuItem.Size = new Size(67, 22);

    mMarkAsFoundMenuItem.Click += new EventHandler(HandleMarkAsFoundClicked);

    mAdvancedMenuItem.Name = "mAdvancedMenuItem";

    mAdvancedMenuItem.Size = new Size(67, 22);

    mCreateBirdsEyeImageryMenuItem.Name = "mCreateBirdsEyeImageryMenuItem";

    mCreateBirdsEyeImageryMenuItem.Size = new Size(67, 22);

    mCreateBirdsEyeImageryMenuItem.Click += new EventHandler(HandleCreateBirdsEyeImageryClicked);

    mCancelDownloadItem.Name = "mCancelDownloadItem";

    mCancelDownloadItem.Size = new Size(67, 22);

    mCancelDownloadItem.Click += new EventHandler(HandleCancelDownloadClicked);

    mResumeDownloadItem.Name = "mResumeDownloadItem";

    mResumeDownloadItem.Size = new Size(67, 22);

    mResumeDownloadItem.Click += new EventHandler(HandleResumeDownloadClicked);

    mDownloadAgainItem.Name = "mDownloadAgainItem";

    mDownloadAgainItem.Size = new Size(67, 22);

    mDownloadAgainItem.Click += new EventHandler(HandleDownloadAgainClicked);

    mDownloadFailedItem.Name = "mDownloadFailedItem";

    mDownloadFailedItem.Size = new Size(67, 22);

    mDownloadFailedItem.Click += new EventHandler(HandleDownloadFailedClicked);

    mSortByMenuItem.Name = "mSortByMenuItem";

    mSortByMenuItem.Size = new Size(67, 22);

    mSortByMenuItem.DropDownOpening += new EventHandler(HandleSortByDropDownOpening);

    mSendToItem.Name = "mSendToItem";

    mSendToItem.Size = new Size(67, 22);

    mSendToItem.Click += new EventHandler(HandleSendToItemClicked);

    mShowOnMapMenuItem.Name = "mShowOnMapMenuItem";

    mShowOnMapMenuItem.Size = new Size(67, 22);

    mShowOnMapMenuItem.Click += new EventHandler(HandleShowOnMapClicked);

    mViewInGoogleEarthMenuItem.Name = "mViewInGoogleEarthMenuItem";

    mViewInGoogleEarthMenuItem.Size = new Size(67, 22);

    mViewInGoogleEarthMenuItem.Click += new EventHandler(HandleViewInGoogleEarthItemClicked);

    mGeoTagPhotosUsingTrackMenuItem.Name = "mGeoTagPhotosMenuItem";

    mGeoTagPhotosUsingTrackMenuItem.Size = new Size(67, 22);

    mGeoTagPhotosUsingTrackMenuItem.Click += new EventHandler(HandleGeoTagClicked);

    mSharePhotosMenuItem.Name = "mSharePhotosMenuItem";

    mSharePhotosMenuItem.Size = new Size(67, 22);

    mSharePhotosMenuItem.Click += new EventHandler(HandleSharePhotosClicked);

    mPrintMenuItem.Name = "mPrintMenuItem";

    mPrintMenuItem.Size = new Size(67, 22);

    mPrintMenuItem.Click += new EventHandler(HandlePrintClicked);

    mOpen.Name = "mOpen";

    mOpen.Size = new Size(67, 22);

    mOpen.Click += new EventHandler(HandleOpenClicked);

    mSetAsMainTrack.Name = "mSetAsMainTrack";

    mSetAsMainTrack.Size = new Size(67, 22);

    mSetAsMainTrack.Click += new EventHandler(HandleSetAsMainTrackClicked);

    mCreateGeotaggedPhotoMenuItem.Name = "mCreateGeotaggedPhotoMenuItem";

    mCreateGeotaggedPhotoMenuItem.Size = new Size(67, 22);

    mCreateGeotaggedPhotoMenuItem.Click += new EventHandler(HandleCreateGeotaggedPhotoMenuItemClicked);

    mAdvancedJoinSelectedRoutesMenuItem.Name = "mAdvancedJoinSelectedRoutesMenuItem";

    mAdvancedJoinSelectedRoutesMenuItem.Size = new Size(127, 22);

    mAdvancedJoinSelectedRoutesMenuItem.Click += new EventHandler(HandleAdvancedJoinSelectedRoutesClicked);

    mAdvancedInvertRouteMenuItem.Name = "mAdvancedInvertRouteMenuItem";

    mAdvancedInvertRouteMenuItem.Size = new Size(127, 22);

    mAdvancedInvertRouteMenuItem.Click += new EventHandler(HandleAdvancedInvertRouteClicked);

    mAdvancedRecalculateRouteMenuItem.Name = "mAdvancedRecalculateRouteMenuItem";

    mAdvancedRecalculateRouteMenuItem.Size = new Size(127, 22);

    mAdvancedRecalculateRouteMenuItem.Click += new EventHandler(HandleAdvancedRecalculateRouteClicked);

    mAdvancedJoinSelectedTracksMenuItem.Name = "mAdvancedJoinSelectedTracksMenuItem";

    mAdvancedJoinSelectedTracksMenuItem.Size = new Size(127, 22);

    mAdvancedJoinSelectedTracksMenuItem.Click += new EventHandler(HandleAdvancedJoinSelectedTracksClicked);

    mAdvancedInvertTrackMenuItem.Name = "mAdvancedInvertTrackMenuItem";

    mAdvancedInvertTrackMenuItem.Size = new Size(127, 22);

    mAdvancedInvertTrackMenuItem.Click += new EventHandler(HandleAdvancedInvertTrackMenuItemClicked);

    mAdvancedFilterTrackMenuItem.Name = "mAdvancedFilterTrackMenuItem";

    mAdvancedFilterTrackMenuItem.Size = new Size(127, 22);

    mAdvancedFilterTrackMenuItem.Click += new EventHandler(HandleAdvancedFilterTrackMenuItemClicked);

    mColumnHeader.Width = -2;

    mAdvancedSetTrackToMapElevationMenuItem.Name = "mAdvancedSetTrackToMapElevationMenuItem";

    mAdvancedSetTrackToMapElevationMenuItem.Size = new Size(152, 22);

    mAdvancedSetTrackToMapElevationMenuItem.Click += new EventHandler(HandleAdvancedSetTrackToMapElevationClicked);

    mHeaderContextMenu.Items.AddRange(new ToolStripItem[] {
            this.mResetHeadersMenuItem});
    mHeaderContextMenu.Name = "mHeaderContextMenu";
    mHeaderContextMenu.Size = new System.Drawing.Size(68, 26);
    // mResetHeadersMenuItem
    mResetHeadersMenuItem.Name = "mResetHeadersMenuItem";
    mResetHeadersMenuItem.Size = new System.Drawing.Size(67, 22);
    mResetHeadersMenuItem.Click += new EventHandler(HandleResetHeadersClicked);

    mPlaySonarMenuItem.Name = "mPlaySonarMenuItem";

    mPlaySonarMenuItem.Size = new Size(67, 22);

    mPlaySonarMenuItem.Click += new EventHandler(HandlePlaySonarClicked);

    // FolderDataList_t
    AllowColumnReorder = true;
    AllowDrop = true;
    Columns.AddRange(new ColumnHeader[] {
            mColumnHeader});
    ContextMenuStrip = mContextMenu;
    FullRowSelect = true;
    HideSelection = false;
    LabelEdit = true;
    LabelWrap = false;
    OwnerDraw = true;
    ShowGroups = false;
    View = System.Windows.Forms.View.Details;
    VirtualMode = true;
    // The menu items' texts come from the resources, as the other screens' controls do.
    foreach (ToolStripMenuItem MenuItem in new ToolStripMenuItem[] {
            mOpen, mShowOnMapMenuItem, mPlaySonarMenuItem,
            mAnimate, mGeoTagPhotosUsingTrackMenuItem, mCreateGeotaggedPhotoMenuItem,
            mSharePhotosMenuItem, mSetAsMainTrack, mCutMenuItem,
            mCopyMenuItem, mPasteMenuItem, mDuplicateMenuItem,
            mRenameMenuItem, mDeleteMenuItem, mRemoveMenuItem,
            mSendToItem, mPrintMenuItem, mViewInGoogleEarthMenuItem,
            mCreateAdventureMenuItem, mCreateTrackFromRouteMenuItem, mUpdateGeoCache,
            mConvertToOccGeoCacheMenuItem, mMarkAsFoundMenuItem, mCreateBirdsEyeImageryMenuItem,
            mCancelDownloadItem, mResumeDownloadItem, mDownloadAgainItem,
            mDownloadFailedItem, mSortByMenuItem, mAdvancedMenuItem,
            mAdvancedCreateRouteUsingSelectedWaypointMenuItem, mAdvancedCreateDirectRouteMenuItem, mAdvancedJoinSelectedRoutesMenuItem,
            mAdvancedInvertRouteMenuItem, mAdvancedRecalculateRouteMenuItem, mAdvancedJoinSelectedTracksMenuItem,
            mAdvancedInvertTrackMenuItem, mAdvancedFilterTrackMenuItem, mAdvancedSetTrackToMapElevationMenuItem,
            mResetHeadersMenuItem })
      {
      resources.ApplyResources(MenuItem, MenuItem.Name);
      }

    mHeaderContextMenu.ResumeLayout(false);
    ResumeLayout(false);

    }

  private unsafe void InitializeAdvancedMenuItem()
    {
    // The submenu is rebuilt each time. Route items appear only when the whole selection is
    // routes, and track items only when it is all tracks. A mixed selection gets no Advanced
    // entry.
    mAdvancedMenuItem.DropDownItems.Clear();

    //don't display when there are no selected items
    if (!gpsu.GetSelection().Empty())
      {
      //only routes are selected: join, invert and recalculate the routes
      if (gpsu.GetSelection().size() == gpsu.GetIndexCountB((IndexB*)((nint)gpsu.GetSelection().Rtes() + 9)))
        {
        ToolStripItem[] RouteItems =
          {
          mAdvancedJoinSelectedRoutesMenuItem,
          mAdvancedInvertRouteMenuItem,
          mAdvancedRecalculateRouteMenuItem
          };

        mAdvancedMenuItem.DropDownItems.AddRange(RouteItems);

        mAdvancedJoinSelectedRoutesMenuItem.Enabled = gpsu.GetUserDataEditor().IsJoinRoutesAllowed();

        mAdvancedInvertRouteMenuItem.Enabled = gpsu.GetUserDataEditor().InvertRouteEnabled();

        mAdvancedRecalculateRouteMenuItem.Enabled = gpsu.GetUserDataEditor().RecalculateRouteEnabled();

        mAdvancedRecalculateRouteMenuItem.Visible = gpsu.GetApplicationFeatures().AllowRouteRecalc();

        mContextMenu.Items.Add(mAdvancedMenuItem);
        }
      else if (gpsu.GetSelection().size() == gpsu.GetIndexCountC((IndexC*)((nint)gpsu.GetSelection().Trks() + 9)))
        {
        ToolStripItem[] TrackItems =
          {
          mAdvancedJoinSelectedTracksMenuItem,
          mAdvancedInvertTrackMenuItem,
          mAdvancedFilterTrackMenuItem,
          mAdvancedSetTrackToMapElevationMenuItem
          };

        mAdvancedMenuItem.DropDownItems.AddRange(TrackItems);

        mAdvancedJoinSelectedTracksMenuItem.Enabled = gpsu.GetUserDataEditor().IsJoinTracksAllowed();

        mAdvancedInvertTrackMenuItem.Enabled = gpsu.GetUserDataEditor().InvertTrackEnabled();

        mAdvancedFilterTrackMenuItem.Enabled = gpsu.GetUserDataEditor().FilterTrackEnabled();

        mAdvancedSetTrackToMapElevationMenuItem.Enabled = gpsu.GetUserDataEditor().SetTrackToMapElevationEnabled();

        mContextMenu.Items.Add(mAdvancedMenuItem);
        }
      }
    }

  private void InitializeSortByMenuItem()
    {
    // A placeholder separator keeps the entry as a submenu, so DropDownOpening fires.
    // BuildSortMenu fills in the real items at that point.
    if (mSortByMenuItem.DropDownItems.Count == 0)
      {
      mSortByMenuItem.DropDownItems.Add(new ToolStripSeparator());
      }

    mContextMenu.Items.Add(mSortByMenuItem);
    }

  private void InitializeOverlayMenuItems()
    {
    if (gpsu.GetUserDataEditor().CancelDownloadEnabled())
      {
      mContextMenu.Items.Add(mCancelDownloadItem);
      }

    if (gpsu.GetUserDataEditor().ResumeDownloadEnabled())
      {
      mContextMenu.Items.Add(mResumeDownloadItem);
      }

    if (gpsu.GetUserDataEditor().DownloadAgainEnabled())
      {
      mContextMenu.Items.Add(mDownloadAgainItem);
      }

    if (gpsu.GetUserDataEditor().DownloadFailedItemsEnabled())
      {
      mContextMenu.Items.Add(mDownloadFailedItem);
      }
    }

  private void Reload()
    {
    //Make sure label editing is turned off
    ExitEditMode();

    //Display the wait cursor (this could take a long time if lots of
    //file IO occurs)
    using var WaitCursor = new WaitCursor_t();

    // Both unit and geographic setting changes come through here, so the cached display values are
    // rebuilt in their new form.
    mCache.Fill();
    }

  private void UpdateStatusLabel()
    {
    if (mStatusLabel != null)
      {
      mStatusLabel.Text = gpsu.GetSelection().StatusString();
      }
    }

  #region methods relating to editting columns inplace

  /// <summary>
  ///creates the TextBox used to edit names in place
  /// </summary>
  private void InitializeInPlaceEditingUI()
    {
    //This TextBox must overlay the "Name" sub item cell of the item being edited
    mEditTextBox = new TextBox();
    mEditTextBox.BorderStyle = BorderStyle.FixedSingle;

    mEditTextBox.Name = "theEditTextBox";
    }

  private void ExitEditMode()
    {
    //only when an item is being edited
    if (mEditItem != null)
      {
      //remove TextBox from the list view
      if (mEditTextBox != null && Controls.Contains(mEditTextBox))
        {
        mEditTextBox.KeyPress -= new KeyPressEventHandler(HandleEditTextBoxKeyPress);
        mEditTextBox.Validating -= new System.ComponentModel.CancelEventHandler(this.HandleEditTextBoxValidating);

        //remove it from the listview client space
        Controls.Remove(mEditTextBox);
        }

      //give the listview back the input focus
      Focus();

      //If the item still exists, redraw it
      int IndexOfItemBeingEdited = mEditItem.Index;

      // The edited item may no longer be in the list after a refill or filter change, so it is
      // redrawn only when its index is still in range.
      if (0 <= IndexOfItemBeingEdited &&
                IndexOfItemBeingEdited < VirtualListSize)
        {
        RedrawItems(IndexOfItemBeingEdited,
                    IndexOfItemBeingEdited,
                    true);  //true = invalidate so that should cause repaint
        }

      //prevent new selection selection change events from being suppressed
      mEditItem = null;
      mIgnoreLabelEditSelectionChange = false;

      //restart timer to disable label edit immediately after leaving edit mode
      if (mSuspendLabelEditTimer != null)
        {
        mSuspendLabelEditTimer.Start();
        }
      }
    }

  #endregion

  #region cue label related methods

  private void ShowCueText()
    {
    //show a cue label on top of the list view when the list or filter is empty
    if (mCueLabel == null)
      {
      mCueLabel = new Label();

      mCueLabel.BorderStyle = BorderStyle.None;

      mCueLabel.ForeColor = SystemColors.GrayText;

      mCueLabel.TextAlign = ContentAlignment.MiddleCenter;

      PositionCueLabel();
      }

    // An empty folder shows "This list is empty.", while a folder whose filter hides every item
    // shows "This filter is empty.". A running progress message on a DataDevice_t overrides either
    // text.
    if (mCache.GetItemCount(FolderDataListCache_t.FilterType_t.eAll) == 0)
      {
      mCueLabel.Text = gpsu.GetResManager2().GetString("This list is empty.");

      Size preferredSize = mCueLabel.GetPreferredSize(Size.Empty);

      //set label height to effective height
      mCueLabel.Height = preferredSize.Height;
      }
    else if (mCache.Count == 0)
      {
      mCueLabel.Text = gpsu.GetResManager2().GetString("This filter is empty.");

      Size preferredSize = mCueLabel.GetPreferredSize(Size.Empty);

      //set label height to effective height
      mCueLabel.Height = preferredSize.Height;
      }


    //update label text when active group has a progress control and is processing data
    var DisplayDatabase = gpsu.GetSelection().SelectedDisplayGroup() as DataDevice_t;

    if (DisplayDatabase != null)
      {
      var ProgressController = DisplayDatabase.ProgressControl;

      if (ProgressController != null && ProgressController.Enabled == true)
        {
        if (ProgressController.Finish == false)
          {
          mCueLabel.Text = ProgressController.StatusMessage;

          Size preferredSize = mCueLabel.GetPreferredSize(Size.Empty);

          //set label height to effective height
          mCueLabel.Height = preferredSize.Height;
          }
        }
      }

    if (!Controls.Contains(mCueLabel))
      {
      Controls.Add(mCueLabel);
      }

    //bring label to front inside list view
    mCueLabel.BringToFront();
    }

  private void HideCueText()
    {
    if (Controls.Contains(mCueLabel))
      {
      Controls.Remove(mCueLabel);
      }
    }

  /// <summary>
  /// Repositions the cueLabel below of the header of the list view
  /// </summary>
  private void PositionCueLabel()
    {
    if (mCueLabel == null)
      {
      return;
      }

    //clear the anchors before changing width
    mCueLabel.Anchor = AnchorStyles.None;

    //set the width of the cue label to the width of the list view
    mCueLabel.Width = Width;

    if (HeaderStyle == ColumnHeaderStyle.None)
      {
      //position below canvas top since there is no header control
      Point TopAlignedPoint = new Point(0, 6);
      mCueLabel.Location = TopAlignedPoint;
      }
    else
      {
      //position below header control in items canvas area 
      Point HeaderAlignedPoint = new Point(0, 6 + 24);
      // With a header, the label is placed 6 below an assumed 24-pixel header, at y = 30. Without
      // one it sits at y = 6.
      mCueLabel.Location = HeaderAlignedPoint;
      }

    //set the anchor back to top left so that label moves and resizes with the list view
    mCueLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
    }

  #endregion

  private void OnCut()
    {
    gpsu.RemoveSelectedItems(this, new aj.RemoveItemsDel(gpsu.GetUserDataEditor().Cut));
    }

  private void OnDelete()
    {
    gpsu.RemoveSelectedItems(this, new aj.RemoveItemsDel(gpsu.GetUserDataEditor().DeleteSelectedData));
    }

  private void OnPaste()
    {
    gpsu.GetUserDataEditor().Paste();
    }

  private void OnRemove()
    {
    gpsu.RemoveSelectedItems(this, new aj.RemoveItemsDel(gpsu.GetUserDataEditor().RemoveSelectedData));
    }

  #region all GUI event handling code

  #region context menu handling routines

  private unsafe void HandleMenuOpening(object sender, CancelEventArgs e)
    {
    //if none of the menu items are visible then we don't want to show context menu at all
    bool MenuVisible = false;

    Point MousePoint = MousePosition;

    // A right-click on the column header shows the header menu instead, and the item menu is
    // cancelled.
    if (gpsu.IsPointOverHeader(this, MousePoint))
      {
      e.Cancel = true;

      Point ScreenPoint = MousePosition;

      mHeaderContextMenu.Show(ScreenPoint);
      }
    else
      {
      // The first item may have been made bold the last time the menu opened, so its font is reset
      // before the menu is rebuilt.
      if (mContextMenu.Items.Count != 0)
        {
        mContextMenu.Items[0].Font = ContextMenuStrip.Font;
        }

      // The menu is rebuilt on every opening from the editor's current enabled states. Only items
      // that apply are added, not shown disabled.
      mContextMenu.Items.Clear();

      //make sure we add only the items that are visible
      if (gpsu.GetUserDataEditor().PropertiesEnabled())
        {
        mContextMenu.Items.Add(mOpen);
        }
      if (gpsu.GetUserDataEditor().ShowOnMapEnabled())
        {
        mContextMenu.Items.Add(mShowOnMapMenuItem);
        }
      // Sonar playback takes priority. The animate item is offered only when sonar playback cannot
      // start.
      if (gpsu.GetPlaybackController().CanStartSonarPlayback())
        {
        mContextMenu.Items.Add(mPlaySonarMenuItem);
        }
      else if (gpsu.GetUserDataEditor().PlaybackEnabled())
        {
        mContextMenu.Items.Add(mAnimate);
        }
      if (gpsu.GetUserDataEditor().GeoTagEnabled())
        {
        mContextMenu.Items.Add(mGeoTagPhotosUsingTrackMenuItem);
        }
      if (gpsu.GetUserDataEditor().CreateGeotaggedPhotoFromActiveWaypointVisible())
        {
        mContextMenu.Items.Add(mCreateGeotaggedPhotoMenuItem);
        }
      if (gpsu.GetUserDataEditor().ShareSelectedPhotosEnabled())
        {
        mContextMenu.Items.Add(mSharePhotosMenuItem);
        }

      //Only show online menu item if item is ready
      if (gpsu.GetSelection().SelectedDisplayGroup().IsReady)
        {
        InitializeGeoCacheMenuItems();

        InitializeOverlayMenuItems();
        }

      gpsu.AddTrailingSeparator(mContextMenu);

      //Only show online menu item if item is ready
      if (gpsu.GetSelection().SelectedDisplayGroup().IsReady)
        {
        InitializeAdvancedMenuItem();
        }

      gpsu.AddTrailingSeparator(mContextMenu);

      InitializeSortByMenuItem();

      gpsu.AddTrailingSeparator(mContextMenu);

      if (gpsu.GetUserDataEditor().CanSendGroup() &&
          !gpsu.IsDatabaseFullyEmpty(gpsu.GetSelection().DisplayDatabase()) &&
          SelectedIndices.Count > 0)
        {
        mContextMenu.Items.Add(mSendToItem);
        }

      // Print, as in the find results list, applies to the selected rows.
      if (SelectedIndices.Count > 0)
        {
        mContextMenu.Items.Add(mPrintMenuItem);
        }

      // Google Earth shows the selection, else the selected folder, else the screen centre.
      mContextMenu.Items.Add(mViewInGoogleEarthMenuItem);

      gpsu.AddTrailingSeparator(mContextMenu);

      if (gpsu.GetUserDataEditor().CutEnabled())
        {
        mContextMenu.Items.Add(mCutMenuItem);
        }

      if (gpsu.GetUserDataEditor().CopyEnabled())
        {
        mContextMenu.Items.Add(mCopyMenuItem);
        }

      if (gpsu.GetUserDataEditor().PasteEnabled())
        {
        mContextMenu.Items.Add(mPasteMenuItem);
        }

      if (gpsu.GetUserDataEditor().DuplicateEnabled())
        {
        mContextMenu.Items.Add(mDuplicateMenuItem);
        }

      gpsu.AddTrailingSeparator(mContextMenu);

      if (gpsu.GetUserDataEditor().DeleteEnabled())
        {
        mContextMenu.Items.Add(mDeleteMenuItem);
        }

      if (gpsu.GetUserDataEditor().RemoveEnabled())
        {
        // The remove entry names the current group, so the user can tell it apart from a delete
        // from the database.
        mRemoveMenuItem.Text = string.Format(gpsu.GetResManager2().GetString("Remove from {0}"),
                                             gpsu.GetSelection().GroupName());

        mContextMenu.Items.Add(mRemoveMenuItem);
        }

      if (gpsu.GetUserDataEditor().RenameEnabled())
        {
        mContextMenu.Items.Add(mRenameMenuItem);
        }

      gpsu.AddTrailingSeparator(mContextMenu);

      //route menu items
      if (gpsu.GetUserDataEditor().CreateRouteUsingSelectedWaypointEnabled())
        {
        mContextMenu.Items.Add(mAdvancedCreateRouteUsingSelectedWaypointMenuItem);
        }

      if (gpsu.GetUserDataEditor().CreateDirectRouteEnabled())
        {
        mContextMenu.Items.Add(mAdvancedCreateDirectRouteMenuItem);
        }

      if (gpsu.GetUserDataEditor().CreateTrackFromRouteEnabled())
        {
        mContextMenu.Items.Add(mCreateTrackFromRouteMenuItem);
        }

      //other menu items
      if (gpsu.GetUserDataEditor().ConvertToOccGeoCacheEnabled())
        {
        mContextMenu.Items.Add(mConvertToOccGeoCacheMenuItem);
        }
      if (gpsu.GetUserDataEditor().CreateBirdsEyeImageryEnabled() && SelectedIndices.Count > 0)
        {
        mContextMenu.Items.Add(mCreateBirdsEyeImageryMenuItem);
        }

      // Separators added between groups can end up last when the groups after them are empty, so
      // any trailing one is removed.
      gpsu.RemoveTrailingSeparator(mContextMenu);

      //highlight the first item if that menu item opens when file is double-clicked
      if (mContextMenu.Items.Count != 0 && SelectedIndices.Count > 0)
        {
        ToolStripItem DefaultMenuItem = mContextMenu.Items[0];

        // The default action for a double-click is shown in bold, and only when it is the first
        // entry.
        if (DefaultMenuItem == mOpen || DefaultMenuItem == mShowOnMapMenuItem)
          {
          DefaultMenuItem.Font = mContextMenuBoldFont;
          }
        }

      if (mContextMenu.Items.Count != 0)
        {
        MenuVisible = true;
        }

      // An empty menu is cancelled rather than shown as an empty box.
      e.Cancel = MenuVisible == false;
      }
    }

  private void HandleCutClicked(object sender, EventArgs e)
    {
    gpsu.GetUserDataEditor().Cut();
    }

  private void HandleCopyClicked(object sender, EventArgs e)
    {
    var SelectedText = this.SelectedText();

    gpsu.GetUserDataEditor().Copy(SelectedText);
    }

  private void HandlePasteClicked(object sender, EventArgs e)
    {
    OnPaste();
    }

  private void HandleDeleteClicked(object sender, EventArgs e)
    {
    OnDelete();
    }

  private void HandleRemoveClicked(object sender, EventArgs e)
    {
    OnRemove();
    }

  private void HandleDuplicateClicked(object sender, EventArgs e)
    {
    gpsu.GetUserDataEditor().DuplicateSelectedData();
    }

  private void HandleRenameClicked(object sender, EventArgs e)
    {
    RenameSelected();
    }

  private void HandleAdvancedInvertTrackMenuItemClicked(object sender, EventArgs e)
    {
    gpsu.GetUserDataEditor().InvertTrack();
    }

  private void HandleAdvancedFilterTrackMenuItemClicked(object sender, EventArgs e)
    {
    gpsu.GetUserDataEditor().FilterSelectedTrack();
    }

  private void HandleAdvancedCreateRouteUsingSelectedWaypointClicked(object sender, EventArgs e)
    {
    gpsu.GetUserDataEditor().CreateRouteUsingSelectedWaypoint();
    }

  private unsafe void HandleAdvancedJoinSelectedRoutesClicked(object sender, EventArgs e)
    {
    gpsu.GetUserDataEditor().JoinRoutes(gpsu.GetSelection().Rtes());
    }

  private void HandleAdvancedInvertRouteClicked(object sender, EventArgs e)
    {
    gpsu.GetUserDataEditor().InvertRoute();
    }

  private void HandleAdvancedRecalculateRouteClicked(object sender, EventArgs e)
    {
    gpsu.GetUserDataEditor().RecalculateRoutes();
    }

  private unsafe void HandleAdvancedJoinSelectedTracksClicked(object sender, EventArgs e)
    {
    gpsu.GetUserDataEditor().JoinTracks(gpsu.GetSelection().Trks());
    }

  private void HandleAdvancedCreateDirectRouteClicked(object sender, EventArgs e)
    {
    gpsu.GetUserDataEditor().CreateDirectRoute();
    }

  private void HandleSortByDropDownOpening(object sender, EventArgs e)
    {
    gpsu.BuildSortMenu(this, mSortByMenuItem, new EventHandler(HandleSortByItemClicked), new EventHandler(HandleSortOrderClicked));
    }

  private void HandleSortByItemClicked(object sender, EventArgs e)
    {
    var MenuItem = (ToolStripMenuItem)sender;

    // Choosing an option that is already checked does nothing.
    if (MenuItem.Checked == false)
      {
      //update the cache which will cause a refilter of the same 
      mCache.SortByColumn = (ColumnHeader)MenuItem.Tag;
      }
    }

  private void HandleSortOrderClicked(object sender, EventArgs e)
    {
    var MenuItem = (ToolStripMenuItem)sender;

    if (MenuItem.Checked == false)
      {
      //update the cache which will cause a refilter of the same
      mCache.SortByColumn = mCache.SortByColumn;
      }
    }

  private void HandleCreateAdventureClicked(object sender, EventArgs e)
    {
    }

  private void HandleCreateTrackFromRouteClicked(object sender, EventArgs e)
    {
    gpsu.GetUserDataEditor().CreateTrackFromRoute();
    }

  private void HandleConvertToOccGeoCacheClicked(object sender, EventArgs e)
    {
    gpsu.GetUserDataEditor().ConvertToOccGeoCache();
    }

  private void HandleCreateBirdsEyeImageryClicked(object sender, EventArgs e)
    {
    ColumnHeader ColumnName = gpsu.FindNameColumnHeader(Columns);

    // Guards against an empty selection, an index beyond the created items, and a row with fewer
    // sub-items than the name column.
    if (SelectedIndices.Count > 0 &&
        Items.Count > SelectedIndices[0] &&
        Items[SelectedIndices[0]].SubItems.Count > ColumnName.Index)
      {
      string Selection = Items[SelectedIndices[0]].SubItems[ColumnName.Index].Text;

      gpsu.GetUserDataEditor().CreateBirdsEyeImageryFromSelection(Selection);
      }
    }

  private void HandlePrintClicked(object sender, EventArgs e)
    {
    gpsu.GetUserDataEditor().PrintSelection();
    }

  private void HandleOpenClicked(object sender, EventArgs e)
    {
    gpsu.GetUserDataEditor().ShowProperties();
    }

  private void HandleSetAsMainTrackClicked(object sender, EventArgs e)
    {
    }

  private void HandleAnimateClicked(object sender, EventArgs e)
    {
    gpsu.GetAnimator().Start();
    }

  private void HandleShowOnMapClicked(object sender, EventArgs e)
    {
    ShowOnMap();
    }

  private void HandleViewInGoogleEarthItemClicked(object sender, EventArgs e)
    {
    // The Google Earth target falls back in order: the selected data, then the selected folder,
    // then the screen centre.
    if (!gpsu.GetSelection().Empty())
      {
      gpsu.GetUserDataEditor().ViewSelectedDataInGoogleEarth();
      }
    else if (gpsu.GetSelection().SelectedDisplayGroup() != null)
      {
      gpsu.GetUserDataEditor().ViewSelectedFolderInGoogleEarth();
      }
    else
      {
      gpsu.GetUserDataEditor().ViewScreenCenterInGoogleEarth();
      }
    }

  private void HandleSharePhotosClicked(object sender, EventArgs e)
    {
    gpsu.GetUserDataEditor().ShareSelectedPhotos();
    }

  private void HandleHoverTimerTick(object aSender, EventArgs aArgs)
    {
    ListViewItem TheItem = null;

    //show properties of items only when the mouse hovers over them so that users are not bothered too quickly or too many times
    if (mHoverTimer.Enabled == true)
      {
      //test if the user is hovering over an item....
      Point ScreenPoint = Cursor.Position;
      Point TargetPoint = PointToClient(ScreenPoint);

      TheItem = GetItemAt(TargetPoint.X, TargetPoint.Y);

      if (TheItem != null)
        {
        //set the selection to the item
        gpsu.GetSelection().Set(TheItem.Tag);

        //show properties page for the selection
        Singleton_t<PageManager_t>.Instance.ShowPropertiesPage();
        }

      //stop the hover timer
      mHoverTimer.Stop();
      }
    }

  private void HandleGeoTagClicked(object sender, EventArgs e)
    {
    gpsu.GetUserDataEditor().GeoTagPhotos();
    }

  private void HandleSendToItemClicked(object sender, EventArgs e)
    {
    using var TheDialog = new DisplayGroupSelectionDialog_t(DisplayGroupSelectionDialog_t.Mode_t.eSendDataToGroup);

    TheDialog.ShowDialog();
    }

  private void HandleSelectionChanged()
    {
    PerformSelectionChange();
    }

  private void HandleDisplayGroupSelectionChanged(DisplayGroup_t aDisplayGroup)
    {
    //reload the list for the newly selected display group
    Reload();
    }

  private void HandleBeforeDisplayCacheChange()
    {
    //make sure label edit boxes are hidden
    ExitEditMode();

    // Setting the size to zero before the cache changes stops the ListView from asking for items
    // by indexes from the old contents.
    VirtualListSize = 0;
    }

  private void HandleDisplayCacheChanged()
    {
    //cache the size before updating the virtual list since it gets cleared out by the fdlcache
    int Count = mCache.Count;

    //make sure label edit boxes are hidden
    ExitEditMode();

    VirtualListSize = Count;
    
    if (Count > 0)
      {
      HideCueText();

      //obtain the selection from the map overlay objects and make virtual selection using the indexes
      //of the changed cache as the listview is filled.
      PerformSelectionChange();
      }
    else
      {
      //show text stating that this cache is empty
      ShowCueText();
      }

    //rebrowse the objects
    if (Visible)
      {
      Refresh();
      }
    }

  private void HandleDisplayFilterChanged()
    {
    //cache the size before updating the virtual list since it gets cleared out by the fdlcache
    var Count = mCache.Count;

    // The list is emptied before the header is switched to the new filter. It is then resized to
    // the saved count, so no row is drawn against the old columns.
    VirtualListSize = 0;

    //make sure label edit boxes are hidden
    ExitEditMode();

    //update the header for the current filter
    mHeader.DisplayFilter(mCache.CurrentFilter);

    VirtualListSize = Count;

    if (Count > 0)
      {
      HideCueText();

      //obtain the selection from the map overlay objects and make virtual selection using the indexes
      //of the changed cache as the listview is filled.
      PerformSelectionChange();
      }
    else
      {
      //show text stating that this cache is empty
      ShowCueText();
      }
    }

  private void HandleCancelDownloadClicked(object sender, EventArgs e)
    {
    gpsu.GetUserDataEditor().CancelDownloads();
    }

  private void HandleResumeDownloadClicked(object sender, EventArgs e)
    {
    gpsu.GetUserDataEditor().ResumeSelectedDownloads();
    }

  private void HandleDownloadAgainClicked(object sender, EventArgs e)
    {
    gpsu.GetUserDataEditor().DownloadOverlayAgain();
    }

  private void HandleDownloadFailedClicked(object sender, EventArgs e)
    {
    gpsu.GetUserDataEditor().DownloadIncompleteItems();
    }

  private void HandleUnitsUpdated()
    {
    //regenerate the items cache so that it needs to fetch the converted values
    Reload();
    }

  private void HandleGeoSettingsChanged()
    {
    //regenerate the items cache so that it needs to fetch the converted values
    Reload();
    }

  private void HandleEditTextBoxKeyPress(object sender, KeyPressEventArgs e)
    {
    switch (e.KeyChar)
      {
      case (char)13: //enter key
        {
        //change the text in the GroupItem to the new value typed into the edit control
        var DoneEditting = PerformRename();

        // If the rename is rejected, the box stays open with the typed text so the user can
        // correct it.
        if (DoneEditting)
          {
          //close the edit box
          ExitEditMode();
          }

        //prevent beep sound when we process this key
        e.Handled = true;
        }
        break;

      case (char)27: //escape key

        ExitEditMode();

        //prevent beep sound when we process this key
        e.Handled = true;
        break;

      default:
        //let the edit control be updated to show the key
        break;
      }
    }

  private void HandleEditTextBoxValidating(object sender, CancelEventArgs e)
    {
    // Validating is detached while PerformRename runs, so focus moves caused by the rename or by
    // ExitEditMode do not re-enter this handler. It is reattached when the scope ends, unless the
    // edit finished.
    using var DetachValidating = new Detach_t(mEditTextBox, nameof(mEditTextBox.Validating),
                                              new System.ComponentModel.CancelEventHandler(this.HandleEditTextBoxValidating));

    bool DoneEditting = PerformRename();

    if (DoneEditting)
      {
      //close the edit box
      ExitEditMode();

      //prevent the handler from being re-attached when leaving the using scope
      DetachValidating.CancelReattach();
      }
    else
      {
      //force the edit box to remain visible until the user finishes correcting
      //the error.  Close the edit box when the user finishs or hits escape key.
      e.Cancel = true;
      }
    }

  private void HandleSizeChangedTimerTick(object sender, EventArgs e)
    {
    //one size suits all in detail mode using a simple view
    mSizeChangedTimer.Stop();

    if (HeaderStyle == ColumnHeaderStyle.None && Columns.Count >= 2)
      {
      int SecondColumnIndex = 1;

      // In the headerless view the second column fills the rest of the client width. For example,
      // a client width of 300 with column 0 at 120 gives column 1 a width of 180.
      Columns[SecondColumnIndex].Width = ClientRectangle.Width - Columns[0].Width;

      //force repaint
      Invalidate();
      }
    }

  private void HandleSuspendLabelEditTimerTick(object sender, EventArgs e)
    {
    //stop suspending label edits after elapsed time
    mSuspendLabelEditTimer.Stop();

    if (mPressOnSelectedItem)
      {
      mPressOnSelectedItem = false;
      RenameSelected();
      }
    }

  private void HandleAdvancedSetTrackToMapElevationClicked(object sender, EventArgs e)
    {
    //show wait cursor to show to user that something is processing
    using var TheWaitCursor = new WaitCursor_t();

    gpsu.GetUserDataEditor().SetTrackToMapElevation();
    }

  private void HandleResetHeadersClicked(object aSender, EventArgs aArgs)
    {
    mHeader.Reset();
    }

  private void HandlePlaySonarClicked(object sender, EventArgs e)
    {
    gpsu.GetPlaybackController().StartSonarPlayback();
    }

  #endregion
  
  #endregion

  /// <summary>
  /// The geocache items: update and mark as found, each listed when the selection allows it.
  /// </summary>
  private void InitializeGeoCacheMenuItems()
    {
    if (gpsu.GetUserDataEditor().UpdateGeoCacheEnabled())
      {
      mContextMenu.Items.Add(mUpdateGeoCache);
      }
    if (gpsu.GetUserDataEditor().MarkAsFoundEnabled())
      {
      mContextMenu.Items.Add(mMarkAsFoundMenuItem);
      }
    }

  private void HandleUpdateGeoCacheClicked(object sender, EventArgs e)
    {
    gpsu.GetUserDataEditor().UpdateGeoCache();
    }

  private void HandleMarkAsFoundClicked(object sender, EventArgs e)
    {
    gpsu.GetUserDataEditor().MarkAsFound();
    }

  private void HandleCreateGeotaggedPhotoMenuItemClicked(object sender, EventArgs e)
    {
    gpsu.GetUserDataEditor().CreateGeotaggedPhotoFromActiveWaypoint();
    }

  /// <summary>
  /// Brings the rows' selection in line with the program's selection, wherever it was made (on
  /// the map, by the search box, on the rows): the rows of the selected items are selected, the
  /// others not, and the status line counts them. Selection events are held back meanwhile.
  /// </summary>
  private unsafe void PerformSelectionChange()
    {
    SelectionImpl_t* Selection = (SelectionImpl_t*)gpsu.GetSelection().SelectionIntf();
    var Tags = new HashSet<object>();
    foreach (long Id in gpsu.SelectedIds(Selection, gpsu.SelectedWaypoints)) Tags.Add(WaypointTag_t.Waypoint((gdb.WaypointId_t*)Id));
    foreach (long Id in gpsu.SelectedIds(Selection, gpsu.SelectedRoutes)) Tags.Add(RouteTag_t.Route((gdb.RouteId_t*)Id));
    foreach (long Id in gpsu.SelectedIds(Selection, gpsu.SelectedTracks)) Tags.Add(TrackTag_t.Track((gdb.TrackId_t*)Id));
    foreach (long Id in gpsu.SelectedIds(Selection, gpsu.SelectedKmlOverlays)) Tags.Add(KmlOverlayTag_t.Overlay((gdb.KmlOverlayDataId_t*)Id));
    foreach (long Id in gpsu.SelectedIds(Selection, gpsu.SelectedJnxOverlays)) Tags.Add(JnxOverlayTag_t.Overlay((gdb.JnxOverlayDataId_t*)Id));
    int First = -1;
    bool Changed = false;
    mUpdatingSelection = true;
    for (int i = 0; i < VirtualListSize; i++)
      {
      bool Selected = Tags.Count > 0 && Tags.Contains(Items[i].Tag);
      if (Selected && !SelectedIndices.Contains(i))
        {
        SelectedIndices.Add(i);
        Changed = true;
        }
      else if (!Selected && SelectedIndices.Contains(i))
        {
        SelectedIndices.Remove(i);
        Changed = true;
        }
      if (Selected && First < 0)
        {
        First = i;
        }
      }
    mUpdatingSelection = false;
    if (Changed)
      {
      UpdateStatusLabel();
      if (First >= 0)
        {
        EnsureVisible(First);
        }
      }
    }

  /// <summary>
  /// Gives the edited row's item the typed name. Nothing typed, or the same name, changes
  /// nothing; a name the item refuses is reported and the editor stays open (false).
  /// </summary>
  private bool PerformRename()
    {
    if (mEditItem == null)
      {
      return true;
      }

    string NewName = mEditTextBox.Text.Trim();
    NamedIntf_t Named = mEditItem.Tag as NamedIntf_t;

    if (Named == null || NewName.Length == 0 || NewName == Named.Name)
      {
      return true;
      }

    try
      {
      Named.Name = NewName;
      }
    catch (Exception Error)
      {
      MessageBox.Show(this, Error.Message, gpsu.GetResManager2().GetString("Rename"), MessageBoxButtons.OK, MessageBoxIcon.Error);
      return false;
      }
    return true;
    }

  /// <summary>
  /// Stops following the selection, then disposes the components the designer made.
  /// </summary>
  private void DisposeComponents()
    {
    gpsu.GetSelection().Events().SelectionChanged -= new SelectionEventHandler_t(HandleSelectionChanged);
    gpsu.GetSelection().Events().DisplayGroupSelectionChanged -= new SelectedDisplayGroupChangedHandler_t(HandleDisplayGroupSelectionChanged);
    gpsu.GetSelection().DatabaseEvents().WaypointInsert -= mWaypointInsertHandler;
    gpsu.GetSelection().DatabaseEvents().WaypointUpdate -= mWaypointInsertHandler;
    gpsu.GetSelection().DatabaseEvents().RouteInsert -= mRouteInsertHandler;
    gpsu.GetSelection().DatabaseEvents().RouteUpdate -= mRouteInsertHandler;
    gpsu.GetSelection().DatabaseEvents().TrackInsert -= mTrackInsertHandler;
    gpsu.GetSelection().DatabaseEvents().TrackUpdate -= mTrackInsertHandler;
    gpsu.GetSelection().DatabaseEvents().RouteErase -= mRouteEraseHandler;
    gpsu.GetSelection().DatabaseEvents().TrackErase -= mTrackEraseHandler;
    gpsu.GetSelection().DatabaseEvents().WaypointErase -= mWaypointEraseHandler;
    gpsu.GetSelection().DatabaseEvents().KmlOverlayDataInsert -= mKmlOverlayDataInsertHandler;
    gpsu.GetSelection().DatabaseEvents().KmlOverlayDataUpdate -= mKmlOverlayDataUpdateHandler;
    gpsu.GetSelection().DatabaseEvents().KmlOverlayDataErase -= mKmlOverlayDataEraseHandler;
    if (components != null)
      {
      components.Dispose();
      }
    }

  /// <summary>
  /// The nested finally blocks make sure the base dispose and mOpenCachingController.Dispose still
  /// run if an earlier step throws.
  /// </summary>
  protected override void Dispose(bool disposing)
    {
    if (disposing == true)
      {
      //free managed objects
      try
        {
        DisposeComponents();
        }
      finally
        {
        try
          {
          base.Dispose(true);
          }
        finally
          {
          mOpenCachingController.Dispose();
          }
        }
      }
    else
      {
      base.Dispose(false);
      }
    }

  #endregion

    #region member and embedded variable declarations
        IContainer components;
        FolderDataListHeader_t mHeader;
        FolderDataListCache_t mCache;
        ImportControllerIntf_t mImportController;
        ToolStripStatusLabel mStatusLabel;
        Rectangle mDragDropBox;
        Timer mHoverTimer;
        Timer mSizeChangedTimer;
        ColumnHeader mColumnHeader;     //only one column in non-header mode
        private bool mUpdatingSelection;
        private readonly GeocacheVisitsHandle mOpenCachingController = new GeocacheVisitsHandle();



        //context menu items
        ContextMenuStrip mContextMenu;
        Font mContextMenuBoldFont = null;
        ToolStripMenuItem mCutMenuItem;
        ToolStripMenuItem mCopyMenuItem;
        ToolStripMenuItem mPasteMenuItem;
        ToolStripMenuItem mRemoveMenuItem;
        ToolStripMenuItem mDeleteMenuItem;
        ToolStripMenuItem mDuplicateMenuItem;
        ToolStripMenuItem mRenameMenuItem;
        ToolStripMenuItem mAdvancedMenuItem;
        ToolStripMenuItem mAdvancedJoinSelectedRoutesMenuItem;
        ToolStripMenuItem mAdvancedCreateRouteUsingSelectedWaypointMenuItem;
        ToolStripMenuItem mAdvancedInvertRouteMenuItem;
        ToolStripMenuItem mAdvancedRecalculateRouteMenuItem;
        ToolStripMenuItem mAdvancedJoinSelectedTracksMenuItem;
        ToolStripMenuItem mAdvancedInvertTrackMenuItem;
        ToolStripMenuItem mAdvancedFilterTrackMenuItem;
        ToolStripMenuItem mAdvancedCreateDirectRouteMenuItem;
        ToolStripMenuItem mAdvancedSetTrackToMapElevationMenuItem;
        ToolStripMenuItem mCreateAdventureMenuItem;
        ToolStripMenuItem mCreateTrackFromRouteMenuItem;
        ToolStripMenuItem mUpdateGeoCache;
        ToolStripMenuItem mConvertToOccGeoCacheMenuItem;
        ToolStripMenuItem mMarkAsFoundMenuItem;
        ToolStripMenuItem mSortByMenuItem;
        ToolStripMenuItem mCreateBirdsEyeImageryMenuItem;
        ToolStripMenuItem mCancelDownloadItem;
        ToolStripMenuItem mResumeDownloadItem;
        ToolStripMenuItem mDownloadAgainItem;
        ToolStripMenuItem mDownloadFailedItem;
        ToolStripMenuItem mPrintMenuItem;
        ToolStripMenuItem mOpen;
        ToolStripMenuItem mAnimate;
        ToolStripMenuItem mShowOnMapMenuItem;
        ToolStripMenuItem mGeoTagPhotosUsingTrackMenuItem;
        ToolStripMenuItem mSharePhotosMenuItem;
        ToolStripMenuItem mSendToItem;
        ToolStripMenuItem mViewInGoogleEarthMenuItem;
        ToolStripMenuItem mSetAsMainTrack;
        ToolStripMenuItem mCreateGeotaggedPhotoMenuItem;
        ToolStripMenuItem mPlaySonarMenuItem;
        ContextMenuStrip mHeaderContextMenu;
        ToolStripMenuItem mResetHeadersMenuItem;

        //variables for in place editing of names
        TextBox mEditTextBox;
        ListViewItem mEditItem;
        Timer mSuspendLabelEditTimer;
        bool mIgnoreLabelEditSelectionChange;
        bool mPressOnSelectedItem;
        int[] mPressSelection;

        Label mCueLabel;
        ImageList mMenuImages;
  #endregion
  }
}
