/*
 * Joins several paging sections into one continuous run of pages. Display, print and page-settings
 * calls go to whichever section is current. After each move or display it raises an event saying
 * whether a previous and a next page exist. Sections with no pages are disposed as soon as they
 * are added, and the manager owns the sections it keeps, disposing them when it is disposed.
 * mCurrentSection is set only inside MoveToSection, so the first MoveToPage call must pass eFirst,
 * and at least one section must be present; every other member dereferences the current section.
 */
namespace bc 
{
class PrintPagingManager_t : System.IDisposable
{
   public delegate void NextPreviousPageStatusChangedHandler_t(bool aPreviousPagePresent, bool aNextPagePresent);
   public event NextPreviousPageStatusChangedHandler_t NextPreviousPageStatusChanged;

   private System.Collections.Generic.IList<PrintPagingSectionIntf_t> mSectionCollection;
   private PrintPagingSectionIntf_t mCurrentSection;
   private int mCurrentSectionNumber;

   public PrintPagingManager_t()
   {
      mSectionCollection = new System.Collections.Generic.List<PrintPagingSectionIntf_t>();
      mCurrentSectionNumber = 0;
   }

   /// <summary>
   /// Rejecting empty sections here is what lets page navigation assume every kept section has at
   /// least one page.
   /// </summary>
   public void AddSection(PrintPagingSectionIntf_t aSection)
   {
      if(aSection.PagesArePresent)
      {
         mSectionCollection.Add(aSection);
      }
      else
      {
         // Get rid of the unwanted instance.
         System.IDisposable unwantedSection = aSection as System.IDisposable;
         if(unwantedSection != null)
         {
            unwantedSection.Dispose();
         }
      }
   }

   /// <summary>
   /// Only at a section's edge does the move cross sections, and the selector is then rewritten for
   /// the new section. Example: on the last page of section 0 of 2, eNext moves to section 1 and
   /// the selector becomes eFirst. On the first page of section 1, ePrevious moves back to section
   /// 0 and becomes eCurrent, so section 0 shows the page it last held. On the final page overall,
   /// eNext becomes eCurrent and nothing moves.
   /// </summary>
   public virtual void MoveToPage(PrintPagingSectionIntf_t.Selector_t aWhichPage)
   {
      switch(aWhichPage)
      {
      case PrintPagingSectionIntf_t.Selector_t.eFirst:
         aWhichPage = MoveToSection(PrintPagingSectionIntf_t.Selector_t.eFirst);
         break;
      case PrintPagingSectionIntf_t.Selector_t.eNext:
         if(mCurrentSection.IsOnLastPage == true)
         {
            aWhichPage = MoveToSection(PrintPagingSectionIntf_t.Selector_t.eNext);
         }
         break;
      case PrintPagingSectionIntf_t.Selector_t.ePrevious:
         if(mCurrentSection.IsOnFirstPage == true)
         {
            aWhichPage = MoveToSection(PrintPagingSectionIntf_t.Selector_t.ePrevious);
         }
         break;
      }
      mCurrentSection.MoveToPage(aWhichPage);
      // The arguments are inverted: a previous page exists unless this is the first page overall,
      // and a next page exists unless this is the last.
      OnNextPreviousPageStatusChanged(IsFirstPage == false ? true : false, IsLastPage == false ? true : false);
   }

   public virtual void AdjustPageSettingsForPage(System.Drawing.Printing.PageSettings aPageSettings)
   {
      mCurrentSection.AdjustPageSettingsForPage(aPageSettings);
   }

   public void DisplayPage(System.Drawing.Graphics aGraphics, System.Drawing.Rectangle aClientRectangle)
   {
      mCurrentSection.DisplayPage(aGraphics, aClientRectangle);
      OnNextPreviousPageStatusChanged(IsFirstPage == false ? true : false, IsLastPage == false ? true : false);
   }

   public void PrintPage(System.Drawing.Graphics aGraphics, System.Drawing.RectangleF aPageRectangle)
   {
      mCurrentSection.PrintPage(aGraphics, aPageRectangle);
   }

   /// <summary>
   /// True only on the last page of the last section.
   /// </summary>
   public bool IsLastPage
   { get { return (((mCurrentSection.IsOnLastPage == true) && (mCurrentSectionNumber == mSectionCollection.Count - 1)) ? true : false); } }

   public bool IsFirstPage
   { get { return (((mCurrentSection.IsOnFirstPage == true) && (mCurrentSectionNumber == 0)) ? true : false); } }

   /// <summary>
   /// The handler is copied to a local so that an unsubscribe between the null test and the call
   /// cannot cause a call through null.
   /// </summary>
   protected virtual void OnNextPreviousPageStatusChanged(bool aPreviousPagePresent, bool aNextPagePresent)
   {
      NextPreviousPageStatusChangedHandler_t handler = NextPreviousPageStatusChanged;
      if(handler != null)
      {
         handler(aPreviousPagePresent, aNextPagePresent);
      }
   }

   private PrintPagingSectionIntf_t.Selector_t MoveToSection(PrintPagingSectionIntf_t.Selector_t aWhichSection)
   {
      PrintPagingSectionIntf_t.Selector_t retVal;
      switch(aWhichSection)
      {
         case PrintPagingSectionIntf_t.Selector_t.eFirst:
            {
               mCurrentSectionNumber = 0;
               retVal = PrintPagingSectionIntf_t.Selector_t.eFirst;
            }
            break;
         case PrintPagingSectionIntf_t.Selector_t.ePrevious:
            {
               if(mCurrentSectionNumber > 0)
               {
                  mCurrentSectionNumber--;
               }
               retVal = PrintPagingSectionIntf_t.Selector_t.eCurrent;
            }
            break;
         case PrintPagingSectionIntf_t.Selector_t.eNext:
            {
               if(mCurrentSectionNumber < (mSectionCollection.Count - 1))
               {
                  mCurrentSectionNumber++;
                  retVal = PrintPagingSectionIntf_t.Selector_t.eFirst;
               }
               else
               {
                  retVal = PrintPagingSectionIntf_t.Selector_t.eCurrent;
               }
            }
            break;
         default:
            {
               retVal = PrintPagingSectionIntf_t.Selector_t.eCurrent;
            }
            break;
      }
      // This is reassigned on every call, even when the section number did not change.
      mCurrentSection = mSectionCollection[mCurrentSectionNumber];
      return retVal;
   }

	protected virtual void Dispose(bool aDisposing)
	{
		if (aDisposing)
		{
		 	 Delete_PrintPagingManager_t();
		}
	}

	private void Delete_PrintPagingManager_t()
	{
		Module1.DisposeAndClearList<PrintPagingSectionIntf_t>(mSectionCollection);
	}

	public void Dispose()
	{
		Dispose(true);
		System.GC.SuppressFinalize(this);
	}
}
}
