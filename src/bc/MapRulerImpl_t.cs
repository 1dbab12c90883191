using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Native;

namespace bc
{
    /// <summary>
    /// The ruler on a map view: a left click starts a measurement line at the clicked place,
    /// which follows the pointer and shows the measured distance (the annotated rubber band);
    /// further clicks add legs, a double click ends the line there, and Escape or deselecting
    /// the tool drops it. Clicks while the tool is not selected, or while the view pans, do
    /// nothing.
    /// </summary>
    internal unsafe class MapRulerImpl_t : RulerImplIntf_t, IDisposable
    {
        public MapRulerImpl_t( Ruler_t aTool )
        {
            mParentTool = aTool;
            mTargets = new Dictionary<Panel, Tool_t.ToolTarget_t>();
        }

        public void AddTarget( Tool_t.ToolTarget_t aTarget )
        {
            mTargets[ aTarget.Control ] = aTarget;
        }

        public bool HasTarget( Panel aTarget )
        {
            return mTargets.ContainsKey( aTarget );
        }

        public void Deselect()
        {
            CancelMeasurement();
        }

        public void StartRulerMeasurement( Panel aControl, MouseEventArgs aMouseEventArgs )
        {
            Tool_t.ToolTarget_t lTarget;
            if ( !mTargets.TryGetValue( aControl, out lTarget ) )
            {
                return;
            }
            int* lPosition = stackalloc int[ 2 ];
            if ( !lTarget.Controller.PositionAt( aMouseEventArgs.Location, (geo.Position_t*)lPosition ) )
            {
                return;
            }
            CancelMeasurement();
            mRubberBand = Module1.GetApplicationFeatures().DisplayAnnotatedRubberBandForRoutes()
                ? lTarget.Overlay.CreateAnnotatedRubberBand( (geo.Position_t*)lPosition, cLineWidth )
                : lTarget.Overlay.CreateRubberBand( (geo.Position_t*)lPosition, cLineWidth );
            mRubberBandControl = aControl;
            mRubberBand.TrackMouseMovement( true );
            mRubberBand.Active( true );
            mDrawing = true;
        }

        public void CancelMeasurement()
        {
            IDisposable lRubberBand = mRubberBand as IDisposable;
            if ( lRubberBand != null )
            {
                lRubberBand.Dispose();
            }
            mRubberBand = null;
            mRubberBandControl = null;
            mDrawing = false;
        }

        public void HandleKeyUp( object sender, KeyEventArgs e )
        {
            if ( mParentTool.IsSelected() && e.KeyCode == Keys.Escape )
            {
                CancelMeasurement();
            }
        }

        public void HandleMouseEnter( object sender, EventArgs e )
        {
            if ( mRubberBand != null && sender == mRubberBandControl )
            {
                mRubberBand.Active( true );
            }
        }

        public void HandleMouseLeave( object sender, EventArgs e )
        {
            if ( mRubberBand != null && sender == mRubberBandControl )
            {
                mRubberBand.Active( false );
            }
        }

        /// <summary>
        /// The first click starts the line; later clicks on the same view add a leg there.
        /// </summary>
        public void HandleMouseDown( object sender, MouseEventArgs e )
        {
            Panel lPanel = (Panel)sender;
            if ( !mParentTool.IsSelected() || mParentTool.IsInhibited( lPanel ) || e.Button != MouseButtons.Left )
            {
                return;
            }
            if ( !mDrawing || lPanel != mRubberBandControl )
            {
                StartRulerMeasurement( lPanel, e );
                return;
            }
            int* lPosition = stackalloc int[ 2 ];
            if ( mTargets[ lPanel ].Controller.PositionAt( e.Location, (geo.Position_t*)lPosition ) )
            {
                mRubberBand.AddVia( (geo.Position_t*)lPosition );
            }
        }

        /// <summary>
        /// Ends the line at the double-clicked place; the measured line stays shown until the
        /// next measurement starts.
        /// </summary>
        public void HandleMouseDoubleClick( object sender, MouseEventArgs e )
        {
            Panel lPanel = (Panel)sender;
            if ( !mDrawing || lPanel != mRubberBandControl || e.Button != MouseButtons.Left )
            {
                return;
            }
            int* lPosition = stackalloc int[ 2 ];
            if ( mTargets[ lPanel ].Controller.PositionAt( e.Location, (geo.Position_t*)lPosition ) )
            {
                mRubberBand.AnchorEnd( (geo.Position_t*)lPosition );
            }
            mRubberBand.TrackMouseMovement( false );
            mDrawing = false;
        }

        /// <summary>
        /// The rubber band follows the pointer by itself.
        /// </summary>
        public void HandleMouseMove( object sender, MouseEventArgs e )
        {
        }

        public void Dispose()
        {
            CancelMeasurement();
            GC.SuppressFinalize( this );
        }

        private const int cLineWidth = 2;

        private readonly Ruler_t mParentTool;
        private readonly Dictionary<Panel, Tool_t.ToolTarget_t> mTargets;
        private RubberBandIntf_t mRubberBand;
        private Panel mRubberBandControl;
        private bool mDrawing;
    }
}
