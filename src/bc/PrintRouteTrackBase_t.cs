/*
 * Lays out and draws a multi-page printable route report, either as a scaled preview in a window
 * or on a printer page. Each page gets a header with the logo, page number and heading, then an
 * optional profile graph, statistics text, notes text and a directions body from a derived class,
 * stacked top to bottom. A stack of PageDetails_t records tracks pagination; each record stores
 * where statistics, notes and directions start on its page and where they resume on the next, with
 * -1 meaning absent or finished. MoveToPage pushes and pops these records, and DisplayPage or
 * PrintPage then draws the record on top. DrivingDirectionsLineFormatter_t measures and draws one
 * direction line in picture, number, text and details columns.
 */
using Selector_t = bc.PrintPagingSectionIntf_t.Selector_t;
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using Drawing = System.Drawing;
using System.Drawing.Printing;

using Native;
using gdi;

namespace bc
{
	internal abstract partial class PrintRouteTrackBase_t : PrintPagingSectionIntf_t, IDisposable
	{
		/// <summary>
		/// False only when there is nothing to print: notes are empty or hidden, and directions,
		/// profile and statistics are all switched off. The statistics flag alone decides here,
		/// whatever the statistics text holds.
		/// </summary>
		public virtual bool PagesArePresent
		{
			get
			{
				bool aPresentFlag;
				if ((string.IsNullOrEmpty (mNotes) || !mPrintProperties.ShowNotes) &&
					!mPrintProperties.ShowDirections && !mPrintProperties.ShowProfile && !mPrintProperties.ShowStatistics)
				{
					aPresentFlag = false;
				}
				else
				{
					aPresentFlag = true;
				}
				return aPresentFlag;
			}
		}

		/// <summary>
		/// Called by DrawPage only when statistics and notes are complete for this page and
		/// CheckForSpace passes. The graphics origin already sits below the sections drawn earlier,
		/// and the current page record is passed in.
		/// </summary>
		protected abstract void DrawPageBody(Graphics aGraphics, PageDetails_t aPageDetails);


		protected abstract void GetProfilePlotter(ref ProfilePlotHandle aProfilePlotter, Rect_t aProfileRect);

		/// <summary>
		/// eFirst always rebuilds page 1. Any selector on an empty stack also builds page 1. eNext
		/// pushes a page continuing from the top page's resume points, and ePrevious pops back to
		/// the stored earlier page. Any other selector does nothing.
		/// </summary>
		public virtual void MoveToPage(Selector_t aWhichPage)
		{
			PageDetails_t aCurrentPage = null;
			if (aWhichPage == Selector_t.eFirst)
			{
				mPageDetailsStack.Clear();
			}

			if (mPageDetailsStack.Count == 0)
			{
				int aProfileValue, aNotesStart, aStatisticsStart;
				// A start of 0 means the section prints from its first character; -1 marks it
				// absent, so StatisticsToPrint is false and StatisticsComplete is already true.
				if (!string.IsNullOrEmpty (mStatistics) && mPrintProperties.ShowStatistics)
				{
					aStatisticsStart = 0;
				}
				else
				{
					aStatisticsStart = -1;
				}
				int aStartingStatisticsCharacter = aStatisticsStart;

				if (!string.IsNullOrEmpty (mNotes) && mPrintProperties.ShowNotes)
				{
					aNotesStart = 0;
				}
				else
				{
					aNotesStart = -1;
				}
				int aStartingNoteCharacter = aNotesStart;

				int aDirectionsStart;
				if (mPrintProperties.ShowDirections)
				{
					aDirectionsStart = 0;
				}
				else
				{
					aDirectionsStart = -1;
				}
				int aStartingNumber = aDirectionsStart;

				bool aShowProfile;
				// The profile appears only when the user asked for it and CanProfileBeShown allows
				// it, and only on page 1, because eNext always passes false.
				if (mPrintProperties.ShowProfile && mPrintProperties.CanProfileBeShown)
				{
					aProfileValue = 1;
				}
				else
				{
					aProfileValue = 0;
				}
				aShowProfile = (aProfileValue != 0);

				AddNewPageToStack (1, aStartingStatisticsCharacter, aStartingNoteCharacter, aStartingNumber, aShowProfile);
			}
			else
			{
				switch (aWhichPage)
				{
				case Selector_t.eNext:
					// The top record's NextPage values were filled in while that page was drawn,
					// so a page must be drawn before eNext can continue from it correctly.
					aCurrentPage = mPageDetailsStack.Peek();
					if (!aCurrentPage.IsLastPage)
					{
						AddNewPageToStack (aCurrentPage.PageNumber + 1, aCurrentPage.NextPageStartingStatisticsCharacter, aCurrentPage.NextPageStartingNoteCharacter, aCurrentPage.NextPageStartingNumber, false);
					}
					break;

				case Selector_t.ePrevious:
					// Page 1 is never popped, so the stack never becomes empty through ePrevious.
					if (mPageDetailsStack.Count > 1)
					{
						mPageDetailsStack.Pop();
					}
					break;
				}
			}
		}


		/// <summary>
		/// Fits the whole paper into the client rectangle. It derives inch-based scale factors and
		/// sets the page rectangle, in inches, inside the margins.
		/// </summary>
		public virtual void DisplayPage(Graphics aGraphics, Rectangle aClientRectangle)
		{
			PageSettings aPageSettings;
			aPageSettings = mPrintProperties.PageSettings;
			mForPrinter = false;
			float aMultiplierX;
			float aMultiplierY;
			// Client pixels divided by DPI gives inches of screen; paper bounds divided by 100
			// gives inches of paper. For example, 850 px at 96 dpi is 8.854 in, and 850/100 is 8.5
			// in, so the multiplier is about 1.04.
			aMultiplierX = (float)(((float)aClientRectangle.Width) / aGraphics.DpiX / (((float)Module1.PaperBounds(aPageSettings).Width) / 100.0));
			aMultiplierY = (float)(((float)aClientRectangle.Height) / aGraphics.DpiY / (((float)Module1.PaperBounds(aPageSettings).Height) / 100.0));
			RectangleF aCalculatedPageRect;
			// Margins are in hundredths of an inch, and *100/10000 reduces to /100. A left margin
			// of 100 becomes 1.0 inch.
			aCalculatedPageRect = new RectangleF((float)(((float)aPageSettings.Margins.Left) * 100.0 / 10000.0),
			(float)((((float)aPageSettings.Margins.Top) * 100.0 / 10000.0)),
			(float)((((float)(Module1.PaperBounds(aPageSettings).Width - aPageSettings.Margins.Left - aPageSettings.Margins.Right)) * 100.0 / 10000.0)),
			(float)((((float)(Module1.PaperBounds(aPageSettings).Height - aPageSettings.Margins.Top - aPageSettings.Margins.Bottom)) * 100.0 / 10000.0)));
			mPageRect = aCalculatedPageRect;
			// Lazily builds page 1 so the first display works without an explicit MoveToPage call.
			if (mPageDetailsStack.Count == 0)
			{
				MoveToPage(Selector_t.eFirst);
			}
			DrawPage(aGraphics, aMultiplierX, aMultiplierY);
		}


		/// <summary>
		/// aPageRect is taken as already in inches, since DrawPage sets the page unit to inches and
		/// the scale here is 1.
		/// </summary>
		public virtual void PrintPage(Graphics aGraphics, RectangleF aPageRect)
		{
			mForPrinter = true;
			mPageRect = aPageRect;
			if (mPageDetailsStack.Count == 0)
			{
				MoveToPage(Selector_t.eFirst);
			}
			DrawPage(aGraphics, 1.0f, 1.0f);
		}


		public virtual void AdjustPageSettingsForPage(PageSettings aPageSettings)
		{
		}


		/// <summary>
		/// True only when page 1 is the sole record, because the stack holds every page reached so
		/// far.
		/// </summary>
		public virtual bool IsOnFirstPage
		{
			get
			{
				bool aFirstPageFlag;
				if (mPageDetailsStack.Count == 1)
				{
					aFirstPageFlag = true;
				}
				else
				{
					aFirstPageFlag = false;
				}
				return aFirstPageFlag;
			}
		}


		/// <summary>
		/// An empty stack reports false; a null top record counts as last.
		/// </summary>
		public virtual bool IsOnLastPage
		{
			get
			{
				bool aLastPageFlag;
				if (mPageDetailsStack.Count > 0)
				{
					PageDetails_t aCurrentPage = mPageDetailsStack.Peek();
					if (aCurrentPage != null && !aCurrentPage.IsLastPage)
					{
						aLastPageFlag = false;
					}
					else
					{
						aLastPageFlag = true;
					}
				}
				else
				{
					aLastPageFlag = false;
				}
				return aLastPageFlag;
			}
		}


		/// <summary>
		/// Offset applied to the printed page number only. With a value of 5, stack page 1 prints
		/// as 5 and stack page 3 as 7.
		/// </summary>
		public int StartingPageNumber
		{
			set
			{
				mStartingPageNumber = value;
			}
		}


		/// <summary>
		/// Compares the height left below the current origin, read from ClipBounds.Bottom, with a
		/// share of the page height. A 9-inch page at 20 percent needs more than 1.8 inches.
		/// </summary>
		protected virtual bool CheckForSpace(Graphics aGraphics)
		{
			bool aHasSpaceFlag;
			float aRequiredSpace = (float)(mPageRect.Height * mSpaceRequiredForDirectionsPercentage * 0.01f);
			if (aGraphics.ClipBounds.Bottom > aRequiredSpace)
			{
				aHasSpaceFlag = true;
			}
			else
			{
				aHasSpaceFlag = false;
			}
			return aHasSpaceFlag;
		}


		protected virtual string GetHeading()
		{
			string aHeading = string.Empty;
			return aHeading;
		}


		protected virtual void OnRefresh()
		{
		}


		protected void SetForPrinting()
		{
			mForPrinter = true;
		}


		/// <summary>
		/// Draws a rule across the page width at the current origin, one device pixel thick (1/DpiX
		/// inch; 1/600 inch at 600 dpi). It then moves the origin down one pixel so the next
		/// content starts below it.
		/// </summary>
		protected void DrawLine(Graphics aGraphics)
		{
			Pen aPen = null;
			aPen = new Pen(Color.Black, (float)(1.0 / aGraphics.DpiX));

			PointF aStartPoint;
			PointF aEndPoint = new PointF(mPageRect.Width, 0.0f);
			aStartPoint = new PointF(0.0f, 0.0f);
			aGraphics.DrawLine(aPen, aStartPoint, aEndPoint);
			aGraphics.TranslateTransform(0.0f, (float)(1.0 / aGraphics.DpiY));
		}


		protected string Notes
		{
			get
			{
				string aNotes = mNotes;
				return aNotes;
			}
			// Caches the length as 0 for null or empty text, so the length never depends on a null
			// string.
			set
			{
				mNotes = value;
				int aLength;
				if (string.IsNullOrEmpty (mNotes))
				{
					aLength = 0;
				}
				else
				{
					aLength = mNotes.Length;
				}
				mNotesLength = aLength;
			}
		}

		protected string Statistics
		{
			get
			{
				string aStatistics = mStatistics;
				return aStatistics;
			}
			set
			{
				mStatistics = value;
				int aLength;
				if (string.IsNullOrEmpty (mStatistics))
				{
					aLength = 0;
				}
				else
				{
					aLength = mStatistics.Length;
				}
				mStatisticsLength = aLength;
			}
		}

		protected float LargeFontSize
		{
			get
			{
				float aSize = mLargeFontSize;
				return aSize;
			}
		}

		protected float SmallFontSize
		{
			get
			{
				float aSize = mSmallFontSize;
				return aSize;
			}
		}

		protected string FontName
		{
			get
			{
				string aFontName = mFontName;
				return aFontName;
			}
		}

		/// <summary>
		/// Fill used by DrivingDirectionsLineFormatter_t.PrintLine behind even-numbered direction
		/// lines.
		/// </summary>
		protected Brush AlternatingBrush
		{
			get
			{
				Brush aBrush = Brushes.WhiteSmoke;
				return aBrush;
			}
		}

		protected RectangleF PageRect
		{
			get
			{
				RectangleF aPageRect = mPageRect;
				return aPageRect;
			}
		}


		/// <summary>
		/// Draws the top page record. Each section moves the origin down with TranslateTransform,
		/// so later sections and space checks measure from where the previous one ended.
		/// </summary>
		private void DrawPage(Graphics aGraphics, float aScalingFactorX, float aScalingFactorY)
		{
			PageDetails_t aPageDetails = null;
			aGraphics.PageUnit = GraphicsUnit.Inch;
			aGraphics.ScaleTransform(aScalingFactorX, aScalingFactorY);
			// The clip is set before the origin moves, so after each translation ClipBounds.Bottom
			// equals the height left below the origin. With a 9-inch page and a 1.2-inch header,
			// the bottom reads 7.8.
			aGraphics.SetClip(mPageRect);
			aGraphics.TranslateTransform(mPageRect.X, mPageRect.Y);
			aPageDetails = mPageDetailsStack.Peek();
			DrawPageHeader(aGraphics, aPageDetails.PageNumber);
			bool aDrawingProfileFlag = false;
			// Drawing the profile first means it always takes the top of the page when present.
			if (aPageDetails.ShowProfile)
			{
				DrawProfileArea(aGraphics);
				aDrawingProfileFlag = true;
			}
			bool aDrawingStatsFlag;
			aDrawingStatsFlag = false;
			if (aPageDetails.StatisticsToPrint)
			{
				bool aIsLargeEnoughFlag;
				// Statistics start only if the height left exceeds Module1.mpn. If they are
				// skipped, their NextPage value stays equal to their start, so they carry over to
				// the next page.
				if (aGraphics.ClipBounds.Bottom > Module1.mpn)
				{
					aIsLargeEnoughFlag = true;
				}
				else
				{
					aIsLargeEnoughFlag = false;
				}
				if (aIsLargeEnoughFlag)
				{
					if (aDrawingProfileFlag)
					{
						DrawLine (aGraphics);
					}
					DrawStatistics(aGraphics, aPageDetails);
					aDrawingStatsFlag = true;
				}
			}
			bool aDrawingNotesFlag;
			aDrawingNotesFlag = false;
			// Notes wait until statistics finish, so the sections never interleave across pages.
			if (aPageDetails.NotesToPrint && aPageDetails.StatisticsComplete)
			{
				bool aIsLargeEnoughFlag;
				if (aGraphics.ClipBounds.Bottom > Module1.mpm)
				{
					aIsLargeEnoughFlag = true;
				}
				else
				{
					aIsLargeEnoughFlag = false;
				}
				if (aIsLargeEnoughFlag)
				{
					// A separator is drawn only if some section above it was actually drawn on
					// this page.
					if (aDrawingProfileFlag || aDrawingStatsFlag)
					{
						DrawLine (aGraphics);
					}
					DrawNotes(aGraphics, aPageDetails);
					aDrawingNotesFlag = true;
				}
			}
			// Directions need both text sections finished and the space share from CheckForSpace.
			// Their separator depends only on statistics or notes having been drawn on this page.
			if ((aPageDetails.DirectionsToPrint) && (aPageDetails.StatisticsComplete) && (aPageDetails.NotesComplete))
			{
				if (CheckForSpace (aGraphics))
				{
					if (aDrawingStatsFlag || aDrawingNotesFlag)
					{
						DrawLine (aGraphics);
					}
					DrawPageBody (aGraphics, aPageDetails);
				}
			}
			// A closing rule always follows whatever was drawn last.
			DrawLine(aGraphics);
		}


		/// <summary>
		/// Leaves the origin below the header rule, which is where every later section starts.
		/// </summary>
		private void DrawPageHeader(Graphics aGraphics, int aPageNumber)
		{
			Font aFont;
			float aPageHeadingXPosition;
			string aPageNumberString;
			Brush aTextBrush;
			string aPageNumberFormatString;
			string aPageHeadingString;
			aPageNumberFormatString = null;
			aPageHeadingString = null;

			aFont = null;
			aTextBrush = null;
			aPageNumberString = null;

			float aLogoXPosition;
			// Centers the logo horizontally. A 7.5-inch page with a 2-inch logo puts it at 2.75.
			aLogoXPosition = (float)((mPageRect.Width - mDorlerenLogoSize.Width) / 2.0);
			PointF aLogoLocation = new PointF(aLogoXPosition, 0.0f);
			RectangleF aLogoRect = new RectangleF(aLogoLocation, mDorlerenLogoSize);
			aGraphics.DrawImage(mDorlerenLogo.Get(), aLogoRect);

			// Stack page numbers start at 1, so the -1 makes StartingPageNumber the number shown
			// on page 1.
			int aRealPageNumber = aPageNumber + mStartingPageNumber - 1;
			aPageNumberFormatString = Module1.GetResManager2().GetString ("Page N");
			// The localized "Page N" resource is used as a format string with the number as its
			// first argument.
			aPageNumberString = string.Format(aPageNumberFormatString, aRealPageNumber);
			using (Font aDrawFont = new Font(mFontName, mLargeFontSize, FontStyle.Bold))
			{
				aFont = aDrawFont;
				aTextBrush = Brushes.Black;

				SizeF aPageNumberSize = Module1.MeasureString(aGraphics, aPageNumberString, aFont);

				float aPageNumberPositionY;
				float aPageNumberPositionX;
				PointF aPageNumberPosition;
				// Right-aligns the page number and centers it vertically on the logo's height.
				aPageNumberPositionY = (float)((mDorlerenLogoSize.Height - aPageNumberSize.Height) / 2.0);
				aPageNumberPositionX = (float)(mPageRect.Width - aPageNumberSize.Width);
				aPageNumberPosition = new PointF(aPageNumberPositionX, aPageNumberPositionY);
				Module1.DrawString(aGraphics, aPageNumberString, aFont, aTextBrush, aPageNumberPosition);
				aGraphics.TranslateTransform(0.0f, (float)(mDorlerenLogoSize.Height + mHeaderGapAfterLogo));


				aPageHeadingString = GetHeading();

				SizeF aDimensions;
				aDimensions = new SizeF(mPageRect.Width, 2.0f);
				SizeF aSizeOfText;
				// The heading is measured within the page width and a 2-inch height.
				aSizeOfText = Module1.MeasureString(aGraphics, aPageHeadingString, aFont, aDimensions);

				aPageHeadingXPosition = (float)((mPageRect.Width - aSizeOfText.Width) / 2.0);
				// Headings wider than the page start at the left edge instead of a negative x.
				if (aPageHeadingXPosition < 0)
				{
					aPageHeadingXPosition = 0.0f;
				}
				PointF aPageHeadingLocation;
				aPageHeadingLocation = new PointF(aPageHeadingXPosition, 0.0f);
				RectangleF aPageHeadingRectangle;
				aPageHeadingRectangle = new RectangleF(aPageHeadingLocation, aSizeOfText);
				RectangleF aPageHeadingSize = aPageHeadingRectangle;
				Module1.DrawString(aGraphics, aPageHeadingString, aFont, aTextBrush, aPageHeadingSize);

				// Moves down past the heading and the gap, then draws the header rule.
				aGraphics.TranslateTransform(0.0f, (float)(aPageHeadingSize.Height + mHeaderGapBeforeLine));
				DrawLine(aGraphics);
			}
		}


		/// <summary>
		/// Draws notes from the page's start offset. The heading appears only where the notes begin
		/// at character 0, so continuation pages repeat no heading.
		/// </summary>
		private void DrawNotes(Graphics aGraphics, PageDetails_t aPageDetails)
		{
			Font aPrintFont = null;
			if (aPageDetails.StartingNoteCharacter == 0)
			{
				DrawHeading(aGraphics, Module1.GetResManager2().GetString ("Notes"));
			}
			aGraphics.TranslateTransform(0.0f, mLineGap);
			
			using (Font aDrawFont = new Font(mFontName, mSmallFontSize, FontStyle.Regular))
			{
				aPrintFont = aDrawFont;
				// DrawWrappedText's return value becomes this page's resume offset for notes;
				// NotesComplete reads -1 there as finished.
				aPageDetails.NextPageStartingNoteCharacter = Module1.DrawWrappedText(aGraphics, mNotes, aPrintFont, aPageDetails.StartingNoteCharacter);
				aGraphics.TranslateTransform(0.0f, mLineGap);
			}
		}


		private void DrawStatistics(Graphics aGraphics, PageDetails_t aPageDetails)
		{
			Font aPrintFont = null;
			if (aPageDetails.StartingStatisticsCharacter == 0)
			{
				DrawHeading(aGraphics, Module1.GetResManager2().GetString ("Statistics"));
			}
			aGraphics.TranslateTransform(0.0f, mLineGap);
			
			using (Font aDrawFont = new Font(mFontName, mSmallFontSize, FontStyle.Regular))
			{
				aPrintFont = aDrawFont;
				// Same resume scheme as notes: the returned offset decides StatisticsComplete and
				// the start of the next page.
				aPageDetails.NextPageStartingStatisticsCharacter =	Module1.DrawWrappedText(aGraphics, mStatistics, aPrintFont, aPageDetails.StartingStatisticsCharacter);
				aGraphics.TranslateTransform(0.0f, mLineGap);
			}
		}


		/// <summary>
		/// The NextPage values begin equal to the start values. A section not drawn on this page
		/// therefore resumes at the same place, and an absent section (-1) counts as complete.
		/// </summary>
		private void AddNewPageToStack(int aPageNumber, int aStartingStatisticsCharacter, int aStartingNoteCharacter, int aStartingNumber, bool aShowProfile)
		{
			PageDetails_t aNewPageDetails;
			aNewPageDetails = new PageDetails_t();

			aNewPageDetails.PageNumber = aPageNumber;
			aNewPageDetails.StartingStatisticsCharacter = aStartingStatisticsCharacter;
			aNewPageDetails.StartingNoteCharacter = aStartingNoteCharacter;
			aNewPageDetails.StartingNumber = aStartingNumber;

			aNewPageDetails.NextPageStartingNumber = aStartingNumber;
			aNewPageDetails.NextPageStartingStatisticsCharacter = aStartingStatisticsCharacter;
			aNewPageDetails.NextPageStartingNoteCharacter = aStartingNoteCharacter;

			aNewPageDetails.ShowProfile = aShowProfile;
			mPageDetailsStack.Push(aNewPageDetails);
		}


		private void DrawProfileArea(Graphics aGraphics)
		{
			// Profile height is a share of the page height, clamped to the minimum and maximum.
			// With a 0.3 ratio and limits of 2 and 3 inches, a 9-inch page gets 2.7 and a 12-inch
			// page gets 3.
			float aHeightValue = (float)(mPageRect.Height * mProfileToPageHeightRatio);
			if (aHeightValue < mProfileMinHeightInches)
			{
				aHeightValue = mProfileMinHeightInches;
			}
			else
			{
				if (aHeightValue > mProfileMaxHeightInches)
				{
					aHeightValue = mProfileMaxHeightInches;
				}
			}
			SizeF aSizeOfGraph = new SizeF (mPageRect.Width, aHeightValue);

			DrawHeading(aGraphics, Module1.GetResManager2().GetString ("Graph"));
			PlotProfile(aGraphics, aSizeOfGraph);

			// Moves the origin past the graph and its trailing gap.
			aGraphics.TranslateTransform(0.0f, (float)(aHeightValue + mGapAfterProfile));
		}


		/// <summary>
		/// Adds a line gap, draws bold text at the origin, then moves down by the text height plus
		/// another line gap.
		/// </summary>
		private void DrawHeading(Graphics aGraphics, string aHeadingString)
		{
			Font aFont = null;
			using (Font aDrawFont = new Font(mFontName, mLargeFontSize, FontStyle.Bold))
			{
				aFont = aDrawFont;
				aGraphics.TranslateTransform(0.0f, mLineGap);
				SizeF aSize = Module1.MeasureString(aGraphics, aHeadingString, aFont);
				PointF aStringLocation = new PointF (0.0f, 0.0f);
				aGraphics.DrawString(aHeadingString, aFont, Brushes.Black, aStringLocation);
				aGraphics.TranslateTransform(0.0f, (float)(aSize.Height + mLineGap));
			}
		}


		/// <summary>
		/// Pagination state for one page. A start value of 0 or more is the offset a section prints
		/// from; -1 means the section does not appear. NextPage values are where the following page
		/// resumes.
		/// </summary>
		protected class PageDetails_t
		{
			public int PageNumber
			{
				get
				{
					int aValue = mPageNumber;
					return aValue;
				}
				set
				{
					mPageNumber = value;
				}
			}

			public bool ShowProfile
			{
				get
				{
					bool aValue = mShowProfile;
					return aValue;
				}
				set
				{
					mShowProfile = value;
				}
			}

			public int StartingStatisticsCharacter
			{
				get
				{
					int aValue = mStartingStatisticsCharacter;
					return aValue;
				}
				set
				{
					mStartingStatisticsCharacter = value;
				}
			}

			public int StartingNoteCharacter
			{
				get
				{
					int aValue = mStartingNoteCharacter;
					return aValue;
				}
				set
				{
					mStartingNoteCharacter = value;
				}
			}

			public int StartingNumber
			{
				get
				{
					int aValue = mStartingNumber;
					return aValue;
				}
				set
				{
					mStartingNumber = value;
				}
			}

			public int NextPageStartingNumber
			{
				get
				{
					int aValue = mNextPageStartingNumber;
					return aValue;
				}
				set
				{
					mNextPageStartingNumber = value;
				}
			}

			public int NextPageStartingNoteCharacter
			{
				get
				{
					int aValue = mNextPageStartingNoteCharacter;
					return aValue;
				}
				set
				{
					mNextPageStartingNoteCharacter = value;
				}
			}

			public int NextPageStartingStatisticsCharacter
			{
				get
				{
					int aValue = mNextPageStartingStatisticsCharacter;
					return aValue;
				}
				set
				{
					mNextPageStartingStatisticsCharacter = value;
				}
			}

			/// <summary>
			/// A page is last when neither directions, notes nor statistics carry over. All three
			/// NextPage values must be -1.
			/// </summary>
			public bool IsLastPage
			{
				get
				{
					bool aLastPageFlag;
					if (NextPageStartingNumber == -1 && NextPageStartingNoteCharacter == -1 && NextPageStartingStatisticsCharacter == -1)
					{
						aLastPageFlag = true;
					}
					else
					{
						aLastPageFlag = false;
					}
					return aLastPageFlag;
				}
			}


			/// <summary>
			/// Any offset of 0 or more, including 0, means there is statistics text to draw on this
			/// page.
			/// </summary>
			public bool StatisticsToPrint
			{
				get
				{
					bool aPrintFlag;
					if (StartingStatisticsCharacter >= 0)
					{
						aPrintFlag = true;
					}
					else
					{
						aPrintFlag = false;
					}
					return aPrintFlag;
				}
			}


			public bool NotesToPrint
			{
				get
				{
					bool aPrintFlag;
					if (StartingNoteCharacter >= 0)
					{
						aPrintFlag = true;
					}
					else
					{
						aPrintFlag = false;
					}
					return aPrintFlag;
				}
			}


			public bool DirectionsToPrint
			{
				get
				{
					bool aPrintFlag;
					if (StartingNumber >= 0)
					{
						aPrintFlag = true;
					}
					else
					{
						aPrintFlag = false;
					}
					return aPrintFlag;
				}
			}


			/// <summary>
			/// True once the resume offset is -1, whether the text ran out or was never present.
			/// </summary>
			public bool StatisticsComplete
			{
				get
				{
					bool aCompleteFlag;
					if (NextPageStartingStatisticsCharacter == -1)
					{
						aCompleteFlag = true;
					}
					else
					{
						aCompleteFlag = false;
					}
					return aCompleteFlag;
				}
			}


			public bool NotesComplete
			{
				get
				{
					bool aCompleteFlag;
					if (NextPageStartingNoteCharacter == -1)
					{
						aCompleteFlag = true;
					}
					else
					{
						aCompleteFlag = false;
					}
					return aCompleteFlag;
				}
			}

			private int mPageNumber;
			private bool mShowProfile;
			private int mStartingStatisticsCharacter;
			private int mStartingNoteCharacter;
			private int mStartingNumber;
			private int mNextPageStartingNumber;
			private int mNextPageStartingNoteCharacter;
			private int mNextPageStartingStatisticsCharacter;
		}

		private PrintProperties_t mPrintProperties;
		private string mNotes;
		private int mNotesLength;
		private string mStatistics;
		private int mStatisticsLength;
		private bool mForPrinter;
		private RectangleF mPageRect;
		private int mStartingPageNumber;
		/// <summary>
		/// The top is the current page and the bottom is page 1. Popping walks back to earlier
		/// pages without recomputing their start offsets.
		/// </summary>
		private Stack<PageDetails_t> mPageDetailsStack;
		private readonly ImageHolder mDorlerenLogo;
		private float mHeaderHeight;
		private SizeF mDorlerenLogoSize;
		private float mLargeFontSize;
		private float mSmallFontSize;
		private string mFontName;
		private float mHeaderGapAfterLogo;
		private float mHeaderGapBeforeLine;
		private float mLineGap;
		/// <summary>
		/// Percentage of the page height, so a value of 20 means one fifth of the page.
		/// </summary>
		private float mSpaceRequiredForDirectionsPercentage;
		private float mProfileToPageHeightRatio;
		private float mProfileMinHeightInches;
		private float mProfileMaxHeightInches;
		private float mGapAfterProfile;

		/// <summary>
		/// The logo is released in a finally block, so it is freed even if ClearPrintPageDetails
		/// throws.
		/// </summary>
		protected virtual void Dispose(bool aDisposing)
		{
			if (aDisposing)
			{
				try
				{
					ClearPrintPageDetails();
				}
				finally
				{
					mDorlerenLogo.Dispose();
				}
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}



	internal partial class DrivingDirectionsLineFormatter_t : IDisposable
	{
		/// <summary>
		/// Rectangles for one direction line, relative to the line's top-left corner before
		/// PrintLine's leading gap. LineSize is the full height the line takes up.
		/// </summary>
		public class LineLayout_t
		{
			public SizeF LineSize 
			{
				get
				{
					SizeF aValue = mLineSize;
					return aValue;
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
					RectangleF aValue = mImageRect;
					return aValue;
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
					RectangleF aValue = mTextRect;
					return aValue;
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
					RectangleF aValue = mDistanceRect;
					return aValue;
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
					RectangleF aValue = mTimeRect;
					return aValue;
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
					RectangleF aValue = mTotalDistanceRect;
					return aValue;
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
					RectangleF aValue = mNumberRect;
					return aValue;
				}
				set
				{
					mNumberRect = value;
				}
			}


		    private SizeF  mLineSize;
		    private RectangleF mImageRect;
		    private RectangleF mTextRect;
		    private RectangleF mDistanceRect;
		    private RectangleF mTimeRect;
		    private RectangleF mTotalDistanceRect;
		    private RectangleF mNumberRect;
		}

		/// <summary>
		/// Column widths in inches, set before layout. The text column gets whatever width the
		/// other three leave over.
		/// </summary>
		public float mPictureColumnWidth;
		public float mNumberColumnWidth;
		public float mDetailsColumnWidth;
		public float mInterLineSpaceSize;
		public float mTextSpacing;
		public SizeF mImageSize;
		public readonly FontHandle mNumberFont;
		public readonly FontHandle mTextFont;
		public readonly FontHandle mDistanceAndBearingFont;
		public readonly FontHandle mTimeFont;
		public readonly FontHandle mTotalDistanceFont;

		/// <summary>
		/// Expects the origin at the top of the line and leaves it at the top of the next line. The
		/// total shift equals LineSize.Height.
		/// </summary>
		public void PrintLine(Graphics aGraphics, LineLayout_t aLineLayout, int aDirectionNumber, RouteLineItem_t aTurnDirection, Brush aAlternatingBrush)
		{
			// Even numbers such as 2 and 4 get a background across the whole line, which gives
			// alternating shading.
			if ((aDirectionNumber % 2) == 0)
			{
				RectangleF aBackgroundRect;
				aBackgroundRect = new RectangleF (0.0f, 0.0f, aLineLayout.LineSize.Width, aLineLayout.LineSize.Height);
				aGraphics.FillRectangle (aAlternatingBrush, aBackgroundRect);
			}
			// Shifts down one inter-line gap before drawing, so the layout rectangles sit below
			// the top padding.
			aGraphics.TranslateTransform (0.0f, mInterLineSpaceSize);
			if (aTurnDirection.TurnImage != null)
			{
				RectangleF aImageRect;
				aImageRect = aLineLayout.ImageRect;
				aGraphics.DrawImage (aTurnDirection.TurnImage, aImageRect);
			}
			RectangleF aNumberRect;
			aNumberRect = aLineLayout.NumberRect;
			Module1.DrawString(aGraphics, string.Format( "{0}.", aDirectionNumber), mNumberFont.Get(), Brushes.Red, aNumberRect);
			RectangleF aTextRect;
			aTextRect = aLineLayout.TextRect;
			Module1.DrawString(aGraphics, aTurnDirection.Text, mTextFont.Get(), Brushes.Black, aTextRect);
			RectangleF aDistanceRect;
			aDistanceRect = aLineLayout.DistanceRect;
			Module1.DrawString(aGraphics, aTurnDirection.LegLengthString, mDistanceAndBearingFont.Get(), Brushes.Blue, aDistanceRect);
			RectangleF aTimeRect;
			aTimeRect = aLineLayout.TimeRect;
			Module1.DrawString(aGraphics, aTurnDirection.LegTimeString, mTimeFont.Get(), Brushes.Blue, aTimeRect);
			RectangleF aTotalDistanceRect;
			aTotalDistanceRect = aLineLayout.TotalDistanceRect;
			Module1.DrawString(aGraphics, aTurnDirection.TotalDistanceString, mTotalDistanceFont.Get(), Brushes.Blue, aTotalDistanceRect);
			// The remaining shift completes LineSize.Height. For a 0.6 line with a 0.05 gap, the
			// shifts are 0.05 and 0.55.
			aGraphics.TranslateTransform (0.0f, (float)(aLineLayout.LineSize.Height - mInterLineSpaceSize));

		}


		/// <summary>
		/// Measures each field of a direction and places it in its column. Text sits above the leg
		/// distance in the text column, and leg time sits above the total distance in the details
		/// column.
		/// </summary>
		public LineLayout_t GetLineLayout(Graphics aGraphics, RouteLineItem_t aDirection, RectangleF aPageRect)
		{
			LineLayout_t aLineLayout = null;
			aLineLayout = new LineLayout_t();

			SizeF aSizeOfText;
			aSizeOfText = new SizeF();

			float aHeightOfLine;
			SizeF aMaximumRectangleSize;
			float aTextStartX;
			float aTimeStartX;
			float aTimeStartY;
			float aDistanceAndBearingStartY;
			float aReferenceValue;
			float aDistancesTotalHeight;
			float aReferenceValue2;
			aReferenceValue = 2.0f;
			float aTextColumnWidth;
			// For example, 7.5 - 0.4 - 0.6 - 1.2 leaves 5.3 inches for text. Every measured box is
			// limited to 2 inches of height.
			aTextColumnWidth = aPageRect.Width - mNumberColumnWidth - mPictureColumnWidth - mDetailsColumnWidth;

			aTextStartX = mPictureColumnWidth + mNumberColumnWidth;
			float aPictureStartX;
			aPictureStartX = 0.0f;
			PointF aImagePoint;
			aImagePoint = new PointF (aPictureStartX, 0.0f);
			RectangleF aImageRectangle;
			aImageRectangle = new RectangleF (aImagePoint, mImageSize);
			aLineLayout.ImageRect = aImageRectangle;
			float aNumberColumnStartX;
			aNumberColumnStartX = mPictureColumnWidth;
			aMaximumRectangleSize = new SizeF (mNumberColumnWidth, aReferenceValue);
			// Sized from "999" instead of the actual number, so the number box has the same width
			// for any number up to three digits.
			aSizeOfText = Module1.MeasureString(aGraphics, "999", mNumberFont.Get(), aMaximumRectangleSize);
			PointF aNumberPoint;
			aNumberPoint = new PointF (aNumberColumnStartX, 0.0f);
			RectangleF aNumberRectangle;
			aNumberRectangle = new RectangleF (aNumberPoint, aSizeOfText);
			aLineLayout.NumberRect = aNumberRectangle;

			aMaximumRectangleSize = new SizeF (aTextColumnWidth, aReferenceValue);
			aSizeOfText = Module1.MeasureString(aGraphics, aDirection.Text, mTextFont.Get(), aMaximumRectangleSize);
			// Extra spacing added below the text so the distance line does not touch it.
			aSizeOfText.Height += mTextSpacing;
			PointF aTextPoint;
			aTextPoint = new PointF (aTextStartX, 0.0f);
			RectangleF aTextRectangle;
			aTextRectangle = new RectangleF (aTextPoint, aSizeOfText);
			aLineLayout.TextRect = aTextRectangle;

			aSizeOfText = Module1.MeasureString(aGraphics, aDirection.LegLengthString, mDistanceAndBearingFont.Get(), aMaximumRectangleSize);
			aDistancesTotalHeight = aSizeOfText.Height;
			PointF aDistancePoint;
			// The distance is placed directly under the text, at the same x as the text column.
			aDistanceAndBearingStartY = aLineLayout.TextRect.Height;
			aTextStartX = aNumberColumnStartX + mNumberColumnWidth;
			aDistancePoint = new PointF (aTextStartX, aDistanceAndBearingStartY);
			RectangleF aDistanceRectangle;
			aDistanceRectangle = new RectangleF (aDistancePoint, aSizeOfText);
			aLineLayout.DistanceRect = aDistanceRectangle;

			SizeF aDetailsMaximumRectangleSize;
			aDetailsMaximumRectangleSize = new SizeF (mDetailsColumnWidth, aReferenceValue);
			aSizeOfText = Module1.MeasureString(aGraphics, aDirection.LegTimeString, mTimeFont.Get(), aDetailsMaximumRectangleSize);
			aSizeOfText.Height += mTextSpacing;
			// The details column starts right after the text column.
			aTimeStartX = aTextStartX + aTextColumnWidth;
			PointF aTimePoint;
			aTimePoint = new PointF (aTimeStartX, 0.0f);
			RectangleF aTimeRectangle;
			aTimeRectangle = new RectangleF (aTimePoint, aSizeOfText);
			aLineLayout.TimeRect = aTimeRectangle;

			aSizeOfText = Module1.MeasureString(aGraphics, aDirection.TotalDistanceString, mTotalDistanceFont.Get(), aMaximumRectangleSize);
			aDistanceAndBearingStartY = (aLineLayout.TimeRect.Height);
			PointF aTotalDistancePoint;
			aTotalDistancePoint = new PointF (aTimeStartX, aDistanceAndBearingStartY);
			RectangleF aTotalDistanceRectangle;
			aTotalDistanceRectangle = new RectangleF (aTotalDistancePoint, aSizeOfText);
			aLineLayout.TotalDistanceRect = aTotalDistanceRectangle;

			// Line height is the taller of the two stacked columns, at least the image height,
			// plus one gap above and one below. With 0.5 and 0.45 stacks, a 0.4 image and a 0.05
			// gap, it is 0.6.
			aReferenceValue2 = aLineLayout.TextRect.Height + aLineLayout.DistanceRect.Height;
			aTimeStartY = aLineLayout.TimeRect.Height + aLineLayout.TotalDistanceRect.Height;
			if (aReferenceValue2 > aTimeStartY)
			{
				aDistancesTotalHeight = aReferenceValue2;
			}
			else
			{
				aDistancesTotalHeight = aTimeStartY;
			}
			aHeightOfLine = aDistancesTotalHeight;

			if (aHeightOfLine < mImageSize.Height)
			{
				aHeightOfLine = mImageSize.Height;
			}
			aHeightOfLine = (float)(aHeightOfLine + (mInterLineSpaceSize * aReferenceValue));
			SizeF aLineSize = new SizeF (aPageRect.Width, aHeightOfLine);
			aLineLayout.LineSize = aLineSize;
			LineLayout_t aResult = aLineLayout;
			return aResult;
		}
		/// <summary>
		/// The nested finally blocks make every font dispose even if the cleanup call or an earlier
		/// dispose throws.
		/// </summary>
		protected virtual void Dispose(bool aDisposing)
		{
			if (aDisposing)
			{
				try
				{
					DestructDrivingDirectionsLineFormatter();
				}
				finally
				{
					try
					{
						mTotalDistanceFont.Dispose();
					}
					finally
					{
						try
						{
							mTimeFont.Dispose();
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
									try
									{
										mNumberFont.Dispose();
									}
									finally
									{
									}
								}
							}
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
	}
}
