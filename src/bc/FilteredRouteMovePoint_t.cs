namespace bc
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// C++/CLI interface class.
    /// </summary>
    internal class FilteredRouteMovePoint_t : RouteEditor_t, FeatureMovePointIntf_t
    {
        /// <summary>
        /// Native C++ implementation behind the following method(s):
        /// 'FilteredRouteMovePoint_t::FilteredRouteMovePoint_t'.
        /// (Compiler-generated method)
        /// </summary>
        public FilteredRouteMovePoint_t()
        {
        }

        /// <summary>
        /// Native C++ code.
        /// </summary>
        private void Destroy()
        {
        }

        /// <summary>
        /// Native C++ implementation behind the following method(s):
        /// 'FilteredRouteMovePoint_t::Select'.
        /// </summary>
        public virtual void Select()
        {
        }

        /// <summary>
        /// Native C++ implementation behind the following method(s):
        /// 'FilteredRouteMovePoint_t::Deselect'.
        /// </summary>
        public virtual void Deselect()
        {
        }

        /// <summary>
        /// Native C++ implementation behind the following method(s):
        /// 'FilteredRouteMovePoint_t::DragImage'.
        /// </summary>
        public virtual unsafe gdi.DibSection_t* DragImage(geo.Position_t* a, Tool_t.ToolTarget_t b)
        {
            // Always null, so callers must cope with having no drag image from this editor.
            gdi.DibSection_t* result = null;
            return result;
        }

        public virtual unsafe Globals.MoveLineResult* MoveLine(Globals.MoveLineResult* aResult, geo.Position_t* aPosition, Tool_t.ToolTarget_t aTarget)
        {
            return Module1.FindActiveRouteMoveLine(aResult, aPosition);
        }

        public virtual unsafe void MovePoint(geo.Position_t* aOldPosition, geo.Position_t* aNewPosition, Tool_t.ToolTarget_t aTarget)
        {
            Module1.MoveActiveRoutePoint(aOldPosition, aNewPosition);
        }

        /// <summary>
        /// Native C++ implementation behind the following method(s):
        /// '`FilteredRouteMovePoint_t::Dispose'.
        /// </summary>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool a)
        {
            // Own cleanup runs first, then the base class. The finalizer path touches nothing of
            // this class.
            if (a)
            {
                try
                {
                    this.Destroy();
                }
                finally
                {
                    // In a finally so the base class is disposed even if Destroy throws.
                    base.Dispose(true);
                }
            }
            else
            {
                // Finalization: only the base class is asked to clean up.
                base.Dispose(false);
            }
        }
    }
}
