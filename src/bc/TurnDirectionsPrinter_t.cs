using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Resources;
namespace bc
{
	/// <summary>
	/// This class is the ABC for printing the direction pages.  The Page Manager
	/// handles the interface to the widget and handles the printer object (the
	/// print document and the print dialog and the preview dialog).  The individual
	/// printers (routes, consumption, etc) derive from this class.
	/// 
	/// Print:
	///    1. Clone to create a separate object.
	///    2. Set the display options (notes only, directions, profile).
	///    3. Set the Printer flag on.
	///    4. Set the Page Settings.
	///    
	/// Display:
	///    1. Set the Printer flag off.
	///    2. Refresh.
	///    3. Move to the first page.
	/// </summary>
	abstract partial class TurnDirectionsPrinter_t
	{
		#region Fields

		/// <summary>
		/// The notes string.
		/// </summary>
		private string mNotes;

		/// <summary>
		/// The notes length.
		/// </summary>
		private int mNotesLength;

		/// <summary>
		/// Show the directions.
		/// </summary>
		private bool mShowDirections;

		/// <summary>
		/// Show the notes.
		/// </summary>
		private bool mShowNotes;

		/// <summary>
		/// Show the profile.
		/// </summary>
		private bool mShowProfile;

		/// <summary>
		/// Whether we are printing or whether this is for display.
		/// </summary>
		private bool mForPrinter;

		/// <summary>
		/// The page settings.
		/// </summary>
		private PageSettings mPageSettings;

		/// <summary>
		/// The page rectangle in inches.
		/// </summary>
		private RectangleF mPageRect;

		/// <summary>
		/// The starting page number.
		/// </summary>
		private int mStartingPageNumber;

		/// <summary>
		/// A stack of page data, with useful methods for when you need next, that you
		/// need previous, that you need more than the last one back, or that you need
		/// to start over.
		/// </summary>
		private Stack<PageDetails_t> mPageDetailsStack;

		/// <summary>
		/// The grafix header logo.
		/// </summary>
		private Image mDorlerenLogo;

		/// <summary>
		/// The top margin size plus logo height in inches.
		/// </summary>
		private float mHeaderHeight;

		/// <summary>
		/// The logo size in inches.
		/// </summary>
		private SizeF mDorlerenLogoSize;

		/// <summary>
		/// The font size used for major stuff in inches.
		/// </summary>
		private float mLargeFontSize;

		/// <summary>
		/// The font size used for minor stuff in inches.
		/// </summary>
		private float mSmallFontSize;

		/// <summary>
		/// The font name.
		/// </summary>
		private string mFontName;

		/// <summary>
		/// The heading font.
		/// </summary>
		private Font mHeaderTextFont;

		/// <summary>
		/// The heading font color.
		/// </summary>
		private SolidBrush mHeaderTextBrush;

		/// <summary>
		/// The gap after the logo.
		/// </summary>
		private float mHeaderGapAfterLogo;

		/// <summary>
		/// The gap before the line.
		/// </summary>
		private float mHeaderGapBeforeLine;

		/// <summary>
		/// The notes font.
		/// </summary>
		private Font mNotesFont;

		/// <summary>
		/// The notes font color.
		/// </summary>
		private SolidBrush mNotesBrush;

		/// <summary>
		/// The heading font.
		/// </summary>
		private Font mHeadingFont;

		/// <summary>
		/// The heading font color.
		/// </summary>
		private SolidBrush mHeadingBrush;

		/// <summary>
		/// The line gap.
		/// </summary>
		private float mLineGap;

		/// <summary>
		/// Percentage of page required for directions printing.  This is roughly checked.
		/// </summary>
		private float mSpaceRequiredForDirectionsPercentage;

		/// <summary>
		/// Shading to use on alternate lines.
		/// </summary>
		private Brush mAlternatingBrush;

		/// <summary>
		/// The ratio of profile height to page height.
		/// </summary>
		private float mProfileToPageHeightRatio;

		/// <summary>
		/// The minimum profile height in inches.
		/// </summary>
		private float mProfileMinHeightInches;

		/// <summary>
		/// The maximum profile height in inches.
		/// </summary>
		private float mProfileMaxHeightInches;

		/// <summary>
		/// The gap after the profile.
		/// </summary>
		private float mGapAfterProfile;

		#endregion

		#region Methods

		#region Abstract methods (for derived classes)

		/// <summary>
		/// Tells whether the profile can be shown.
		/// </summary>
		/// <returns>True if the profile can be shown.</returns>
		public abstract bool CanProfileBeShown();

		/// <summary>
		/// Creates a copy of itself.
		/// </summary>
		/// <returns>A copy.</returns>
		protected abstract TurnDirectionsPrinter_t Clone();

		/// <summary>
		/// Draws the page body.  Pages derived from this base class draw their own
		/// headers and the notes.  The directions will be either the only thing left,
		/// or will be preceded by a Directions subheading.  The Headings are titled
		/// with the class name from which they derive.
		/// </summary>
		/// <param name="aGraphics">The graphics.</param>
		/// <param name="aPageDetails">The page details.</param>
		protected abstract void DrawPageBody( Graphics aGraphics, PageDetails_t aPageDetails );

		/// <summary>
		/// Gets the profile plotter.
		/// </summary>
		/// <param name="aClbPlotter">A CLB plotter.</param>
		/// <param name="aProfileRect">The profile rectangle.</param>
		protected abstract void GetProfilePlotter( ref clr.clb aClbPlotter, gdi.Rect_t aProfileRect );

		#endregion

		/// <summary>
		/// Moves to the selected page.
		/// </summary>
		/// <param name="aWhichPage">A page selector.</param>
		public virtual void MoveToPage( PageSelector_t aWhichPage ) {

			PageDetails_t tLast = null;

			// If asked for the first page, erase the stack.
			if( aWhichPage == PageSelector_t.eFirstPage ) {
				mPageDetailsStack.Clear();
			}

			// Add the first one if necessary.
			if( mPageDetailsStack.Count == 0 ) {
				// -1 means nothing of that kind to print. Notes start at character 0 only when
				// there is text and notes are shown. If both values are -1, the first page is
				// already the last.
				AddNewPageToStack( 1, ( !string.IsNullOrEmpty( mNotes ) && mShowNotes ) ? 0 : -1,
					mShowDirections ? 0 : -1, mShowProfile && CanProfileBeShown() );
			}
			else {
				// eCurrentPage leaves the stack as it is. eFirstPage never reaches here, because
				// the stack was just cleared.
				switch( aWhichPage ) {
					case PageSelector_t.ePreviousPage:
						if( mPageDetailsStack.Count > 1 ) {
							// The first page record is never popped, so once started the stack
							// always holds at least one page.
							mPageDetailsStack.Pop();
						}
						break;
					case PageSelector_t.eNextPage:
						tLast = mPageDetailsStack.Peek();
						if( !tLast.IsLastPage ) {
							// The new record is built from the values the current page wrote while
							// it was drawn, so that page must be drawn before moving on. An
							// undrawn page still carries its own start values, and the next page
							// would repeat it. The profile appears on the first page only.
							AddNewPageToStack( tLast.PageNumber + 1, tLast.NextPageStartingNoteCharacter,
								tLast.NextPageStartingNumber, false );
						}
						break;
				}
			}
		}

		/// <summary>
		/// Displays the page.
		/// </summary>
		/// <param name="aGraphics">The graphics object.</param>
		/// <param name="aClientRectangle">The client rectangle.</param>
		/// <returns>True if successful.</returns>
		public virtual bool DisplayPage( Graphics aGraphics, Rectangle aClientRectangle ) {
			bool tRetval;

			float tScaleX, tScaleY;

			RectangleF tPageRectangle = GetDisplayPageRectangle();
			mPageRect = tPageRectangle;

			// This creates the first page record on first use, so DrawPage always has a top record
			// to Peek.
			if( mPageDetailsStack.Count == 0 ) {
				MoveToPage( PageSelector_t.eFirstPage );
			}
			Size tSize = GetDisplayPageSize();
			// The scale is the client size in inches over the paper size in inches, so the whole
			// sheet fits the window. Example: 425 pixels at 96 DPI is about 4.43 inches; over 8.5
			// inch paper that gives about 0.52.
			tScaleX = (float)( ( aClientRectangle.Width / aGraphics.DpiX ) / ( tSize.Width / 100.0 ) );
			tScaleY = (float)( ( aClientRectangle.Height / aGraphics.DpiY ) / ( tSize.Height / 100.0 ) );
			tRetval = DrawPage( aGraphics, tScaleX, tScaleY );
			return tRetval;
		}

		/// <summary>
		/// Prints the page.
		/// </summary>
		/// <param name="aGraphics">The graphics object.</param>
		/// <param name="aPageRect">The client rectangle.</param>
		/// <returns>True if successful.</returns>
		public virtual bool PrintPage( Graphics aGraphics, Rectangle aPageRect ) {
			bool tRetval;
			// aPageRect is in hundredths of an inch. Example: 100, 100, 650, 900 becomes 1, 1,
			// 6.5, 9 inches. Printing then draws at a scale of 1.
			RectangleF tPageRect = new RectangleF( aPageRect.X * ( 1.0f / 100.0f ), aPageRect.Y *
				( 1.0f / 100.0f ), aPageRect.Width * ( 1.0f / 100.0f ), aPageRect.Height *
				( 1.0f / 100.0f ) );

			mPageRect = tPageRect;

			if( mPageDetailsStack.Count == 0 ) {
				MoveToPage( PageSelector_t.eFirstPage );
			}
			// Only the record on top of the stack is drawn; advancing to the next page is left to
			// MoveToPage.
			tRetval = DrawPage( aGraphics, 1.0f, 1.0f );
			return tRetval;
		}

		/// <summary>
		/// Restarts from the beginning.
		/// </summary>
		public void Restart() {
			mPageDetailsStack.Clear();
		}

		/// <summary>
		/// Creates a printing copy of this.
		/// </summary>
		/// <returns>A copy.</returns>
		public TurnDirectionsPrinter_t MakePrintingCopy( PageSettings aPageSettings ) {
			TurnDirectionsPrinter_t tRetval = null;

			// Clone.
			tRetval = Clone();

			// Transfer settings.
			tRetval.SetDisplayOptions( mShowDirections, mShowNotes, mShowProfile );
			// The page settings are set last because their setter refreshes and clears the stack,
			// as the class notes describe.
			tRetval.SetForPrinting();
			tRetval.PageSettings = aPageSettings;
			return tRetval;
		}

		/// <summary>
		/// Refreshes this given any changes in data.  This should be used by derived
		/// classes to recompute anything they need, and should call the base member.
		/// </summary>
		public void Refresh() {
			// Clearing the stack makes the next draw paginate again from the first page.
			mPageDetailsStack.Clear();
			OnRefresh();
		}

		/// <summary>
		/// Sets the display options for multi-page formatting.
		/// </summary>
		/// <param name="aShowDirections">Whether to show directions.</param>
		/// <param name="aShowNotes">Whether to show notes.</param>
		/// <param name="aShowProfile">Whether to show the profile.</param>
		public void SetDisplayOptions( bool aShowDirections, bool aShowNotes, bool aShowProfile ) {
			mShowNotes = aShowNotes;
			mShowDirections = aShowDirections;
			mShowProfile = aShowProfile;
		}

		/// <summary>
		/// Sets the page settings.
		/// </summary>
		/// <param name="value">The new page settings.</param>
		public PageSettings PageSettings {
			set {
				// New page settings change where every page breaks, so the recorded page starts
				// are discarded.
				mPageSettings = value;
				Refresh();
			}
		}

		/// <summary>
		/// Sets the starting page number.
		/// </summary>
		/// <param name="value">The starting page number.</param>
		/// <remarks>Set this if part way through the actual printout it is expected.</remarks>
		public int StartingPageNumber {
			set {
				mStartingPageNumber = value;
			}
		}

		/// <summary>
		/// Determines whether we are on the first page.
		/// </summary>
		/// <returns>True if on the first page of 1 or more.</returns>
		public bool IsOnFirstPage {
			get {
				// This is false when the stack is empty, as before the first draw.
				bool tRetval = ( mPageDetailsStack.Count == 1 ) ? true : false;
				return tRetval;
			}
		}

		/// <summary>
		/// Determines whether we are on the last page.
		/// </summary>
		/// <returns>True if on the last page of 1 or more.</returns>
		public bool IsOnLastPage {
			get {
				bool tRetval = false;
				PageDetails_t tRecord = null;

				// With no page yet, this reports false.
				if( mPageDetailsStack.Count > 0 ) {
					tRecord = mPageDetailsStack.Peek();
					tRetval = tRecord.IsLastPage;
				}
				return tRetval;
			}
		}

		/// <summary>
		/// Tells whether there are any details to show in this record (notes or
		/// directions or profile).
		/// </summary>
		public bool AreThereDetailsToShow {
			get {
				bool tRetval = ( !( mNotes == null || mNotes.Length == 0 || !mShowNotes ) ||
					mShowDirections || mShowProfile ) ? true : false;
				return tRetval;
			}
		}

		/// <summary>
		/// Gets/Sets the notes (property).
		/// </summary>
		/// <value>The notes.</value>
		public string Notes {
			get {
				string tRetval = mNotes;
				return tRetval;
			}
			set {
				mNotes = value;
				// DrawNotes compares against this cached length to detect the end of the notes.
				mNotesLength = ( mNotes != null ) ? mNotes.Length : 0;
			}
		}

		/// <summary>
		/// Gets whether any notes are present (property).
		/// </summary>
		/// <value>True if there are notes.</value>
		public bool AreNotesPresent {
			get {
				bool tRetval = ( mNotes != null && mNotes.Length > 0 ) ? true : false;
				return tRetval;
			}
		}

		#region Helper routines

		/// <summary>
		/// Checks for space on the page to print additional directions.
		/// </summary>
		/// <param name="aGraphics">The graphics.</param>
		/// <returns>True if space.</returns>
		protected virtual bool CheckForSpace( Graphics aGraphics ) {
			bool tRetval;
			// Example: a 9 inch page area with a 25 percent requirement needs more than 2.25
			// inches free.
			float tMinDirectionY = (float)( mPageRect.Height * mSpaceRequiredForDirectionsPercentage / 100.0f );
			// Every drawing step moves the origin down, so ClipBounds.Bottom here is the height
			// still free below the current position, not the page height.
			RectangleF tClipBounds = aGraphics.ClipBounds;
			tRetval = ( tClipBounds.Bottom > tMinDirectionY ) ? true : false;
			return tRetval;
		}

		/// <summary>
		/// Gets the specific heading.
		/// </summary>
		/// <returns>The specific heading</returns>
		protected virtual string GetHeading() {
			string tRetval = string.Empty;
			return tRetval;
		}

		/// <summary>
		/// Called upon refresh.  This should be used to update strings that are
		/// specific to the derived class heading.
		/// </summary>
		protected virtual void OnRefresh() {

		}

		/// <summary>
		/// Sets the member to printing state.
		/// </summary>
		protected void SetForPrinting() {
			mForPrinter = true;
		}

		/// <summary>
		/// Draws the graphics line.
		/// </summary>
		/// <param name="aGraphics">The graphics.</param>
		protected void DrawLine( Graphics aGraphics ) {
			PointF tEnd, tStart;
			Pen tPen = null;

			// The pen is one device pixel wide at unit scale, expressed in inches because the page
			// unit is Inch. The origin then moves down one pixel so the following content starts
			// below the line.
			tPen = new Pen( Color.Black, (float)( 1.0 / aGraphics.DpiX ) );
			tEnd = new PointF( mPageRect.Width, 0.0f );
			tStart = new PointF( 0.0f, 0.0f );
			aGraphics.DrawLine( tPen, tStart, tEnd );
			aGraphics.TranslateTransform( 0.0f, (float)( 1.0 / aGraphics.DpiY ) );
		}

		/// <summary>
		/// Draws the current page.
		/// </summary>
		/// <param name="aGraphics">The graphics.</param>
		/// <param name="aScalingFactorX">The horizontal scaling factor.</param>
		/// <param name="aScalingFactorY">The vertical scaling factor.</param>
		/// <returns>True if there are more pages.</returns>
		private bool DrawPage( Graphics aGraphics, float aScalingFactorX, float aScalingFactorY ) {
			PageDetails_t tPageDetails = null;
			bool tNotesDrawn = false;
			bool tDrawDirections = true;

			// The unit and scale are set before the clip and translation so that the page
			// rectangle, given in inches, is taken in the scaled inch space. Each later step
			// translates the origin down past what it drew, so header, profile, notes and
			// directions stack in this order.
			aGraphics.PageUnit = GraphicsUnit.Inch;
			aGraphics.ScaleTransform( aScalingFactorX, aScalingFactorY );
			aGraphics.SetClip( mPageRect );
			aGraphics.TranslateTransform( mPageRect.X, mPageRect.Y );

			tPageDetails = mPageDetailsStack.Peek();
			DrawPageHeader( aGraphics, tPageDetails.PageNumber );
			if( tPageDetails.ShowProfile ) {
				DrawProfileArea( aGraphics );
			}

			if( tPageDetails.NotesToPrint ) {
				DrawNotes( aGraphics, tPageDetails );
				tNotesDrawn = true;
				// Directions follow the notes only when the notes ended on this page and enough
				// room is left. Otherwise NextPageStartingNumber keeps its starting value, so the
				// next page begins the directions from that same number.
				tDrawDirections = ( tPageDetails.NotesComplete && CheckForSpace( aGraphics ) ) ? true : false;
			}

			if( tPageDetails.DirectionsToPrint && tDrawDirections ) {
				if( tNotesDrawn ) {
					DrawLine( aGraphics );
				}
				DrawPageBody( aGraphics, tPageDetails );
			}
			DrawLine( aGraphics );

			// This is true while more pages remain after this one.
			bool tRetval = !tPageDetails.IsLastPage;
			return tRetval;
		}

		/// <summary>
		/// Draws the page header (logo, page number and heading).
		/// </summary>
		/// <param name="aGraphics">The graphics.</param>
		/// <param name="aPageNumber">The page number.</param>
		private void DrawPageHeader( Graphics aGraphics, int aPageNumber ) {
			float tLogoX = (float)( ( mPageRect.Width - mDorlerenLogoSize.Width ) / 2.0 );
			RectangleF tLogoRect = new RectangleF( new PointF( tLogoX, 0.0f ), mDorlerenLogoSize );
			aGraphics.DrawImage( mDorlerenLogo, tLogoRect );

			// Page number, right aligned and centered against the logo.
			int tPageNumber = aPageNumber + mStartingPageNumber - 1;
			string tPageFormat = Module1.GetResManager2().GetString( "Page N" );
			string tPageText = string.Format( tPageFormat, tPageNumber );
			SizeF tPageTextSize = aGraphics.MeasureString( tPageText, mHeaderTextFont );
			// This centers the page number vertically against the logo height. The X value puts
			// the text's right edge at the page's right edge.
			float tPageTextY = (float)( ( mDorlerenLogoSize.Height - tPageTextSize.Height ) / 2.0 );
			float tPageTextX = mPageRect.Width - tPageTextSize.Width;
			aGraphics.DrawString( tPageText, mHeaderTextFont, mHeaderTextBrush, new PointF( tPageTextX, tPageTextY ) );
			aGraphics.TranslateTransform( 0.0f, mDorlerenLogoSize.Height + mHeaderGapAfterLogo );

			// Heading, centered.
			string tHeading = GetHeading();
			// The heading wraps within the page width and is limited to 2 inches high. X is
			// clamped at 0 so a full-width heading starts at the left edge.
			SizeF tHeadingSize = aGraphics.MeasureString( tHeading, mHeaderTextFont, new SizeF( mPageRect.Width, 2.0f ) );
			float tHeadingX = (float)( ( mPageRect.Width - tHeadingSize.Width ) / 2.0 );
			if( tHeadingX < 0.0f ) {
				tHeadingX = 0.0f;
			}
			RectangleF tHeadingRect = new RectangleF( new PointF( tHeadingX, 0.0f ), tHeadingSize );
			aGraphics.DrawString( tHeading, mHeaderTextFont, mHeaderTextBrush, tHeadingRect );
			aGraphics.TranslateTransform( 0.0f, tHeadingRect.Height + mHeaderGapBeforeLine );
			DrawLine( aGraphics );
		}

		/// <summary>
		/// Draws as much of the notes as fits on the page.
		/// </summary>
		/// <param name="aGraphics">The graphics.</param>
		/// <param name="aPageDetails">The page details.</param>
		private void DrawNotes( Graphics aGraphics, PageDetails_t aPageDetails ) {
			int tCharactersFitted, tLinesFilled;
			StringFormat tFormat = null;

			// The Notes heading appears only on the page where the notes begin.
			if( aPageDetails.StartingNoteCharacter == 0 ) {
				DrawHeading( aGraphics, "Notes" );
			}
			aGraphics.TranslateTransform( 0.0f, mLineGap );

			// ClipBounds is reported in the current, already translated coordinates. Its Bottom is
			// therefore the height left below the origin, and its Right is the usable width.
			RectangleF tClipBounds = aGraphics.ClipBounds;
			SizeF tLayoutSize = new SizeF( tClipBounds.Right, tClipBounds.Bottom - mLineGap );
			tFormat = new StringFormat();
			tFormat.FormatFlags = StringFormatFlags.LineLimit;

			// NotesToPrint keeps this index at 0 or more, and it must not exceed the notes length.
			string tNotes = mNotes.Substring( aPageDetails.StartingNoteCharacter );
			SizeF tNotesSize = aGraphics.MeasureString( tNotes, mNotesFont, tLayoutSize, tFormat,
				out tCharactersFitted, out tLinesFilled );
			RectangleF tNotesRect = new RectangleF( 0.0f, 0.0f, tNotesSize.Width, tNotesSize.Height );
			aGraphics.DrawString( tNotes, mNotesFont, mNotesBrush, tNotesRect, tFormat );
			aGraphics.TranslateTransform( 0.0f, tNotesRect.Height + mLineGap );

			// Because of LineLimit, CharactersFitted counts only the characters of whole lines
			// that fit, so the next page resumes at the first character not drawn here. Example:
			// notes of 1200 characters drawn from character 0 with 700 fitted give 700 for the
			// next page.
			aPageDetails.NextPageStartingNoteCharacter = aPageDetails.StartingNoteCharacter + tCharactersFitted;
			// -1 marks that no notes are left; it makes NotesComplete true and, together with the
			// directions marker, IsLastPage.
			if( aPageDetails.NextPageStartingNoteCharacter >= mNotesLength ) {
				aPageDetails.NextPageStartingNoteCharacter = -1;
			}
		}

		/// <summary>
		/// Gets the printable page rectangle for display in inches.
		/// </summary>
		/// <returns>The page rectangle.</returns>
		private RectangleF GetDisplayPageRectangle() {
			Size tSize = GetDisplayPageSize();
			Margins tMargins = mPageSettings.Margins;
			// Paper size and margins are in hundredths of an inch. Example: an 850 by 1100 sheet
			// with 100 on every side gives 1, 1, 6.5, 9 inches.
			Rectangle tRect = new Rectangle( tMargins.Left, tMargins.Top,
				tSize.Width - tMargins.Left - tMargins.Right, tSize.Height - tMargins.Top - tMargins.Bottom );
			RectangleF tRetval = new RectangleF( tRect.X / 100.0f, tRect.Y / 100.0f,
				tRect.Width / 100.0f, tRect.Height / 100.0f );
			return tRetval;
		}

		/// <summary>
		/// Pushes a new page record onto the stack.
		/// </summary>
		/// <param name="aPageNumber">The page number.</param>
		/// <param name="aStartingNoteCharacter">The starting note character.</param>
		/// <param name="aStartingNumber">The starting direction number.</param>
		/// <param name="aShowProfile">Whether to show the profile.</param>
		private void AddNewPageToStack( int aPageNumber, int aStartingNoteCharacter, int aStartingNumber, bool aShowProfile ) {
			PageDetails_t tPageDetails = new PageDetails_t();
			tPageDetails.PageNumber = aPageNumber;
			tPageDetails.StartingNoteCharacter = aStartingNoteCharacter;
			tPageDetails.StartingNumber = aStartingNumber;
			// The next-page values start equal to this page's start and are overwritten while
			// drawing. A page with nothing to print therefore counts as the last page at once.
			tPageDetails.NextPageStartingNumber = aStartingNumber;
			tPageDetails.NextPageStartingNoteCharacter = aStartingNoteCharacter;
			tPageDetails.ShowProfile = aShowProfile;
			mPageDetailsStack.Push( tPageDetails );
		}

		/// <summary>
		/// Draws the profile area.
		/// </summary>
		/// <param name="aGraphics">The graphics.</param>
		private void DrawProfileArea( Graphics aGraphics ) {
			// Example: a 9 inch page with a ratio of 0.3 gives 2.7 inches, which is then clamped
			// between the minimum and maximum.
			float tProfileHeight = mPageRect.Height * mProfileToPageHeightRatio;
			if( tProfileHeight < mProfileMinHeightInches ) {
				tProfileHeight = mProfileMinHeightInches;
			}
			else if( tProfileHeight > mProfileMaxHeightInches ) {
				tProfileHeight = mProfileMaxHeightInches;
			}
			SizeF tProfileSize = new SizeF( mPageRect.Width, tProfileHeight );
			DrawHeading( aGraphics, "Profile Type" );
			PlotProfile( aGraphics, tProfileSize );
			aGraphics.TranslateTransform( 0.0f, tProfileHeight + mGapAfterProfile );
		}

		/// <summary>
		/// Draws a section heading.
		/// </summary>
		/// <param name="aGraphics">The graphics.</param>
		/// <param name="aResourceName">The resource name of the heading text.</param>
		private void DrawHeading( Graphics aGraphics, string aResourceName ) {
			// A line gap sits above and below every section heading. The text comes from the
			// resource named by aResourceName.
			aGraphics.TranslateTransform( 0.0f, mLineGap );
			string tHeading = Module1.GetResManager2().GetString( aResourceName );
			SizeF tHeadingSize = aGraphics.MeasureString( tHeading, mHeadingFont );
			aGraphics.DrawString( tHeading, mHeadingFont, mHeadingBrush, new PointF( 0.0f, 0.0f ) );
			aGraphics.TranslateTransform( 0.0f, tHeadingSize.Height + mLineGap );
		}

		/// <summary>
		/// Gets the paper size, taking the orientation into account.
		/// </summary>
		/// <returns>The page size in hundredths of an inch.</returns>
		private Size GetDisplayPageSize() {
			Size tRetval;
			// PaperSize gives portrait dimensions, so width and height are swapped for landscape.
			if( mPageSettings.Landscape ) {
				tRetval = new Size( mPageSettings.PaperSize.Height, mPageSettings.PaperSize.Width );
			}
			else {
				tRetval = new Size( mPageSettings.PaperSize.Width, mPageSettings.PaperSize.Height );
			}
			return tRetval;
		}
		#endregion

		#endregion

		#region Properties

		/// <summary>
		/// Gets the large font size.
		/// </summary>
		protected float LargeFontSize {
			get {
				float tRetval = mLargeFontSize;
				return tRetval;
			}
		}

		/// <summary>
		/// Gets the small font size.
		/// </summary>
		protected float SmallFontSize {
			get {
				float tRetval = mSmallFontSize;
				return tRetval;
			}
		}

		/// <summary>
		/// Gets the font name.
		/// </summary>
		protected string FontName {
			get {
				string tRetval = mFontName;
				return tRetval;
			}
		}

		/// <summary>
		/// Gets the brush used for alternating lines.
		/// </summary>
		protected Brush AlternatingBrush {
			get {
				Brush tRetval = mAlternatingBrush;
				return tRetval;
			}
		}

		/// <summary>
		/// Gets the page rectangle.
		/// </summary>
		protected RectangleF PageRect {
			get {
				RectangleF tRetval = mPageRect;
				return tRetval;
			}
		}


		#endregion

		#region Subclasses

		/// <summary>
		/// Enumeration for choosing which page to move to.
		/// </summary>
		public enum PageSelector_t {
			ePreviousPage = 3,
			eNextPage = 2,
			eFirstPage = 1,
			eCurrentPage = 0
		}

		/// <summary>
		/// This is a data class to store page information, inasmuch as the page may be
		/// partially initialized.
		/// </summary>
		protected class PageDetails_t {
			//	Fields

			/// <summary>
			/// The page number.
			/// </summary>
			private int mPageNumber;

			/// <summary>
			/// If this is true we're showing the profile.
			/// </summary>
			private bool mShowProfile;

			/// <summary>
			/// The starting note character.
			/// </summary>
			private int mStartingNoteCharacter;

			/// <summary>
			/// The starting direction number.
			/// </summary>
			private int mStartingNumber;

			/// <summary>
			/// The next page starting number.
			/// </summary>
			private int mNextPageStartingNumber;

			/// <summary>
			/// The next page's starting note character.
			/// </summary>
			private int mNextPageStartingNoteCharacter;

			//	Properties

			/// <summary>
			/// Gets/Sets the page number (property).
			/// </summary>
			/// <value>The page number.</value>
			public int PageNumber {
				get {
					int tRetval = mPageNumber;
					return tRetval;
				}
				set {
					mPageNumber = value;
				}
			}

			/// <summary>
			/// Gets/Sets whether to show the profile (property).
			/// </summary>
			/// <value>The next page's show profile flag.</value>
			public bool ShowProfile {
				get {
					bool tRetval = mShowProfile;
					return tRetval;
				}
				set {
					mShowProfile = value;
				}
			}

			/// <summary>
			/// Gets/Sets the starting note character (property).
			/// </summary>
			/// <value>The starting note character.</value>
			public int StartingNoteCharacter {
				get {
					int tRetval = mStartingNoteCharacter;
					return tRetval;
				}
				set {
					mStartingNoteCharacter = value;
				}
			}

			/// <summary>
			/// Gets/Sets the starting number (property).
			/// </summary>
			/// <value>The starting number.</value>
			public int StartingNumber {
				get {
					int tRetval = mStartingNumber;
					return tRetval;
				}
				set {
					mStartingNumber = value;
				}
			}

			/// <summary>
			/// Gets/Sets the next page starting number (property).
			/// </summary>
			/// <value>The next page starting number.</value>
			public int NextPageStartingNumber {
				get {
					int tRetval = mNextPageStartingNumber;
					return tRetval;
				}
				set {
					mNextPageStartingNumber = value;
				}
			}

			/// <summary>
			/// Gets/Sets the next page's starting note character (property).
			/// </summary>
			/// <value>The next page starting note character.</value>
			public int NextPageStartingNoteCharacter {
				get {
					int tRetval = mNextPageStartingNoteCharacter;
					return tRetval;
				}
				set {
					mNextPageStartingNoteCharacter = value;
				}
			}

			/// <summary>
			/// Determines whether we are on the last page.
			/// </summary>
			/// <returns>True if on the last page of 1 or more.</returns>
			public bool IsLastPage {
				get {
					// The last page is reached only when both markers are -1. DrawPageBody has to
					// set NextPageStartingNumber to -1 after the final direction, or paging never
					// ends.
					bool tRetval = ( this.NextPageStartingNumber == -1 &&
						this.NextPageStartingNoteCharacter == -1 );
					return tRetval;
				}
			}

			/// <summary>
			/// Determines whether notes are to print.
			/// </summary>
			/// <returns>True if we need to print notes.</returns>
			public bool NotesToPrint {
				get {
					bool tRetval = (this.StartingNoteCharacter >= 0 ) ? true : false;
					return tRetval;
				}
			}

			/// <summary>
			/// Determines whether directions are to print.
			/// </summary>
			/// <returns>True if we need to print directions.</returns>
			public bool DirectionsToPrint {
				get {
					bool tRetval = (this.StartingNumber >= 0 ) ? true : false;
					return tRetval;
				}
			}

			/// <summary>
			/// Determines whether all notes have been printed on the previous page.
			/// </summary>
			/// <returns>True if all notes have been printed already.</returns>
			public bool NotesComplete {
				get {
					bool tRetval = (this.NextPageStartingNoteCharacter == -1 );
					return tRetval;
				}
			}
		}

		#endregion
	}
}
