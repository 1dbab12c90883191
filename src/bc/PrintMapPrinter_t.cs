/*
 * Keeps a zero-based current page index over a map layout and answers paging questions about it,
 * so that a paging manager can treat the map as one section of a longer printout. The page count
 * is read from the layout on every call rather than cached. Disposing runs the class's own cleanup
 * first and then disposes the layout.
 */
namespace bc 
{
partial class PrintMapPrinter_t : PrintPagingSectionIntf_t, System.IDisposable
{
   private PrintController_t mController;
   private readonly Native.MapLayoutReader mMapLayout;
   private int mCurrentPageNumber;
   private PrintProperties_t mPrintProperties;

   public virtual void MoveToPage(PrintPagingSectionIntf_t.Selector_t aWhichPage)
   {
      switch(aWhichPage)
      {
      case PrintPagingSectionIntf_t.Selector_t.eFirst:
         mCurrentPageNumber = 0;
         break;
      case PrintPagingSectionIntf_t.Selector_t.eNext:
         // The index stops at the last page: with 3 pages it stays at 2. With 0 pages the test is
         // 0 < -1, so the index stays 0. Selectors without a case, such as eCurrent, leave the
         // index unchanged.
         if(mCurrentPageNumber < (mMapLayout.op_MemberSelection().NumberOfPages - 1))
         {
            ++mCurrentPageNumber;
         }
         break;
      case PrintPagingSectionIntf_t.Selector_t.ePrevious:
         if(mCurrentPageNumber > 0)
         {
            --mCurrentPageNumber;
         }
         break;
      } // switch
   } // MoveToPage()


   public virtual void AdjustPageSettingsForPage(System.Drawing.Printing.PageSettings aPageSettings)
   {
      PrintMapLayout_t.MapPage_t mapPage = mMapLayout.op_MemberSelection().GetMapPage(mCurrentPageNumber);
      aPageSettings.Margins = mapPage.Margins;
   }

   public virtual bool PagesArePresent
   { get { return ((mMapLayout.op_MemberSelection().NumberOfPages > 0) ? true : false); } }

   public virtual bool IsOnFirstPage
   { get { return ((mCurrentPageNumber == 0) ? true : false); } }

   /// <summary>
   /// With zero pages this is false, because 0 never equals -1.
   /// </summary>
   public virtual bool IsOnLastPage
   { get { return ((mCurrentPageNumber == mMapLayout.op_MemberSelection().NumberOfPages - 1) ? true : false); } }

	protected virtual void Dispose(bool aDisposing)
	{
		if (aDisposing)
		{
			// The finally makes sure the layout is disposed even when the cleanup call throws.
			try
			{
			 	 Delete_PrintMapPrinter_t();
			}
			finally
			{
				((System.IDisposable)mMapLayout).Dispose();
			}
		}
	}

	public void Dispose()
	{
		Dispose(true);
		System.GC.SuppressFinalize(this);
	}
}
}
