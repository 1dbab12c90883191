using System;
using System.Drawing;
using System.Windows.Forms;

namespace bc
{
	unsafe internal partial class Marquee_t : Native.MarqueeIntf_t, IDisposable
	{
		public virtual Rectangle Box()
		{
			return (Global.ToDrawingRectangle(Global.GetMarqueeRect(mImpl.Get())));
		}
		
		public virtual event EventHandler MarqueeChanged;
		
		/// <summary>
		/// The handler is copied to a local first, so a subscriber removed on another thread cannot
		/// null it between the check and the call.
		/// </summary>
		protected void OnMarqueeChanged(EventArgs e)
		{
			EventHandler handler = null;
			
			handler = MarqueeChanged;
			if	(handler != null)
			{
				handler(this, e);
			}
		}
	
		/// <summary>
		/// Capture keeps move events arriving after the pointer leaves the control, until
		/// DisableMouseMove releases it.
		/// </summary>
		private void EnableMouseMove()
		{
			mControl.MouseMove += new MouseEventHandler(HandleMouseMove);
			mControl.Capture = true;
		}
		
		private void DisableMouseMove()
		{
			mControl.Capture = false;
			mControl.MouseMove -= new MouseEventHandler(HandleMouseMove);
		}

		/// <summary>
		/// mImpl is disposed in finally, so the native marquee is released even if OnDispose
		/// throws.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if	(disposing)
			{
				try
				{
					OnDispose();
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
		private readonly Native.MarqueeHandle mImpl;
	}
}
