/*
 * A panning tool that marks an area on its panels with marquees and reports selection regions
 * through three events. SetBoundingBox takes a box, ignores it when empty, and asks for a marquee
 * between the box's two corners on every panel key of mTargets. RegisterHandlers and
 * UnregisterHandlers form a pair: for one panel they attach or detach the same four mouse handlers
 * and create or dispose that panel's popup list in mPopupLists. Enable and Disable switch the
 * enabled flag and both dragging flags together, and IsInhibited reports the tool inhibited while
 * it is disabled. AbortDrawing puts the tool cursor back on every panel and hands all marquees to
 * DeleteIntrinsicList.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Diagnostics; // for debugging

using geo;
using Native;

namespace bc
{
    partial class BirdsEyeImageryCreateTool_t : PanningTool_t, BirdsEyeImageryToolIntf_t
    {
        /// <summary>
        /// Sends the same corner pair to every panel in mTargets, so each panel gets its own
        /// marquee over the same area.
        /// </summary>
        private unsafe void SetBoundingBox( geo.Position_t* aStartPoint, geo.Position_t* aEndPoint )
        {
            Panel control = null;

            // convert mTargets.Keys to a managed collection and enumerate
            Dictionary<Panel, Tool_t.ToolTarget_t>.KeyCollection collection = this.mTargets.Keys;
            // mTargets must not gain or lose keys while this loop runs, or the next MoveNext
            // throws InvalidOperationException.
            Dictionary<Panel, ToolTarget_t>.KeyCollection.Enumerator enumerator = collection.GetEnumerator();
            while ( enumerator.MoveNext() ) {
                control = enumerator.Current;
                this.SetBoundingBox( aStartPoint, aEndPoint, control );
            }
        }

        private unsafe void SetBoundingBox( geo.Position_t* aStartPoint, geo.Position_t* aEndPoint, Panel aControl )
        {
            // A null panel is skipped without error, so no marquee is created for it.
            if ( aControl != null ) {
                this.CreateNewMarquee( aStartPoint, aEndPoint, aControl );
            }
        }

        public unsafe void SetBoundingBox( Box_t* aBoundingBox )
        {
            // An empty box returns at once and leaves any existing marquees unchanged; otherwise
            // the box's begin and end become the marquee corners.
            if ( !Module1.IsBoxEmpty( aBoundingBox ) ) {
                this.SetBoundingBox( Module1.BoxBegin( aBoundingBox ), Module1.BoxEnd( aBoundingBox ) );
            }
        }

        /// <summary>
        /// All three flags are cleared together, so IsInhibited turns true and dragging is blocked
        /// in both directions; Enable sets all three back.
        /// </summary>
        public void Disable()
        {
            this.mEnabled = false;
            this.mAllowDraggingHorizontal = false;
            this.mAllowDraggingVertical = false;
        }

        public void Enable()
        {
            this.mEnabled = true;
            this.mAllowDraggingHorizontal = true;
            this.mAllowDraggingVertical = true;
        }

        /// <summary>
        /// Cursors are reset first, then every marquee in mMarquees goes to DeleteIntrinsicList,
        /// whatever panel it belongs to.
        /// </summary>
        public void AbortDrawing()
        {
            Panel control = null;

            // convert mTargets.Keys to a managed collection and enumerate
            Dictionary<Panel, ToolTarget_t>.KeyCollection collection = this.mTargets.Keys;
            Dictionary<Panel, ToolTarget_t>.KeyCollection.Enumerator enumerator = collection.GetEnumerator();
            while ( enumerator.MoveNext() ) {
                control = enumerator.Current;
                this.SetCursor( control );
            }

            Module1.DeleteIntrinsicList<Panel, PersistentMarqueeIntf_t>( this.mMarquees );
        }

        [return: MarshalAs( UnmanagedType.U1 )]
        public override bool IsInhibited( Control aControl )
        {
            // Either condition is enough: a disabled tool is inhibited on every control, even when
            // the base class would allow it.
            return base.IsInhibited( aControl ) || !this.mEnabled;
        }

        protected override void RegisterHandlers( Panel aControl )
        {
            PopupList_t viewPopupList = null;

            // aControl must already be a key of mTargets, because the popup list below is built
            // from mTargets[aControl], and the indexer throws KeyNotFoundException for a missing
            // key.
            base.RegisterHandlers(aControl);

            // wire up mouse handlers
            aControl.MouseDown += new System.Windows.Forms.MouseEventHandler( this.HandleMouseDown );
            aControl.MouseUp += new System.Windows.Forms.MouseEventHandler( this.HandleMouseUp );
            aControl.MouseMove += new System.Windows.Forms.MouseEventHandler( this.HandleMouseMove );
            aControl.MouseLeave += new System.EventHandler( this.HandleMouseLeave );

            // add view popup list
            viewPopupList = new PopupList_t( this.mTargets[ aControl ] );
            viewPopupList.Initialize();

            // When a panel is registered a second time, its old popup list is disposed before the
            // new one replaces it in the map.
            if ( this.mPopupLists.ContainsKey( aControl ) ) {
                IDisposable disposable = this.mPopupLists[aControl];
                if ( disposable != null ) {
                    disposable.Dispose();
                }
            }
            this.mPopupLists[ aControl ] = viewPopupList;
        }

        protected override void UnregisterHandlers( Panel aControl )
        {
            // The -= lines work with new delegate objects because delegates compare equal by
            // target and method, so each removes the handler that RegisterHandlers added.
            base.UnregisterHandlers(aControl);

            // remove mouse handlers
            aControl.MouseDown -= new System.Windows.Forms.MouseEventHandler( this.HandleMouseDown );
            aControl.MouseUp -= new System.Windows.Forms.MouseEventHandler( this.HandleMouseUp );
            aControl.MouseMove -= new System.Windows.Forms.MouseEventHandler( this.HandleMouseMove );
            aControl.MouseLeave -= new System.EventHandler( this.HandleMouseLeave );

            // remove view popup list
            if ( this.mPopupLists.ContainsKey( aControl ) ) {
                // A panel that has no popup list entry is left alone; otherwise its list is
                // disposed and then its entry is removed.
                IDisposable disposable = this.mPopupLists[aControl];
                if ( disposable != null ) {
                    disposable.Dispose();
                }
                this.mPopupLists.Remove( aControl );
            }
        }

        protected override void SetCursor( Panel aControl )
        {
            aControl.Cursor = this.mToolCursor;
        }

        /// <summary>
        /// Leaving a panel turns off the highlight on all four legs of that panel's marquee, if it
        /// has one.
        /// </summary>
        private void HandleMouseLeave( object aSender, EventArgs aArgs )
        {
            Panel control = null;

            control = (Panel) aSender;

            if ( this.mMarquees.ContainsKey( control ) ) {
                this.mMarquees[ control ].HighLightLegs( false, false, false, false );
            }
        }

        private void DestroyMarquee( Panel aControl )
        {
            IDisposable disposable;
            PersistentMarqueeIntf_t marquee = null;

            // The entry is removed from mMarquees before disposal, so the map never holds a
            // disposed marquee; a marquee that does not implement IDisposable is only removed.
            if ( this.mMarquees.ContainsKey( aControl ) ) {

                marquee = this.mMarquees[ aControl ];
                this.mMarquees.Remove( aControl );

                disposable = marquee as IDisposable;
                if ( disposable != null ) {
                    disposable.Dispose();
                }
            }
        }

        private void UpdateCursor( Control aControl, Cursor aCursor )
        {
            aControl.Cursor = aCursor;
        }

        // private variables
        private bool mLButtonDown = false;
        /// <summary>
        /// Starts false, so the tool stays inhibited until Enable is called.
        /// </summary>
        private bool mEnabled = false;
        private bool mAllowDraggingHorizontal = false;
        private bool mAllowDraggingVertical = false;
        private bool mMoving = false;
        /// <summary>
        /// The 4 is only an initial capacity; the map grows for more panels.
        /// </summary>
        private Dictionary<Panel, PersistentMarqueeIntf_t> mMarquees = new Dictionary<Panel, PersistentMarqueeIntf_t>( 4 );
        private Cursor mToolCursor = null;
        private Cursor mDownLeftUpRightCursor = null;
        private Cursor mDownRightUpLeftCursor = null;
        private Cursor mUpDownCursor = null;
        private Cursor mLeftRightCursor = null;
        private Cursor mClosedHandCursor = null;
        private Cursor mOpenHandCursor = null;
        private Dictionary<Panel, PopupList_t> mPopupLists = new Dictionary<Panel, PopupList_t>( 4 );

        // private data
        private readonly NativePositionHolder mPreviousPoint;

        public virtual event AreaChangedHandler_t SelectionAreaChanged;
        /// <summary>
        /// The event is copied to a local before the null check, so a handler that unsubscribes
        /// between the check and the call cannot cause a null dereference; with no subscribers
        /// nothing happens.
        /// </summary>
        protected virtual unsafe void raise_SelectionAreaChanged( geo.Region_t* value0 )
        {
            AreaChangedHandler_t handler = null;

            handler = this.SelectionAreaChanged;
            if ( handler != null ) {
                handler( value0 );
            }
        }

        public virtual event AreaChangedHandler_t SelectionAreaFinished;
        protected virtual unsafe void raise_SelectionAreaFinished( geo.Region_t* value0 )
        {
            AreaChangedHandler_t handler = null;

            handler = this.SelectionAreaFinished;
            if ( handler != null ) {
                handler( value0 );
            }
        }

        public virtual event AreaChangedHandler_t SelectionAreaStarted;
        protected virtual unsafe void raise_SelectionAreaStarted( geo.Region_t* value0 )
        {
            AreaChangedHandler_t handler = null;

            handler = this.SelectionAreaStarted;
            if ( handler != null ) {
                handler( value0 );
            }
        }

        /// <summary>
        /// On explicit disposal the steps run in order: DisposeUnusedSymbols, then the base class,
        /// then mPreviousPoint. The nested finally blocks make each later step run even if an
        /// earlier one throws. The finalizer path only calls base.Dispose(false) and leaves
        /// mPreviousPoint alone, because it is another managed object.
        /// </summary>
        protected override void Dispose( [MarshalAs( UnmanagedType.U1 )] bool disposing )
        {
            if ( disposing )
            {
                try
                {
                    this.DisposeUnusedSymbols();
                }
                finally
                {
                    try
                    {
                        base.Dispose( true );
                    }
                    finally
                    {
                        this.mPreviousPoint.Dispose();
                    }
                }
            }
            else
            {
                base.Dispose( false );
            }
        }
    }
}
