/*
 * Runs a print job for a PrintDocumentBase_t through the standard print dialog and routes failures
 * to Module1.ReportPrintingError; it also builds default page settings that Module1 fills in.
 */
namespace bc {
	using System;
	using System.Drawing.Printing;
	using System.ComponentModel;
	using System.Windows.Forms;

	internal class PrintingController_t {
		public PrintingController_t() {}
		
		public void Print(PrintDocumentBase_t aPrintDocument) {
			PrintDialog lPrintDialog = null;
			Win32Exception lException = null;

			if (aPrintDocument != null) {
				try {
					lPrintDialog = new PrintDialog();
					lPrintDialog.Document = aPrintDocument;
					
					if (lPrintDialog.ShowDialog() == DialogResult.OK) {
						try {
							aPrintDocument.Print();
							
							// The document swallows exceptions from page drawing, so they are
							// checked here after Print returns.
							if (aPrintDocument.PrintingException != null)
								Module1.ReportPrintingError(aPrintDocument.PrintingException, aPrintDocument);
						} catch (Win32Exception e) {
							lException = e;
							
							// A page exception recorded before the Win32 error takes precedence;
							// otherwise the two listed native codes are not reported.
							if (aPrintDocument.PrintingException != null) {
								Module1.ReportPrintingError(aPrintDocument.PrintingException, aPrintDocument);
							} else if (lException.NativeErrorCode != 122 &&
							           lException.NativeErrorCode != 3003) {
								Module1.ReportPrintingError(lException, aPrintDocument);
							}
						} catch (Exception e) {
							Module1.ReportPrintingError(e, aPrintDocument);
						}
					}
				}
				finally {
					lPrintDialog.Dispose();
				}
			}
		}

		public static  PageSettings GetDefaultPageSettings() {
			PageSettings lPageSettings = null;
		
			lPageSettings = new PageSettings();
			Module1.InitializeDefaultPageSettings(lPageSettings);
			
			return lPageSettings;
		}
	}
}
