using bc;
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;

namespace mapfunc
{
	/// <summary>
	/// This class is a turn by turn printer specialized for printing driving directions.
	/// </summary>
	class TurnDirectionsPrinterRoute_t : TurnDirectionsPrinter_t
	{
		/// <summary>
		/// This class is all the geometric details about how a single instruction should be displayed.
		/// </summary>
		private class LineLayout_t
		{
			private SizeF mLineSize;
			private RectangleF mImageRect;
			private RectangleF mTextRect;
			private RectangleF mDistanceRect;
			private RectangleF mTimeRect;
			private RectangleF mTotalDistanceRect;
			private RectangleF mNumberRect;

			public SizeF LineSize
			{
				get
				{
					return mLineSize;
				}
				set
				{
					mLineSize = value;
				}
			}

			public RectangleF ImageRect
			{
				get
				{
					return mImageRect;
				}
				set
				{
					mImageRect = value;
				}
			}

			public RectangleF TextRect
			{
				get
				{
					return mTextRect;
				}
				set
				{
					mTextRect = value;
				}
			}

			public RectangleF DistanceRect
			{
				get
				{
					return mDistanceRect;
				}
				set
				{
					mDistanceRect = value;
				}
			}
			
			public RectangleF TimeRect
			{
				get
				{
					return mTimeRect;
				}
				set
				{
					mTimeRect = value;
				}
			}

			public RectangleF TotalDistanceRect
			{
				get
				{
					return mTotalDistanceRect;
				}
				set
				{
					mTotalDistanceRect = value;
				}
			}

			public RectangleF NumberRect
			{
				get
				{
					return mNumberRect;
				}
				set
				{
					mNumberRect = value;
				}
			}
		}


		private RouteTag_t mRouteTag;
		private List<RouteLineItem_t> mListOfDirections;
		private string mRouteDescription;

		// a bunch of private members that control where the components of a turn direction should be placed
		#region turn direction layout components
		private float mPictureColumnWidth;
		private float mNumberColumnWidth;
		private float mDetailsColumnWidth;

		private float mInterLineSpaceSize;
		private float mTextSpacing;

		private SizeF mImageSize;

		private Font mNumberFont;
		private SolidBrush mNumberBrush;
		private Font mTextFont;
		private SolidBrush mTextBrush;

		private Font mDistanceAndBearingFont;
		private SolidBrush mDistanceAndBearingBrush;
		private Font mTimeFont;
		private SolidBrush mTimeBrush;
		private Font mTotalDistanceFont;
		private SolidBrush mTotalDistanceBrush;
		#endregion

		/// <summary>
		/// The constructor for the TurnDirectionsPrinterRoute_t.
		/// </summary>
		/// <param name="aRouteTag">The RouteTag_t that contains the route to print.</param>
		public TurnDirectionsPrinterRoute_t( RouteTag_t aRouteTag )
		  : base()
		{
			mRouteTag = aRouteTag;
			mListOfDirections = aRouteTag.GetTurnDirections();
			mRouteDescription = aRouteTag.Name;
			Notes = aRouteTag.Notes;

			// We're just setting some layout stuff here.  The sizes of different parts of the turn direction line.
			mNumberColumnWidth = 0.4f;
			mPictureColumnWidth = 0.6f;
			mDetailsColumnWidth = 1.25f;
			mImageSize = new SizeF( 0.4f, 0.4f );
			mInterLineSpaceSize = 0.1f;
			mTextSpacing = 0.06f;

			mNumberFont = new Font( FontName, LargeFontSize );
			mNumberBrush = new SolidBrush( Color.Red );
			mTextFont = new Font( FontName, LargeFontSize, FontStyle.Bold );
			mTextBrush = new SolidBrush( Color.Black );
			mDistanceAndBearingFont = new Font( FontName, SmallFontSize );
			mDistanceAndBearingBrush = new SolidBrush( Color.Blue );
			mTimeFont = new Font( FontName, SmallFontSize );
			mTimeBrush = new SolidBrush( Color.Blue );
			mTotalDistanceFont = new Font( FontName, SmallFontSize );
			mTotalDistanceBrush = new SolidBrush( Color.Blue );
		}

		/// <summary>
		/// This is like a polymorphic copy constructor.  By calling this, you get the same kind of TurnDirectionsPrinter_t that you
		/// called this on.  Overriding this is an important part of using this object.  The children of this class are responsible
		/// for creating a new instance of the child object.
		/// </summary>
		/// <returns>A clone of this (the same type, but all data is reset.)</returns>
		protected override TurnDirectionsPrinter_t Clone()
		{
			// Create a new instance of a TurnDirectionsPrinterRoute_t using our RouteTag_t
			TurnDirectionsPrinter_t aTurnDirectionsPrinter = new TurnDirectionsPrinterRoute_t( mRouteTag );

			// return it as a TurnDirectionsPrinter_t so that we don't kick up a huge stink about return types.
			return aTurnDirectionsPrinter;
		}

		/// <summary>
		/// A route has an elevation profile, so it can be shown whenever there is a route.
		/// </summary>
		public override bool CanProfileBeShown()
		{
			return mRouteTag != null;
		}

		/// <summary>
		/// The plotter of the route's profile, sized to the profile rectangle; it stays empty when
		/// no route is stored under the tag's id.
		/// </summary>
		protected override unsafe void GetProfilePlotter( ref clr.clb aClbPlotter, gdi.Rect_t aProfileRect )
		{
			gdb.Route_t* lRoute = Module1.FindRoute( mRouteTag.Id );
			aClbPlotter = new clr.clb( lRoute != null ? Module1.CreateRouteProfilePlot( lRoute, &aProfileRect ) : null );
		}

		/// <summary>
		/// This is where we draw the page.  The base class handles the decoration around the margins of the page
		/// and we just provide a place to draw.  We layout each line in GetLineLayout, and then draw them in
		/// PrintLine.  The starting number is controlled by the base class, since we may span more than one page.
		/// </summary>
		/// <param name="aGraphics">The graphics object we should be drawing on.  It's actually a printer device context, so when we hit
		/// EndPage (in the base class) the page should print out.</param>
		/// <param name="aPageDetails">The PageDetails_t we should fill out.  This is how the implementation tells the base class it didn't
		/// fit all the turn directions in and to continue printing on a new page.</param>
		protected override void DrawPageBody( Graphics aGraphics, TurnDirectionsPrinter_t.PageDetails_t aPageDetails )
		{
			int aIndex;
			LineLayout_t aLineLayout = null;
			RouteLineItem_t aTurnDirection = null;
			int aNextPageStartingNumber;
			bool wFitOnPage = true;

			// Starts one before this page's first index; the next page resumes one past the last index drawn
			// here.
			int aLastIndexPrinted = aPageDetails.StartingNumber - 1;
			// Start printing at the number for this page.  This is because we might have lines that span more
			// then one page.
			for ( aIndex = aPageDetails.StartingNumber; aIndex < mListOfDirections.Count; ++aIndex )
			{
				aTurnDirection = mListOfDirections[ aIndex ];
				// Layout coordinates start at 0 because PrintLine leaves the transform at the top
				// of the next line, so the visibility check below tests this line's bottom edge,
				// at x = 1.0, against the clip.
				aLineLayout = GetLineLayout( aGraphics, aTurnDirection );

				// Make sure the bottom of the line we're printing fits in the margin.
				if ( aGraphics.IsVisible( new PointF( 1.0f, aLineLayout.LineSize.Height ) ) == false )
				{
					wFitOnPage = false;
					break;
				}
				else
				{
					// Printed numbers are one-based, and PrintLine shades by their parity, so a
					// page break does not disturb the alternation.
					PrintLine( aGraphics, aLineLayout, aIndex + 1, aTurnDirection );
					aLastIndexPrinted = aIndex;
				}
			}

			if ( wFitOnPage )
			{
				// -1 tells the base class nothing is left to print. An empty list never enters the
				// loop and also ends here.
				aNextPageStartingNumber = -1;
			}
			else
			{
				aNextPageStartingNumber = aLastIndexPrinted + 1;
			}

			aPageDetails.NextPageStartingNumber = aNextPageStartingNumber;
		}

		/// <summary>
		/// The heading for the printed article, printed with a decoration above and below it.
		/// </summary>
		/// <returns>The route description, or directions from the first to the last waypoint when the route has no description.</returns>
		protected override string GetHeading()
		{
			// A null or empty description falls back to a heading built from the first and last
			// directions; with no directions the heading is empty.
			if ( string.IsNullOrEmpty( mRouteDescription ) )
			{
				if ( mListOfDirections != null
					&& mListOfDirections.Count > 0 )
				{
					string aFirstDescription = mListOfDirections[ 0 ].WaypointTag.Description;
					string aLastDescription = mListOfDirections[ mListOfDirections.Count - 1 ].WaypointTag.Description;
					string aDirectionsFromAToB = Module1.GetResourceManager().GetString("Directions from A to B");
					string format = aDirectionsFromAToB;
                    // The resource text for the key receives the first description as {0} and the
                    // last as {1}.
                    return string.Format(format, aFirstDescription, aLastDescription);
				}
				else
				{
					return string.Empty;
				}
			}
			else
			{
				return mRouteDescription;
			}
		}

		/// <summary>
		/// Nothing needs to be refreshed for route directions.
		/// </summary>
		protected override void OnRefresh()
		{
		}

		/// <summary>
		/// This exists just to avoid code duplication.  This is what actually draws the instructions itemized in each LineLayout_t onto the
		/// printer device context.
		/// </summary>
		/// <param name="aGraphics">The printer device context to draw onto.</param>
		/// <param name="aLineLayout">The layout details for this turn instruction.</param>
		/// <param name="aDirectionNumber">The number from 1 to <number of instructions> associated with the turn instruction.</param>
		/// <param name="aTurnDirection">The turn instruction we should be drawing.</param>
		private void PrintLine( Graphics aGraphics, LineLayout_t aLineLayout, int aDirectionNumber, RouteLineItem_t aTurnDirection )
		{
			// The block below is how we make the lines alternate in shading.  (White, lightgray, white, lightgray, etc.)
			if ( aDirectionNumber % 2 == 0 )
			{
				RectangleF aRect = new RectangleF( 0.0f, 0.0f, aLineLayout.LineSize.Width, aLineLayout.LineSize.Height );
				aGraphics.FillRectangle( AlternatingBrush, aRect );
			}

			// Content sits one inter-line space below the line top. The closing translate
			// subtracts that space again, so each call moves the origin down by exactly
			// LineSize.Height, which DrawPageBody relies on.
			aGraphics.TranslateTransform( 0, mInterLineSpaceSize );

			// Draw the image/bitmap of the turn direction.
			if ( aTurnDirection.TurnImage != null )
			{
				RectangleF aRect = aLineLayout.ImageRect;
				aGraphics.DrawImage( aTurnDirection.TurnImage, aRect );
			}

			// Draw the instruction number
			RectangleF aNumberRect = aLineLayout.NumberRect;
			aGraphics.DrawString( String.Format( "{0}.", aDirectionNumber ), mNumberFont, mNumberBrush, aNumberRect );

			// Draw the text of the instruction
			RectangleF aTextRect = aLineLayout.TextRect;
			aGraphics.DrawString( aTurnDirection.Text, mTextFont, mTextBrush, aTextRect );

			// Draw the distance of this leg of the journey (ie. Distance for this instruction only)
			RectangleF aDistanceRect = aLineLayout.DistanceRect;
			aGraphics.DrawString( aTurnDirection.LegLengthString, mDistanceAndBearingFont, mDistanceAndBearingBrush, aDistanceRect );

			// Draw the time this leg of the journey will take (ie. Time for this instruction only)
			RectangleF aTimeRect = aLineLayout.TimeRect;
			aGraphics.DrawString( aTurnDirection.LegTimeString, mTimeFont, mTimeBrush, aTimeRect );

			// Draw the total trip distance for this and all preceding instructions.
			RectangleF aTotalDistanceRect = aLineLayout.TotalDistanceRect;
			aGraphics.DrawString( aTurnDirection.TotalDistanceString, mTotalDistanceFont, mTotalDistanceBrush, aTotalDistanceRect );

			// Move to where the next line should be
			aGraphics.TranslateTransform( 0, aLineLayout.LineSize.Height - mInterLineSpaceSize );
		}

		/// <summary>
		/// Given a particular instruction, this lays out the physical dimensions so that the line will fit nicely.
		/// </summary>
		/// <param name="aGraphics">The printer device context to draw onto.</param>
		/// <param name="aDirection">The instruction we are laying out.</param>
		/// <returns>The details about the print layout of this particualr instruction.</returns>
		private LineLayout_t GetLineLayout( Graphics aGraphics, RouteLineItem_t aDirection )
		{
			LineLayout_t aLineLayout = null;
			aLineLayout = new LineLayout_t();
			SizeF aGetStringSize = new SizeF();

			// Let's figure out what space we have to work with, for drawing
			float aTotalColumnSize = PageRect.Width;
			// A PageRect narrower than 2.25, the sum of the fixed columns, makes the text column
			// negative.
			float aTextColumnSize = aTotalColumnSize - mNumberColumnWidth - mPictureColumnWidth - mDetailsColumnWidth;
			float aX = 0;
			aX = 0.0f;

			// Place the image on the left
			aLineLayout.ImageRect = new RectangleF( new PointF( aX, 0 ), mImageSize );

			// Measure "999" as the widest direction number we expect to print.
			SizeF aNumberSize = new SizeF( mNumberColumnWidth, 2.0f );
			aGetStringSize = aGraphics.MeasureString( "999", mNumberFont, aNumberSize );
			// The number sits just right of the picture column. The image starts at 0, so a 0.4
			// image in the 0.6 column leaves 0.2 empty beside it.
			aLineLayout.NumberRect = new RectangleF( new PointF( mPictureColumnWidth, 0.0f ), aGetStringSize );

			SizeF aGetStringSizeAvailable = new SizeF( aTextColumnSize, 2.0f );
			// The 2.0 height only bounds measurement; the width makes long instructions wrap
			// inside the text column and grow the line taller.
			aGetStringSize = aGraphics.MeasureString( aDirection.Text, mTextFont, aGetStringSizeAvailable );
			aGetStringSize.Height += mTextSpacing;
			aLineLayout.TextRect = new RectangleF( new PointF( mPictureColumnWidth + mNumberColumnWidth, 0.0f ), aGetStringSize );
			
			// Now the mileage string...
			aGetStringSize = aGraphics.MeasureString( aDirection.LegLengthString, mDistanceAndBearingFont, aGetStringSizeAvailable );
			RectangleF aPreLineLayout = aLineLayout.TextRect;

			// Leg distance goes directly under the instruction text, so its top is the padded text
			// height.
			aLineLayout.DistanceRect = new RectangleF( new PointF( mPictureColumnWidth + mNumberColumnWidth, aPreLineLayout.Height ), aGetStringSize );

			SizeF aSizeOfRestOfLine = new SizeF( mDetailsColumnWidth, 2.0f );
			aGetStringSize = aGraphics.MeasureString( aDirection.LegTimeString, mTimeFont, aSizeOfRestOfLine );
			aGetStringSize.Height += mTextSpacing;
			// Leg time and, below it, total distance occupy the details column to the right of the
			// text column.
			aLineLayout.TimeRect = new RectangleF( new PointF( aX + mPictureColumnWidth
															+ mNumberColumnWidth + aTextColumnSize, 0.0f ), aGetStringSize );
			aGetStringSize = aGraphics.MeasureString( aDirection.TotalDistanceString, mTotalDistanceFont, aGetStringSizeAvailable );
			RectangleF aPATimeLayout = aLineLayout.TimeRect;

			aLineLayout.TotalDistanceRect = new RectangleF( new PointF( aX + mPictureColumnWidth
																	+ mNumberColumnWidth + aTextColumnSize, aPATimeLayout.Height ), aGetStringSize );

			// Get the heights of the textual section
			RectangleF aTextRectangle = aLineLayout.TextRect;
			RectangleF aDistanceRectangle = aLineLayout.DistanceRect;
			// Each side stacks two strings; the taller stack sets the line height.
			float aTextVerticalSize = aTextRectangle.Height + aDistanceRectangle.Height;
			RectangleF aTimeRectangle = aLineLayout.TimeRect;
			RectangleF aTotalDistanceRectangle = aLineLayout.TotalDistanceRect;
			float aTimeVerticalSize = aTimeRectangle.Height + aTotalDistanceRectangle.Height;

			// Take the max of them...
			float aMaxHeight;
			if ( aTextVerticalSize > aTimeVerticalSize )
			{
				aMaxHeight = aTextVerticalSize;
			}
			else
			{
				aMaxHeight = aTimeVerticalSize;
			}

			float aHeight = aMaxHeight;
			// The line is never shorter than the turn image, even when the text is a single short
			// row.
			if ( aHeight < mImageSize.Height )
			{
				aHeight = mImageSize.Height;
			}

			// One space is the gap PrintLine skips above the content and one is left below it.
			// E.g. text stack 0.5, details 0.35, image 0.4: height 0.5 + 0.2 = 0.7.
			aHeight += 2 * mInterLineSpaceSize;

			// Make the complete line layout, both numbers+instructions and milage
			SizeF aLineSize = new SizeF( aTotalColumnSize, aHeight );
			aLineLayout.LineSize = aLineSize;

			return aLineLayout;
		}
	}
}
