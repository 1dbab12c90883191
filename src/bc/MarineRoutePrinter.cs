/*
 * Fills the body of each page of a marine route print with one row per via point taken from the
 * route tag. It stops at the first row that does not fit and records where the next page should
 * begin. Rows are laid out and drawn by the held marine line formatter, which this printer
 * disposes after its base.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;

namespace bc
{
   partial class MarineRoutePrinter : PrintRouteBase_t
   {
      #region Overridden member functions

      protected override void DrawPageBody(Graphics aGraphics, PageDetails_t aPageDetails)
      {
         Boolean continuePrinting;
         int nextPageStartingNumber;
         RouteViaPointItem_t item = null;
         int index;
         int lastIndexInc;
         MarineLineFormatter_t.LineLayout_t lineLayout = null;

         continuePrinting = true;

         lastIndexInc = aPageDetails.StartingNumber - 1;

         // The via point count is asked of the route tag on every pass, and each item gets its own
         // layout, so rows can differ in height.
         for ( index = aPageDetails.StartingNumber; index < mRouteTag.GetViaPointCount(); ++index )
         {
            item = mRouteTag.GetViaPointItem( index );
            lineLayout = mLineFormatter.op_MemberSelection().GetLineLayout( aGraphics, item, PageRect );
            // The fit test comes before drawing, so a row that overflows leaves nothing on this
            // page and is printed first on the next.
            if ( Module1.IsVisible(aGraphics, 1, lineLayout.LineSize.Height) == false )
            {
               // We have overflowed the page
               continuePrinting = false;
               break;
            }

            mLineFormatter.op_MemberSelection().PrintLine( aGraphics, lineLayout, index + 1, item, AlternatingBrush );

            lastIndexInc = index;
         }

         if ( continuePrinting )
         {
            // no more items left to print
            nextPageStartingNumber = -1;
         }
         else
         {
            // If the first row of a page does not fit, lastIndexInc stays one before
            // StartingNumber and the next page starts again at StartingNumber.
            nextPageStartingNumber = lastIndexInc + 1;
         }
         // E.g. StartingNumber 5 with rows 5 to 9 fitting and row 10 overflowing gives 10; if
         // every remaining row fits, -1 marks the last page.
         aPageDetails.NextPageStartingNumber = nextPageStartingNumber;
      }

      /// <summary>
      /// The formatter is disposed in the innermost finally, so it is released even when OnDispose
      /// or the base dispose throws; the finalizer path calls only the base.
      /// </summary>
      protected override void Dispose(Boolean aDisposing)
      {
         if ( aDisposing )
         {
            try
            {
               OnDispose();
            }
            finally
            {
               try
               {
                  base.Dispose(true);
               }
               finally
               {
                  // Cleaning code for this class goes here
                  mLineFormatter.Dispose();
               }
            }
         }
         else
         {
            base.Dispose(false);
         }
      }
      #endregion

      #region Private data

      private readonly Native.MarineLineFormatterHandle mLineFormatter;
      #endregion
   }
}
