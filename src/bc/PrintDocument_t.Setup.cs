using System.Drawing.Printing;

namespace bc {

/// <summary>
/// The document of a print job: the printer and page of the job's properties, the sections of
/// the paging manager.
/// </summary>
partial class PrintDocument_t
{
	public PrintDocument_t( PrintController_t aController, PrintPagingManager_t aPagingManager )
	{
		mController		= aController;
		mPagingManager	= new Native.PagingManager( aPagingManager );
		PrinterSettings	= aController.PrintProperties.PrinterSettings;
		DefaultPageSettings	= aController.PrintProperties.PageSettings;
	}

	/// <summary>
	/// The job's controller is let go; the paging manager is disposed after this.
	/// </summary>
	private void ReleaseResources()
	{
		mController	= null;
	}
}
}
