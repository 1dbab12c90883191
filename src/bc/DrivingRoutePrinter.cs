using System;
using System.Drawing;
using System.Drawing.Printing;

namespace bc
{
   partial class DrivingRoutePrinter : PrintRouteBase_t
   {
      #region Overridden member functions

      /// <summary>
      /// Prints direction lines from StartingNumber until one would start past the printable area,
      /// then stores the next start, or -1 when finished.
      /// </summary>
      protected override void DrawPageBody(Graphics aGraphics, PageDetails_t aPageDetails)
      {
         Boolean continuePrinting;
         int nextPageStartingNumber;
         int index;
         int lastIndexInc;
         DrivingDirectionsLineFormatter_t.LineLayout_t lineLayout = null;
         RouteLineItem_t item = null;

         continuePrinting = true;

         lastIndexInc = aPageDetails.StartingNumber - 1;

         for ( index = aPageDetails.StartingNumber; index < mListOfDirections.Count; ++index )
         {
            item = mListOfDirections[index];
            // Each direction gets its own layout, so row heights can differ and the fit test uses
            // the height of this row.
            lineLayout = mLineFormatter.op_MemberSelection().GetLineLayout( aGraphics, item, PageRect );

            if ( Module1.IsVisible(aGraphics, 1, lineLayout.LineSize.Height) == false )
            {
               // We have overflowed the page
               continuePrinting = false;
               break;
            }

            mLineFormatter.op_MemberSelection().PrintLine( aGraphics, lineLayout, index+1, item, AlternatingBrush );

            lastIndexInc = index;
         }

         if ( continuePrinting )
         {
            // no more items left to print
            nextPageStartingNumber = -1;
         }
         else
         {
            // If nothing fits on the page, lastIndexInc is still StartingNumber - 1 and the next
            // page starts at the same index.
            nextPageStartingNumber = lastIndexInc + 1;
         }
         aPageDetails.NextPageStartingNumber = nextPageStartingNumber;
      }

      /// <summary>
      /// A driving directions print shows no elevation profile, so it gives no profile plotter.
      /// </summary>
      protected override void GetProfilePlotter(ref Native.ProfilePlotHandle aProfilePlotter, gdi.Rect_t aProfileRect)
      {
      }

      /// <summary>
      /// This printer owns nothing more than its line formatter, which Dispose releases last; the
      /// directions are the base class's.
      /// </summary>
      private void OnDispose()
      {
      }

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
                  // The line formatter is released after the base dispose, even if that throws.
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

      private readonly Native.DrivingDirectionsLineFormatterHandle mLineFormatter;

      #endregion
   }
}
