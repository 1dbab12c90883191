using System.Windows.Forms;

namespace bc
{
	unsafe internal partial class PersistentMarquee_t
	{
		/// <summary>
		/// A marquee on aControl over a new native marquee that keeps its start and end points.
		/// </summary>
		public PersistentMarquee_t(Control aControl, geo.Position_t* aStartPos, geo.Position_t* aEndPos)
		{
			mControl = aControl;
			mImpl = new Native.PersistentMarqueeHandle();
			mImpl.Reset((PersistentMarqueeImpl_t*)Module1.NewZeroedBlock((uint)sizeof(PersistentMarqueeImpl_t)));
			Module1.SetMarqueePoints(mImpl.Get(), aStartPos, aEndPos);
		}
	}
}
