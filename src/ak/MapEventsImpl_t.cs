namespace ak
{
	using bc;
	using System.Windows.Forms;
	using gdb;
	using geo;
	using map;
	using System.Drawing.Drawing2D;

	// Based on bc.MapEvents_t
	internal class MapEventsImpl_t : MapEvents_t
	{
		/// <summary>
		/// Adds nothing of its own; all event handling comes from MapEvents_t, built on the given
		/// display.
		/// </summary>
		public unsafe MapEventsImpl_t(DisplayIntf_t* aDisplay) : base(aDisplay)
		{
			// intentionally left empty
		}
	}
}
