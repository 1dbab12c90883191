namespace bc {
	using System.Drawing;
	using System.Drawing.Printing;

	/// <summary>
	/// The map page of the preview document.
	/// </summary>
	internal partial class PrintPreviewDocument_t {
		/// <summary>
		/// Draws the map page (map, minimap and footer around the preview's map centre) into
		/// aBounds of the printed page.
		/// </summary>
		private unsafe void PrintMap(PrintPageEventArgs ev, Rectangle aBounds) {
			Module1.DrawPrintPreviewMapPage(ev.Graphics, aBounds, mPrintPreviewController.MapCenter);
		}
	}
}
