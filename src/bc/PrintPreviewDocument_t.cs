/*
 * Prints an optional map page followed by turn-direction pages, taking page settings, the map
 * choice and the directions printer from a preview controller. OnBeginPrint resets both, so every
 * print or preview pass starts from the first page; PrintPage then emits the map once and
 * afterwards asks the directions printer for successive pages until it reports none left.
 */
namespace bc {
	using System;
	using System.Drawing;
	using System.Drawing.Printing;
	using clr;
	using bc;
	
	internal partial class PrintPreviewDocument_t: PrintDocumentBase_t {
		public PrintPreviewDocument_t(PrintPreviewController_t aPrintPreviewController) {
			mPrintPreviewController = aPrintPreviewController;
			
			bool lSuccess = false;
			try {
				DefaultPageSettings = mPrintPreviewController.PageSettings;
				mTurnDirectionsPrinter = mPrintPreviewController.GetTurnDirectionsPrinterForPrinting();
				lSuccess = true;
			}
			finally {
				if (!lSuccess) {
					// If reading the controller's settings throws, the half-built document
					// disposes itself before the exception propagates.
					Dispose(true);
				}
			}
		}
		
		protected override void OnBeginPrint(PrintEventArgs e) {
			mMapToBePrinted = mPrintPreviewController.PrintPreviewProperties.ShowMap;
			
			if (mTurnDirectionsPrinter != null)
				mTurnDirectionsPrinter.Restart();
			
			base.OnBeginPrint(e);
		}

		protected override void PrintPage(PrintPageEventArgs ev) {
			bool lMorePages;
			bool lTurnDirectionsToBePrinted;
			
			// Shifting left and top by the hard margins puts the rectangle in the printable-area
			// coordinates the Graphics uses; for example, a left margin of 100 with HardMarginX
			// 25.7 gives 75, since the cast truncates.
			Rectangle lMarginBounds = ev.MarginBounds;	// the margins stored in the PageSettings objects, minus the small margin that Windows
														// requires
														
			Rectangle lAdjustedMarginBounds = new Rectangle(lMarginBounds.Left - (Int32)((Double)PrinterSettings.DefaultPageSettings.HardMarginX),
															lMarginBounds.Top - (Int32)((Double)PrinterSettings.DefaultPageSettings.HardMarginY),
														    lMarginBounds.Width,
														    lMarginBounds.Height);


			if (mTurnDirectionsPrinter != null && mTurnDirectionsPrinter.AreThereDetailsToShow)
				lTurnDirectionsToBePrinted = true;
			else
				lTurnDirectionsToBePrinted = false;
			
			if (mMapToBePrinted) {			
				PrintMap(ev, lAdjustedMarginBounds);
				mMapToBePrinted = false;
				// After the map, another page follows only if there are turn directions to print.
				lMorePages = lTurnDirectionsToBePrinted;
			}
			else if (lTurnDirectionsToBePrinted) {
				mTurnDirectionsPrinter.MoveToPage(TurnDirectionsPrinter_t.PageSelector_t.eNextPage);
				lMorePages = mTurnDirectionsPrinter.PrintPage(ev.Graphics, lAdjustedMarginBounds);
			}
			else {	// shouldn't get here
				lMorePages = false;
			}

			ev.HasMorePages = lMorePages;
		}
		
		private PrintPreviewController_t mPrintPreviewController;
		private Boolean mMapToBePrinted;
		private TurnDirectionsPrinter_t mTurnDirectionsPrinter;
	}
}
