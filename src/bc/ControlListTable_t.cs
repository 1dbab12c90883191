/*
 * Keeps the list's children and parents in two lists and subscribes to their events as links are
 * made: to a child's Notified and ChildItemDoubleClicked, and to a parent's Broadcasted. Module1
 * helpers do the actual adding, removing, tag search and selection bookkeeping, calling back into
 * AddChild, RemoveChild, OnNotify and OnBroadcast. Notices thus climb through Notified handlers to
 * the top list, and broadcasts descend through Broadcasted handlers. Double clicks are relayed
 * upward with the clicked entry kept as sender.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace bc
{
    /// <summary>
    /// A list of controls that is itself a list entry: the find result lists, their headers and
    /// their entries. Children stack from the top (Module1.AddChildList). Selection works over
    /// the whole tree: a clicked selectable entry tells its parents (Notified), the top-level
    /// list records it and tells every entry below (Broadcasted), and all other entries drop
    /// their selection (Module1.HandleChildSelected, Module1.HandleSelectionChanged).
    /// </summary>
    internal class ControlListTable_t : TableLayoutPanel, ControlListIntf
    {
        /// <summary>
        /// Notified carries notices upward, Broadcasted carries them downward, and
        /// ChildItemDoubleClicked is relayed unchanged from any depth.
        /// </summary>
        public event NotifyHandler Notified;
        public event BroadcastHandler Broadcasted;
        public event SelectionHandler SelectionChanged;
        public event EventHandler ChildItemDoubleClicked;

        /// <summary>
        /// A single 100% column makes each child span the full width, and GrowAndShrink lets the
        /// list fit its stacked entries.
        /// </summary>
        public ControlListTable_t()
        {
            mChildren = new List<ControlListIntf>();
            mParents = new List<ControlListIntf>();
            // A new list counts as top-level until IsTopLevel is set to false.
            mIsTopLevel = true;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            ColumnCount = 1;
            ColumnStyles.Add( new ColumnStyle( SizeType.Percent, 100F ) );
            Margin = new Padding( 0 );
        }

        public bool IsSelectable
        {
            get { return mIsSelectable; }
            set { mIsSelectable = value; }
        }

        /// <summary>
        /// Selecting a selectable entry tells the lists above it; deselecting tells nobody.
        /// </summary>
        public bool IsSelected
        {
            get { return mIsSelected; }
            set
            {
                // A non-selectable entry can never be selected. Setting true on one yields false,
                // which matches the stored false, so the setter returns without raising anything.
                bool lSelected = value && mIsSelectable;
                // Assigning the current value again repaints nothing and raises no
                // SelectionChanged and no upward notice.
                if ( lSelected == mIsSelected )
                {
                    return;
                }
                mIsSelected = lSelected;
                // Color.Empty lets the entry fall back to its parent's colours once deselected.
                BackColor = lSelected ? SystemColors.Highlight : Color.Empty;
                ForeColor = lSelected ? SystemColors.HighlightText : Color.Empty;
                SelectionHandler lHandler = SelectionChanged;
                if ( lHandler != null )
                {
                    lHandler( this, EventArgs.Empty );
                }
                // Only a new selection travels on; deselection stays local.
                if ( lSelected )
                {
                    ControlListEventArgs lArgs = new ControlListEventArgs();
                    lArgs.Action = ControlListEventArgs.action.eCLICK;
                    // Nothing above a top-level list listens to its Notified, so it records itself
                    // directly, passing itself as both list and clicked entry.
                    if ( mIsTopLevel )
                    {
                        Module1.HandleChildSelected( this, this, lArgs );
                    }
                    else
                    {
                        OnNotify( this, lArgs );
                    }
                }
            }
        }

        public bool IsTopLevel
        {
            get { return mIsTopLevel; }
            set { mIsTopLevel = value; }
        }

        public ControlListIntf SelectedItem
        {
            get { return mSelectedItem; }
            set { mSelectedItem = value; }
        }

        public void AddListItem( ControlListIntf theItem )
        {
            Module1.AddChildList( this, this, theItem );
        }

        public void RemoveListItem( ControlListIntf theItem )
        {
            Module1.RemoveChildList( this, this, ref theItem );
        }

        public void ClearAllChildren()
        {
            SuspendLayout();
            // Iterates over a copy, so removals that change mChildren cannot break the loop.
            foreach ( ControlListIntf lChild in mChildren.ToArray() )
            {
                RemoveListItem( lChild );
            }
            // After everything is gone no entry can be recorded as selected.
            mSelectedItem = null;
            ResumeLayout();
        }

        public void ClearSelectableChildren()
        {
            // Non-selectable children such as headers stay; only selectable entries are removed.
            SuspendLayout();
            foreach ( ControlListIntf lChild in mChildren.ToArray() )
            {
                if ( lChild.IsSelectable )
                {
                    RemoveListItem( lChild );
                }
            }
            ResumeLayout();
        }

        /// <summary>
        /// Appends the selectable entries of the whole tree below this list, depth first.
        /// </summary>
        public void GetAllSelectable( List<ControlListIntf> aOutputList )
        {
            // The search also descends into children that are not selectable. Example: children A
            // (selectable, holding selectable B) and C (selectable) yield A, B, C.
            foreach ( ControlListIntf lChild in mChildren )
            {
                if ( lChild.IsSelectable )
                {
                    aOutputList.Add( lChild );
                }
                lChild.GetAllSelectable( aOutputList );
            }
        }

        public void InvalidateControl()
        {
            // Passing true repaints the children as well.
            Invalidate( true );
        }

        /// <summary>
        /// Passes a notice from this entry or one below it up to the lists above.
        /// </summary>
        public void OnNotify( object sender, ControlListEventArgs e )
        {
            NotifyHandler lHandler = Notified;
            if ( lHandler != null )
            {
                lHandler( sender, e );
            }
        }

        /// <summary>
        /// Passes a notice down to the entries below.
        /// </summary>
        public void OnBroadcast( object sender, ControlListEventArgs e )
        {
            BroadcastHandler lHandler = Broadcasted;
            if ( lHandler != null )
            {
                lHandler( sender, e );
            }
        }

        public void AddParent( ControlListIntf aParent )
        {
            // The guard keeps each parent subscribed once, so one broadcast runs
            // HandleParentBroadcast only once per parent.
            if ( !mParents.Contains( aParent ) )
            {
                mParents.Add( aParent );
                aParent.Broadcasted += HandleParentBroadcast;
            }
        }

        public void RemoveParent( ControlListIntf aParent )
        {
            // Remove returns false for a parent never added, and then nothing is unsubscribed.
            if ( mParents.Remove( aParent ) )
            {
                aParent.Broadcasted -= HandleParentBroadcast;
            }
        }

        public void AddChild( ControlListIntf aChild )
        {
            // The guard prevents double subscription, which would handle each child's click or
            // double click twice.
            if ( !mChildren.Contains( aChild ) )
            {
                mChildren.Add( aChild );
                aChild.Notified += HandleChildNotified;
                aChild.ChildItemDoubleClicked += HandleChildDoubleClicked;
            }
        }

        public void RemoveChild( ControlListIntf aChild )
        {
            if ( mChildren.Remove( aChild ) )
            {
                aChild.Notified -= HandleChildNotified;
                aChild.ChildItemDoubleClicked -= HandleChildDoubleClicked;
                // Keeps SelectedItem from pointing at an entry that is no longer a child.
                if ( mSelectedItem == aChild )
                {
                    mSelectedItem = null;
                }
            }
        }

        public void Select( ControlListIntf aItem )
        {
            // A null item is ignored; otherwise the IsSelected setter starts the whole selection
            // flow.
            if ( aItem != null )
            {
                aItem.IsSelected = true;
            }
        }

        public void SelectByTag( object aTag )
        {
            Module1.SelectByTag( this, aTag );
        }

        protected override void OnClick( EventArgs e )
        {
            base.OnClick( e );
            // Clicks on non-selectable lists, such as headers, change no selection.
            if ( mIsSelectable )
            {
                IsSelected = true;
            }
        }

        protected override void OnDoubleClick( EventArgs e )
        {
            base.OnDoubleClick( e );
            // The double-clicked entry names itself as sender; each list above relays it through
            // HandleChildDoubleClicked unchanged.
            EventHandler lHandler = ChildItemDoubleClicked;
            if ( lHandler != null )
            {
                lHandler( this, e );
            }
        }

        /// <summary>
        /// A click below makes this list record the clicked entry; the top-level list then tells
        /// the whole tree. Other notices travel on up.
        /// </summary>
        private void HandleChildNotified( object sender, ControlListEventArgs e )
        {
            // Only a click from a list entry is recorded here. Any other action, or a click whose
            // sender is not a ControlListIntf, is passed on up like any notice.
            if ( e.Action == ControlListEventArgs.action.eCLICK && sender is ControlListIntf )
            {
                Module1.HandleChildSelected( this, sender, e );
            }
            else
            {
                OnNotify( sender, e );
            }
        }

        private void HandleParentBroadcast( object sender, ControlListEventArgs e )
        {
            // The parent's broadcast decides here whether this entry keeps or drops its selection.
            Module1.HandleSelectionChanged( this, sender, e );
        }

        private void HandleChildDoubleClicked( object sender, EventArgs e )
        {
            // Keeps the original sender, so the top list learns which entry was double-clicked,
            // not which list relayed it.
            EventHandler lHandler = ChildItemDoubleClicked;
            if ( lHandler != null )
            {
                lHandler( sender, e );
            }
        }

        /// <summary>
        /// Holds the entries in insertion order, which is the order GetAllSelectable reports them
        /// in.
        /// </summary>
        private readonly List<ControlListIntf> mChildren;
        private readonly List<ControlListIntf> mParents;
        /// <summary>
        /// The entry this list last recorded as selected, cleared when that child is removed.
        /// </summary>
        private ControlListIntf mSelectedItem;
        private bool mIsSelectable;
        private bool mIsSelected;
        private bool mIsTopLevel;
    }
}
