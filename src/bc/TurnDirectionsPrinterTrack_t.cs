using System.Collections.Generic;
using System.Drawing;

namespace bc {

	partial class TurnDirectionsPrinterTrack_t: TurnDirectionsPrinter_t {

		public TurnDirectionsPrinterTrack_t(TrackTag_t aTrackTag) {
			mTrackTag = aTrackTag;

			mColumnWidthsKnown = false;
			mListOfDirections = aTrackTag.GetTurnDirections();
			mTrackDescription = aTrackTag.Name;
			Notes = aTrackTag.Notes;
			SetColumns();
			mInterLineSpaceSize =  0.1f;
			mLinePaddingLeft = 0.05f;
			mTextFont = null;
			mColumnHeaderFont = null;
			mTextBrush = new SolidBrush(Color.Black);
			mColumnHeaderBackgroundBrush = Brushes.LightSkyBlue;
			mColumnHeaderBrush = new SolidBrush(Color.Black);
		}

		protected override TurnDirectionsPrinter_t Clone() {
			TurnDirectionsPrinter_t newOne = new TurnDirectionsPrinterTrack_t(mTrackTag);
			return newOne;
		}

		protected override void DrawPageBody(Graphics aGraphics, PageDetails_t aPageDetails) {
			TurnDirectionTrack_t turnDirection = null;
			LineLayout_t lineLayout = null;
			bool doneWithPage;
			int endOfPage;
			int index, nextIndexAfterPage;
			doneWithPage = true;
			endOfPage = aPageDetails.StartingNumber - 1;

			if (!mColumnWidthsKnown) { // once should be enough - and only needed after Refresh
				CalculateColumnWidths(aGraphics);
				mColumnWidthsKnown = true;
			}

			DrawColumnHeader(aGraphics);
			lineLayout = GetLineLayout(aGraphics);

			for (index = aPageDetails.StartingNumber; index < mListOfDirections.Count; index += 1) {
				turnDirection = mListOfDirections[index];

				if (!aGraphics.IsVisible(new PointF(1, lineLayout.LineSize.Height))) {
					doneWithPage = false;
					break;
				}

				PrintLine(aGraphics, lineLayout, index + 1, turnDirection);
				endOfPage = index;
			}

			if (doneWithPage) {
				nextIndexAfterPage = -1;
			} else {
				nextIndexAfterPage = endOfPage + 1;
			}

			aPageDetails.NextPageStartingNumber = nextIndexAfterPage;
		}

		protected override string GetHeading() {
			string heading = mTrackDescription;

			return heading;
		}

		protected override void OnRefresh() {
			mTextFont = null;
			mColumnHeaderFont = null;
			mColumnWidthsKnown = false;
		}

		void PrintLine(Graphics aGraphics, LineLayout_t aLineLayout, int aDirectionNumber, TurnDirectionTrack_t aTurnDirection) {
			RectangleF rect;
			Column_t column = null;
			float leftPosition;
			float textHeight;

			if ((aDirectionNumber % 2) == 0) {
				RectangleF rowRectangle = new RectangleF(0f, 0f,
				                                          aLineLayout.LineSize.Width,
				                                          aLineLayout.LineSize.Height);
				aGraphics.FillRectangle(AlternatingBrush, rowRectangle);
			}

			aGraphics.TranslateTransform(0f, (float) mInterLineSpaceSize);
			mIndexColumn.Value = string.Format("{0}", aDirectionNumber);
			mDepthColumn.Value = aTurnDirection.Depth;
			mElevationColumn.Value = aTurnDirection.Altitude; 
			mLegLengthColumn.Value = aTurnDirection.LegLength; 
			mLegTimeColumn.Value = aTurnDirection.LegTime; 
			mLegSpeedColumn.Value = aTurnDirection.LegSpeed; 
			mLegCourseColumn.Value = aTurnDirection.LegCourse; 
			mTimeColumn.Value = aTurnDirection.Time;
			mPositionColumn.Value = aTurnDirection.Position;
			mTemperatureColumn.Value = aTurnDirection.Temperature; 
			leftPosition = mLinePaddingLeft;
			textHeight = aLineLayout.TextHeight;

			foreach (Column_t thisColumn in mColumnCollection) {
				column = thisColumn;
				rect = new RectangleF(leftPosition, 0, column.Width, textHeight);
				aGraphics.DrawString(column.Value, mTextFont, mTextBrush, rect);
				leftPosition += column.Width;
			}

			aGraphics.TranslateTransform(0f, ((float) (aLineLayout.LineSize.Height)) - (float) (mInterLineSpaceSize));
		}

		LineLayout_t GetLineLayout(Graphics aGraphics) {
			SizeF lineSize;
			LineLayout_t result = null;
			result = new LineLayout_t();

			// determine the height of the line
			SizeF textSize = aGraphics.MeasureString("AAABBBCCC", mTextFont);
			result.TextHeight = textSize.Height;

			// determine the size of the line
			RectangleF pageRect = PageRect;
			lineSize = new SizeF(pageRect.Width, (float) (result.TextHeight + 2d * mInterLineSpaceSize));
			result.LineSize = lineSize;
			LineLayout_t layoutRef = result;

			return layoutRef;
		}

		void DrawColumnHeader(Graphics aGraphics) {
			float left;
			LineLayout_t lineLayout = null;
			Column_t column = null;
			int gridlineCount;
			float linePos;
			Pen pen = null;
			column = null;
			lineLayout = GetLineLayout(aGraphics);

			//
			// fill background
			//
			var area = new RectangleF(new PointF(0f, 0f),  lineLayout.LineSize);
			aGraphics.FillRectangle(mColumnHeaderBackgroundBrush, area);
			left = mLinePaddingLeft;

			//
			// draw gridlines in the columns
			//
			gridlineCount = 0;

			foreach (Column_t thisColumn in mColumnCollection) {
				column = thisColumn; 

				if (gridlineCount > 0) {
					pen = new Pen(Color.DimGray, (float) (1.0 / aGraphics.DpiX));
					linePos = left;
					PointF bottomPoint = new PointF(linePos, lineLayout.LineSize.Height);
					PointF topPoint = new PointF(linePos, 0);
					aGraphics.DrawLine(pen, topPoint, bottomPoint);
				}

				left += column.Width;
				gridlineCount += 1;
			}

			//
			// draw the column headings
			//
			aGraphics.TranslateTransform(0.0f, (float) (mInterLineSpaceSize));
			left = mLinePaddingLeft;
			float textHeight = lineLayout.TextHeight;

			foreach (Column_t thisColumn in mColumnCollection) {
				column = thisColumn; 
				RectangleF rect = new RectangleF(left, 0, column.Width, textHeight);
				aGraphics.DrawString(column.Heading, mTextFont, mColumnHeaderBrush, rect);
				left += column.Width;
			}

			aGraphics.TranslateTransform(0.0f,((float) (lineLayout.LineSize.Height)) - (float) (mInterLineSpaceSize));
		}

		//
		// determine widths of columns by brute force
		// if it hardcoded then in non-English locales the column contents
		// will probably be wrong because they will be too short or too long
		//
		void CalculateColumnWidths(Graphics aGraphics) {
			Font font = null;
			TurnDirectionTrack_t turnDirection = null;
			int index;
			Column_t column;
			float maxColumnWidth;
			string longestString;
			RectangleF pageRect;
			Column_t columnWithLongestString = null;
			font = null;
			turnDirection = null;
			column = null;

			foreach (Column_t thisColumn in mColumnCollection) {
				columnWithLongestString = thisColumn; 
				columnWithLongestString.MaxValueWidth = 0;
				columnWithLongestString.MaxValue = string.Empty;
			}

			font = new Font(FontName, 10, FontStyle.Regular);

			for (index = 0; index < mListOfDirections.Count; index += 1) {
				turnDirection = mListOfDirections[index];
				mIndexColumn.CheckMax(aGraphics, string.Format("{0}", index + 1), font);
				mDepthColumn.CheckMax(aGraphics, turnDirection.Depth , font);
				mElevationColumn.CheckMax(aGraphics, turnDirection.Altitude, font);
				mLegLengthColumn.CheckMax(aGraphics, turnDirection.LegLength, font);
				mLegTimeColumn.CheckMax(aGraphics, turnDirection.LegTime, font);
				mLegSpeedColumn.CheckMax(aGraphics, turnDirection.LegSpeed, font);
				mLegCourseColumn.CheckMax(aGraphics, turnDirection.LegCourse, font);
				mTimeColumn.CheckMax(aGraphics, turnDirection.Time, font);
				mPositionColumn.CheckMax(aGraphics, turnDirection.Position, font);
				mTemperatureColumn.CheckMax(aGraphics, turnDirection.Temperature, font);
			}

			maxColumnWidth = 0;

			foreach (Column_t thisColumn in mColumnCollection) {
				column = thisColumn; 

				column.CheckMax(aGraphics, column.Heading, font);
				maxColumnWidth += column.MaxValueWidth;
			}
			
			pageRect = PageRect;
			double usableWidth = pageRect. Width - mLinePaddingLeft;
			var scaleFactor = (float) (usableWidth / maxColumnWidth);
			
			foreach (Column_t thisColumn in mColumnCollection) {
				column = thisColumn; 
				column.Width = (float) (column.MaxValueWidth * scaleFactor);
			}
			        
			longestString = string.Empty;
			maxColumnWidth = 0;
			
			foreach (Column_t thisColumn in mColumnCollection) {
				Column_t aColumn = thisColumn; 

				if (aColumn.Width > maxColumnWidth) {
					maxColumnWidth = aColumn.Width;
					longestString = aColumn.MaxValue;
				}
			}

			SetFonts(aGraphics, longestString, maxColumnWidth);
			if (font != null) {
				font.Dispose();
			}
		}

		void SetFonts(Graphics aGraphics, string  aStringValue, float aColumnWidth) {
			float fontSize;
			Font font, headFont;
			fontSize = 12.5f;
			font = null;
			headFont = null;

			SizeF textSize = default(SizeF);
			const float fontSizeFloor = 2.0f;
			do {
				fontSize = (float) (fontSize - 0.5);
				font = mTextFont;
				
				if (font != null) {
					font.Dispose();
				}

				mTextFont = new Font(FontName, fontSize, FontStyle.Regular);
				textSize = aGraphics.MeasureString(aStringValue, mTextFont);
			} while ((textSize.Width > aColumnWidth) && (fontSize > fontSizeFloor));
			
			headFont = mColumnHeaderFont;

			if (headFont != null) {
				headFont.Dispose();
			}

			mColumnHeaderFont = new Font(FontName, fontSize, FontStyle.Bold);
		}
	
		void SetColumns() {
			const uint indexLabel = 9126;
			const uint depthLabel = 9426;
			const uint elevationLabel = 8983;
			const uint legLengthLabel = 9127;
			const uint legTimeLabel = 9128;
			const uint legSpeedLabel = 9129;
			const uint legCourseLabel = 9130;
			const uint timeLabel = 9121;
			const uint positionLabel = 8954;
			const uint temperatureLabel = 9180;
			List<Column_t> columnList = new List<Column_t>();
			TurnDirectionTrack_t turnDirection = null;

			mIndexColumn = new Column_t(indexLabel);
			mDepthColumn = new Column_t(depthLabel);
			mElevationColumn = new Column_t( elevationLabel);
			mLegLengthColumn = new Column_t( legLengthLabel);
			mLegTimeColumn = new Column_t( legTimeLabel);
			mLegSpeedColumn = new Column_t( legSpeedLabel);
			mLegCourseColumn = new Column_t( legCourseLabel);
			mTimeColumn = new Column_t( timeLabel);
			mPositionColumn = new Column_t( positionLabel);
			mTemperatureColumn = new Column_t( temperatureLabel);
			columnList = new List<Column_t>();
			columnList.Add(mIndexColumn);
			columnList.Add(mDepthColumn);
			columnList.Add(mElevationColumn);
			columnList.Add(mLegLengthColumn);
			columnList.Add(mLegTimeColumn);
			columnList.Add(mLegSpeedColumn);
			columnList.Add(mLegCourseColumn);
			columnList.Add(mTimeColumn);
			columnList.Add(mPositionColumn);
			columnList.Add(mTemperatureColumn);
			mIndexColumn.ShowColumn = true;

			// if none of the TurnDirectionTracks have a non-empty Depth
			// don't show the Depth column
			for (int index = 0; index < mListOfDirections.Count; index += 1) {
				turnDirection = mListOfDirections[index];
				mDepthColumn.CheckForEmpty(turnDirection.Depth); 
				mElevationColumn.CheckForEmpty(turnDirection.Altitude);
				mLegLengthColumn.CheckForEmpty(turnDirection.LegLength); 
				mLegTimeColumn.CheckForEmpty(turnDirection.LegTime); 
				mLegSpeedColumn.CheckForEmpty(turnDirection.LegSpeed); 
				mLegCourseColumn.CheckForEmpty(turnDirection.LegCourse); 
				mTimeColumn.CheckForEmpty(turnDirection.Time);
				mPositionColumn.CheckForEmpty(turnDirection.Position);
				mTemperatureColumn.CheckForEmpty(turnDirection.Temperature);
			}

			mColumnCollection = new List<Column_t>();
			
			foreach (Column_t thisColumn in columnList) {
				Column_t column = thisColumn;

				if (column.ShowColumn) {
					mColumnCollection.Add(column);
				}
			}
		}

		class LineLayout_t {
			public SizeF LineSize;
			public float TextHeight;
		}

		partial class Column_t {
			public void CheckMax(Graphics aGraphics, string  aValue, Font aFont) {
				if (!string.IsNullOrEmpty(aValue)) {
					SizeF size = aGraphics.MeasureString(aValue, aFont);

					if (size.Width > MaxValueWidth) {
						MaxValueWidth = size.Width;
						MaxValue = aValue;
					}
				}
			}

			public void CheckForEmpty(string  aValue) {
				if (!string.IsNullOrEmpty(aValue)) {
					ShowColumn = true;
				}
			}

			public string  Heading {
				get {
					string  result = mHeading;

					return result;
				}

				set {
					mHeading = value;
				}
			}
			public float Width {
				get {
					float result = mWidth;

					return result;
				}

				set {
					mWidth = value;
				}
			}
			public string  Value {
				get {
					string  result = mValue;

					return result;
				}

				set {
					mValue = value;
				}
			}
			public float MaxValueWidth {
				get {
					float result = mMaxValueWidth;

					return result;
				}

				set {
					mMaxValueWidth = value;
				}
			}
			public string  MaxValue {
				get {
					string  result = mMaxValue;

					return result;
				}

				set {
					mMaxValue = value;
				}
			}
			public bool ShowColumn {
				get {
					bool result = mShowColumn;

					return result;
				}

				set {
					mShowColumn = value;
				}
			}
			string  mHeading;
			float mWidth;
			string  mValue;
			float mMaxValueWidth;
			string  mMaxValue;
			bool mShowColumn;
		}

		TrackTag_t mTrackTag;
		List<TurnDirectionTrack_t> mListOfDirections;
		string mTrackDescription;
		Column_t mIndexColumn;
		Column_t mElevationColumn;
		Column_t mDepthColumn;
		Column_t mLegLengthColumn;
		Column_t mLegTimeColumn;
		Column_t mLegSpeedColumn;
		Column_t mLegCourseColumn;
		Column_t mTimeColumn;
		Column_t mPositionColumn;
		Column_t mTemperatureColumn;
		List<Column_t> mColumnCollection;
		bool mColumnWidthsKnown;
		float mInterLineSpaceSize;
		Font mTextFont;
		Font mColumnHeaderFont;
		SolidBrush mTextBrush;
		SolidBrush mColumnHeaderBrush;
		Brush mColumnHeaderBackgroundBrush;
		SizeF mLineSize;
		float mTextHeight;
		float mLinePaddingLeft;
	}
}
