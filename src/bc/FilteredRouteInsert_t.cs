/*
 * Route insertion tool that keeps no geometry of its own and forwards each insert query and step
 * to the active-route functions in Module1. CanInsert receives a search position and a polyline.
 * Start receives the first polyline and AddPoints receives later ones. None of these three calls
 * passes aTarget on. Dragging is reported as supported and the popup list as not shown, and Finish
 * does nothing in its body.
 */
namespace bc
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// C++/CLI interface class.
    /// </summary>
    internal class FilteredRouteInsert_t : RouteInsert_t
    {
        private readonly clr.RouteWaypointSmartPtr mInsertPoint;

        /// <summary>
        /// Native C++ code.
        /// </summary>
        private void Destroy()
        {
        }

        /// <summary>
        /// Native C++ implementation behind the following method(s):
        /// 'FilteredRouteInsert_t::SupportsDragging'.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool SupportsDragging()
        {
            // Returns true on every call, whatever the route state, so dragging is offered for
            // this insert.
            bool result = true;
            return result;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override unsafe bool CanInsert(geo.Position_t* aSearchPosition, geo.Polyline_t* aInsertLine, Tool_t.ToolTarget_t aTarget)
        {
            // The answer comes entirely from Module1 and depends on the position and polyline
            // only, not on aTarget.
            return Module1.CanInsertIntoActiveRoute(aSearchPosition, aInsertLine);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override unsafe bool Start(geo.Polyline_t* aPolyline, Tool_t.ToolTarget_t aTarget)
        {
            // Begins the insert on the active route with the given polyline and passes Module1's
            // bool straight back.
            return Module1.StartActiveRouteInsert(aPolyline);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override unsafe bool AddPoints(geo.Polyline_t* aPolyline, Tool_t.ToolTarget_t aTarget)
        {
            return Module1.AddActiveRouteInsertPoints(aPolyline);
        }

        /// <summary>
        /// Native C++ implementation behind the following method(s):
        /// 'FilteredRouteInsert_t::Finish'.
        /// </summary>
        public override void Finish()
        {
        }

        /// <summary>
        /// Native C++ implementation behind the following method(s):
        /// 'FilteredRouteInsert_t::DisplayPopupList'.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool DisplayPopupList()
        {
            // Returns false on every call, so this insert never asks for its popup list.
            bool result = false;
            return result;
        }

        /// <summary>
        /// Native C++ implementation behind the following method(s):
        /// '`FilteredRouteInsert_t::Dispose'.
        /// </summary>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool a)
        {
            // On an explicit dispose, three cleanup steps run in a fixed order, each nested in a
            // finally. A throw from Destroy or from the base class therefore still leaves
            // mInsertPoint disposed.
            if (a)
            {
                try
                {
                    this.Destroy();
                }
                finally
                {
                    try
                    {
                        base.Dispose(true);
                    }
                    finally
                    {
                        ((IDisposable)this.mInsertPoint).Dispose();
                    }
                }
            }
            else
            {
                // On the finalizer path only the base class runs, and the managed smart pointer is
                // not touched.
                base.Dispose(false);
            }
        }
    }
}
