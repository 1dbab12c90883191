using System.Drawing;

namespace bc
{
   /// <summary>
   /// The layout of a printed route stop: picture, number, then the name with the position under
   /// it, and at the right the bearing with the leg length under it. Lengths are in inches (the
   /// page units of the print sections), font sizes in points.
   /// </summary>
   partial class MarineLineFormatter_t
   {
      public MarineLineFormatter_t()
      {
         mPictureColumnWidth = 0.3f;
         mNumberColumnWidth = 0.4f;
         mRangeBearingColumnWidth = 1.5f;
         mInterLineSpaceSize = 0.05f;
         mTextSpacing = 0.02f;
         mImageSize = new SizeF(0.25f, 0.25f);
         mNumberFont = new Native.FontHandle(new Font("Arial", 10, FontStyle.Bold));
         mTextFont = new Native.FontHandle(new Font("Arial", 10, FontStyle.Regular));
         mDistanceAndBearingFont = new Native.FontHandle(new Font("Arial", 8, FontStyle.Regular));
      }

      /// <summary>
      /// The text column takes the width the other three leave; every measurement is capped at 2
      /// in height. The row is the taller of the two stacks, at least the image, plus an
      /// inter-line space above and below.
      /// </summary>
      public LineLayout_t GetLineLayout(Graphics aGraphics, RouteViaPointItem_t aViaPoint, RectangleF aPageRect)
      {
         const float lcMaxHeight = 2.0f;
         LineLayout_t lLayout = new LineLayout_t();
         float lTextColumnWidth = aPageRect.Width - mPictureColumnWidth - mNumberColumnWidth - mRangeBearingColumnWidth;
         float lTextStartX = mPictureColumnWidth + mNumberColumnWidth;
         float lBearingStartX = lTextStartX + lTextColumnWidth;
         SizeF lTextMax = new SizeF(lTextColumnWidth, lcMaxHeight);
         SizeF lBearingMax = new SizeF(mRangeBearingColumnWidth, lcMaxHeight);

         lLayout.ImageRect = new RectangleF(new PointF(0.0f, 0.0f), mImageSize);
         lLayout.NumberRect = new RectangleF(new PointF(mPictureColumnWidth, 0.0f),
            Module1.MeasureString(aGraphics, "999", mNumberFont.Get(), new SizeF(mNumberColumnWidth, lcMaxHeight)));

         SizeF lSize = Module1.MeasureString(aGraphics, aViaPoint.Name, mTextFont.Get(), lTextMax);
         lSize.Height += mTextSpacing;
         lLayout.TextRect = new RectangleF(new PointF(lTextStartX, 0.0f), lSize);
         lLayout.PositionRect = new RectangleF(new PointF(lTextStartX, lLayout.TextRect.Height),
            Module1.MeasureString(aGraphics, aViaPoint.PositionString, mDistanceAndBearingFont.Get(), lTextMax));

         lSize = Module1.MeasureString(aGraphics, aViaPoint.HeadingString, mDistanceAndBearingFont.Get(), lBearingMax);
         lSize.Height += mTextSpacing;
         lLayout.BearingRect = new RectangleF(new PointF(lBearingStartX, 0.0f), lSize);
         lLayout.DistanceRect = new RectangleF(new PointF(lBearingStartX, lLayout.BearingRect.Height),
            Module1.MeasureString(aGraphics, aViaPoint.LegLengthString, mDistanceAndBearingFont.Get(), lBearingMax));

         float lHeight = System.Math.Max(lLayout.TextRect.Height + lLayout.PositionRect.Height,
                                         lLayout.BearingRect.Height + lLayout.DistanceRect.Height);
         lHeight = System.Math.Max(lHeight, mImageSize.Height) + mInterLineSpaceSize * 2.0f;
         lLayout.LineSize = new SizeF(aPageRect.Width, lHeight);
         return lLayout;
      }
   }
}
