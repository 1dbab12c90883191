using System;

namespace bc
{
    /// <summary>
    /// The route part of the draw tool: the first click starts a new route, which becomes the
    /// active route, and every later click adds its points to the end of that route. Like the
    /// track draw, any place may be drawn at.
    /// </summary>
    internal class RouteDraw_t : FeatureDrawIntf_t, IDisposable
    {
        public RouteDraw_t()
        {
        }

        public virtual void Initialize( FeatureInsertTool_t aTool )
        {
            mTool = aTool;
        }

        /// <summary>
        /// The Empty Route dialog opens beside the tool, to take the start and the destination of
        /// a route between waypoints, unless the user asked not to see it again.
        /// </summary>
        public virtual void Select()
        {
            if ( Module1.GetUserSettings().ApplicationOptions.ShowRouteCreationDialog && ( mRouteDialog == null || mRouteDialog.IsDisposed ) )
            {
                mRouteDialog = new RouteDialog_t( Module1.GetMainForm() );
                mRouteDialog.Show( Module1.GetMainForm() );
            }
        }

        private RouteDialog_t mRouteDialog;

        public virtual void Deselect()
        {
        }

        /// <summary>
        /// Routes are drawn point by point, not by dragging.
        /// </summary>
        public virtual bool SupportsDragging()
        {
            return false;
        }

        /// <summary>
        /// Drawing is allowed anywhere. The insert line is destroyed here, so the caller must not
        /// use it after this call.
        /// </summary>
        public virtual unsafe bool CanInsert( geo.Position_t* aSearchPosition, geo.Polyline_t* aInsertLine, Tool_t.ToolTarget_t aTarget )
        {
            Module1.DestroyPolyline( aInsertLine );
            return true;
        }

        /// <summary>
        /// Starts a new route through the points of aPolyline.
        /// </summary>
        public virtual unsafe bool Start( geo.Polyline_t* aPolyline, Tool_t.ToolTarget_t aTarget )
        {
            return Module1.CreateRouteFromPolyline( aPolyline );
        }

        /// <summary>
        /// Adds the points of aPolyline to the end of the route being drawn.
        /// </summary>
        public virtual unsafe bool AddPoints( geo.Polyline_t* aPolyline, Tool_t.ToolTarget_t aTarget )
        {
            return Module1.AppendPolylineToActiveRoute( aPolyline );
        }

        public virtual void Finish()
        {
        }

        /// <summary>
        /// Whether the annotated rubber band is shown follows the route setting of the
        /// application features.
        /// </summary>
        public virtual bool DisplayAnnotatedRubberBand()
        {
            return Module1.GetApplicationFeatures().DisplayAnnotatedRubberBandForRoutes();
        }

        public virtual bool DisplayPopupList()
        {
            return false;
        }

        protected virtual void Dispose( bool aDisposing )
        {
            mTool = null;
        }

        public void Dispose()
        {
            Dispose( true );
            GC.SuppressFinalize( this );
        }

        private FeatureInsertTool_t mTool;
    }
}
