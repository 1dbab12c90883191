using System.Drawing;
using System.Drawing.Drawing2D;

namespace bc
{
/// <summary>
/// The printed map section: one page of the map layout at a time, its map portion drawn into
/// the page's map rectangle (display units, hundredths of an inch, from the page's corner).
/// </summary>
partial class PrintMapPrinter_t
{
   public PrintMapPrinter_t(PrintController_t aController)
   {
      mController = aController;
      mPrintProperties = aController.PrintProperties;
      // The printer owns its layout (disposed with it), laid out as the map controller's.
      mMapLayout = new Native.MapLayoutReader(new PrintMapLayout_t(mPrintProperties));
      mCurrentPageNumber = 0;
   }

   /// <summary>
   /// The page scaled onto the preview's client rectangle.
   /// </summary>
   public virtual void DisplayPage(Graphics aGraphics, Rectangle aClientRectangle)
   {
      Rectangle lBounds = Module1.PaperBounds(mPrintProperties.PageSettings);
      if (lBounds.Width <= 0 || lBounds.Height <= 0)
      {
         return;
      }
      GraphicsState lState = aGraphics.Save();
      aGraphics.PageUnit = GraphicsUnit.Pixel;
      aGraphics.TranslateTransform(aClientRectangle.X, aClientRectangle.Y);
      aGraphics.ScaleTransform((float)aClientRectangle.Width / lBounds.Width, (float)aClientRectangle.Height / lBounds.Height);
      DrawCurrentPage(aGraphics);
      aGraphics.Restore(lState);
   }

   /// <summary>
   /// The page on the printer; aPageRect is the page within its margins in inches, from the
   /// printer's origin, which places the layout's margins.
   /// </summary>
   public virtual void PrintPage(Graphics aGraphics, RectangleF aPageRect)
   {
      PrintMapLayout_t.MapPage_t lPage = mMapLayout.op_MemberSelection().GetMapPage(mCurrentPageNumber);
      GraphicsState lState = aGraphics.Save();
      aGraphics.PageUnit = GraphicsUnit.Display;
      aGraphics.TranslateTransform(aPageRect.X * 100f - lPage.Margins.Left, aPageRect.Y * 100f - lPage.Margins.Top);
      DrawCurrentPage(aGraphics);
      aGraphics.Restore(lState);
   }

   /// <summary>
   /// The map portion of the current page, outlined; only the outline while there is no map.
   /// </summary>
   private void DrawCurrentPage(Graphics aGraphics)
   {
      PrintMapLayout_t.MapPage_t lPage = mMapLayout.op_MemberSelection().GetMapPage(mCurrentPageNumber);
      Bitmap lMap = mController.MapController.GetManagedMapImage();
      if (lMap != null)
      {
         Module1.DrawMapPageImage(aGraphics, lMap, lPage);
      }
      else
      {
         Module1.DrawOutlineRectangle(aGraphics, lPage.MapRect);
      }
   }

   /// <summary>
   /// The job is let go; the layout reader is disposed after this.
   /// </summary>
   private void Delete_PrintMapPrinter_t()
   {
      mController = null;
      mPrintProperties = null;
   }
}
}
