/*
 * Base for printable documents: subclasses draw in PrintPage, and any exception it throws is kept
 * in PrintingException and cancels the job instead of escaping the print loop.
 */
namespace bc {
	using System;
	using System.Drawing.Printing;
	using System.Windows.Forms;
		
	internal abstract class PrintDocumentBase_t: PrintDocument {
		public PrintDocumentBase_t() {
			mPrintingException = null;
		}

		public Exception PrintingException {
			get {
				return mPrintingException;
			}
		}

		protected override void OnPrintPage(PrintPageEventArgs aArgs) {
			Exception lException = null;
		
			try {
				PrintPage(aArgs);
				// Runs only when PrintPage succeeded, so PrintPage event handlers are skipped on a
				// failed page.
				base.OnPrintPage(aArgs);
			}
			catch (Exception e) {
				lException = e;
			}
			
			if (lException != null) {
				mPrintingException = lException;
				aArgs.Cancel       = true;
			}
		}
		
		protected abstract void PrintPage(PrintPageEventArgs aArgs);
		
		private Exception mPrintingException;
	}
}
