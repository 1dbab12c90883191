/*
 * Draws one row of a marine route print for a via point: an optional picture, a red sequence
 * number, the name, and position, heading and leg length in blue. Each part goes into a rectangle
 * of a LineLayout_t prepared beforehand. PrintLine draws relative to the current Graphics origin
 * and leaves that origin one row height lower, so a caller can print rows back to back. The
 * formatter owns three fonts and releases them in Dispose.
 */
using System;
using System.Drawing;

namespace bc
{
   partial class MarineLineFormatter_t : IDisposable
   {
      public float mPictureColumnWidth;
      public float mNumberColumnWidth;
      public float mRangeBearingColumnWidth;
      /// <summary>
      /// Gap at the top of each row; PrintLine shifts down by it before drawing and takes it back
      /// out of the final shift.
      /// </summary>
      public float mInterLineSpaceSize;
      public float mTextSpacing;
      public SizeF mImageSize;

      /// <summary>
      /// The number font is used only for the sequence number; the text font draws the name, and
      /// the distance and bearing font draws position, heading and leg length.
      /// </summary>
      public readonly Native.FontHandle mNumberFont;
      public readonly Native.FontHandle mTextFont;
      public readonly Native.FontHandle mDistanceAndBearingFont;

      /// <summary>
      /// Rectangles for one row's parts, relative to the row's top once PrintLine has shifted past
      /// the top gap; LineSize spans the whole row including that gap.
      /// </summary>
      public class LineLayout_t
      {
         public SizeF LineSize
         {
            get { return mLineSize; }
            set { mLineSize = value; }
         }

         public RectangleF ImageRect
         {
            get { return mImageRect; }
            set { mImageRect = value; }
         }

         public RectangleF TextRect
         {
            get { return mWaypointTextRect; }
            set { mWaypointTextRect = value; }
         }

         public RectangleF PositionRect
         {
            get { return mPositionRect; }
            set { mPositionRect = value; }
         }

         public RectangleF BearingRect
         {
            get { return mHeadingRect; }
            set { mHeadingRect = value; }
         }

         public RectangleF DistanceRect
         {
            get { return mLegLengthRect; }
            set { mLegLengthRect = value; }
         }

         public RectangleF NumberRect
         {
            get { return mNumberRect; }
            set { mNumberRect = value; }
         }

         private SizeF mLineSize;
         private RectangleF mImageRect;
         private RectangleF mWaypointTextRect;
         private RectangleF mPositionRect;
         private RectangleF mHeadingRect;
         private RectangleF mLegLengthRect;
         private RectangleF mNumberRect;
      }

      public void PrintLine(Graphics aGraphics, LineLayout_t aLineLayout, int aViaNumber, RouteViaPointItem_t aViaPoint, Brush aAlternatingBrush)
      {
         // Rows with an even number get the alternating background, so of rows 1, 2 and 3 only row
         // 2 is shaded; the fill covers the full row and is drawn before the top gap is applied.
         if ( (aViaNumber % 2) == 0 )
         {
            RectangleF lineRect = new RectangleF(0, 0, aLineLayout.LineSize.Width, aLineLayout.LineSize.Height);
            aGraphics.FillRectangle(aAlternatingBrush, lineRect);
         }

         aGraphics.TranslateTransform(0, mInterLineSpaceSize);

         // A via point without a picture leaves its image rectangle blank.
         if ( aViaPoint.Image != null )
         {
            RectangleF imageRect = aLineLayout.ImageRect;
            aGraphics.DrawImage(aViaPoint.Image, imageRect);
         }

         {
            RectangleF numberRect = aLineLayout.NumberRect;

            // The number is drawn with a trailing period, e.g. 7 becomes "7.".
            Module1.DrawString(aGraphics, String.Format("{0}.", aViaNumber), mNumberFont.Get(), Brushes.Red, numberRect);
         }

         {
            RectangleF wpTextRect = aLineLayout.TextRect;

            Module1.DrawString(aGraphics, aViaPoint.Name, mTextFont.Get(), Brushes.Black, wpTextRect);
         }

         {
            RectangleF posRect = aLineLayout.PositionRect;

            Module1.DrawString
                  (
                     aGraphics, aViaPoint.PositionString,
                     mDistanceAndBearingFont.Get(), Brushes.Blue,
                     posRect
                  );
         }

         {
            RectangleF headingRect = aLineLayout.BearingRect;

            Module1.DrawString
                  (
                     aGraphics, aViaPoint.HeadingString,
                     mDistanceAndBearingFont.Get(), Brushes.Blue,
                     headingRect
                  );
         }


         {
            RectangleF lineLengthRect = aLineLayout.DistanceRect;

            Module1.DrawString(aGraphics, aViaPoint.LegLengthString, mDistanceAndBearingFont.Get(), Brushes.Blue, lineLengthRect);
         }

         // Moves the rest of the row height, so with the earlier shift the origin ends exactly one
         // LineSize.Height lower; e.g. a 30-unit row with a 4-unit gap shifts 4 and then 26.
         aGraphics.TranslateTransform(0, aLineLayout.LineSize.Height - mInterLineSpaceSize);
      }

      #region IDisposable Members

      /// <summary>
      /// Releases what the formatter owns besides its fonts: nothing.
      /// </summary>
      private void OnDispose()
      {
          // The fonts are released by Dispose itself; nothing else is owned.
      }

      /// <summary>
      /// Each font is disposed in its own finally, so an exception from OnDispose or from one font
      /// still lets the remaining fonts be released, in the order distance and bearing, text,
      /// number. With aDisposing false nothing is done, and this class has no finalizer.
      /// </summary>
      protected virtual void Dispose(Boolean aDisposing)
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
                  mDistanceAndBearingFont.Dispose();
               }
               finally
               {
                  try
                  {
                     mTextFont.Dispose();
                  }
                  finally
                  {
                     mNumberFont.Dispose();
                  }
               }
            }
         }
      }

      public void Dispose()
      {
         Dispose(true);
         GC.SuppressFinalize(this);
      }

      #endregion 
   }
}
