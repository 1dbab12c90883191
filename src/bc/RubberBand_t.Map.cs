using System.Windows.Forms;

namespace bc
{
	unsafe internal partial class RubberBand_t
	{
		/// <summary>
		/// A band over aControl on its native object aImpl (RubberBandImpl_t, or the annotated one
		/// that begins with it), holding the control it is drawn over.
		/// </summary>
		protected RubberBand_t(Control aControl, RubberBandImpl_t* aImpl)
		{
			mControl = aControl;
			mImpl = new Native.RubberBandHandle();
			mImpl.Reset(aImpl);
			mLastMousePosition = aControl.PointToClient(Control.MousePosition);
		}
	}
}
