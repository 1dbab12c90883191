/*
 * Wraps the native persistent marquee held by mImpl: every member passes mImpl.Get() to a Module1
 * call, and Dispose frees it.
 */
using System;
using System.Windows.Forms;
using Global = global::Module1;

namespace bc
{
	unsafe internal partial class PersistentMarquee_t : Native.PersistentMarqueeIntf_t, IDisposable
	{
		/// <summary>
		/// The box is written into the caller's buffer, and that same pointer is returned.
		/// </summary>
		public virtual geo.Box_t* Box(geo.Box_t* aBoxOut)
		{
			Global.GetMarqueeBox(mImpl.Get(), aBoxOut);
			return (aBoxOut);
		}
		
		public virtual void HighLightLegs(bool aHighlightWestLeg, bool aHighlightNorthLeg, bool aHighlightEastLeg, bool aHighlightSouthLeg)
		{
			Global.SetHighlightLegs(mImpl.Get(), aHighlightWestLeg, aHighlightNorthLeg, aHighlightEastLeg, aHighlightSouthLeg);
		}
		
		public virtual geo.Position_t* StartPoint
		{
			get
			{
				return (Global.GetMarqueeAnchor(mImpl.Get()));
			}
			set
			{
				// Both points are set together, and the current EndPoint is passed along so that
				// the end stays where it was.
				Global.SetMarqueePoints(mImpl.Get(), value, EndPoint);
			}
		}
		
		public virtual geo.Position_t* EndPoint
		{
			get
			{
				return (Global.GetMarqueeCursor(mImpl.Get()));
			}
			set
			{
				Global.SetMarqueeEndPoint(mImpl.Get(), value);
			}
		}
		
		protected virtual void Dispose(bool disposing)
		{
			if	(disposing)
			{
				// The try block is empty, so disposing only frees the native marquee.
				try
				{
				}
				finally
				{
					mImpl.Dispose();
				}
			}
		}
		
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
				
		private Control mControl;
		private readonly Native.PersistentMarqueeHandle mImpl;
	}
}
