/*
 * Prints a track as a table: one row per track item, with a numbered first column followed only by
 * the value columns that at least one item fills. SetColumns chooses the columns. On the first
 * page drawn after creation or a refresh, CalculateColumnWidths measures every value and heading
 * in a 10-point test font and scales the widths to fill the page width. SetFonts then shrinks the
 * text font until the widest column's longest value fits. Each page draws a shaded header and as
 * many fixed-height rows as fit, moving the Graphics origin down one row at a time.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;

namespace bc
{
   partial class PrintTrack_t : PrintRouteTrackBase_t
   {
      #region Overridden member functions

      protected override void DrawPageBody(Graphics aGraphics, PageDetails_t aPageDetails)
      {
         Boolean continuePrinting;
         int nextPageStartingNumber;
         int index;
         int lastIndexInc;
         LineLayout_t lineLayout = null;
         TrackLineItem_t item = null;

         continuePrinting = true;

         lastIndexInc = aPageDetails.StartingNumber - 1;

         // Widths and the text font must be set before anything is measured, because GetLineLayout
         // and DrawColumnHeader both measure with mTextFont; OnRefresh clears the flag to force a
         // new calculation.
         if ( mColumnWidthsKnown == false )
         {
            CalculateColumnWidths(aGraphics);

            mColumnWidthsKnown = true;
         }

         // The header is drawn on every page and leaves the origin one row lower, so the rows
         // start beneath it.
         DrawColumnHeader(aGraphics);

         // All rows share one height, so the layout is measured once per page rather than per
         // item.
         lineLayout = GetLineLayout(aGraphics);

         for ( index = aPageDetails.StartingNumber; index < mListOfDirections.Count; ++index )
         {
            item = mListOfDirections[index];
            // The fit test comes before any drawing, so an overflowing row leaves nothing on the
            // page.
            if ( Module1.IsVisible(aGraphics, 1, lineLayout.LineSize.Height) == false )
            {
               // We have overflowed the page
               continuePrinting = false;
               break;
            }

            PrintLine(aGraphics, lineLayout, index + 1, item);

            lastIndexInc = index;
         }

         if ( continuePrinting )
         {
            // no more items left to print
            nextPageStartingNumber = -1;
         }
         else
         {
            // As with the routes, a page whose first row does not fit sends the next page to that
            // same row.
            nextPageStartingNumber = lastIndexInc + 1;
         }
         aPageDetails.NextPageStartingNumber = nextPageStartingNumber;
      }

      protected override String GetHeading()
      {
         String resultText;

         resultText = mTrackDescription;

         return resultText;
      }

      /// <summary>
      /// Empties the text font and marks the widths stale; the next DrawPageBody recomputes both
      /// before measuring anything.
      /// </summary>
      protected override void OnRefresh()
      {
         mTextFont.Reset();

         mColumnWidthsKnown = false;
      }

      #endregion

      /// <summary>
      /// Loads each column's Value from the item, then draws the shown columns left to right from
      /// mLinePaddingLeft, each in a rectangle as wide as the column and as tall as the text.
      /// Columns left out by SetColumns still get a Value but are never drawn.
      /// </summary>
      private void PrintLine(Graphics aGraphics, LineLayout_t aLineLayout, int aDirectionNumber, TrackLineItem_t aTurnDirection)
      {
         // Even row numbers get the alternating background; the first item, numbered 1, is never
         // shaded.
         if ( (aDirectionNumber % 2) == 0 )
         {
            RectangleF lineRect = new RectangleF(0, 0, aLineLayout.LineSize.Width, aLineLayout.LineSize.Height);
            aGraphics.FillRectangle(AlternatingBrush, lineRect);
         }

         aGraphics.TranslateTransform(0, mInterLineSpaceSize);

         mIndexColumn.Value = String.Format("{0}", aDirectionNumber);

         // Individually add into the columns
         mDepthColumn.Value = aTurnDirection.Depth;
         mElevationColumn.Value = aTurnDirection.Altitude;
         mLegLengthColumn.Value = aTurnDirection.LegLength;
         mLegTimeColumn.Value = aTurnDirection.LegTime;
         mLegSpeedColumn.Value = aTurnDirection.LegSpeed;
         mLegCourseColumn.Value = aTurnDirection.LegCourse;
         mTimeColumn.Value = aTurnDirection.Time;
         mPositionColumn.Value = aTurnDirection.Position;
         mTemperatureColumn.Value = aTurnDirection.Temperature;
         mHeartRateColumn.Value = aTurnDirection.HeartRate;
         mCadenceColumn.Value = aTurnDirection.Cadence;
         mAmbientPressureColumn.Value = aTurnDirection.AmbientPressure;
         mBarometricPressureColumn.Value = aTurnDirection.BarometricPressure;

         float x = mLinePaddingLeft;
         float y = aLineLayout.TextHeight;
         foreach ( Column_t tempColumn in mColumnCollection )
         {
            RectangleF numberRect = new RectangleF(x, 0, tempColumn.Width, y);

            Module1.DrawString(aGraphics, tempColumn.Value, mTextFont.Get(), Brushes.Black, numberRect);
            x += tempColumn.Width;
         }

         // Together with the earlier shift, this moves the origin down exactly one row height.
         aGraphics.TranslateTransform(0, aLineLayout.LineSize.Height - mInterLineSpaceSize);
      }

      private class LineLayout_t
      {
         public SizeF LineSize;
         public float TextHeight;
      }

      /// <summary>
      /// Row height is the height of a sample string in the current text font plus the gap above
      /// and below. For example, a text height of 14 with a gap of 3 gives rows 20 high, as wide as
      /// the page rectangle.
      /// </summary>
      private LineLayout_t GetLineLayout(Graphics aGraphics)
      {
         LineLayout_t lineLayout = null;
         lineLayout = new LineLayout_t();

         SizeF textHeightSize = Module1.MeasureString(aGraphics, "AAABBBCCC", mTextFont.Get());
         lineLayout.TextHeight = textHeightSize.Height;

         SizeF lineSize = new SizeF(PageRect.Width, (float)(lineLayout.TextHeight + 2.0*mInterLineSpaceSize));
         lineLayout.LineSize = lineSize;

         return lineLayout;
      }

      /// <summary>
      /// Draws a light blue band one row high, a thin vertical rule at the left edge of each column
      /// after the first, and each column heading. It then moves the origin down by the row height,
      /// as a printed row does.
      /// </summary>
      private void DrawColumnHeader(Graphics aGraphics)
      {
         float x;
         LineLayout_t lineLayout = null;
         Column_t column = null;
         Pen pen = null;
         int columnCount;
         float fx;
         Column_t lastColumn = null;

         column = null;

         lineLayout = GetLineLayout(aGraphics);

         {
            RectangleF lineRect = new RectangleF(new PointF(0, 0), lineLayout.LineSize);
            aGraphics.FillRectangle(Brushes.LightSkyBlue, lineRect);
         }

         // The pen is 1/DpiX wide and is disposed when the header is done.
         using ( pen = new Pen(Color.DimGray, (float)(1.0 / aGraphics.DpiX)) )
         {
            x = mLinePaddingLeft;

            columnCount = 0;
            foreach ( Column_t tempColumn in mColumnCollection )
            {
               lastColumn = tempColumn;
               // No rule is drawn before the first column, and x advances past each column so the
               // next rule lands on its left edge; with padding 10 and widths 30, 50 and 40, the
               // rules sit at 40 and 90.
               if ( columnCount > 0 )
               {
                  fx = x;
                  PointF pointBottom = new PointF(fx, lineLayout.LineSize.Height);
                  PointF pointTop = new PointF(fx, 0);
                  aGraphics.DrawLine(pen, pointTop, pointBottom);
               }

               x += tempColumn.Width;
               ++columnCount;
            }

            aGraphics.TranslateTransform(0, mInterLineSpaceSize);

            x = mLinePaddingLeft;
            float y = lineLayout.TextHeight;
            foreach ( Column_t tempColumn in mColumnCollection )
            {
               column = tempColumn;
               RectangleF numberRect = new RectangleF(x, 0, column.Width, y);

               Module1.DrawString(aGraphics, column.Heading, mTextFont.Get(), Brushes.Black, numberRect);
               x += column.Width;
            }

            aGraphics.TranslateTransform(0, lineLayout.LineSize.Height - mInterLineSpaceSize);
         }
      }

      #region IDisposable Members

      private partial class Column_t
      {
         /// <summary>
         /// Keeps the widest non-empty value seen and its measured width; on a tie the earlier
         /// value stays, and null or empty values are ignored.
         /// </summary>
         public void CheckMax(Graphics aGraphics, String aValue, Font aFont)
         {
            SizeF size;

            if ( String.IsNullOrEmpty(aValue) == false )
            {
               size = Module1.MeasureString(aGraphics, aValue, aFont);
               if ( size.Width > MaxValueWidth )
               {
                  MaxValueWidth = size.Width;
                  MaxValue = aValue;
               }
            }
         }

         /// <summary>
         /// Marks the column as shown once any value is non-empty; nothing here clears the mark.
         /// </summary>
         public void CheckForEmpty(String aValue)
         {
            if ( String.IsNullOrEmpty(aValue) == false )
            {
               ShowColumn = true;
            }
         }

         public String Heading
         {
            get { return mHeading;}
            set { mHeading = value;}
         }
         public float Width
         {
            get { return mWidth; }
            set { mWidth = value; }
         }

         public String Value
         {
            get { return mValue; }
            set { mValue = value; }
         }

         public float MaxValueWidth
         {
            get { return mMaxValueWidth;}
            set { mMaxValueWidth = value; }
         }

         public String MaxValue
         {
            get { return mMaxValue; }
            set { mMaxValue = value; }
         }

         public Boolean ShowColumn
         {
            get { return mShowColumn; }
            set { mShowColumn = value; }
         }

         private String mHeading;
         private float mWidth;
         private String mValue;
         private float mMaxValueWidth;
         private String mMaxValue;
         private Boolean mShowColumn;
      }

      /// <summary>
      /// Measures every item's values and every heading in a 10-point regular test font, which is
      /// disposed on leaving, then scales all maxima by one factor so the columns together fill the
      /// page width to the right of the left padding.
      /// </summary>
      private void CalculateColumnWidths(Graphics aGraphics)
      {
         Font testFont = null;
         TrackLineItem_t item = null;
         int index;
         Column_t column = null;
         Column_t columnDone = null;
         String maxCharacterString;
         float totalHeadingWidth;
         Column_t columnTmp = null;
         float newWidth;

         testFont = null;
         item = null;
         columnDone = null;
         columnTmp = null;
         maxCharacterString = null;
         column = null;

         // Maxima are cleared first, so a recalculation after a refresh starts from nothing.
         foreach ( Column_t tempColumn in mColumnCollection )
         {
            tempColumn.MaxValueWidth = 0;
            tempColumn.MaxValue = String.Empty;
         }

         using ( testFont = new Font(FontName, 10, FontStyle.Regular) )
         {
            for ( index = 0; index < mListOfDirections.Count; ++index )
            {
               item = mListOfDirections[index];
               // The index column is measured with the number as printed, counting from 1.
               mIndexColumn.CheckMax(aGraphics, String.Format("{0}", index + 1), testFont);
               mDepthColumn.CheckMax(aGraphics,  item.Depth, testFont);
               mElevationColumn.CheckMax(aGraphics,  item.Altitude, testFont);
               mLegLengthColumn.CheckMax(aGraphics,  item.LegLength, testFont);
               mLegTimeColumn.CheckMax(aGraphics,  item.LegTime, testFont);
               mLegSpeedColumn.CheckMax(aGraphics,  item.LegSpeed, testFont);
               mLegCourseColumn.CheckMax(aGraphics,  item.LegCourse, testFont);
               mTimeColumn.CheckMax(aGraphics,  item.Time, testFont);
               mPositionColumn.CheckMax(aGraphics,  item.Position, testFont);
               mTemperatureColumn.CheckMax(aGraphics,  item.Temperature, testFont);
               mHeartRateColumn.CheckMax(aGraphics,  item.HeartRate, testFont);
               mCadenceColumn.CheckMax(aGraphics,  item.Cadence, testFont);
               mAmbientPressureColumn.CheckMax(aGraphics,  item.AmbientPressure, testFont);
               mBarometricPressureColumn.CheckMax(aGraphics,  item.BarometricPressure, testFont);
            }

            /******* SCALING ********/

            totalHeadingWidth = 0;

            foreach ( Column_t tempColumn in mColumnCollection )
            {
               columnTmp = tempColumn;
               // Headings are measured into the same maxima, so each column's width covers its
               // heading as well as its values; the sum is the natural table width.
               columnTmp.CheckMax(aGraphics, columnTmp.Heading, testFont);
               totalHeadingWidth += columnTmp.MaxValueWidth;
            }

            // Maps the natural width onto the space right of the padding. For example, a page 720
            // wide with padding 20 and a natural width of 350 gives scale 2, so a column measured
            // at 40 becomes 80 and the widths add up to 700.
            float scale = (float)( ( (double)PageRect.Width - mLinePaddingLeft ) / ( totalHeadingWidth ) );

            foreach ( Column_t tempColumn in mColumnCollection )
            {
               columnDone = tempColumn;
               columnDone.Width = (float)( columnDone.MaxValueWidth * ( scale ) );
            }
            maxCharacterString = String.Empty;
            newWidth = 0;

            // Finds the widest scaled column and its longest value, keeping the first column on a
            // tie; SetFonts then sizes the text font so that value fits that column's width.
            foreach ( Column_t tempColumn in mColumnCollection )
            {
               column = tempColumn;
               if (column.Width > newWidth)
               {
                  newWidth = column.Width;
                  maxCharacterString = column.MaxValue;
               }
            }
            SetFonts(aGraphics, maxCharacterString, newWidth);
         }
      }

      /// <summary>
      /// Starts at 12.5 and takes off 0.5 before each try, so the first font tried is 12 point. It
      /// stops at the first size whose measured width of aStringValue is within aColumnWidth, or at
      /// 2 point, whichever comes first. E.g. a string that first fits at 9.5 is tried at 12, 11.5,
      /// and so on down to 9.5, which is kept.
      /// </summary>
      private void SetFonts(Graphics aGraphics, String aStringValue, float aColumnWidth)
      {
         float fontSize;
         SizeF textSize;
         float minTooSmall;

         minTooSmall = 2f;
         fontSize = 12.5f;
         textSize = new SizeF();
         do
         {
            fontSize = (float)( fontSize - 0.5 );
            // Each try replaces the held font, so the size last tried is the one kept.
            mTextFont.Reset( new Font(FontName, fontSize, FontStyle.Regular) );
            textSize = Module1.MeasureString(aGraphics, aStringValue, mTextFont.Get());
         } while ((textSize.Width > aColumnWidth) && (fontSize > minTooSmall));
      }


      /// <summary>
      /// Builds all fourteen columns in a fixed display order. It then keeps only the index column
      /// and the columns with a non-empty value in at least one item, in the same order, as
      /// mColumnCollection. Widths, header and rows all iterate that list.
      /// </summary>
      private void SetColumns()
      {
         List<Column_t> columnCollectionAll = null;
         TrackLineItem_t item = null;
         int index;
         Column_t column = null;

         #region Create columns

         mIndexColumn = new Column_t(4646u);
         mDepthColumn = new Column_t(4432u);
         mElevationColumn = new Column_t(4536u);
         mLegLengthColumn = new Column_t(4647u);
         mLegTimeColumn = new Column_t(4648u);
         mLegSpeedColumn = new Column_t(4649u);
         mLegCourseColumn = new Column_t(4650u);
         mTimeColumn = new Column_t(4641u);
         mPositionColumn = new Column_t(4508u);
         mTemperatureColumn = new Column_t(4457u);
         mHeartRateColumn = new Column_t(4719u);
         mCadenceColumn = new Column_t(4720u);
         mAmbientPressureColumn = new Column_t(4784u);
         mBarometricPressureColumn = new Column_t(4783u);

         columnCollectionAll = new List<Column_t>();

         columnCollectionAll.Add(mIndexColumn);
         columnCollectionAll.Add(mDepthColumn);
         columnCollectionAll.Add(mElevationColumn);
         columnCollectionAll.Add(mLegLengthColumn);
         columnCollectionAll.Add(mLegTimeColumn);
         columnCollectionAll.Add(mLegSpeedColumn);
         columnCollectionAll.Add(mLegCourseColumn);
         columnCollectionAll.Add(mTimeColumn);
         columnCollectionAll.Add(mPositionColumn);
         columnCollectionAll.Add(mTemperatureColumn);
         columnCollectionAll.Add(mHeartRateColumn);
         columnCollectionAll.Add(mCadenceColumn);
         columnCollectionAll.Add(mAmbientPressureColumn);
         columnCollectionAll.Add(mBarometricPressureColumn);

         /******************************************************
            Add only columns that can have values
         *******************************************************/
         mIndexColumn.ShowColumn = true;

         // Scans every item; with no items, only the index column remains.
         for ( index = 0; index < mListOfDirections.Count; ++index )
         {
            item = mListOfDirections[index];

            mDepthColumn.CheckForEmpty(item.Depth);
            mElevationColumn.CheckForEmpty(item.Altitude);
            mLegLengthColumn.CheckForEmpty(item.LegLength);
            mLegTimeColumn.CheckForEmpty(item.LegTime);
            mLegSpeedColumn.CheckForEmpty(item.LegSpeed);
            mLegCourseColumn.CheckForEmpty(item.LegCourse);
            mTimeColumn.CheckForEmpty(item.Time);
            mPositionColumn.CheckForEmpty(item.Position);
            mTemperatureColumn.CheckForEmpty(item.Temperature);
            mHeartRateColumn.CheckForEmpty(item.HeartRate);
            mCadenceColumn.CheckForEmpty(item.Cadence);
            mAmbientPressureColumn.CheckForEmpty(item.AmbientPressure);
            mBarometricPressureColumn.CheckForEmpty(item.BarometricPressure);
         }

         mColumnCollection = new List<Column_t>();
         foreach ( Column_t tempColumnAll in columnCollectionAll )
         {
            column = tempColumnAll;
            if ( column.ShowColumn == true )
            {
               mColumnCollection.Add(column);
            }
         }

         #endregion
      }

      /// <summary>
      /// Nested finally blocks make the base dispose run even if OnDispose throws, and the text
      /// font is disposed last even if the base throws; on the finalizer path only the base is
      /// called.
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
                  mTextFont.Dispose();
               }
            }
         }
         else
         {
            base.Dispose(false);
         }
      }
      #endregion

      #region private data
      private TrackTag_t                  mTrackTag;
      private List<TrackLineItem_t>       mListOfDirections;
      private String                      mTrackDescription;
      /// <summary>
      /// One column per printable field; mColumnCollection holds the subset actually printed.
      /// </summary>
      private Column_t                    mIndexColumn;
      private Column_t                    mElevationColumn;
      private Column_t                    mDepthColumn;
      private Column_t                    mLegLengthColumn;
      private Column_t                    mLegTimeColumn;
      private Column_t                    mLegSpeedColumn;
      private Column_t                    mLegCourseColumn;
      private Column_t                    mTimeColumn;
      private Column_t                    mPositionColumn;
      private Column_t                    mTemperatureColumn;
      private Column_t                    mHeartRateColumn;
      private Column_t                    mCadenceColumn;
      private Column_t                    mAmbientPressureColumn;
      private Column_t                    mBarometricPressureColumn;

      private List<Column_t>              mColumnCollection;

      /// <summary>
      /// False until the first page is drawn, and again after each OnRefresh.
      /// </summary>
      private bool                        mColumnWidthsKnown;

      /// <summary>
      /// Gap above and below the text in every row and in the header.
      /// </summary>
      private float                       mInterLineSpaceSize;

      /// <summary>
      /// Set to the size SetFonts settles on and used for headings, values and row height alike.
      /// </summary>
      private readonly Native.FontHandle  mTextFont;

      private SizeF                       mLineSize;
      private float                       mTextHeight;
      /// <summary>
      /// Left offset of the first column; the width scaling shares out only the page width to its
      /// right.
      /// </summary>
      private float                       mLinePaddingLeft;
      #endregion
   }
}
