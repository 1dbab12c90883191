using System;
using geo;
using Native;

namespace bc
{
    /// <summary>
    /// Drawing behaviour for aerial imagery. Select and Deselect do nothing, dragging is always
    /// supported, and the popup list is never shown.
    /// </summary>
    partial class BirdsEyeImageryDraw_t : FeatureDrawIntf_t, IDisposable
    {
        private BirdsEyeImageryDrawTool_t mTool = null;
        private RubberBandIntf_t mRubberBand = null;

        public BirdsEyeImageryDraw_t()
        {
            mRubberBand = null;
        }
        
        /// <summary>
        /// The tool reference is only dropped, not disposed. The rubber band is disposed.
        /// </summary>
        private void ReleaseResources()
        {
            mTool = null;
            DeleteRubberband();
        }

        public virtual void Select()
        {
        }

        public virtual void Deselect()
        {
        }

        public virtual bool SupportsDragging()
        {
            return true;
        }

        /// <summary>
        /// Determines if the current insert rubber band is able to be added to this feature.
        /// </summary>
        /// <returns> true when it can be added, false if it can not.</returns>
        public virtual unsafe bool CanInsert(Position_t* pos, Polyline_t* aInsertLine, Tool_t.ToolTarget_t aInsertTarget)
        {
            Module1.IgnoreUnused(aInsertLine);
            return true;
        }

        public virtual bool DisplayAnnotatedRubberBand()
        {
            return Module1.GetApplicationFeatures().DisplayAnnotatedRubberBandForBirdsEye();
        }

        public virtual bool DisplayPopupList()
        {
            return false;
        }

        /// <summary>
        /// Disposes the rubber band only if it implements IDisposable. The field is cleared either
        /// way, so a second call does nothing.
        /// </summary>
        private void DeleteRubberband()
        {
            if (mRubberBand != null)
            {
                IDisposable lDisposable = (mRubberBand as IDisposable);

                if (lDisposable != null)
                {
                    lDisposable.Dispose();
                }

                mRubberBand = null;
            }
        }

        #region IDisposable Members

        /// <summary>
        /// When disposing is false, nothing is released.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // get rid of managed resources
                ReleaseResources();
            }
        }

        public void Dispose()
        {
            // dispose unmanaged and managed resources                      
            Dispose(true);

            // tell the GC that the Finalize process no longer needs to be run for this object.
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
