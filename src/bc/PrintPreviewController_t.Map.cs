using System.Drawing;

namespace bc
{
    /// <summary>
    /// The drag of the previewed map and the finalizer path of the controller.
    /// </summary>
    partial class PrintPreviewController_t
    {
        /// <summary>
        /// The hand tool dragged the map by aVector pixels of the whole map (aMapSize): the centre
        /// moves by that much. Listeners hear of it at the end of the drag (aIsFinal), when the
        /// map is drawn anew.
        /// </summary>
        public unsafe void MapCenterChanged(Size aMapSize, Size aVector, bool aIsFinal)
        {
            Module1.PanPrintMap(MapCenter, Module1.PrintMapZoomLevel(mMapCanvas.op_MemberSelection()), aVector.Width, aVector.Height);
            if (aIsFinal)
            {
                Module1.ResetPrintCanvasImage((PrintCanvasImageBase_t*)mMapCanvas.op_MemberSelection());
                raise_OnMapChanged();
            }
        }

        /// <summary>
        /// The finalizer path: the canvas and centre holders release their native objects by
        /// their own finalizers; the directions printer is only let go.
        /// </summary>
        private void ClassFinalizer()
        {
            mTurnDirectionsPrinter = null;
        }
    }
}
