namespace bc
{
    /// <summary>
    /// The area drawn with the BirdsEye imagery draw tool: Start makes a region from the first
    /// drawn points, AddPoints grows it, Finish hands it over as the finished selection area. The
    /// tool raises its SelectionArea events with the region at each step.
    /// </summary>
    partial class BirdsEyeImageryDraw_t
    {
        private unsafe geo.Region_t* mRegion;

        public virtual void Initialize(FeatureInsertTool_t aTool)
        {
            mTool = aTool as BirdsEyeImageryDrawTool_t;
        }

        public virtual unsafe bool Start(geo.Polyline_t* aPolyline, Tool_t.ToolTarget_t aTarget)
        {
            DeleteRegion();
            mRegion = Module1.CreateRegionFromPolyline(aPolyline);
            if (mRegion == null)
            {
                return false;
            }
            if (mTool != null)
            {
                mTool.Start(mRegion);
            }
            return true;
        }

        public virtual unsafe bool AddPoints(geo.Polyline_t* aPolyline, Tool_t.ToolTarget_t aTarget)
        {
            if (mRegion == null || !Module1.AppendPolylineToRegion(mRegion, aPolyline))
            {
                return false;
            }
            if (mTool != null)
            {
                mTool.Updated(mRegion);
            }
            return true;
        }

        public virtual unsafe void Finish()
        {
            if (mRegion != null && mTool != null)
            {
                mTool.Finish(mRegion);
            }
            DeleteRegion();
        }

        private unsafe void DeleteRegion()
        {
            if (mRegion != null)
            {
                Module1.@delete(mRegion);
                mRegion = null;
            }
        }
    }
}
