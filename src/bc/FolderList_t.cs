/*
 * Shows the program's display groups as a flat, owner-drawn ListView whose row order follows a
 * depth-first walk of the group tree, leaving out the descendants of collapsed groups. Initialize
 * subscribes to the display group manager and the global selection, then Fill builds every row;
 * later add, move, rename and collapse events patch the rows through RefreshList, Populate and
 * ShowItems, and removals go through RemoveDisplayGroup. mItemsDictionary maps each group Id to
 * its single FolderListItem_t and is handed to every item, while mSelectedItem tracks the row that
 * matches the global selection. Mouse and keyboard handlers drive selection, expand/collapse, drag
 * and drop, and a timer-gated in-place rename done in a separate TextBox. Progress and transfer
 * events may come from other threads and are reposted with BeginInvoke before rows are redrawn or
 * their icons swapped.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Native;

namespace bc
{
    //----------------------------------------------------------------------------------------
    // Owner-drawn list of display groups with in-place rename, drag & drop and
    // transfer progress.
    //----------------------------------------------------------------------------------------
    partial class FolderList_t : ListView, UIEvents_t
    {
        //--------------------
        // Window messages and scroll codes.
        //--------------------
        private const int WM_SIZE = 0x0005;
        /// <summary>
        /// These are the standard Win32 message ids; WndProc ends an in-place rename on any of the
        /// six, so the edit box does not stay at bounds that no longer match its row.
        /// </summary>
        private const int WM_CLOSE = 0x0010;
        private const int WM_HSCROLL = 0x0114;
        private const int WM_VSCROLL = 0x0115;
        private const int WM_MOUSEWHEEL = 0x020A;
        private const int WM_MOUSEHWHEEL = 0x020E;
        /// <summary>
        /// These are the wParam values HandleScrollTimerTick sends with WM_VSCROLL to scroll one
        /// line; OnDragOver stores one of them in mScrollDirection.
        /// </summary>
        private const int SB_LINEUP = 0;
        private const int SB_LINEDOWN = 1;
        //--------------------
        private Rectangle mDragDropBox;
        /// <summary>
        /// Row matching the global selected display group. It is set in OnItemSelectionChanged and
        /// ShowItems and cleared by Fill, RemoveDisplayGroup and
        /// HandleDisplayGroupSelectionChanged; most commands read its Tag as the DisplayGroup_t to
        /// act on.
        /// </summary>
        private ListViewItem mSelectedItem;
        /// <summary>
        /// Row last under the pointer while no button was held. Its IsMouseHover flag is raised
        /// only while the pointer is over that row's expand glyph, and OnMouseLeave clears both
        /// flag and reference.
        /// </summary>
        private FolderListItem_t mMouseHoverItem;
        private DropDownArrow_t mDropDownArrow;
        /// <summary>
        /// The menu is rebuilt by HandleMenuOpening on each opening; the ToolStripMenuItem fields
        /// below are reused between openings, so their Click handlers are wired once in
        /// InitializeComponent.
        /// </summary>
        private ContextMenuStrip mContextMenu;
        /// <summary>
        /// Made the first time Open is shown and then kept, so later openings reuse the same Font
        /// instead of creating a new one.
        /// </summary>
        private Font mContextMenuBoldFont;
        private ToolStripMenuItem mOpen;
        private ToolStripMenuItem mEdit;
        private ToolStripMenuItem mCollapse;
        private ToolStripMenuItem mExpand;
        private ToolStripMenuItem mCancel;
        private ToolStripMenuItem mCut;
        private ToolStripMenuItem mCopy;
        private ToolStripMenuItem mPaste;
        private ToolStripMenuItem mDuplicate;
        private ToolStripMenuItem mDelete;
        private ToolStripMenuItem mRemove;
        private ToolStripMenuItem mRename;
        private ToolStripMenuItem mInstallMaps;
        private ToolStripMenuItem mUpdateDevice;
        private ToolStripMenuItem mCreateBirdsEyeImageryMenuItem;
        private ToolStripMenuItem mSendTo;
        private ToolStripMenuItem mMoveTo;
        private ToolStripMenuItem mExport;
        private ToolStripMenuItem mOpenTrip;
        private ToolStripMenuItem mSaveBaseStationContacts;
        private ToolStripMenuItem mSyncCloudStorage;
        private ToolStripMenuItem mShowOnMapMenuItem;
        private ToolStripMenuItem mViewInGoogleEarthMenuItem;
        private ToolStripMenuItem mEject;
        private ToolStripMenuItem mCreateAdventure;
        private ToolStripMenuItem mPlayAdventureMenuItem;
        private ToolStripMenuItem mViewOnlineMenuItem;
        private ToolStripMenuItem mRefreshSearch;
        //--------------------
        private ImageList mFolderImages;
        private ImageList mFolderActions;
        private ColumnHeader mFolderName;
        /// <summary>
        /// While this timer is Enabled, OnBeforeLabelEdit refuses edits; its Tick starts the
        /// pending slow-click rename when mPressOnSelectedItem is still set.
        /// </summary>
        private Timer mSuspendLabelEditTimer;
        /// <summary>
        /// True only around the BeginEdit in HandleDisplayGroupBeginRename, so a rename asked for
        /// by the program is not refused by a running suspend timer.
        /// </summary>
        private bool mIgnoreSuspendLabelEditTimer;
        /// <summary>
        /// True from a successful OnBeforeLabelEdit until ExitEditMode. OnDrawItem draws the
        /// selected row in editing state from it, and PerformRename has nothing to commit while it
        /// is false.
        /// </summary>
        private bool mIsEditing;
        /// <summary>
        /// Records a single left press on the row that was already selected. It survives only while
        /// the matching release lands on that row, and is consumed by the suspend timer's Tick or
        /// cleared by a drag or a double click.
        /// </summary>
        private bool mPressOnSelectedItem;
        /// <summary>
        /// One TextBox is reused for every rename; it is added to Controls with its KeyPress and
        /// Validating handlers on an edit and removed with them by ExitEditMode.
        /// </summary>
        private TextBox mEditTextBox;
        /// <summary>
        /// Group Id to row. A row stays here while a collapsed ancestor keeps it out of Items, so
        /// Items can hold fewer rows than this dictionary; the Create overloads add entries and
        /// RemoveDisplayGroup and Fill remove them.
        /// </summary>
        private Dictionary<Guid, FolderListItem_t> mItemsDictionary;
        /// <summary>
        /// Delays the column-width fit to this timer's first tick, 500 ms after OnSizeChanged
        /// starts it.
        /// </summary>
        private Timer mSizeChangedTimer;
        /// <summary>
        /// Drag auto-scroll: OnDragOver starts it near the top or bottom edge, and its tick sends
        /// one line scroll and stops, so scrolling continues only while drag-over events keep
        /// starting it.
        /// </summary>
        private Timer mScrollTimer;
        /// <summary>
        /// Holds SB_LINEUP or SB_LINEDOWN for the next scroll tick.
        /// </summary>
        private int mScrollDirection;
        private bool mSuspendItemSelectionChanged;
        private ImportControllerIntf_t mImportController;
        private System.ComponentModel.IContainer components;

        public FolderList_t()
        {
            // InitializeComponent must run first because it creates components, which then owns
            // the suspend timer made below.
            InitializeComponent();
            mItemsDictionary = new Dictionary<Guid, FolderListItem_t>();
            mEditTextBox = new TextBox();
            // A click within a double-click time after selection does not start a label edit.
            mSuspendLabelEditTimer = new Timer(components);
            // DoubleClickTime is in milliseconds, the same unit as Timer.Interval, so the suspend
            // window lasts exactly one system double-click time.
            mSuspendLabelEditTimer.Interval = SystemInformation.DoubleClickTime;
            mSuspendLabelEditTimer.Tick += new EventHandler(HandleSuspendLabelEditTimerTick);
        }

        /// <summary>
        /// Initializes the folder list.  
        /// </summary>
        public void Initialize(ImportControllerIntf_t aImportController)
        {
            // Register runs before Fill so the group and selection subscriptions are in place
            // before the first rows exist.
            mImportController = aImportController;
            Register();
            Fill();
        }

        //==================================================================
        // Overrides.
        //==================================================================

        private ListViewItem GetListViewItem(ProgressControl_t aProgressControl)
        {
            // Scans every known row, including rows hidden by a collapsed ancestor, and returns
            // the first whose group owns this progress control, or null when none does.
            foreach (FolderListItem_t folderItem in mItemsDictionary.Values)
            {
                if (folderItem.DisplayGroup.ProgressControl == aProgressControl)
                {
                    return folderItem;
                }
            }

            return null;
        }

        /// <summary>
        /// Matches the group by reference rather than by Id, scanning the dictionary; returns null
        /// when the group has no row.
        /// </summary>
        public ListViewItem GetListViewItem(DisplayGroup_t aDisplayGroup)
        {
            foreach (FolderListItem_t folderItem in mItemsDictionary.Values)
            {
                if (folderItem.DisplayGroup == aDisplayGroup)
                {
                    return folderItem;
                }
            }

            return null;
        }

        // A change was made in the folder list unrelated to the ones bound to a 
        // controller.  Ensure that any pending changes are cancelled since those objects may 
        // go into a state that doesn't support editing.
        public void CancelPendingEdits()
        {
            // ExitEditMode drops the text box without calling PerformRename, so a name typed but
            // not committed is discarded.
            ExitEditMode();
        }

        //------------------------------------------------------------------
        /// <summary>
        /// Attach's the UI elements of the display group associated with the sender.
        /// </summary>
        /// <param name="aSender">
        /// The progress control to attach.
        /// </param>
        /// <param name="aEventData">
        /// The display group that owns the progress control.
        /// </param>
        //------------------------------------------------------------------
        public virtual void AttachProgressControl(ProgressControl_t aSender, object aEventData)
        {
            // Subscribes to the control's three events, then, when aEventData is a display group
            // with a row, scrolls that row into view, expanding collapsed ancestors on the way.
            DisplayGroup_t group = null;
            FolderListItem_t item = null;

            //----------------------------------
            // Register for progress control events.
            //----------------------------------
            aSender.DialogMessageChanged += new ProgressMessageHandler_t(DialogMessageUpdated);
            aSender.StatusMessageChanged += new ProgressMessageHandler_t(StatusMessageUpdated);
            aSender.ValueChanged += new ProgressHandler_t(ProgressUpdated);

            //-------------------------------------------
            // Display group specific initializations.
            //-------------------------------------------
            group = aEventData as DisplayGroup_t;

            // Event data that is not a DisplayGroup_t, or a group with no row, gets only the event
            // subscriptions.
            if (group != null)
            {
                if (mItemsDictionary.ContainsKey(group.Id) == true)
                {
                    item = mItemsDictionary[group.Id];
                    EnsureVisible(item);
                }
            }
        }

        //------------------------------------------------------------------
        /// <summary>
        /// Detaches the UI element associated with the controller.
        /// </summary>
        /// <param name="aSender">
        /// The progress control to detach.
        /// </param>
        //------------------------------------------------------------------
        public virtual void DetachProgressControl(ProgressControl_t aSender)
        {
            ListViewItem item = null;

            // Detaching may be requested from a non-UI thread; the same call is reposted with
            // BeginInvoke and this invocation returns at once.
            if (InvokeRequired == true)
            {
                BeginInvoke(new ProgressControlUpdated_t(DetachProgressControl), new object[] { aSender });
                return;
            }

            //----------------------------------
            // Unregister for progress control events.
            //----------------------------------
            aSender.DialogMessageChanged -= new ProgressMessageHandler_t(DialogMessageUpdated);
            // Removing a freshly built delegate works because delegates compare equal by target
            // and method, so these lines undo the matching additions in AttachProgressControl.
            aSender.StatusMessageChanged -= new ProgressMessageHandler_t(StatusMessageUpdated);
            aSender.ValueChanged -= new ProgressHandler_t(ProgressUpdated);

            item = GetListViewItem(aSender);

            if (item != null)
            {
                // Clears the text StatusMessageUpdated placed in the tooltip, then repaints the
                // row so it is drawn from the group's current state.
                item.ToolTipText = String.Empty;

                // Index is -1 for a row not in Items, such as one under a collapsed ancestor, and
                // RedrawItems needs a real index.
                if (item.Index != -1)
                {
                    RedrawItems(item.Index, item.Index, true);
                }
            }
        }

        /// <summary>
        /// Called before every label edit.  Initializes the text box used for editing.
        /// </summary>
        /// <param name="aArgs"></param>
        protected override void OnBeforeLabelEdit(LabelEditEventArgs aArgs)
        {
            DisplayGroup_t group = null;
            Device_t device = null;
            FolderListItem_t item = null;

            // The list's own editor is cancelled up front in every case; when all checks below
            // pass, the reused mEditTextBox is shown instead, so each early return simply leaves
            // no edit open.
            aArgs.CancelEdit = true;

            // BeforeLabelEdit subscribers see CancelEdit already set to true.
            base.OnBeforeLabelEdit(aArgs);

            //----------------------------------------------------------
            // Label editing is currently suspended.
            //----------------------------------------------------------
            if ((mSuspendLabelEditTimer.Enabled == true) && (mIgnoreSuspendLabelEditTimer == false))
            {
                // Edits are refused inside the window that follows focus, a glyph click, an ended
                // edit or a slow-click release; mIgnoreSuspendLabelEditTimer lets renames
                // requested by the program through.
                return;
            }

            //--------------------------------------------
            // Nothing is selected.
            //--------------------------------------------
            if (mSelectedItem == null)
            {
                return;
            }

            // The row's Tag is its DisplayGroup_t; group rows (IsGroup) and groups whose CanRename
            // is false get no editor.
            group = (DisplayGroup_t)mSelectedItem.Tag;

            //-----------------------
            // Sanity check.
            //-----------------------
            if (group.IsGroup == true)
            {
                return;
            }

            //-----------------------
            // Sanity check.
            //-----------------------
            if (group.CanRename == false)
            {
                return;
            }

            //----------------------
            // If a transfer is pending to a device then the folder can't be
            // renamed yet since the device will still be transferring data.
            //----------------------
            device = group as Device_t;

            // Only devices are checked: while data is still being sent to the device, the rename
            // is refused with an error box owned by the main window and no editor opens.
            if ((device != null) && (device.HasPendingTransfersToDevice == true))
            {
                MessageBox.Show(Module1.GetApplication().MainWindowHandle, Module1.GetResManager2().GetString("Please wait for the transfer to finish, and then try again."),
                                Module1.GetResManager2().GetString("Folder Rename"),
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            //-----------------------------------------
            // Copy the image and text bounds into the text box.
            //------------------------------------------
            item = (FolderListItem_t)mSelectedItem;

            // The box is placed over the item's TextBounds and starts with the row's current
            // label, which PerformRename later compares with the typed text.
            Rectangle bounds = item.TextBounds;

            mEditTextBox.Bounds = bounds;
            mEditTextBox.Text = mSelectedItem.Text;

            // Handlers are attached only when the box is added to Controls, and ExitEditMode
            // detaches them when it removes the box, so each attachment is paired with one
            // detachment.
            if (Controls.Contains(mEditTextBox) == false)
            {
                mEditTextBox.KeyPress += new KeyPressEventHandler(HandleEditTextBoxKeyPress);
                mEditTextBox.Validating += new CancelEventHandler(HandleEditTextBoxValidating);
                Controls.Add(mEditTextBox);
            }

            // Mono's list focuses itself once the cancelled edit ends; the box takes the focus after.
            BeginInvoke(new MethodInvoker(delegate { mEditTextBox.Focus(); }));
            // From here on, selection changes, scrolling, resizing and Fill call ExitEditMode, and
            // Enter or Validating commit through PerformRename.
            mIsEditing = true;
        }

        protected override void OnGotFocus(EventArgs aArgs)
        {
            base.OnGotFocus(aArgs);

            // Gaining focus opens the suspend window, so the click that focuses the list does not
            // also start a rename; the null check covers focus arriving before the constructor has
            // made the timer.
            if (mSuspendLabelEditTimer != null)
            {
                mSuspendLabelEditTimer.Start();
            }
        }

        //--------------------------------------------------------------------------
        // Redraw the item to remove any selection when losing focus.
        //--------------------------------------------------------------------------
        protected override void OnLostFocus(EventArgs aArgs)
        {
            // The index check skips a selected row that is no longer in Items.
            if ((mSelectedItem != null) && (mSelectedItem.Index != -1))
            {
                RedrawItems(mSelectedItem.Index, mSelectedItem.Index, true);
            }

            base.OnLostFocus(aArgs);
        }

        protected override void OnDrawItem(DrawListViewItemEventArgs aArgs)
        {
            FolderListItem_t item = null;

            base.OnDrawItem(aArgs);

            // A negative index means there is no row to paint.
            if (aArgs.ItemIndex < 0)
            {
                return;
            }
            
            item = (FolderListItem_t)aArgs.Item;

            DisplayGroup_t group = item.DisplayGroup;

            // Selection, edit state and the group's progress control are copied into the item
            // right before each paint, so FolderListItem_t.Draw works from the state current at
            // paint time.
            item.IsSelected = (aArgs.Item == mSelectedItem) ? true : false;
            item.IsEditing = ((mIsEditing == true) && (aArgs.Item == mSelectedItem)) ? true : false;
            item.ProgressControl = group.ProgressControl;

            //----------------------
            // Draw the item.
            //----------------------
            item.Draw(aArgs);
        }

        protected override void OnSizeChanged(EventArgs aArgs)
        {
            base.OnSizeChanged(aArgs);

            // Size changes can arrive before the timer exists, for example during construction;
            // the column width itself is fitted on the timer's tick.
            if (mSizeChangedTimer != null)
            {
                mSizeChangedTimer.Start();
            }
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            FolderListItem_t item = null;
            ListViewItem listViewItem = null;

            base.OnDoubleClick(e);

            // DoubleClick carries no position, so the current cursor position is converted to
            // client coordinates for the hit test.
            System.Drawing.Point screenPoint = System.Windows.Forms.Control.MousePosition;
            System.Drawing.Point client = this.PointToClient(screenPoint);
        
            listViewItem = GetItemAt(client.X, client.Y);

            if (listViewItem != null)
            {
                // One double click can do three things: toggle the row, open its properties dialog
                // when the group has one, and, when the row is the selection, zoom the main view
                // to its data.
                item = (FolderListItem_t)listViewItem;

                //----------------------------------
                // Toggle the expanded/collapsed state.
                //----------------------------------
                item.Collapsed = (item.Collapsed == true) ? false : true;

                //----------------------
                // Invoke properties
                //----------------------
                if (item.DisplayGroup.HasPropertiesDialog == true)
                {                     
                    // HandlePropertiesClicked shows properties for the global selection, not
                    // necessarily for this row.
                    HandlePropertiesClicked(this, e);
                }

                //----------------------
                // Invoke zoom
                //----------------------
                if(listViewItem == mSelectedItem)
                {
                    // Zooming happens only when the double-clicked row is mSelectedItem, because
                    // ZoomToSelectedGroupData works on the global selection.
                    Module1.GetUserDataEditor().ZoomToSelectedGroupData(); Module1.RefreshMainView();
                }
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            FolderListItem_t item = null;
            ListViewItem listViewItem = null;

            base.OnMouseClick(e);

            //-------------------------------------------
            // Only handle left button clicks.
            //-------------------------------------------
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            // Hit-tests the press point so the glyph and info image areas of that row can be
            // checked against e.Location.
            listViewItem = GetItemAt(e.X, e.Y);

            if (listViewItem != null)
            {
                item = (FolderListItem_t)listViewItem;

                //-------------------------
                // Toggle the collapse/expand.
                //-------------------------
                if (item.Glyph != RenderUtilItem_t.Glyph_t.eNone)
                {
                    // A click inside the expand/collapse glyph toggles the row's Collapsed state.
                    if (item.GlyphBounds.Contains(e.Location) == true)
                    {
                        item.Collapsed = (item.Collapsed == true) ? false : true;

                        //------------------------------------------
                        // Restart the timer so the click doesn't start a rename.
                        //------------------------------------------
                        if (mSuspendLabelEditTimer != null)
                        {
                            // Stop comes before Start because Start on a timer that is already
                            // running does not reset its countdown; this way the suspend window is
                            // measured from this click.
                            mSuspendLabelEditTimer.Stop();
                            mSuspendLabelEditTimer.Start();
                        }
                    }
                }

                //------------------------------
                // Show the properties dialog for the selected item.
                //------------------------------
                if ((item.InfoImage != null) && (item.InfoImageBounds.Contains(e.Location) == true))
                {
                    // The info image opens properties with a single click, whereas the rest of the
                    // row needs a double click.
                    if (item.DisplayGroup.HasPropertiesDialog == true)
                    {
                        Module1.GetDisplayGroupManager().ShowProperties(item.DisplayGroup);
                    }
                }
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            // The glyph highlight is cleared when the pointer leaves the control, since
            // OnMouseMove updates hover state only while the pointer is inside.
            if (mMouseHoverItem != null)
            {
                mMouseHoverItem.IsMouseHover = false;

                if (mMouseHoverItem.Index != -1)
                {
                    RedrawItems(mMouseHoverItem.Index, mMouseHoverItem.Index, true);
                }

                mMouseHoverItem = null;
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            // Any release ends the drag threshold, so moving with a button held cannot start a
            // drag until a new press records a box.
            mDragDropBox = Rectangle.Empty;

            // The press ran without the list's own label edit (see OnMouseDown); a slow click on the
            // row that was already selected starts the rename once no double click has followed.
            LabelEdit = true;
            // Slow click trace: a press on the selected row sets mPressOnSelectedItem; if the
            // suspend timer is idle at release, it starts here, and after one double-click time
            // its Tick calls BeginEdit unless a second click or a drag has cleared the flag first.
            if ((mPressOnSelectedItem == true) && (GetItemAt(e.X, e.Y) == mSelectedItem) && (mSuspendLabelEditTimer.Enabled == false))
            {
                mSuspendLabelEditTimer.Start();
            }
            else
            {
                // A release on another row, or while the suspend window is already running, drops
                // the pending slow-click rename.
                mPressOnSelectedItem = false;
            }
        }

        //--------------------------------------------------------------
        // Handles drag drop of folders using the mouse.
        //--------------------------------------------------------------
        protected override void OnMouseMove(MouseEventArgs e)
        {
            ListViewItem listViewItem = null;
            FolderListItem_t item = null;
            bool mouseHoverGlyph;
            DragDropEffects allowedEffects;
            DisplayGroup_t sendGroup = null;
            DisplayGroupDragDrop_t dragSource = null;

            base.OnMouseMove(e);

            //---------------------------------
            // Drag & drop state is active.
            //---------------------------------
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
            {
                // A drag starts once the pointer, with the left button held, leaves the drag-size
                // box around the press point; the box is Empty when the press was not on a
                // selectable row, so no drag begins there.
                if ((mSelectedItem != null) && 
                    (mDragDropBox != Rectangle.Empty) && 
                    (mDragDropBox.Contains(e.X, e.Y) == false))
                {
                    sendGroup = (DisplayGroup_t)mSelectedItem.Tag;
                
                    // Copy and Link are always offered; Move is added only when the source group
                    // can be removed, and OnDragOver picks the single effect a target allows.
                    allowedEffects = DragDropEffects.Copy | DragDropEffects.Link;

                    if (sendGroup.CanRemove == true)
                    {
                        allowedEffects |= DragDropEffects.Move;
                    }

                    dragSource = new DisplayGroupDragDrop_t(sendGroup);

                    // DoDragDrop returns only when the drop ends; then LabelEdit is turned back on
                    // and the pending slow-click rename is dropped, because the press turned into
                    // a drag.
                    DoDragDrop(dragSource, allowedEffects);
                    LabelEdit = true;
                    mPressOnSelectedItem = false;
                }
            }
            //------------------------------------
            // Hover state is active.
            //------------------------------------
            else 
            {
                // With no left button held, only hover state and the cursor are tracked.
                mouseHoverGlyph = false;

                listViewItem = GetItemAt(e.X, e.Y);
                item = listViewItem as FolderListItem_t;

                //---------------------------
                // Handle hit-test for glyph button.
                //---------------------------
                if ((listViewItem != null) && (item.Glyph != RenderUtilItem_t.Glyph_t.eNone))
                {
                    if (item.GlyphBounds.Contains(e.Location) == true)
                    {
                        mouseHoverGlyph = true;
                    }
                }

                //---------------------------
                // Mouse is outside a previously hovered item.
                //---------------------------
                if (mMouseHoverItem != null)
                {
                    // The old hover row loses its highlight when the pointer is off its glyph or
                    // on another row; it is repainted only if it is still in Items.
                    if ((mouseHoverGlyph == false) || (listViewItem != mMouseHoverItem))
                    {
                        mMouseHoverItem.IsMouseHover = false;

                        if (mMouseHoverItem.Index != -1)
                        {
                            RedrawItems(mMouseHoverItem.Index, mMouseHoverItem.Index, true);
                        } 
                    }
                }

                //---------------------------
                // Mouse has moved into an item.
                //---------------------------
                mMouseHoverItem = item;

                // mMouseHoverItem always becomes the row under the pointer, or null; the highlight
                // is raised only when the pointer is on that row's glyph and the flag is not yet
                // set, which avoids a repaint on every move.
                if (mMouseHoverItem != null)
                {
                    if ((mMouseHoverItem.IsMouseHover == false) && (mouseHoverGlyph == true))
                    {
                        mMouseHoverItem.IsMouseHover = true;

                        if (mMouseHoverItem.Index != -1)
                        {
                            RedrawItems(mMouseHoverItem.Index, mMouseHoverItem.Index, true);
                        }
                    }
                }

                //---------------------
                // Only change the cursor type over the link.
                //---------------------
                if ((item != null) && (item.IsSelected == true) && (item.InfoImage != null) && (item.InfoImageBounds.Contains(e.Location) == true))
                {
                    // The hand cursor appears only over the info image of the selected row.
                    Cursor = Cursors.Hand;
                }
                else
                {
                    Cursor = Cursors.Default;
                }
            }
        }

        //----------------------------
        // Handles drag-drop support.
        //-----------------------------
        protected override void OnMouseDown(MouseEventArgs e)
        {
            ListViewItem item = null;
            FolderListItem_t listItem = null;
            Size dragSize;
            Point point;

            // Mono's ListView starts its own label edit on a press on the selected row, and its
            // cancelled edit pumps the queued mouse-up before the press is done (it then reads the
            // cleared clicked item); so the press runs without LabelEdit and OnMouseUp starts the slow-click edit.
            mPressOnSelectedItem = (e.Button == MouseButtons.Left) && (e.Clicks == 1) && (mSelectedItem != null) && (GetItemAt(e.X, e.Y) == mSelectedItem);
            // mPressOnSelectedItem is computed before base.OnMouseDown because base handling can
            // change the selection, and OnItemSelectionChanged then moves mSelectedItem to the
            // pressed row.
            LabelEdit = false;

            base.OnMouseDown(e);

            item = GetItemAt(e.X, e.Y);

            if (item != null)
            {
                listItem = (FolderListItem_t)item;

                // Empty space and rows that cannot be selected get no drag box, so no drag can
                // start from them.
                if (listItem.CanBeSelected == true)
                {
                    //-----------------------
                    // Remember the point where the mouse down occurred. 
                    // The DragSize indicates the size that the mouse can move 
                    // before a drag event should be started.                
                    //---------------------------------------
                    dragSize = SystemInformation.DragSize;

                    // Create a rectangle using the DragSize, with the mouse position being
                    // at the center of the rectangle.
                    point = new Point(e.X - (dragSize.Width / 2), e.Y - (dragSize.Height / 2));
                    // Example: with a DragSize of 4 by 4 and a press at (100, 50), the box is at
                    // (98, 48) with size 4 by 4; leaving it with the button held starts the drag
                    // in OnMouseMove.
                    Rectangle rect = new Rectangle(point, dragSize);

                    mDragDropBox = rect;
                    return;
                }
            }

            // Reset the rectangle if the mouse is not over an item in the ListBox.
            mDragDropBox = Rectangle.Empty;
        }

        protected override void OnDragOver(DragEventArgs e)
        {
            DisplayGroup_t targetGroup;
            bool isSendEvent;
            bool isUserSearchEvent;
            bool isGroupDragEvent;
            bool hasDroppedFiles;
            ListViewItem targetListItem = null;
            DisplayGroup_t sendGroup = null;
            DisplayGroupDragDrop_t dragDropSource = null;
            DisplayGroupDataDragDrop_t dragDropDataSource = null;
            Point point;
            Point client;
            string notUsed = null;

            targetGroup = null;

            base.OnDragOver(e);

            // Effect starts as None, so every early return below refuses the drop.
            e.Effect = DragDropEffects.None;
            
            // Four payloads are recognised: a group dragged from this list, group data
            // (DisplayGroupDataDragDrop_t), a search result, and dropped files as reported by
            // Module1.HasDroppedFiles.
            isGroupDragEvent = e.Data.GetDataPresent(typeof(DisplayGroupDragDrop_t));
            isSendEvent = e.Data.GetDataPresent(typeof(DisplayGroupDataDragDrop_t));
            isUserSearchEvent = e.Data.GetDataPresent(typeof(FindResult_t));
            hasDroppedFiles = Module1.HasDroppedFiles(e);
            
            //-------------------------
            // Check if the supported operation is allowed.
            //-------------------------
            if ((isGroupDragEvent == false) && (isUserSearchEvent == false) && (isSendEvent == false) && (hasDroppedFiles == false))
            {
                return;
            }

            point = new Point(e.X, e.Y);
            // Drag coordinates are screen coordinates, so they are converted before the edge test
            // and the hit test.
            client = PointToClient(point);

            //--------------------------------------------------------------------
            // The control is set to scroll only if the mouse is
            // at the top of the form or the bottom.
            //----------------------
            if (client.Y <= Font.Height)
            {
                // Within one font height of the top or bottom the drop is refused and the list
                // auto-scrolls instead; for example, with a 13-pixel font and a 200-pixel client
                // height, y up to 13 scrolls up and y from 187 scrolls down, one line per scroll
                // timer tick.
                e.Effect = DragDropEffects.Scroll;
                mScrollDirection = SB_LINEUP;
                mScrollTimer.Start();
            }
            else if (client.Y >= ClientSize.Height - Font.Height)
            {
                e.Effect = DragDropEffects.Scroll;
                mScrollDirection = SB_LINEDOWN;
                mScrollTimer.Start();
            }
            else
            {
                // Away from the edges any pending scroll tick is stopped before the target row is
                // tested.
                mScrollTimer.Stop();

                targetListItem = GetItemAt(client.X, client.Y);

                //----------------------
                // Sanity check
                //----------------------
                if (targetListItem == null)
                {
                    return;
                }

                targetGroup = (DisplayGroup_t)targetListItem.Tag;

                //--------------------------------------------
                // Dropped files are imported into the target.
                //--------------------------------------------
                if (hasDroppedFiles == true)
                {
                    // Files may be dropped on any row whose group can import data, always as a
                    // copy.
                    if (targetGroup.CanImportData == false)
                    {
                        return;
                    }
                    
                    e.Effect = DragDropEffects.Copy;
                }

                //--------------------------------------------
                // User search always drags & drops to a folder.
                //--------------------------------------------
                else if (isUserSearchEvent == true)
                {
                    // Search results need a target that accepts sent data or can create a child to
                    // hold them.
                    if ((targetGroup.CanSendDataTo == false) && (targetGroup.CanCreateChild == false))
                    {
                        return;
                    }
                    
                    e.Effect = DragDropEffects.Copy;
                }
                //--------------------------------------------
                // Don't allow dragging of a device to a device,
                // or a list to a device.
                //--------------------------------------------
                else 
                {
                    if ((isSendEvent == true) && (targetGroup.CanSendDataTo == false) && (targetGroup.CanCreateChild == false))
                    {
                        return;
                    }

                    if (isSendEvent == true)
                    {
                        dragDropDataSource = e.Data.GetData(typeof(DisplayGroupDataDragDrop_t)) as DisplayGroupDataDragDrop_t;
                        sendGroup = dragDropDataSource.DisplayGroup;
                    }
                    else
                    {
                        dragDropSource = e.Data.GetData(typeof(DisplayGroupDragDrop_t)) as DisplayGroupDragDrop_t;
                        sendGroup = dragDropSource.DisplayGroup;
                    }

                    //----------------------
                    // Device can't be dropped on itself.
                    //----------------------
                    if ((sendGroup == null) || (sendGroup == targetGroup))
                    {
                        // A payload that carries no group, or a group dropped on its own row, is
                        // refused.
                        return;
                    }

                    if (isGroupDragEvent == true)
                    {
                        notUsed = String.Empty;
                        // For this list's own drags, a move is preferred when the editor allows
                        // it, else a copy; if neither is allowed Effect stays None. The error text
                        // returned through ref is not used here.
                        if (Module1.GetUserDataEditor().CanMoveGroup(sendGroup, targetGroup, ref notUsed) == true)
                        {
                            e.Effect = DragDropEffects.Move;
                        }
                        else if (Module1.GetUserDataEditor().CanSendGroup(sendGroup, targetGroup, ref notUsed) == true)
                        {
                            e.Effect = DragDropEffects.Copy;
                        }
                    }
                    else 
                    {
                        // Group data is copied by default; when source and target both descend
                        // from AllData, the effect is replaced below by Move onto AllData itself
                        // or Link onto any other AllData descendant.
                        e.Effect = DragDropEffects.Copy;

                        //-------------------------------------------------------
                        // If the source and target are both inside AllData, 
                        // then other options are available.
                        //-------------------------------------------------------
                        if (sendGroup.DescendsFrom(Module1.GetFolderDatabase().AllData) == true && targetGroup.DescendsFrom(Module1.GetFolderDatabase().AllData) == true)
                        {
                            //-------------------------------------
                            // Dropping data onto AllData itself
                            // is a move operation.
                            //-------------------------------------
                            if (targetGroup == Module1.GetFolderDatabase().AllData)
                            {
                                e.Effect = (isSendEvent == true) ?
                                            DragDropEffects.Move :
                                            DragDropEffects.None;
                            }
                            //---------------------------------------
                            // Otherwise its a reference operation.
                            //---------------------------------------
                            else
                            {
                                e.Effect = DragDropEffects.Link;
                            }
                        }
                    }
                }
            }
        }

        protected override void OnItemSelectionChanged(ListViewItemSelectionChangedEventArgs e)
        {
            ListViewItem oldSelection = null;
            Detach_t selectedDisplayGroupChangeDetach = null;
            FolderListItem_t item = null;
            DisplayGroup_t group = null;

            base.OnItemSelectionChanged(e);

            //----------------------------------
            // Don't respond to events the UI itself triggered.
            //----------------------------------
            if (mSuspendItemSelectionChanged == true)
            {
                return;
            }

            // Only newly selected rows are handled; deselection events fall through to closing the
            // context menu.
            if (e.IsSelected == true)
            {
                // Any change of selection ends an in-place rename and discards text not yet
                // committed.
                ExitEditMode();

                item = (FolderListItem_t)e.Item;

                //----------------------------
                // This item can't be selected, so revert the selection.
                //----------------------------
                if (item.CanBeSelected == false)
                {
                    // A row that cannot be selected is deselected again at once, and mSelectedItem
                    // keeps pointing at the previous row.
                    e.Item.Selected = false;
                    return;
                }
                
		        // mSelectedItem must be updated before ChangeItemSelectedState runs, because that
		        // method picks the selected icon variant by comparing the row with mSelectedItem.
		        oldSelection = mSelectedItem;
                mSelectedItem = e.Item;

		        //-------------------------
		        // Redraw the items whose state was changed.
		        //-------------------------
                if (oldSelection != null)
                {
			        ChangeItemSelectedState(oldSelection);

                    if (oldSelection.Index != -1)
                    {
                        RedrawItems(oldSelection.Index, oldSelection.Index, true);
                    }
		        }

                // FocusedItem follows the selection so keyboard navigation starts from this row.
                FocusedItem = mSelectedItem;
		        ChangeItemSelectedState(mSelectedItem);

                //-------------------------
		        // Make the folder selection public.
		        //-------------------------
                group = (DisplayGroup_t)mSelectedItem.Tag;

                // The group is published through the global selection inside a Detach_t for
                // HandleDisplayGroupSelectionChanged, so the list's own publication is not handled
                // again as an outside selection change.
                using (selectedDisplayGroupChangeDetach = new Detach_t(Module1.GetSelection().Events(), "DisplayGroupSelectionChanged", new SelectedDisplayGroupChangedHandler_t(HandleDisplayGroupSelectionChanged)))
                {
                    Module1.GetSelection().SelectDisplayGroup(group.Id);
                    RedrawItems(mSelectedItem.Index, mSelectedItem.Index, true);
                }
            }

            // Any selection event closes an open context menu, whose items were built for the
            // previous selection.
            if (this.ContextMenuStrip != null)
            {
                this.ContextMenuStrip.Close();
            }
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            FolderListItem_t item = null;
            FolderListItem_t collapsed = null;

            base.OnKeyUp(e);

            //-------------------------
            // Delete the data & folder.  Overrides any other action.
            //-------------------------
            if (e.KeyCode == Keys.Delete)
            {
                // Shift+Delete removes the folder and deletes its data; plain Delete only removes
                // the folder when the editor allows that, and otherwise also deletes the data.
                e.Handled = true;

                if (e.Shift == true)
                {
                    Module1.GetUserDataEditor().RemoveSelectedFolderAndDeleteData();
                }
                else if (Module1.GetUserDataEditor().RemoveFolderEnabled() == true)
                {
                    Module1.GetUserDataEditor().RemoveSelectedFolder();
                }
                else
                {
                    Module1.GetUserDataEditor().RemoveSelectedFolderAndDeleteData();
                }
            }
            //----------------------
            // Rename folder.
            //----------------------
            else if (e.KeyCode == Keys.F2)
            {
                e.Handled = true;

                if (Module1.GetUserDataEditor().RenameFolderEnabled() == true)
                {
                    // e.Control is passed as the sender; HandleRenameClicked ignores both
                    // arguments and calls BeginEdit on the selected row, which OnBeforeLabelEdit
                    // may still refuse.
                    HandleRenameClicked(e.Control, e);
                }
            }
            //----------------------------
            // Collapse the selected folder, if possible.
            //----------------------------
            else if (e.KeyCode == Keys.Left)
            {
                if (mSelectedItem != null)
                {
                    item = (FolderListItem_t)mSelectedItem;

                    // Left collapses an expanded row first; on a row that is already collapsed or
                    // cannot collapse, it moves the selection to the parent when the parent can be
                    // selected.
                    if ((item.CanCollapse == true) && (item.Collapsed == false))
                    {
                        e.Handled = true;
                        item.Collapsed = true;
                    }
                    else if (item.Parent != null && item.Parent.CanBeSelected == true)
                    {
                        e.Handled = true;
                        item.Parent.Selected = true;
                    }
                }
            }
            //----------------------------
            // Expand the selected item, if possible.
            //----------------------------
            else if (e.KeyCode == Keys.Right)
            {
                if (mSelectedItem != null)
                {
                    collapsed = (FolderListItem_t)mSelectedItem;

                    // Right expands a collapsed row; on an expanded row with children it selects
                    // the first child.
                    if (collapsed.CanCollapse == true)
                    {
                        if (collapsed.Collapsed == true)
                        {
                            e.Handled = true;
                            collapsed.Collapsed = false;
                        }
                        else if (collapsed.DisplayGroup.Children.Count > 0)
                        {
                            e.Handled = true;
                            // Selects the first child only when it has an item in the dictionary.
                            if (mItemsDictionary.ContainsKey(collapsed.DisplayGroup.Children[0].Id) == true)
                            {
                                mItemsDictionary[collapsed.DisplayGroup.Children[0].Id].Selected = true;
                            }
                        }
                    }
                }
            }
            //----------------------------
            // Cut, copy, paste supported.
            //----------------------------
            else if (e.Control == true)
            {
                // Ctrl+C and Ctrl+X need a selected row; Ctrl+V, Ctrl+Z and Ctrl+Y go to the user
                // data editor without that check.
                switch (e.KeyCode)
                {
                    case Keys.C:
                        e.Handled = true;

                        if (mSelectedItem != null)
                        {
                            Module1.GetUserDataEditor().CopyFolder();
                        }
                        break;
                    case Keys.V:
                        e.Handled = true;
                        Module1.GetUserDataEditor().Paste();
                        break;
                    case Keys.X:
                        e.Handled = true;

                        if (mSelectedItem != null)
                        {
                            Module1.GetUserDataEditor().CutFolder();
                        }
                        break;
                    // Undo
                    case Keys.Z:
                        e.Handled = true;
                        Module1.GetUserDataEditor().Undo();
                        break;
                    case Keys.Y:
                        e.Handled = true;
                        Module1.GetUserDataEditor().Redo();
                        break;
                }
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            int i;
            FolderListItem_t item = null;
            FolderListItem_t newItem = null;

            //----------------------------
            // Move the selected item up 1, if possible.
            //----------------------------
            if (e.KeyCode == Keys.Up)
            {
                // Up and Down are handled here: the search skips rows that cannot be selected, and
                // the chosen group is selected through the global selection, whose event then
                // selects the row in HandleDisplayGroupSelectionChanged.
                if (mSelectedItem != null)
                {
                    e.Handled = true;

                    i = mSelectedItem.Index;
                    i--;

                    // Example: with rows 0 to 4, row 2 selected and row 1 unselectable, Up tests
                    // row 1, skips it and selects row 0; when no earlier row qualifies the
                    // selection stays where it is.
                    while (i >= 0)
                    {
                        item = (FolderListItem_t)Items[i];

                        if (item.CanBeSelected == true)
                        {
                            Module1.GetSelection().SelectDisplayGroup(item.DisplayGroup.Id);
                            break;
                        }

                        i--;
                    }
                }
            }
            //----------------------------
            // Move the selected item down 1, if possible.
            //----------------------------
            else if (e.KeyCode == Keys.Down)
            {
                if (mSelectedItem != null)
                {
                    e.Handled = true;

                    i = mSelectedItem.Index;
                    i++;

                    // Down searches toward the end of Items in the same way.
                    while (i < Items.Count)
                    {
                        newItem = (FolderListItem_t)Items[i];

                        if (newItem.CanBeSelected == true)
                        {
                            Module1.GetSelection().SelectDisplayGroup(newItem.DisplayGroup.Id);
                            break;
                        }

                        i++;
                    }
                }
            }

            // base.OnKeyDown runs last, with e.Handled already set for Up and Down whenever a row
            // was selected.
            base.OnKeyDown(e);
        }

        /// <summary>
        /// This routine overrides the window procedure and exits the in-place
        /// edit when the list is scrolled, resized or closed.
        /// </summary>
        /// <param name="aMessage">
        /// The message received by the window.
        /// </param>
        protected override void WndProc(ref System.Windows.Forms.Message aMessage)
        {
            // The message is passed on to base in every case; ExitEditMode only tears down the
            // edit state before the list moves, resizes or closes.
            switch (aMessage.Msg)
            {
                case WM_SIZE:
                case WM_CLOSE:
                case WM_HSCROLL:
                case WM_VSCROLL:
                case WM_MOUSEWHEEL:
                case WM_MOUSEHWHEEL:
                    ExitEditMode();
                    break;
            }

            base.WndProc(ref aMessage);
        }

        //==================================================================
        // Implementation
        //==================================================================

        //-------------------------------------------------------
        // Fills the list with all the root display groups.
        //-------------------------------------------------------
        private void Fill()
        {
            DisplayGroup_t selected = null;
            FolderListItem_t item = null;

            // Fill is a full rebuild: the edit ends, the selection and hover references are
            // dropped, and both Items and the dictionary are cleared, so RefreshList creates every
            // row anew.
            ExitEditMode();
            
            // BeginUpdate and EndUpdate calls nest, so the pair inside ShowItems does not repaint
            // before the outer EndUpdate below.
            BeginUpdate();

            mSelectedItem = null;
            mMouseHoverItem = null;
            mItemsDictionary.Clear();
            Items.Clear();

            //--------------------
            // Pull data from the display controller.
            //--------------------
            RefreshList();

            //-------------------------------------
            // Ensure the currently selected display group is showing.
            // Don't do this on a disabled display, as it will darken
            // the currently selected item.
            //-------------------------------------
            if (Enabled)
            {
                // SelectedDisplayGroup is used without a null check, so a selection must exist
                // whenever Fill runs on an enabled list.
                selected = Module1.GetSelection().SelectedDisplayGroup();

                if (mItemsDictionary.ContainsKey(selected.Id) == true)
                {
                    item = mItemsDictionary[selected.Id];
                    // Setting Selected runs OnItemSelectionChanged, which publishes the group and
                    // swaps icons; EnsureVisible expands collapsed ancestors if needed.
                    item.Selected = true;
                    EnsureVisible(item);
                }
            }

            EndUpdate();
            Invalidate();
        }

        //-------------------------------------------
        // Fill the list with display groups under the root element.
        //-------------------------------------------
        private void Populate(DisplayGroup_t aDisplayGroup, List<FolderListItem_t> aListOfItems)
        {
            FolderListItem_t item = null;

            // Sanity check
            if (aDisplayGroup.IsGroup == true && aDisplayGroup.Children.Count == 0)
            {
                // An empty group gets no row and no dictionary entry; RemoveEmptyGroup applies the
                // same rule after removals.
                return;
            }

            item = null;

            //------------------------------------
            // If the item has already been created, then update it.
            // Otherwise create a new item.
            //------------------------------------
            if (mItemsDictionary.ContainsKey(aDisplayGroup.Id) == true)
            {
                // Existing rows are reused so ShowItems can patch Items in place; Create returns
                // null for a group type it does not handle, which skips that group together with
                // its whole subtree.
                item = mItemsDictionary[aDisplayGroup.Id];
            }
            else
            {
                item = Create(aDisplayGroup);
            }
            
            //------------------------------
            // Add the item, and then the children recursively.
            // Children aren't added if the group is collapsed.
            //------------------------------
            if (item != null)
            {
                aListOfItems.Add(item);

                // A collapsed item adds only itself. Example: roots A (children B and C) and D
                // give [A, B, C, D] when A is expanded and [A, D] when it is collapsed; B and C
                // keep their dictionary entries.
                if (item.Collapsed == false)
                {
                    foreach (DisplayGroup_t group in aDisplayGroup.Children)
                    {
                        Populate(group, aListOfItems);
                    }
                }
            }
        }

        //----------------------
        // Gets and draws a list of groups from the input.
        //----------------------
        private void RefreshList()
        {
            IEnumerator<DisplayGroup_t> enumerator = null;
            List<FolderListItem_t> items = null;
            DisplayGroup_t group = null;
            IEnumerable<DisplayGroup_t> roots = null;

            items = new List<FolderListItem_t>();
            // Roots are walked in order and each adds its visible subtree depth-first, giving the
            // desired flat order, which ShowItems then applies to Items.
            roots = Module1.GetDisplayGroupManager().Roots;

            //---------------------------------------------
            // Create a list of items, since items can be
            // multiple levels deep.
            //---------------------------------------------
            using (enumerator = roots.GetEnumerator())
            {
                while (enumerator.MoveNext() == true)
                {
                    group = enumerator.Current;
                    Populate(group, items);
                }
            }

            ShowItems(items);
        }

        //----------------------------------
        // A progress control has started.
        //----------------------------------
        private void ProgressUpdated(ProgressControl_t aSender)
        {
            ListViewItem item = null;
            
            // Progress events come from whichever thread raised them; BeginInvoke reposts the same
            // call on the UI thread without waiting for it.
            if (InvokeRequired == true)
            {
                BeginInvoke(new ProgressControlUpdated_t(ProgressUpdated), new object[] { aSender });
                return;
            }

            item = GetListViewItem(aSender);

            // Only the owning row is repainted; OnDrawItem hands it the group's progress control
            // for drawing.
            if ((item != null) && (item.Index != -1))
            {
                RedrawItems(item.Index, item.Index, true);
            }
        }

        private void DialogMessageUpdated(ProgressControl_t aSender, string aMessage, bool aIsError)
        {
            if (InvokeRequired == true)
            {
                BeginInvoke(new ProgressMessageUpdated_t(DialogMessageUpdated), new object[] { aSender, aMessage, aIsError });
                return;
            }

            // Empty messages are ignored; errors are shown in a modal box owned by the main
            // window, other messages become the row's tooltip.
            if (String.IsNullOrEmpty(aMessage) == false)
            {
                if (aIsError)
                {
                    MessageBox.Show(Module1.GetApplication().MainWindowHandle, aMessage, Module1.GetResManager2().GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    // This already runs on the UI thread, so StatusMessageUpdated goes straight to
                    // setting the tooltip.
                    StatusMessageUpdated(aSender, aMessage, aIsError);
                }
            }
        }

        private void StatusMessageUpdated(ProgressControl_t aSender, string aMessage, bool aIsError)
        {
            ListViewItem item = null;
            
            if (InvokeRequired == true)
            {
                BeginInvoke(new ProgressMessageUpdated_t(StatusMessageUpdated), new object[] { aSender, aMessage, aIsError });
                return;
            }

            item = GetListViewItem(aSender);

            if (item != null)
            {
                // The message stays as the row's tooltip until the next status message or until
                // DetachProgressControl clears it; ShowItemToolTips is enabled in
                // InitializeComponent.
                item.ToolTipText = aMessage;
            }
        }

        /// <summary>
        /// Creates the menu items, image lists and timers and sets the list up as an owner-drawn
        /// Details view with one header-less column and single selection.
        /// ChangeItemToCompletedState finds icons with IndexOfKey on the mFolderImages key names
        /// set here, so a renamed key makes that lookup return -1. mDuplicate reuses the copy image
        /// resource.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FolderList_t));
            this.mFolderName = new System.Windows.Forms.ColumnHeader();
            this.mContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mFolderActions = new System.Windows.Forms.ImageList(this.components);
            this.mOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.mEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.mCollapse = new System.Windows.Forms.ToolStripMenuItem();
            this.mExpand = new System.Windows.Forms.ToolStripMenuItem();
            this.mCancel = new System.Windows.Forms.ToolStripMenuItem();
            this.mCut = new System.Windows.Forms.ToolStripMenuItem();
            this.mCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.mPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.mDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.mRemove = new System.Windows.Forms.ToolStripMenuItem();
            this.mDuplicate = new System.Windows.Forms.ToolStripMenuItem();
            this.mRename = new System.Windows.Forms.ToolStripMenuItem();
            this.mInstallMaps = new System.Windows.Forms.ToolStripMenuItem();
            this.mUpdateDevice = new System.Windows.Forms.ToolStripMenuItem();
            this.mCreateBirdsEyeImageryMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mSendTo = new System.Windows.Forms.ToolStripMenuItem();
            this.mMoveTo = new System.Windows.Forms.ToolStripMenuItem();
            this.mExport = new System.Windows.Forms.ToolStripMenuItem();
            this.mOpenTrip = new System.Windows.Forms.ToolStripMenuItem();
            this.mSaveBaseStationContacts = new System.Windows.Forms.ToolStripMenuItem();
            this.mSyncCloudStorage = new System.Windows.Forms.ToolStripMenuItem();
            this.mShowOnMapMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mViewInGoogleEarthMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mEject = new System.Windows.Forms.ToolStripMenuItem();
            this.mCreateAdventure = new System.Windows.Forms.ToolStripMenuItem();
            this.mPlayAdventureMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mViewOnlineMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mRefreshSearch = new System.Windows.Forms.ToolStripMenuItem();
            this.mFolderImages = new System.Windows.Forms.ImageList(this.components);
            this.mSizeChangedTimer = new System.Windows.Forms.Timer(this.components);
            this.mScrollTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // mFolderName
            // 
            this.mFolderName.Width = -2;
            // 
            // mContextMenu
            // 
            this.mContextMenu.ImageList = this.mFolderActions;
            this.mContextMenu.Name = "mContextMenu";
            this.mContextMenu.Size = new System.Drawing.Size(61, 4);
            this.mContextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.HandleMenuOpening);
            // 
            // mFolderActions
            // 
            this.mFolderActions.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("mFolderActions.ImageStream")));
            this.mFolderActions.TransparentColor = System.Drawing.Color.Transparent;
            this.mFolderActions.Images.SetKeyName(0, "AddFolder.png");
            this.mFolderActions.Images.SetKeyName(1, "DeleteFolder.png");
            this.mFolderActions.Images.SetKeyName(2, "RenameFolder.png");
            this.mFolderActions.Images.SetKeyName(3, "Export.png");
            this.mFolderActions.Images.SetKeyName(4, "NewList.png");
            this.mFolderActions.Images.SetKeyName(5, "DeleteList.png");
            this.mFolderActions.Images.SetKeyName(6, "DeleteItem.png");
            this.mFolderActions.Images.SetKeyName(7, "GeocacheQuery.png");
            this.mFolderActions.Images.SetKeyName(8, "DuplicateList.png");
            this.mFolderActions.Images.SetKeyName(9, "PropertiesItem.png");
            this.mFolderActions.Images.SetKeyName(10, "NewAdmFile.png");
            this.mFolderActions.Images.SetKeyName(11, "GoogleEarth.png");
            this.mFolderActions.Images.SetKeyName(12, "Adventure.png");
            this.mFolderActions.Images.SetKeyName(13, "BirdsEyeItem.png");
            this.mFolderActions.Images.SetKeyName(14, "Playback.png");
            this.mFolderActions.Images.SetKeyName(15, "ShowOnMap.png");
            this.mFolderActions.Images.SetKeyName(16, "sync.png");
            // 
            // mOpen
            // 
            this.mOpen.Name = "mOpen";
            this.mOpen.Size = new System.Drawing.Size(67, 22);
            this.mOpen.Click += new System.EventHandler(this.HandleOpenClicked);
            // 
            // mEdit
            // 
            this.mEdit.Name = "mEdit";
            this.mEdit.Size = new System.Drawing.Size(67, 22);
            this.mEdit.Click += new System.EventHandler(this.HandleEditClicked);
            // 
            // mCollapse
            // 
            this.mCollapse.Name = "mCollapse";
            this.mCollapse.Size = new System.Drawing.Size(67, 22);
            this.mCollapse.Click += new System.EventHandler(this.HandleCollapseClicked);
            // 
            // mExpand
            // 
            this.mExpand.Name = "mExpand";
            this.mExpand.Size = new System.Drawing.Size(67, 22);
            this.mExpand.Click += new System.EventHandler(this.HandleExpandClicked);
            // 
            // mCancel
            // 
            this.mCancel.Name = "mCancel";
            this.mCancel.Size = new System.Drawing.Size(67, 22);
            this.mCancel.Click += new System.EventHandler(this.HandleCancelClicked);
            // 
            // mCut
            // 
            this.mCut.Image = ((System.Drawing.Image)(resources.GetObject("mCut.Image")));
            this.mCut.Name = "mCut";
            this.mCut.Size = new System.Drawing.Size(67, 22);
            this.mCut.Click += new System.EventHandler(this.HandleCutClicked);
            // 
            // mCopy
            // 
            this.mCopy.Image = ((System.Drawing.Image)(resources.GetObject("mCopy.Image")));
            this.mCopy.Name = "mCopy";
            this.mCopy.Size = new System.Drawing.Size(67, 22);
            this.mCopy.Click += new System.EventHandler(this.HandleCopyClicked);
            // 
            // mPaste
            // 
            this.mPaste.Image = ((System.Drawing.Image)(resources.GetObject("mPaste.Image")));
            this.mPaste.Name = "mPaste";
            this.mPaste.Size = new System.Drawing.Size(67, 22);
            this.mPaste.Click += new System.EventHandler(this.HandlePasteClicked);
            // 
            // mDelete
            // 
            this.mDelete.Name = "mDelete";
            this.mDelete.Size = new System.Drawing.Size(67, 22);
            this.mDelete.Click += new System.EventHandler(this.HandleDeleteClicked);
            // 
            // mRemove
            // 
            this.mRemove.Name = "mRemove";
            this.mRemove.Size = new System.Drawing.Size(67, 22);
            this.mRemove.Click += new System.EventHandler(this.HandleRemoveClicked);
            // 
            // mDuplicate
            // 
            this.mDuplicate.Image = ((System.Drawing.Image)(resources.GetObject("mCopy.Image")));
            this.mDuplicate.Name = "mDuplicate";
            this.mDuplicate.Size = new System.Drawing.Size(67, 22);
            this.mDuplicate.Click += new System.EventHandler(this.HandleDuplicateClicked);
            // 
            // mRename
            // 
            this.mRename.Name = "mRename";
            this.mRename.Size = new System.Drawing.Size(67, 22);
            this.mRename.Click += new System.EventHandler(this.HandleRenameClicked);
            // 
            // mInstallMaps
            // 
            this.mInstallMaps.Name = "mInstallMaps";
            this.mInstallMaps.Size = new System.Drawing.Size(67, 22);
            this.mInstallMaps.Click += new System.EventHandler(this.HandleInstallMapsClicked);
            // 
            // mUpdateDevice
            // 
            this.mUpdateDevice.Name = "mUpdateDevice";
            this.mUpdateDevice.Size = new System.Drawing.Size(67, 22);
            this.mUpdateDevice.Click += new System.EventHandler(this.HandleDeviceUpdateClicked);
            // 
            // mCreateBirdsEyeImageryMenuItem
            // 
            this.mCreateBirdsEyeImageryMenuItem.Name = "mCreateBirdsEyeImageryMenuItem";
            this.mCreateBirdsEyeImageryMenuItem.Size = new System.Drawing.Size(67, 22);
            this.mCreateBirdsEyeImageryMenuItem.Click += new System.EventHandler(this.HandleCreateBirdsEyeImageryItemClicked);
            // 
            // mSendTo
            // 
            this.mSendTo.Name = "mSendTo";
            this.mSendTo.Size = new System.Drawing.Size(67, 22);
            this.mSendTo.Click += new System.EventHandler(this.HandleSendToItemClicked);
            // 
            // mMoveTo
            // 
            this.mMoveTo.Name = "mMoveTo";
            this.mMoveTo.Size = new System.Drawing.Size(67, 22);
            this.mMoveTo.Click += new System.EventHandler(this.HandleMoveToItemClicked);
            // 
            // mExport
            // 
            this.mExport.Name = "mExport";
            this.mExport.Size = new System.Drawing.Size(67, 22);
            this.mExport.Click += new System.EventHandler(this.HandleExportClicked);
            // 
            // mOpenTrip
            // 
            this.mOpenTrip.Name = "mOpenTrip";
            this.mOpenTrip.Size = new System.Drawing.Size(67, 22);
            this.mOpenTrip.Click += new System.EventHandler(this.HandleOpenTripClicked);
            // 
            // mSaveBaseStationContacts
            // 
            this.mSaveBaseStationContacts.Name = "mSaveBaseStationContacts";
            this.mSaveBaseStationContacts.Size = new System.Drawing.Size(67, 22);
            this.mSaveBaseStationContacts.CheckOnClick = true;
            this.mSaveBaseStationContacts.CheckedChanged += new System.EventHandler(this.HandleSaveBaseStationContactsCheckChanged);
            this.mSaveBaseStationContacts.Click += new System.EventHandler(this.HandleSaveBaseStationContactsClicked);
            // 
            // mSyncCloudStorage
            // 
            this.mSyncCloudStorage.ImageIndex = 16;
            this.mSyncCloudStorage.Name = "mSyncCloudStorage";
            this.mSyncCloudStorage.Size = new System.Drawing.Size(67, 22);
            this.mSyncCloudStorage.Click += new System.EventHandler(this.HandleSyncCloudStorageClicked);
            // 
            // mShowOnMapMenuItem
            // 
            this.mShowOnMapMenuItem.ImageIndex = 15;
            this.mShowOnMapMenuItem.Name = "mShowOnMapMenuItem";
            this.mShowOnMapMenuItem.Size = new System.Drawing.Size(67, 22);
            this.mShowOnMapMenuItem.Click += new System.EventHandler(this.HandleShowOnMapItemClicked);
            // 
            // mViewInGoogleEarthMenuItem
            // 
            this.mViewInGoogleEarthMenuItem.Name = "mViewInGoogleEarthMenuItem";
            this.mViewInGoogleEarthMenuItem.Size = new System.Drawing.Size(67, 22);
            this.mViewInGoogleEarthMenuItem.Click += new System.EventHandler(this.HandleViewInGoogleEarthItemClicked);
            // 
            // mEject
            // 
            this.mEject.Image = ((System.Drawing.Image)(resources.GetObject("mEject.Image")));
            this.mEject.Name = "mEject";
            this.mEject.Size = new System.Drawing.Size(67, 22);
            this.mEject.Click += new System.EventHandler(this.HandleEjectClicked);
            // 
            // mCreateAdventure
            // 
            this.mCreateAdventure.Name = "mCreateAdventure";
            this.mCreateAdventure.Size = new System.Drawing.Size(67, 22);
            this.mCreateAdventure.Click += new System.EventHandler(this.HandleCreateAdventureClicked);
            // 
            // mPlayAdventureMenuItem
            // 
            this.mPlayAdventureMenuItem.Name = "mPlayAdventureMenuItem";
            this.mPlayAdventureMenuItem.Size = new System.Drawing.Size(67, 22);
            this.mPlayAdventureMenuItem.Click += new System.EventHandler(this.HandlePlayAdventureClicked);
            // 
            // mViewOnlineMenuItem
            // 
            this.mViewOnlineMenuItem.Name = "mViewOnlineMenuItem";
            this.mViewOnlineMenuItem.Size = new System.Drawing.Size(67, 22);
            this.mViewOnlineMenuItem.Click += new System.EventHandler(this.HandleViewOnlineClicked);
            // 
            // mRefreshSearch
            // 
            this.mRefreshSearch.Name = "mRefreshSearch";
            this.mRefreshSearch.Size = new System.Drawing.Size(67, 22);
            this.mRefreshSearch.Click += new System.EventHandler(this.HandleRefreshSearchClicked);
            // 
            // mFolderImages
            // 
            this.mFolderImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("mFolderImages.ImageStream")));
            this.mFolderImages.TransparentColor = System.Drawing.Color.Transparent;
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
            this.mFolderImages.Images.SetKeyName(64, "GCloud Logged In.png");
            this.mFolderImages.Images.SetKeyName(65, "GCloud Logged Out.png");
            this.mFolderImages.Images.SetKeyName(66, "GCloud New Data.png");
            this.mFolderImages.Images.SetKeyName(67, "GCloud Logged Out New Data.png");
            // 
            // mSizeChangedTimer
            // 
            this.mSizeChangedTimer.Interval = 500;
            this.mSizeChangedTimer.Tick += new System.EventHandler(this.HandleSizeChangedTimerTick);
            // 
            // mScrollTimer
            // 
            this.mScrollTimer.Interval = 400;
            this.mScrollTimer.Tick += new System.EventHandler(this.HandleScrollTimerTick);
            // 
            // FolderList_t
            // 
            this.AllowDrop = true;
            this.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.mFolderName});
            this.ContextMenuStrip = this.mContextMenu;
            this.FullRowSelect = true;
            this.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.HideSelection = false;
            this.LabelEdit = true;
            this.LabelWrap = false;
            this.MultiSelect = false;
            this.OwnerDraw = true;
            this.ShowGroups = false;
            this.ShowItemToolTips = true;
            this.SmallImageList = this.mFolderImages;
            this.View = System.Windows.Forms.View.Details;
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Dispatches on the group's runtime type; the first matching cast wins, which matters
        /// where one type derives from another, and a group matching none yields null so Populate
        /// skips it.
        /// </summary>
        private FolderListItem_t Create(DisplayGroup_t aGroup)
        {
            InfoTag_t info = null;
            GroupTag_t group = null;
            Device_t device = null;
            ListFolderTag_t listFolder = null;
            ListTag_t listTag = null;
            Search_t search = null;

            search = aGroup as Search_t;
            
            if (search != null)
            {
                return Create(search);
            }

            listTag = aGroup as ListTag_t;

            if (listTag != null)
            {
                return Create(listTag);
            }

            listFolder = aGroup as ListFolderTag_t;

            if (listFolder != null)
            {
                return Create(listFolder);
            }
            
            device = aGroup as Device_t;

            if (device != null)
            {
                return Create(device);
            }

            group = aGroup as GroupTag_t;

            if (group != null)
            {
                return Create(group);
            }

            info = aGroup as InfoTag_t;

            if (info != null)
            {
                return Create(info);
            }
            
            return null;
        }

        private FolderListItem_t Create(InfoTag_t aTag)
        {
            FolderListItem_t item = null;
            
            // Each Create overload builds the row, sets its unselected icon and registers it under
            // the group Id; Dictionary.Add throws on a duplicate Id, so Create may run only for
            // groups not yet in the dictionary, as Populate checks.
            item = new FolderListItem_t(aTag, mItemsDictionary);
            item.ImageIndex = Module1.GetInfoTagIconIndex(aTag, mFolderImages, false);

            mItemsDictionary.Add(aTag.Id, item);

            return item;
        }

        private FolderListItem_t Create(Search_t aSearch)
        {
            FolderListItem_t item = null;
            
            item = new FolderListItem_t(aSearch, mItemsDictionary);
            item.ImageIndex = Module1.GetDisplayGroupIconIndex(aSearch, mFolderImages, false);

            mItemsDictionary.Add(aSearch.Id, item);

            return item;
        }

        private FolderListItem_t Create(GroupTag_t aGroup)
        {
            FolderListItem_t item = null;

            item = new FolderListItem_t(aGroup, mItemsDictionary);
            item.ImageIndex = Module1.GetGroupIconIndex(aGroup, mFolderImages);

            mItemsDictionary.Add(aGroup.Id, item);

            return item;
        }

        private FolderListItem_t Create(Device_t aDevice)
        {
            FolderListItem_t item = null;
            CloudStorageDevice_t cloudDevice = null;

            item = new FolderListItem_t(aDevice, mItemsDictionary);
            item.ImageIndex = Module1.GetDeviceIconIndex(aDevice, mFolderImages, false, true);

            // Devices subscribe to transfer events so their icon follows pending, cancelled,
            // finished and failed sends; cloud storage devices also refresh the icon when their
            // connected state changes.
            aDevice.SendPending += new DisplayGroup_t.TransferEventHandler_t(HandleSendPendingChange);
            aDevice.SendCancelled += new DisplayGroup_t.TransferEventHandler_t(HandleSendPendingChange);
            aDevice.SendFinished += new DisplayGroup_t.TransferEventHandler_t(HandleSendFinished);
            aDevice.SendFinishedWithError += new DisplayGroup_t.TransferEventHandler_t(HandleSendFinishedWithError);

            cloudDevice = aDevice as CloudStorageDevice_t;

            if (cloudDevice != null)
            {
                cloudDevice.ConnectedStateChanged += new CloudStorageDevice_t.ConnectedStateEventHandler_t(HandleConnectedStateChanged);
            }

            mItemsDictionary.Add(aDevice.Id, item);

            return item;
        }

        private FolderListItem_t Create(ListFolderTag_t aTag)
        {
            FolderListItem_t item = null;
            
            item = new FolderListItem_t(aTag, mItemsDictionary);
            item.ImageIndex = Module1.GetListFolderTagIconIndex(aTag, mFolderImages, false, true);

            // List folders, and lists below, get the same four transfer subscriptions as devices.
            aTag.SendPending += new DisplayGroup_t.TransferEventHandler_t(HandleSendPendingChange);
            aTag.SendCancelled += new DisplayGroup_t.TransferEventHandler_t(HandleSendPendingChange);
            aTag.SendFinished += new DisplayGroup_t.TransferEventHandler_t(HandleSendFinished);
            aTag.SendFinishedWithError += new DisplayGroup_t.TransferEventHandler_t(HandleSendFinishedWithError);

            mItemsDictionary.Add(aTag.Id, item);

            return item;
        }

        private FolderListItem_t Create(ListTag_t aListTag)
        {
            FolderListItem_t item = null;
            
            item = new FolderListItem_t(aListTag, mItemsDictionary);
            item.ImageIndex = Module1.GetListTagIconIndex(aListTag, mFolderImages, false, true);

            aListTag.SendPending += new DisplayGroup_t.TransferEventHandler_t(HandleSendPendingChange);
            aListTag.SendCancelled += new DisplayGroup_t.TransferEventHandler_t(HandleSendPendingChange);
            aListTag.SendFinished += new DisplayGroup_t.TransferEventHandler_t(HandleSendFinished);
            aListTag.SendFinishedWithError += new DisplayGroup_t.TransferEventHandler_t(HandleSendFinishedWithError);

            mItemsDictionary.Add(aListTag.Id, item);

            return item;
        }

        private void EnsureVisible(FolderListItem_t aItem)
        {
            FolderListItem_t parent = null;

            // A row not in Items sits under a collapsed ancestor: the parent chain is handled from
            // the top down, each collapsed parent that can collapse is expanded, and only a row
            // that then has an index is scrolled into view.
            if (Items.Contains(aItem) == false)
            {
                if (aItem.Parent != null)
                {
                    parent = (FolderListItem_t)aItem.Parent;
                    EnsureVisible(parent);

                    if (parent.CanCollapse == true)
                    {
                        if (parent.Collapsed == true)
                        {
                            BeginUpdate();
                            parent.Collapsed = false;
                            EndUpdate();
                        }
                    }
                }
            }

            if (aItem.Index != -1)
            {
                // base.EnsureVisible(int) performs the actual scroll by index.
                base.EnsureVisible(aItem.Index);
            }
        }

        private void ShowItems(List<FolderListItem_t> aListOfItems)
        {
            int i;
            DisplayGroup_t selected = null;

            BeginUpdate();

            // Reconciles Items with the desired order position by position instead of clearing, so
            // unchanged rows stay put. Example: Items [A, B, C], wanted [A, C]: at index 1 B
            // differs, so C is removed from index 2 and inserted at 1, giving [A, C, B].
            for (i = 0; i < aListOfItems.Count; i++)
            {
                //-----------------------------------
                // Append the item
                //-----------------------------------
                if (i >= Items.Count)
                {
                    Items.Add(aListOfItems[i]);
                }
                //------------------------------------
                // Item doesn't exist at this position, so add it.
                //------------------------------------
                else if (Items[i] != aListOfItems[i])
                {
                    //-------------------------------------------
                    // If the item already exists in the list, remove
                    // it before inserting it.
                    //-------------------------------------------
                    int existing = Items.IndexOf(aListOfItems[i]);

                    if(existing != -1)
                    {
                        Items.RemoveAt(existing);
                    }

                    Items.Insert(i, aListOfItems[i]);
                }
            }

            // Rows past the end of the desired list are removed; in the example the trailing B
            // goes, leaving [A, C].
            while (i < Items.Count)
            {
                Items.RemoveAt(i);
            }
            
            // mSelectedItem is derived again from the global selection; a selected group hidden
            // under a collapsed ancestor still yields its row, whose Index is then -1, which is
            // why redraw calls check Index first.
            selected = Module1.GetSelection().SelectedDisplayGroup();

            mSelectedItem = (mItemsDictionary.ContainsKey(selected.Id) == true) ?
                            mItemsDictionary[selected.Id] :
                            null;

            EndUpdate();
            Invalidate();
        }

        //----------------------
        // This route is only called if the display group was selected.  
        // The display controller will generate a new selected display group
        // event after removing the group.
        //----------------------
        private void RemoveDisplayGroup(DisplayGroup_t aGroup)
        {
            FolderListItem_t newSelectedItem;
            int i;
            DisplayGroup_t newSelected;
            ListViewItem listItem = null;

            newSelectedItem = null;
            newSelected = null;
            i = 0;

            // When the removed group is the selected row, its index is remembered so a row at the
            // same position can be selected next; hover and selection references to the group are
            // dropped first.
            if (mSelectedItem != null)
            {
                if (mSelectedItem.Tag == aGroup)
                {
                    i = mSelectedItem.Index;
                    mSelectedItem = null;
                }
            }

            if (mMouseHoverItem != null)
            {
                if (mMouseHoverItem.Tag == aGroup)
                {
                    mMouseHoverItem = null;
                }
            }

            //-----------------------
            // Remove the display group from the dictionary.
            // This will stop the UI from rebuilding data for
            // this item.
            //-----------------------
            if (mItemsDictionary.ContainsKey(aGroup.Id) == true)
            {
                listItem = mItemsDictionary[aGroup.Id];

                // Only this group's own row leaves the dictionary and Items; rows of its
                // descendants are not touched here.
                mItemsDictionary.Remove(aGroup.Id);
                Items.Remove(listItem);
            
                // i is clamped into the new range. Example: removing the last of 5 rows (index 4)
                // leaves 4 rows, so i becomes 3; when the group was not the selected row, i stays
                // 0.
                i = Math.Max(i, 0);
                i = Math.Min(i, Items.Count - 1);

                //----------------------------------
                // This group was selected, so select
                // a difference group to ensure it's removed.
                //----------------------------------
                if (Module1.GetSelection().SelectedDisplayGroup() == aGroup)
                {
                    // A new group is chosen only when the global selection still points at the
                    // removed group.
                    newSelectedItem = (FolderListItem_t)Items[i];

                    //----------------------
                    // Default to a selectable item.
                    //----------------------
                    if (newSelectedItem.CanBeSelected == false)
                    {
                        // Searches forward from i for a selectable row, then backward toward the
                        // top if the forward search found none.
                        while (newSelectedItem.CanBeSelected == false && 
                               newSelectedItem.Index + 1 < Items.Count)
                        {
                            newSelectedItem = (FolderListItem_t)Items[newSelectedItem.Index + 1];
                        }

                        while (newSelectedItem.CanBeSelected == false && 
                               newSelectedItem.Index > 0)
                        {
                            newSelectedItem = (FolderListItem_t)Items[newSelectedItem.Index - 1];
                        }
                    }

                    //----------------------------
                    // Select the new item.
                    //----------------------------
                    newSelected = (DisplayGroup_t)newSelectedItem.Tag;
                    Module1.GetSelection().SelectDisplayGroup(newSelected.Id);
                }
            }

            // A removal can leave a parent group without children; RemoveEmptyGroup takes such
            // rows out of Items, matching Populate's rule.
            RemoveEmptyGroup();

            Invalidate();
        }

        private void RemoveEmptyGroup()
        {
            int i;
            DisplayGroup_t group;
            ListViewItem listItem = null;

            group = null;
            // Walks Items from the end so RemoveAt does not shift rows that are still to be
            // visited; removed rows keep their dictionary entries.
            i = (Items.Count - 1);

            while (i >= 0)
            {
                listItem = Items[i];
                group = (DisplayGroup_t)listItem.Tag;

                if (group.IsGroup == true && group.Children.Count == 0)
                {
                    Items.RemoveAt(i);
                }

                i--;
            }
        }

        // Draws the item as selected or unselected.
        private void ChangeItemSelectedState(ListViewItem aItem)
        {
            ListFolderTag_t listFolder;
            ListTag_t listTag;
            Device_t device = null;
            
            listTag = null;
            listFolder = null;

            // Only devices, lists and list folders get an icon chosen here, selected variant when
            // the row is mSelectedItem; other rows keep their icon, and rows outside Items are
            // skipped.
            if (aItem.Index != -1)
            {
                device = aItem.Tag as Device_t;

                if (device != null)
                {
                    aItem.ImageIndex = Module1.GetDeviceIconIndex(device, mFolderImages, (aItem == mSelectedItem) ? true : false, true);
                }

                listTag = aItem.Tag as ListTag_t;
                
                if (listTag != null)
                {
                    aItem.ImageIndex = Module1.GetListTagIconIndex(listTag, mFolderImages, (aItem == mSelectedItem) ? true : false, true);
                }

                listFolder = aItem.Tag as ListFolderTag_t;

                if (listFolder != null)
                {
                    aItem.ImageIndex = Module1.GetListFolderTagIconIndex(listFolder, mFolderImages, (aItem == mSelectedItem) ? true : false, true);
                }
            }
        }

        // Draws the item in the completed state.
        private void ChangeItemToCompletedState(ListViewItem aItem)
        {
            if (aItem.Index != -1)
            {
                // Maps a plain or pending icon to its complete variant while keeping selected
                // versus unselected, by comparing ImageIndex with indexes looked up by key.
                // Example: FolderSelectedPending.png (10) becomes FolderSelectedComplete.png (11).
                // Other icons are left as they are, but the row is still repainted.
                if (aItem.ImageIndex == mFolderImages.Images.IndexOfKey("AllData.png") ||
                    aItem.ImageIndex == mFolderImages.Images.IndexOfKey("AllDataPending.png"))
                {
                    aItem.ImageIndex = mFolderImages.Images.IndexOfKey("AllDataComplete.png");
                }
                else if (aItem.ImageIndex == mFolderImages.Images.IndexOfKey("AllDataSelected.png") ||
                         aItem.ImageIndex == mFolderImages.Images.IndexOfKey("AllDataSelectedPending.png"))
                {
                    aItem.ImageIndex = mFolderImages.Images.IndexOfKey("AllDataSelectedComplete.png");
                }
                else if (aItem.ImageIndex == mFolderImages.Images.IndexOfKey("Folder.png") ||
                         aItem.ImageIndex == mFolderImages.Images.IndexOfKey("FolderPending.png"))
                {
                    aItem.ImageIndex = mFolderImages.Images.IndexOfKey("FolderComplete.png");
                }
                else if (aItem.ImageIndex == mFolderImages.Images.IndexOfKey("FolderSelected.png") ||
                         aItem.ImageIndex == mFolderImages.Images.IndexOfKey("FolderSelectedPending.png"))
                {
                    aItem.ImageIndex = mFolderImages.Images.IndexOfKey("FolderSelectedComplete.png");
                }
                else if (aItem.ImageIndex == mFolderImages.Images.IndexOfKey("SpecialFolder.png") ||
                         aItem.ImageIndex == mFolderImages.Images.IndexOfKey("SpecialFolderPending.png"))
                {
                    aItem.ImageIndex = mFolderImages.Images.IndexOfKey("SpecialFolderComplete.png");
                }
                else if (aItem.ImageIndex == mFolderImages.Images.IndexOfKey("SpecialFolderSelected.png") ||
                         aItem.ImageIndex == mFolderImages.Images.IndexOfKey("SpecialFolderSelectedPending.png"))
                {
                    aItem.ImageIndex = mFolderImages.Images.IndexOfKey("SpecialFolderSelectedComplete.png");
                }
                else if (aItem.ImageIndex == mFolderImages.Images.IndexOfKey("List.png") ||
                         aItem.ImageIndex == mFolderImages.Images.IndexOfKey("ListPending.png"))
                {
                    aItem.ImageIndex = mFolderImages.Images.IndexOfKey("ListComplete.png");
                }
                else if (aItem.ImageIndex == mFolderImages.Images.IndexOfKey("ListSelected.png") ||
                         aItem.ImageIndex == mFolderImages.Images.IndexOfKey("ListSelectedPending.png"))
                {
                    aItem.ImageIndex = mFolderImages.Images.IndexOfKey("ListSelectedComplete.png");
                }
                else if (aItem.ImageIndex == mFolderImages.Images.IndexOfKey("AdmFile.png") ||
                         aItem.ImageIndex == mFolderImages.Images.IndexOfKey("AdmFilePending.png"))
                {
                    aItem.ImageIndex = mFolderImages.Images.IndexOfKey("AdmFileComplete.png");
                }
                else if (aItem.ImageIndex == mFolderImages.Images.IndexOfKey("AdmFileSelected.png") ||
                         aItem.ImageIndex == mFolderImages.Images.IndexOfKey("AdmFileSelectedPending.png"))
                {
                    aItem.ImageIndex = mFolderImages.Images.IndexOfKey("AdmFileSelectedComplete.png");
                }

                RedrawItems(aItem.Index, aItem.Index, true);
            }
        }

        //------------------------
        // Exit edit mode.
        //---------------------
        private void ExitEditMode()
        {
            // Does nothing unless an edit is active, so its many callers (selection, scrolling,
            // resizing, Fill, outside selection changes) need no check of their own.
            if (mIsEditing == true)
            {
                if (mEditTextBox != null)
                {
                    // The box is removed without reading its text; only PerformRename, from the
                    // Enter and Validating handlers, commits a name.
                    if (Controls.Contains(mEditTextBox) == true)
                    {
                        mEditTextBox.KeyPress -= new KeyPressEventHandler(HandleEditTextBoxKeyPress);
                        mEditTextBox.Validating -= new CancelEventHandler(HandleEditTextBoxValidating);
                        Controls.Remove(mEditTextBox);
                    }
                }

                //-------------------------------------------------
                // Move focus back to the list.
                //-------------------------------------------------
                Focus();

                //------------------------------
                // Redraw the selected item to remove the text box.
                //------------------------------
                if (mSelectedItem != null && mSelectedItem.Index != -1)
                {
                    // RedrawItems with true only invalidates, so the repaint happens after
                    // mIsEditing is cleared below and the row is drawn without the editing state.
                    RedrawItems(mSelectedItem.Index, mSelectedItem.Index, true);
                    FocusedItem = mSelectedItem;
                }
            
                mIsEditing = false;

                //--------------------------------------------------
                // Restart the timer so rename doesn't toggle.
                //--------------------------------------------------
                if (mSuspendLabelEditTimer != null)
                {
                    mSuspendLabelEditTimer.Start();
                }
            }
            
        }

        //----------------------
        // Returns true if the editing was successfully completed.
        //-----------------------
        private bool PerformRename()
        {
            string text;
            DisplayGroup_t group;
            string error;

            text = null;
            group = null;
            error = null;

            // Returns true for leave edit mode and false for keep the box open; outside an edit,
            // or with no selected row, there is nothing to commit.
            if (mIsEditing == false || mSelectedItem == null)
            {
                return true;
            }

            group = (DisplayGroup_t)mSelectedItem.Tag;

            // Leading and trailing spaces are trimmed; an empty or unchanged name counts as a
            // cancel and returns true without renaming. Example: typing "  Trips " on a row
            // labelled "Trips" gives "Trips", which equals the label, so nothing is renamed.
            text = mEditTextBox.Text.Trim();

            //---------------------------------
            // No text was entered or nothing changed.
            //-----------------------------------
            if ((text.Length == 0) || (text.Equals(mSelectedItem.Text) == true))
            {
                return true;
            } 
            else if (group.CanRenameTo(text, ref error) == false)
            {
                // Shows the group's own validation message; returning false keeps the editor open
                // so the name can be corrected.
                MessageBox.Show(Module1.GetApplication().MainWindowHandle, error, 
                                Module1.GetResManager2().GetString("Rename"), 
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            else 
            {
                // Only the group is renamed here; the row's text is not changed by this method.
                group.Rename(text);
            }

            return true;
        }

        /// <summary>
        /// Register for display group add/remove/rename.
        /// </summary>
        private void Register()
        {
            //-----------------------
            // Display group events
            //-----------------------
            Module1.GetDisplayGroupManager().DisplayGroupAdded += new DisplayGroupAddedHandler_t(HandleDisplayGroupAdded);
            // Unregister must remove these same seven handlers, built from the same methods, for
            // the subscriptions to be undone.
            Module1.GetDisplayGroupManager().DisplayGroupRemoved += new DisplayGroupRemovedHandler_t(HandleDisplayGroupDeleted);
            Module1.GetDisplayGroupManager().DisplayGroupBeginRename += new DisplayGroupBeginRenameHandler_t(HandleDisplayGroupBeginRename);
            Module1.GetDisplayGroupManager().DisplayGroupRenamed += new DisplayGroupRenamedHandler_t(HandleDisplayGroupRenamed);
            Module1.GetDisplayGroupManager().DisplayGroupMoved += new DisplayGroupMovedHandler_t(HandleDisplayGroupMoved);
            Module1.GetDisplayGroupManager().DisplayGroupCollapsedChanged += new DisplayGroupCollapsedChangedHandler_t(HandleDisplayGroupCollapsedChanged);
            Module1.GetSelection().Events().DisplayGroupSelectionChanged += new SelectedDisplayGroupChangedHandler_t(HandleDisplayGroupSelectionChanged);
        }

        /// <summary>
        /// Unregister
        /// </summary>
        private void Unregister()
        {
            Module1.GetDisplayGroupManager().DisplayGroupAdded -= new DisplayGroupAddedHandler_t(HandleDisplayGroupAdded);
            Module1.GetDisplayGroupManager().DisplayGroupRemoved -= new DisplayGroupRemovedHandler_t(HandleDisplayGroupDeleted);
            Module1.GetDisplayGroupManager().DisplayGroupBeginRename -= new DisplayGroupBeginRenameHandler_t(HandleDisplayGroupBeginRename);
            Module1.GetDisplayGroupManager().DisplayGroupRenamed -= new DisplayGroupRenamedHandler_t(HandleDisplayGroupRenamed);
            Module1.GetDisplayGroupManager().DisplayGroupMoved -= new DisplayGroupMovedHandler_t(HandleDisplayGroupMoved);
            Module1.GetDisplayGroupManager().DisplayGroupCollapsedChanged -= new DisplayGroupCollapsedChangedHandler_t(HandleDisplayGroupCollapsedChanged);
            Module1.GetSelection().Events().DisplayGroupSelectionChanged -= new SelectedDisplayGroupChangedHandler_t(HandleDisplayGroupSelectionChanged);
        }

        //------------------------------------
        // Display group was added handler.
        //------------------------------------
        private void HandleDisplayGroupAdded(DisplayGroup_t aDisplayGroup, bool aUserAdded)
        {
            // The new group itself is not needed: RefreshList recomputes the desired order and
            // creates rows only for groups that have none yet.
            RefreshList();
        }

        //------------------------------------
        // Display group was removed handler.
        //------------------------------------
        private void HandleDisplayGroupDeleted(DisplayGroup_t aDisplayGroup)
        {
            RemoveDisplayGroup(aDisplayGroup);
        }

        //---------------------------------
        // Display group was renamed handler.
        //---------------------------------
        private void HandleDisplayGroupRenamed(DisplayGroup_t aDisplayGroup)
        {
            ListViewItem item = null;

            // Renames of groups without a row are ignored.
            if (mItemsDictionary.ContainsKey(aDisplayGroup.Id) == false)
            {
                return;
            }

            item = mItemsDictionary[aDisplayGroup.Id];
            item.Text = aDisplayGroup.Name;

            // RefreshList applies the manager's current child order, which may differ after the
            // rename; the selected row is then scrolled into view if it is the renamed group.
            RefreshList();

            if (mSelectedItem != null)
            {
                if (mSelectedItem.Tag == aDisplayGroup)
                {
                    EnsureVisible((FolderListItem_t)mSelectedItem);
                }
            }

            Invalidate();
        }

        private void HandleDisplayGroupMoved(DisplayGroup_t aDisplayGroup)
        {
            // Moves and collapse changes only alter which rows are visible and where, so the
            // incremental RefreshList is enough and no rows are recreated.
            RefreshList();
        }

        private void HandleDisplayGroupCollapsedChanged(DisplayGroup_t aDisplayGroup)
        {
            RefreshList();
        }

        private void HandleOpenClicked(object sender, EventArgs e)
        {
            DisplayGroup_t selectedGroup = null;
            // Acts on the global selection rather than mSelectedItem; the main view is refreshed
            // whether or not a dialog was shown.
            selectedGroup = Module1.GetSelection().SelectedDisplayGroup();
            if (selectedGroup.HasPropertiesDialog)
                Module1.GetDisplayGroupManager().ShowProperties(selectedGroup);
            
            Module1.RefreshMainView();
        }

        private void HandleCollapseClicked(object sender, EventArgs e)
        {
            FolderListItem_t item = null;

            item = (mSelectedItem as FolderListItem_t);

            if (item != null)
            {
                // The context menu offers Collapse or Expand to match the current state; the same
                // guard is repeated here before changing it.
                if (item.CanCollapse == true && item.Collapsed == false)
                {
                    item.Collapsed = true;
                }
            }
        }

        private void HandleExpandClicked(object sender, EventArgs e)
        {
            FolderListItem_t item = null;

            item = (mSelectedItem as FolderListItem_t);

            if (item != null)
            {
                if (item.CanCollapse == true && item.Collapsed == true)
                {
                    item.Collapsed = false;
                }
            }
        }

        private void HandleEditClicked(object sender, EventArgs e)
        {
        }

        private void HandleCancelClicked(object sender, EventArgs e)
        {
            Device_t device = null;
            Search_t search = null;

            if (mSelectedItem != null)
            {
                // Aborts the running transfer of a selected device, or otherwise the running
                // search; other groups, and those without a progress control, are left alone.
                device = (mSelectedItem.Tag as Device_t);

                if (device != null && device.ProgressControl != null)
                {
                    device.ProgressControl.Abort();
                }
                else
                {
                    search = (mSelectedItem.Tag as Search_t);

                    if (search != null && search.ProgressControl != null)
                    {
                        search.ProgressControl.Abort();
                    }
                }
            }
        }

        private void HandleAddListClicked(object sender, EventArgs e)
        {
            DisplayGroup_t group = null;
            DisplayGroup_t newGroup = null;
            ToolStripMenuItem clicked = null;

            // The global selection is cleared first; the target group comes from the Tag
            // HandleMenuOpening put on the clicked item, and is expanded before the child is
            // created.
            Module1.GetSelection().Clear();
            clicked = (ToolStripMenuItem)sender;

            group = (DisplayGroup_t)clicked.Tag;

            if (group.Collapsed == true)
            {
                group.Collapsed = false;
            }
            
            // CreateChild may return null, in which case no rename prompt is requested.
            newGroup = group.CreateChild();

            if (newGroup != null)
            {
                newGroup.PromptForRename();
            }
        }

        private void HandleAddListFolderClicked(object sender, EventArgs e)
        {
            DisplayGroup_t group = null;
            ListFolderTag_t newList = null;
            ListFolderTag_t newListFolder = null;
            ListFolderTag_t tag = null;
            ListTag_t list = null;
            ToolStripMenuItem clicked = null;

            Module1.GetSelection().Clear();
            clicked = (ToolStripMenuItem)sender;

            group = (DisplayGroup_t)clicked.Tag;

            // Lists and list folders get a nested list folder followed by a rename prompt; any
            // other group falls back to CreateChild without a prompt.
            list = group as ListTag_t;
            tag = group as ListFolderTag_t;

            if (group.Collapsed == true)
            {
                group.Collapsed = false;
            }
            
            if (list != null)
            {
                newList = list.CreateListFolder(true);
                newList.PromptForRename();
            }
            else if (tag != null)
            {
                newListFolder = tag.CreateListFolder(true);
                newListFolder.PromptForRename();
            }
            else
            {
                group.CreateChild();
            }
        }

        private void HandleCutClicked(object sender, EventArgs e)
        {
            // The menu commands act through the user data editor on the current selection and need
            // a selected row.
            if (mSelectedItem != null)
            {
                Module1.GetUserDataEditor().CutFolder();
            }
        }

        private void HandleCopyClicked(object sender, EventArgs e)
        {
            if (mSelectedItem != null)
            {
                Module1.GetUserDataEditor().CopyFolder();
            }
        }

        private void HandlePasteClicked(object sender, EventArgs e)
        {
            // Unlike Ctrl+V in OnKeyUp, the Paste menu command requires a selected row.
            if (mSelectedItem != null)
            {
                Module1.GetUserDataEditor().Paste();
            }
        }

        private void HandleDeleteClicked(object sender, EventArgs e)
        {
            if (mSelectedItem != null)
            {
                // Delete removes the folder and deletes its data; Remove, below, only removes the
                // folder.
                Module1.GetUserDataEditor().RemoveSelectedFolderAndDeleteData();
            }
        }

        private void HandleDuplicateClicked(object sender, EventArgs e)
        {
            if (mSelectedItem != null)
            {
                Module1.GetUserDataEditor().DuplicateSelectedFolder();
            }
        }

        private void HandleRemoveClicked(object sender, EventArgs e)
        {
            if (mSelectedItem != null)
            {
                Module1.GetUserDataEditor().RemoveSelectedFolder();
            }
        }

        private void HandleCreateAdventureClicked(object sender, EventArgs e)
        {
        }

        private void HandlePlayAdventureClicked(object sender, EventArgs e)
        {
        }

        private void HandleViewOnlineClicked(object sender, EventArgs e)
        {
        }

        private void HandlePropertiesClicked(object sender, EventArgs e)
        {
            // Ignores sender and args and shows properties for the global selection; OnDoubleClick
            // calls it only after checking HasPropertiesDialog on the clicked row.
            Module1.GetDisplayGroupManager().ShowProperties(Module1.GetSelection().SelectedDisplayGroup());
        }

        private void HandleRenameClicked(object sender, EventArgs e)
        {
            if (mSelectedItem != null)
            {
                // BeginEdit goes through OnBeforeLabelEdit, which cancels the built-in edit and
                // may open the custom box, subject to the suspend timer and the group checks.
                mSelectedItem.BeginEdit();
            }
        }

        private void HandleInstallMapsClicked(object sender, EventArgs e)
        {
            Module1.InstallSelectedMaps();
        }

        private void HandleDeviceUpdateClicked(object sender, EventArgs e)
        {
            // No device is passed to OpenSoftwareUpdate here.
            Module1.OpenSoftwareUpdate(null);
        }
        
        private void HandleCreateBirdsEyeImageryItemClicked(object sender, EventArgs e)
        {
            Module1.GetUserDataEditor().CreateBirdsEyeImageryFromSelectedDisplayGroup();
        }

        private void HandleSendToItemClicked(object sender, EventArgs e)
        {
            // Send To and Move To use the same selection dialog in different modes; the modal
            // dialog is disposed when it closes.
            using (DisplayGroupSelectionDialog_t dlg = new DisplayGroupSelectionDialog_t(DisplayGroupSelectionDialog_t.Mode_t.eSendGroupToGroup))
            {
                dlg.ShowDialog();
            }
        }

        private void HandleMoveToItemClicked(object sender, EventArgs e)
        {
            using (DisplayGroupSelectionDialog_t dlg = new DisplayGroupSelectionDialog_t(DisplayGroupSelectionDialog_t.Mode_t.eMoveGroupToGroup))
            {
                dlg.ShowDialog();
            }
        }

        private void HandleExportClicked(object sender, EventArgs e)
        {
            Module1.ExportSelectionAs();
        }

        private void HandleSaveBaseStationContactsCheckChanged(object a, EventArgs b)
        {
            // CheckedChanged fires both on a user toggle and when HandleMenuOpening loads the
            // saved value, in which case it writes back the same value.
            Module1.GetUserSettings().ApplicationOptions.SaveBaseStationContacts = mSaveBaseStationContacts.Checked;
        }

        private void HandleSaveBaseStationContactsClicked(object a, EventArgs b)
        {
            // Any click on the item also turns off ShowSaveBaseStationContactsDialog.
            Module1.GetUserSettings().ApplicationOptions.ShowSaveBaseStationContactsDialog = false;
        }

        private void HandleShowOnMapItemClicked(object sender, EventArgs e)
        {
            Module1.GetUserDataEditor().ZoomToSelectedGroupData();
        }

        private void HandleViewInGoogleEarthItemClicked(object sender, EventArgs e)
        {
            Module1.GetUserDataEditor().ViewSelectedFolderInGoogleEarth();
        }

        //---------------------------
        // Only called when the display controller selects a group.  
        // The selection occurs when the user adds, syncs, or deletes a
        // device, adds or removes a group from one of the devices.
        //---------------------------
        private void HandleDisplayGroupSelectionChanged(DisplayGroup_t aGroup)
        {
            FolderListItem_t item = null;

            // Selections made elsewhere end an edit and then select the row by setting Selected,
            // which runs OnItemSelectionChanged; EnsureVisible expands collapsed ancestors and
            // FocusedItem follows.
            ExitEditMode();

            if (mItemsDictionary.ContainsKey(aGroup.Id) == true)
            {
                item = mItemsDictionary[aGroup.Id];
                item.Selected = true;
                EnsureVisible(item);
                FocusedItem = item;
            }
            else
            {
                // A group without a row clears mSelectedItem, so commands that need a selected row
                // do nothing.
                mSelectedItem = null;
            }
        }

        private void HandleSizeChangedTimerTick(object sender, EventArgs e)
        {
            Rectangle rect;

            // Stops on the first tick, then sets the single column to the client width so the
            // full-row, owner-drawn items span the visible width.
            mSizeChangedTimer.Stop();

            if (Columns.Count > 0)
            {
                rect = ClientRectangle;
                Columns[0].Width = rect.Width;
                Invalidate();
            }
        }

        private unsafe void HandleScrollTimerTick(object a, EventArgs b)
        {
            mScrollTimer.Stop();
            // Sends WM_VSCROLL to the list's own window with SB_LINEUP or SB_LINEDOWN as wParam,
            // scrolling one line; the timer is stopped first, so another line follows only when a
            // drag-over near an edge starts it again.
            Module1.SendMessage((NativeWindowHandle*)Handle.ToPointer(), (uint)WM_VSCROLL, (uint)mScrollDirection, 0);
        }

        //------------------
        // Device was filtered from the database.
        //------------------
        private void HandleDeviceProductFiltered(object sender, EventArgs e)
        {
            MapDevice_t device = null;
            Timer timer = null;

            device = (sender as MapDevice_t);

            if (device != null)
            {
                if (device.ProductFiltered == true)
                {
                    //------------------------------
                    // Delay removal slightly to allow error dialog to propagate.
                    //------------------------------
                    if (device.ProgressControl != null && device.ProgressControl.Error == true)
                    {
                        timer = new Timer();
                        timer.Interval = 6000;
                        timer.Tag = device;
                        timer.Tick += new EventHandler(HandleDeviceFilteredTimerTick);
                        timer.Start();
                    }
                    else
                    {
                        RemoveDisplayGroup(device);
                    }
                }
            }
        }

        private void HandleDeviceFilteredTimerTick(object sender, EventArgs e)
        {
            Timer timer = null;
            MapDevice_t device = null;

            timer = sender as Timer;

            if (timer != null)
            {
                timer.Stop();

                device = (timer.Tag as MapDevice_t);

                if (device != null)
                {
                    RemoveDisplayGroup(device);
                }

                timer.Dispose();
                timer = null;
            }
        }

        private void HandleSendPendingChange(DisplayGroup_t aDisplayGroup)
        {
            ListFolderTag_t listFolder;
            ListTag_t list = null;
            ListViewItem listViewItem = null;
            ListViewItem deviceTreeItem;
            Device_t device = null;

            listViewItem = null;
            listFolder = null;
            deviceTreeItem = null;
            device = null;

            if (InvokeRequired == true)
            {
                // Transfer events may arrive off the UI thread and are reposted with BeginInvoke;
                // groups without a row are ignored.
                BeginInvoke(new DisplayGroup_t.TransferEventHandler_t(HandleSendPendingChange), new object[] { aDisplayGroup });
                return;
            }

            if (mItemsDictionary.ContainsKey(aDisplayGroup.Id) == false)
            {
                return;
            }
         
            list = aDisplayGroup as ListTag_t;

            // Only the icon is recomputed, using the selected variant when the row is
            // mSelectedItem.
            if (list != null)
            {
                listViewItem = mItemsDictionary[list.Id];
                listViewItem.ImageIndex = Module1.GetListTagIconIndex(list, mFolderImages, (listViewItem == mSelectedItem) ? true : false, true);
            }
            
            listFolder = aDisplayGroup as ListFolderTag_t;

            if (listFolder != null)
            {
                deviceTreeItem = mItemsDictionary[listFolder.Id];
                deviceTreeItem.ImageIndex = Module1.GetListFolderTagIconIndex(listFolder, mFolderImages, (deviceTreeItem == mSelectedItem) ? true : false, true);
            }

            device = aDisplayGroup as Device_t;

            if (device != null)
            {
                // A device that reports progress as a group shows the icon change on its parent's
                // row, found by DeviceGroup from the parent's Id.
                if (device.UsesGroupProgress() == true)
                {
                    deviceTreeItem = DeviceGroup(device);
                }
                else
                {
                    deviceTreeItem = mItemsDictionary[device.Id];
                }

                deviceTreeItem.ImageIndex = Module1.GetDeviceIconIndex(device, mFolderImages, (deviceTreeItem == mSelectedItem) ? true : false, true);
            }
        }

        private void HandleSendFinished(DisplayGroup_t aDisplayGroup)
        {
            Device_t device;
            ListFolderTag_t listFolder;
            ListTag_t list;
            ListViewItem deviceTreeItem;
            ListViewItem newListItem;
            ListViewItem newListFolderItem;

            newListItem = null;
            newListFolderItem = null;
            list = null;
            listFolder = null;
            device = null;
            deviceTreeItem = null;

            if (InvokeRequired == true)
            {
                BeginInvoke(new DisplayGroup_t.TransferEventHandler_t(HandleSendFinished), new object[] { aDisplayGroup });
                return;
            }

            if (mItemsDictionary.ContainsKey(aDisplayGroup.Id) == false)
            {
                return;
            }
         
            list = aDisplayGroup as ListTag_t;

            if (list != null)
            {
                newListItem = mItemsDictionary[list.Id];
                // A finished send switches the icon to its complete variant through the key-name
                // pairs, rather than recomputing it with the icon helpers used for pending and
                // failed sends.
                ChangeItemToCompletedState(newListItem);
            }
            
            listFolder = aDisplayGroup as ListFolderTag_t;

            if (listFolder != null)
            {
                newListFolderItem = mItemsDictionary[listFolder.Id];
                ChangeItemToCompletedState(newListFolderItem);
            }

            device = aDisplayGroup as Device_t;

            if (device != null)
            {
                if (device.UsesGroupProgress() == true)
                {
                    deviceTreeItem = DeviceGroup(device);
                }
                else
                {
                    deviceTreeItem = mItemsDictionary[device.Id];
                }

                ChangeItemToCompletedState(deviceTreeItem);
            }
        }

        private void HandleSendFinishedWithError(DisplayGroup_t aDisplayGroup)
        {
            Device_t device;
            ListFolderTag_t listFolder;
            ListTag_t list = null;
            ListViewItem deviceTreeItem;
            ListViewItem newListItem;
            ListViewItem newListFolderItem;

            listFolder = null;
            newListFolderItem = null;
            device = null;
            deviceTreeItem = null;
            newListItem = null;

            if (InvokeRequired == true)
            {
                BeginInvoke(new DisplayGroup_t.TransferEventHandler_t(HandleSendFinishedWithError), new object[] { aDisplayGroup });
                return;
            }

            if (mItemsDictionary.ContainsKey(aDisplayGroup.Id) == false)
            {
                return;
            }
         
            list = aDisplayGroup as ListTag_t;

            if (list != null)
            {
                newListItem = mItemsDictionary[list.Id];
                // A failed send recomputes the icon through the same helpers as a pending change,
                // with the selected variant for the selected row.
                newListItem.ImageIndex = Module1.GetListTagIconIndex(list, mFolderImages, (newListItem == mSelectedItem) ? true : false, true);
            }
            
            listFolder = aDisplayGroup as ListFolderTag_t;

            if (listFolder != null)
            {
                newListFolderItem = mItemsDictionary[listFolder.Id];
                newListFolderItem.ImageIndex = Module1.GetListFolderTagIconIndex(listFolder, mFolderImages, (newListFolderItem == mSelectedItem) ? true : false, true);
            }

            device = aDisplayGroup as Device_t;

            if (device != null)
            {
                if (device.UsesGroupProgress() == true)
                {
                    deviceTreeItem = DeviceGroup(device);
                }
                else
                {
                    deviceTreeItem = mItemsDictionary[device.Id];
                }

                deviceTreeItem.ImageIndex = Module1.GetDeviceIconIndex(device, mFolderImages, (deviceTreeItem == mSelectedItem) ? true : false, true);
            }
        }

        private void HandleEditTextBoxKeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter commits through PerformRename and leaves edit mode unless the name was
            // refused; Escape (27) leaves without renaming. Both are marked handled so the box
            // does not beep.
            switch(e.KeyChar)
            {
                // Enter key pressed
                case '\r':
                    //-------------------------------------------
                    // If this was a success or cancel, then exit edit mode.
                    //-------------------------------------------
                    if (PerformRename() == true)
                    {
                        ExitEditMode();
                    }

                    //--------------------------
                    // Don't beep due to the enter key.
                    //--------------------------
                    e.Handled = true;
                    break;
                // Escape
                case (char)27:
                    ExitEditMode();
                    e.Handled = true;
                    break;
            }
        }

        private void HandleEditTextBoxValidating(object sender, CancelEventArgs e)
        {
            //--------------------------------------
            // Remove the event handler, since setting e.Cancel
            // = true will actually re-trigger the event via 
            // Capture change (SetCapture, TRACKMOUSE, etc)
            // 
            // By removing the event handler, we know that the
            // validating event has been called explicitly.
            //--------------------------------------
            using (Detach_t validatingDetach = new Detach_t(mEditTextBox, "Validating", new CancelEventHandler(HandleEditTextBoxValidating)))
            {
                // Runs when focus leaves the box: a valid or unchanged name ends the edit, and
                // CancelReattach keeps the handler off because ExitEditMode has already removed
                // the box; a refused name cancels the focus change so the box keeps focus.
                if (PerformRename() == true)
                {
                    ExitEditMode();
                    validatingDetach.CancelReattach();
                }
                else
                {
                    e.Cancel = true;
                }
            }
        }

        private void HandleSuspendLabelEditTimerTick(object sender, EventArgs e)
        {
            // Stops on its first tick, so by the time the pending slow-click BeginEdit runs,
            // OnBeforeLabelEdit's suspend check passes.
            mSuspendLabelEditTimer.Stop();

            if ((mPressOnSelectedItem == true) && (mSelectedItem != null))
            {
                mPressOnSelectedItem = false;
                mSelectedItem.BeginEdit();
            }
        }

        private void HandleConnectedStateChanged(CloudStorageDevice_t aDevice)
        {
            ListViewItem item = null;

            if (this.InvokeRequired)
            {
                BeginInvoke(new CloudStorageDevice_t.ConnectedStateEventHandler_t(HandleConnectedStateChanged), new object[] { aDevice });
                return;
            }

            // Reposts itself on the UI thread, then recomputes the device row's icon, using the
            // selected variant when it is the selected row.
            if (mItemsDictionary.ContainsKey(aDevice.Id))
            {
                item = mItemsDictionary[aDevice.Id];
                item.ImageIndex = Module1.GetDeviceIconIndex(aDevice, mFolderImages, (item == mSelectedItem) ? true : false, false);
            }
        }

        /// <summary>
        /// Builds the context menu for the selected group: each command is listed only when the
        /// group allows it. With no group selected, or nothing to offer, the menu stays closed.
        /// </summary>
        private void HandleMenuOpening(object sender, CancelEventArgs e)
        {
            DisplayGroup_t group = null;
            Device_t device = null;
            Search_t search = null;
            ListFolderTag_t listFolder = null;
            ToolStripMenuItem item = null;

            // The menu is emptied first because it is rebuilt for the current selection on every
            // opening.
            mContextMenu.Items.Clear();

            if (mSelectedItem == null)
            {
                e.Cancel = true;
                return;
            }

            group = (DisplayGroup_t)mSelectedItem.Tag;
            device = group as Device_t;
            search = group as Search_t;
            listFolder = group as ListFolderTag_t;

            // Open is shown in bold; double-clicking the row also opens the properties dialog.
            if (group.HasPropertiesDialog == true)
            {
                AddMenuItem(mOpen, "Open");
                if (mContextMenuBoldFont == null)
                {
                    mContextMenuBoldFont = new Font(mContextMenu.Font, FontStyle.Bold);
                }
                mOpen.Font = mContextMenuBoldFont;
            }

            if (group.CanCollapse == true && group.Children.Count > 0)
            {
                if (group.Collapsed == true)
                {
                    AddMenuItem(mExpand, "Expand");
                }
                else
                {
                    AddMenuItem(mCollapse, "Collapse");
                }
            }

            if ((device != null && device.ProgressControl != null) || (search != null && search.ProgressControl != null))
            {
                AddMenuItem(mCancel, "Cancel");
            }

            if (search != null)
            {
                AddMenuItem(mRefreshSearch, "Refresh");
            }

            // New List items are created fresh on each opening with the target group in Tag, which
            // HandleAddListClicked and HandleAddListFolderClicked read back.
            if (group.CanCreateChild == true)
            {
                AddMenuSeparator();
                item = new ToolStripMenuItem(Module1.GetResManager2().GetString("New List"));
                item.Tag = group;
                item.Click += new EventHandler(HandleAddListClicked);
                mContextMenu.Items.Add(item);
                if (group is ListTag_t || listFolder != null)
                {
                    item = new ToolStripMenuItem(Module1.GetResManager2().GetString("New List Folder"));
                    item.Tag = group;
                    item.Click += new EventHandler(HandleAddListFolderClicked);
                    mContextMenu.Items.Add(item);
                }
            }

            // AddMenuSeparator adds nothing to an empty menu or after another separator, so empty
            // sections leave no doubled separators; separators at either end are trimmed below.
            AddMenuSeparator();
            if (group.CanCut == true)
            {
                AddMenuItem(mCut, "Cut");
            }
            if (group.CanCopy == true)
            {
                AddMenuItem(mCopy, "Copy");
            }
            // Paste is offered whenever the group can import data.
            if (group.CanImportData == true)
            {
                AddMenuItem(mPaste, "Paste");
            }
            if (group.CanDuplicate == true)
            {
                AddMenuItem(mDuplicate, "Duplicate");
            }
            if (group.CanDelete == true)
            {
                AddMenuItem(mDelete, "Delete");
            }
            if (group.CanRemove == true)
            {
                AddMenuItem(mRemove, "Remove");
            }
            if (group.CanRename == true)
            {
                AddMenuItem(mRename, "Rename");
            }

            AddMenuSeparator();
            // Send To and the map commands apply only to rows that are not groups; Move To follows
            // CanCut.
            if (group.IsGroup == false)
            {
                AddMenuItem(mSendTo, "Send To...");
            }
            if (group.CanCut == true)
            {
                AddMenuItem(mMoveTo, "Move To...");
            }
            if (group.CanExportData == true)
            {
                AddMenuItem(mExport, "Export...");
            }
            if (group.IsGroup == false)
            {
                AddMenuItem(mShowOnMapMenuItem, "Show on Map");
                AddMenuItem(mViewInGoogleEarthMenuItem, "View in Google Earth");
                AddMenuItem(mCreateBirdsEyeImageryMenuItem, "Create BirdsEye Imagery...");
            }
            if (listFolder != null && Module1.GetApplicationFeatures().SupportTripPlanner())
            {
                AddMenuItem(mOpenTrip, "Open Trip");
            }

            if (device != null)
            {
                AddMenuSeparator();
                if (device is MapDevice_t)
                {
                    AddMenuItem(mInstallMaps, "Install Maps...");
                }
                if (device is CloudStorageDevice_t)
                {
                    AddMenuItem(mSyncCloudStorage, "Sync");
                }
                if (device is BaseStationGps_t)
                {
                    // The saved value is loaded before the menu shows, so the check mark matches
                    // the setting.
                    mSaveBaseStationContacts.Checked = Module1.GetUserSettings().ApplicationOptions.SaveBaseStationContacts;
                    AddMenuItem(mSaveBaseStationContacts, "Save Contacts");
                }
                AddMenuItem(mUpdateDevice, "Update Device Software...");
                if (device is RemovableMedia_t)
                {
                    AddMenuItem(mEject, "Eject");
                }
            }

            // No separator is left at either end.
            while (mContextMenu.Items.Count > 0 && mContextMenu.Items[mContextMenu.Items.Count - 1] is ToolStripSeparator)
            {
                mContextMenu.Items.RemoveAt(mContextMenu.Items.Count - 1);
            }
            while (mContextMenu.Items.Count > 0 && mContextMenu.Items[0] is ToolStripSeparator)
            {
                mContextMenu.Items.RemoveAt(0);
            }

            // A menu left empty after trimming is cancelled instead of opening blank.
            if (mContextMenu.Items.Count == 0)
            {
                e.Cancel = true;
            }
        }

        private void AddMenuItem(ToolStripMenuItem aItem, string aText)
        {
            // Text is looked up through the resource manager, keyed by the given text, on every
            // opening.
            aItem.Text = Module1.GetResManager2().GetString(aText);
            mContextMenu.Items.Add(aItem);
        }

        private void AddMenuSeparator()
        {
            // Example: with items [Open, separator] a further call adds nothing, and with no items
            // nothing is added either.
            if (mContextMenu.Items.Count > 0 && !(mContextMenu.Items[mContextMenu.Items.Count - 1] is ToolStripSeparator))
            {
                mContextMenu.Items.Add(new ToolStripSeparator());
            }
        }

        /// <summary>
        /// Takes the selected device out of the library.
        /// </summary>
        private void HandleEjectClicked(object sender, EventArgs e)
        {
            Device_t device = null;

            // Uses the global selection; a selection that is not a device does nothing.
            device = Module1.GetSelection().SelectedDisplayGroup() as Device_t;

            if (device != null)
            {
                Module1.GetDeviceManager().RemoveDevice(device);
            }
        }

        private void HandleRefreshSearchClicked(object sender, EventArgs e)
        {
            Search_t search = null;

            search = Module1.GetSelection().SelectedDisplayGroup() as Search_t;

            if (search != null)
            {
                search.Refresh();
            }
        }

        /// <summary>
        /// A device that reports progress as a group shows it on the row of its group.
        /// </summary>
        private ListViewItem DeviceGroup(Device_t aDevice)
        {
            // The device's Parent must exist and have a row; the dictionary indexer throws
            // KeyNotFoundException otherwise.
            return mItemsDictionary[aDevice.Parent.Id];
        }

        /// <summary>
        /// A rename asked for by the program (a new list or folder) selects the group's row and
        /// opens its name for editing at once, even while a click has label editing suspended.
        /// </summary>
        private void HandleDisplayGroupBeginRename(DisplayGroup_t aDisplayGroup)
        {
            FolderListItem_t item = null;

            if (mItemsDictionary.ContainsKey(aDisplayGroup.Id) == false)
            {
                return;
            }

            // OnBeforeLabelEdit edits mSelectedItem, so the group is selected and its row made
            // visible before BeginEdit.
            Module1.GetSelection().SelectDisplayGroup(aDisplayGroup.Id);
            item = mItemsDictionary[aDisplayGroup.Id];
            EnsureVisible(item);

            // The finally block resets the flag even if BeginEdit throws, so later clicks are
            // gated by the suspend timer again.
            mIgnoreSuspendLabelEditTimer = true;
            try
            {
                item.BeginEdit();
            }
            finally
            {
                mIgnoreSuspendLabelEditTimer = false;
            }
        }

        private void HandleSyncCloudStorageClicked(object a, EventArgs b)
        {
            CloudStorageDevice_t device = null;

            device = Module1.GetSelection().SelectedDisplayGroup() as CloudStorageDevice_t;

            if (device != null)
            {
                device.UserInitiatedSync();
            }
        }

        private void HandleOpenTripClicked(object a, EventArgs b)
        {
            ListFolderTag_t list = null;

            list = Module1.GetSelection().SelectedDisplayGroup() as ListFolderTag_t;

            // The trip-planner check is repeated at click time, in addition to the check
            // HandleMenuOpening makes before offering the item.
            if (list != null && Module1.GetApplicationFeatures().SupportTripPlanner())
            {
                Module1.GetApplicationFeatures().OpenTripPlanner(list);
            }
        }
    }
}
