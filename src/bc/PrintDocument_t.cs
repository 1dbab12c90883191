using System;
using System.Drawing;
using System.Security.Permissions;
using System.Drawing.Printing;
using bc;
using Native;

namespace bc {

partial class PrintDocument_t
	: PrintDocument
{
	private PrintController_t	mController;
	private readonly PagingManager	mPagingManager;	// Manages the document	paging calculations.
	
	private	Exception			mPrintingException;

	public	Exception			PrintingException
	{
		get
		{
			return	mPrintingException;
		}
	}

	protected override void OnBeginPrint(
		PrintEventArgs	e
		)
	{
		// Move the page layout paging manager to the first page.
		mPagingManager.MoveToPage( PrintPagingSectionIntf_t.Selector_t.eFirst );
	}


	protected override void OnPrintPage(
		PrintPageEventArgs	e
		)
	{	
		Exception	printException	= null;
		try
		{						
			// Here we call our printing mechanism
			PrintPage( e );

			base.OnPrintPage( e );
		}
		
		// If there is a printing error (such as invalid printer selection),
		// abort the whole document printing process.
		catch( Exception exc )
		{
			printException				= exc;

			// Storing the exception lets the caller read PrintingException once printing returns;
			// the catch swallows it, so otherwise the failure would be lost.
			mPrintingException			= printException;
			
			// Cancelling stops the whole job, not just this page, so no further pages are
			// requested after an error.
			e.Cancel					= true;
		}
	}
	
	protected override void OnQueryPageSettings( 
		QueryPageSettingsEventArgs	e
		)
	{	
		// Refresh the page print properties each time we start printing a new
		// page.
		e.PageSettings						= this.DefaultPageSettings.Clone()	as PageSettings;
		// The clone keeps per-page adjustments out of DefaultPageSettings, so each page starts
		// from the same defaults.
		this.mPagingManager.AdjustPageSettingsForPage(e.PageSettings);
	}

	private void PrintPage(
		PrintPageEventArgs 	aArgs
		)
	{
		Graphics	graphics	= null;
		graphics	= aArgs.Graphics;

		// Set GDI+ page unit to display. (We'll feed the renderers
		// units in screen pixels to make screen and printer representations
		// as close as possible.
		graphics.PageUnit	= GraphicsUnit.Display;
		// Each page starts from the page corner: Mono hands every page of a job the same
		// graphics, with the moves the last page made still on it.
		graphics.ResetTransform();

		// We must stagger the  start of the	page by the offset
		// specified by the printer.
		float	pageMarginOffsetX	= 0;
		float	pageMarginOffsetY	= 0;

		// Not a preview than add offset first
		if( PrintController.IsPreview == false )
		{			
			// Obtain  the hard margins reported  for the page to offset our
			// layout location by.
			pageMarginOffsetX							= this.DefaultPageSettings.HardMarginX;
			// In preview the graphics origin is already the page corner, so the hard margins are
			// subtracted only for a real printer.
			pageMarginOffsetY							= this.DefaultPageSettings.HardMarginY;
		}
		
		// Create the cumulative layout rectangle.
		// 0.01 converts hundredths of an inch to inches.
		RectangleF			layoutRectangle		= new RectangleF
													(
													(float)(aArgs.MarginBounds.X		-	pageMarginOffsetX)		*	0.01F	,
													(float)(aArgs.MarginBounds.Y		-	pageMarginOffsetY)		*	0.01F	,
													(float)(aArgs.MarginBounds.Width)	* 	0.01F	,
													(float)(aArgs.MarginBounds.Height)	* 	0.01F
													);

		mPagingManager.PrintPage( graphics, layoutRectangle);

		// Determine if we're at the last page
		aArgs.HasMorePages								= mPagingManager.IsLastPage == false;

		// Moving past the last page is skipped, so after the final page the manager stays on it
		// and HasMorePages is false.
		if( mPagingManager.IsLastPage == false )
		{
			// Move to the next page
			mPagingManager.MoveToPage( PrintPagingSectionIntf_t.Selector_t.eNext );
		}
	}

	protected override void Dispose(
		bool	aDisposing
		)
	{
		if( aDisposing )
		{
			try
			{
				ReleaseResources();
			}
			finally
			{
				try
				{
					// The paging manager is disposed last, in its own finally, so it is released
					// even if ReleaseResources or the base disposal throws.
					base.Dispose( true );
				}
				finally
				{
					((IDisposable)mPagingManager).Dispose();
				}
			}
		}
		else
		{
			base.Dispose( false );
		}
	}
}


}
