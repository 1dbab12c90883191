/*
 * Lays out and draws one geocache as a run of printed or previewed pages. The first page carries a
 * header, a preamble with the name, owner, code and position, and a ratings block; after that come
 * the wrapped details text and then the logs. Each page is a PageDetails_t on mPageDetailsStack.
 * DrawPage fills in where the next page must resume, and MoveToPage(eNext) pushes a new page from
 * those values, so a page must be drawn before stepping past it. Each drawing step moves the
 * graphics origin down by the height of what it drew, so the next section starts at y = 0.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using Native;

namespace bc
{
    internal partial class PrintGeoCache_t : PrintPagingSectionIntf_t, IDisposable
    {
        private WaypointTag_t mWaypointTag;
        private GeoCacheTag_t mGeoCacheTag;
        private PrintProperties_t mPrintProperties;
        private List<Log_t> mLogs;
        /// <summary>
        /// Printable area in inches, relative to the paper; the header and the layouts use its
        /// width, and DrawPage clips to it.
        /// </summary>
        private RectangleF mPageRect;
        /// <summary>
        /// Number printed for the first page; page N prints as N + mStartingPageNumber - 1.
        /// </summary>
        private int mStartingPageNumber;
        /// <summary>
        /// Cap on how many logs, counted from index 0, DrawLogs will print.
        /// </summary>
        private int mMaxLogsToPrint;
        /// <summary>
        /// One entry per page reached; the top is the current page, and popping it goes back one
        /// page.
        /// </summary>
        private Stack<PageDetails_t> mPageDetailsStack;
        private readonly ImageHolder mDorlerenLogo;
        private readonly ImageHolder mRatingsImage;
        private readonly ImageHolder mTypeImage;
        private readonly ImageHolder mDifficultyRatingsImage;
        private readonly ImageHolder mTerrainRatingsImage;
        private readonly ImageHolder mSizeRatingsImage;
        private SizeF mDorlerenLogoSize;
        private SizeF mTypeImageSize;
        private SizeF mRatingsImageSize;
        private float mLargeFontSize;
        private float mSmallFontSize;
        /// <summary>
        /// Both font heights are measured again at the start of each DrawPage from the target
        /// Graphics, so the layouts use the current device's metrics.
        /// </summary>
        private float mLargeFontHeight;
        private float mSmallFontHeight;
        private string mFontName;
        private readonly FontHandle mLargeFont;
        private readonly FontHandle mSmallFont;
        private float mGapBetweenLogoAndLine;
        private float mLineGap;

        /// <summary>
        /// eFirst clears the stack, and an empty stack always gets a fresh first page, whatever the
        /// selector. eNext pushes only if the current page's resume values say more content
        /// remains. ePrevious never pops the first page. The new first page starts the details text
        /// at character 0. It starts the logs at index 0 only when logs exist and are to be shown;
        /// otherwise it uses -1, meaning no logs.
        /// </summary>
        public virtual void MoveToPage(PrintPagingSectionIntf_t.Selector_t aWhichPage)
        {
            if (aWhichPage == PrintPagingSectionIntf_t.Selector_t.eFirst)
            {
                mPageDetailsStack.Clear();
            }

            if (mPageDetailsStack.Count == 0)
            {
                int startingLog = -1;
                if (mPrintProperties.AreLogsPresent && mPrintProperties.ShowLogs)
                {
                    startingLog = 0;
                }
                AddNewPageToStack(1, 0, startingLog, -1);
            }
            else if (aWhichPage == PrintPagingSectionIntf_t.Selector_t.eNext)
            {
                PageDetails_t currentPage = mPageDetailsStack.Peek();
                if (!currentPage.IsLastPage)
                {
                    AddNewPageToStack(currentPage.PageNumber + 1, currentPage.NextPageStartingTextCharacter, currentPage.NextPageStartingLog, currentPage.NextPageStartingLogCharacter);
                }
            }
            else if (aWhichPage == PrintPagingSectionIntf_t.Selector_t.ePrevious)
            {
                if (mPageDetailsStack.Count > 1)
                {
                    mPageDetailsStack.Pop();
                }
            }
        }

        /// <summary>
        /// Used for on-screen preview: computes the printable rectangle from the page settings and
        /// scales the drawing so the whole paper fits the client rectangle.
        /// </summary>
        public virtual void DisplayPage(Graphics aGraphics, Rectangle aClientRectangle)
        {
            PageSettings pageSettings = mPrintProperties.PageSettings;
            Rectangle bounds = Module1.PaperBounds(pageSettings);
            Margins margins = pageSettings.Margins;

            // Margins and paper bounds are in hundredths of an inch; multiplying by 0.01 gives
            // inches, to match the inch page unit DrawPage sets.
            mPageRect = new RectangleF(
                margins.Left * 0.01f,
                margins.Top * 0.01f,
                (bounds.Width - margins.Left - margins.Right) * 0.01f,
                (bounds.Height - margins.Top - margins.Bottom) * 0.01f);

            if (mPageDetailsStack.Count == 0)
            {
                MoveToPage(PrintPagingSectionIntf_t.Selector_t.eFirst);
            }

            // Client width in pixels / DpiX gives inches on screen, and that is divided by the
            // paper width in inches. Example: a client 816 px wide at 96 dpi is 8.5 in, and an
            // 850-hundredths paper is 8.5 in, so the scale is 1.
            float scaleX = (float)(aClientRectangle.Width / (double)aGraphics.DpiX / (bounds.Width / 100d));
            float scaleY = (float)(aClientRectangle.Height / (double)aGraphics.DpiY / (bounds.Height / 100d));
            DrawPage(aGraphics, scaleX, scaleY);
        }

        /// <summary>
        /// Printer path: the caller supplies the printable rectangle already in inches, so no
        /// scaling is applied.
        /// </summary>
        public virtual void PrintPage(Graphics aGraphics, RectangleF aPageRect)
        {
            mPageRect = aPageRect;
            if (mPageDetailsStack.Count == 0)
            {
                MoveToPage(PrintPagingSectionIntf_t.Selector_t.eFirst);
            }
            DrawPage(aGraphics, 1f, 1f);
        }

        /// <summary>
        /// Every page keeps the page settings it is given.
        /// </summary>
        public virtual void AdjustPageSettingsForPage(PageSettings aPageSettings)
        {
        }

        public virtual bool IsOnFirstPage
        {
            get { return mPageDetailsStack.Count == 1; }
        }

        /// <summary>
        /// An empty stack means no page has been created yet, so the property returns false rather
        /// than peeking.
        /// </summary>
        public virtual bool IsOnLastPage
        {
            get
            {
                if (mPageDetailsStack.Count > 0)
                {
                    PageDetails_t currentPage = mPageDetailsStack.Peek();
                    return currentPage == null || currentPage.IsLastPage;
                }
                return false;
            }
        }

        /// <summary>
        /// Always true: a geocache always yields at least one page with its header.
        /// </summary>
        public virtual bool PagesArePresent
        {
            get { return true; }
        }

        /// <summary>
        /// The new page's resume values start as "nothing follows": text -1, log character -1, and
        /// the next log equal to the starting log. DrawPage then overwrites them. Until DrawLogs
        /// runs, a page that has logs therefore makes the next page begin at the same log.
        /// </summary>
        private void AddNewPageToStack(int aPageNumber, int aStartingTextCharacter, int aStartingLogNumber, int aStartingLogCharacter)
        {
            PageDetails_t page = new PageDetails_t();
            page.PageNumber = aPageNumber;
            page.StartingTextCharacter = aStartingTextCharacter;
            page.StartingLog = aStartingLogNumber;
            page.StartingLogCharacter = aStartingLogCharacter;
            page.NextPageStartingLog = aStartingLogNumber;
            page.NextPageStartingTextCharacter = -1;
            page.NextPageStartingLogCharacter = -1;
            mPageDetailsStack.Push(page);
        }

        /// <summary>
        /// Sets the inch unit, scaling, clip and origin, then draws the sections in order. The
        /// details text comes only where a previous page left some, and the logs only once no
        /// details text is left over for a later page.
        /// </summary>
        private void DrawPage(Graphics aGraphics, float aScalingFactorX, float aScalingFactorY)
        {
            aGraphics.PageUnit = GraphicsUnit.Inch;
            aGraphics.ScaleTransform(aScalingFactorX, aScalingFactorY);
            aGraphics.SetClip(mPageRect);
            // The origin moves to the top-left of the printable area; every later
            // TranslateTransform adds to this, stacking the sections downward.
            aGraphics.TranslateTransform(mPageRect.X, mPageRect.Y);

            mSmallFontHeight = mSmallFont.op_MemberSelection().GetHeight(aGraphics);
            mLargeFontHeight = mLargeFont.op_MemberSelection().GetHeight(aGraphics);

            PageDetails_t page = mPageDetailsStack.Peek();
            DrawPageHeader(aGraphics, page.PageNumber);

            // The preamble and ratings appear only on page 1, above the details text.
            if (page.isFirstPage)
            {
                DrawPreamble(aGraphics);
                DrawRatings(aGraphics);
            }

            if (page.HaveDetailsFromLastPage)
            {
                // DrawWrappedText resumes the details string at the stored character index. A
                // return of -1 is taken as meaning all of it fitted; any other value is where the
                // next page resumes.
                page.NextPageStartingTextCharacter = Module1.DrawWrappedText(aGraphics, GetDetailsString(), mSmallFont.Get(), page.StartingTextCharacter);
                aGraphics.TranslateTransform(0f, mLineGap);
            }

            // The separator rule is drawn only when the details ended on this page and logs follow
            // below them.
            if (page.HaveDetailsFromLastPage && !page.DetailsRemainingForNextPage && page.HaveLogsToPrint)
            {
                DrawLine(aGraphics);
            }

            if (page.HaveLogsToPrint && !page.DetailsRemainingForNextPage)
            {
                DrawLogs(aGraphics, page);
            }
        }

        /// <summary>
        /// Draws the logo centred across the page width and the page label flush right, then moves
        /// below the logo and draws a rule under the header.
        /// </summary>
        private void DrawPageHeader(Graphics aGraphics, int aPageNumber)
        {
            float logoLeft = (mPageRect.Width - mDorlerenLogoSize.Width) / 2f;
            RectangleF logoRect = new RectangleF(new PointF(logoLeft, 0f), mDorlerenLogoSize);
            aGraphics.DrawImage(DorlerenLogo, logoRect);

            // Example: with mStartingPageNumber 5, stack page 1 prints as 5 and page 3 as 7.
            int printedPageNumber = aPageNumber + mStartingPageNumber - 1;
            string pageText = string.Format(Module1.GetResManager2().GetString("Page N"), printedPageNumber);

            using (Font pageFont = new Font(mFontName, mLargeFontSize, FontStyle.Bold))
            {
                SizeF textSize = Module1.MeasureString(aGraphics, pageText, pageFont);
                // Centres the label vertically against the logo's height, so it lines up with the
                // logo's middle.
                float textTop = (mDorlerenLogoSize.Height - textSize.Height) / 2f;
                float textLeft = mPageRect.Width - textSize.Width;
                Module1.DrawString(aGraphics, pageText, pageFont, Brushes.Black, new PointF(textLeft, textTop));
                aGraphics.TranslateTransform(0f, mDorlerenLogoSize.Height + mGapBetweenLogoAndLine);
                DrawLine(aGraphics);
            }
        }

        /// <summary>
        /// Draws logs from aPageDetails.StartingLog until space or logs run out, and records in
        /// aPageDetails where the next page resumes: NextPageStartingLog, plus
        /// NextPageStartingLogCharacter for a log whose text was cut off.
        /// </summary>
        private void DrawLogs(Graphics aGraphics, PageDetails_t aPageDetails)
        {
            int logIndex = aPageDetails.StartingLog;
            Log_t log = mLogs[logIndex];
            bool headingDrawn = false;
            bool textFinished = false;
            bool keepDrawing = true;

            // A log cut off on the previous page is continued first, without a new heading. If it
            // overflows again, the page ends and NextPageStartingLog keeps its starting value, so
            // the same log continues on the next page.
            if (aPageDetails.StartingLogCharacter != -1)
            {
                aPageDetails.NextPageStartingLogCharacter = Module1.DrawWrappedText(aGraphics, log.LogText, mSmallFont.Get(), aPageDetails.StartingLogCharacter);
                if (aPageDetails.NextPageStartingLogCharacter != -1)
                {
                    keepDrawing = false;
                }
                else
                {
                    headingDrawn = true;
                    textFinished = true;
                }
            }

            while (keepDrawing)
            {
                log = mLogs[logIndex];

                // The heading is drawn only if CheckForSpace says it plus a line gap fits below
                // the current origin; otherwise this log waits for the next page.
                if (!headingDrawn && CheckForSpace(aGraphics, log))
                {
                    DrawLogHeading(aGraphics, log);
                    headingDrawn = true;
                }

                if (headingDrawn && !textFinished)
                {
                    // New log text starts at character 0. A non -1 result leaves textFinished
                    // false, so the else branch below records this log as the one to resume.
                    aPageDetails.NextPageStartingLogCharacter = Module1.DrawWrappedText(aGraphics, log.LogText, mSmallFont.Get(), 0);
                    if (aPageDetails.NextPageStartingLogCharacter == -1)
                    {
                        textFinished = true;
                    }
                }

                if (headingDrawn && textFinished)
                {
                    logIndex++;
                    aGraphics.TranslateTransform(0f, mLineGap);
                    headingDrawn = false;
                    textFinished = false;
                }
                else
                {
                    // Reached when the heading did not fit or the text overflowed. Either way the
                    // next page resumes at this log index, with the character index already stored
                    // in NextPageStartingLogCharacter.
                    aPageDetails.NextPageStartingLog = logIndex;
                    keepDrawing = false;
                }

                // Stops at whichever comes first, the cap or the list end. Example: cap 3 with 10
                // logs stops once logIndex reaches 3. Setting NextPageStartingLog to -1 then marks
                // the logs as finished.
                if (logIndex > mMaxLogsToPrint - 1 || logIndex > mLogs.Count - 1)
                {
                    keepDrawing = false;
                    aPageDetails.NextPageStartingLog = -1;
                }
            }
        }

        /// <summary>
        /// Draws a full-width horizontal rule one device pixel thick (1/DpiX inch in the inch page
        /// unit), then moves the origin below it by one pixel plus mLineGap.
        /// </summary>
        private void DrawLine(Graphics aGraphics)
        {
            Pen pen = new Pen(Color.Black, (float)(1d / aGraphics.DpiX));
            aGraphics.DrawLine(pen, new PointF(0f, 0f), new PointF(mPageRect.Width, 0f));
            aGraphics.TranslateTransform(0f, (float)(1d / aGraphics.DpiY + mLineGap));
        }

        /// <summary>
        /// Joins the cache's tags with the localized delimiter placed between items only. No tags
        /// gives an empty string.
        /// </summary>
        private string GetTagsList()
        {
            string tagsList = string.Empty;
            bool isFirst = true;

            foreach (string tag in mGeoCacheTag.Tags)
            {
                if (!isFirst)
                {
                    tagsList = string.Concat(tagsList, Module1.GetResManager2().GetString("List Delimeter"));
                }
                tagsList = string.Concat(tagsList, tag);
                isFirst = false;
            }

            return tagsList;
        }

        /// <summary>
        /// Builds the wrapped body text: a tags line, then the short and long descriptions, then
        /// the hints when they exist and ShowHints is set. Each piece is trimmed of leading and
        /// trailing newlines and spaces, and blank lines separate them.
        /// </summary>
        private string GetDetailsString()
        {
            string details = string.Empty;
            string tagsList = GetTagsList();
            char[] trimChars = "\n ".ToCharArray();

            if (!string.IsNullOrEmpty(tagsList))
            {
                details = Module1.GetResManager2().GetString("Tags:") + "    " + tagsList.Trim(trimChars) + "\n\n";
            }

            // The short and long descriptions are added when either of them exists.
            string description = mGeoCacheTag.ShortDescriptionString + mGeoCacheTag.LongDescriptionString;
            if (!string.IsNullOrEmpty(description))
            {
                details += description.Trim(trimChars);
            }

            if (!string.IsNullOrEmpty(mGeoCacheTag.EncodedHints) && mPrintProperties.ShowHints)
            {
                details += "\n\n" + Module1.GetResManager2().GetString("Additional Hints:") + "\n" + mGeoCacheTag.EncodedHints.Trim(trimChars);
            }

            return details;
        }

        /// <summary>
        /// After the TranslateTransform calls, ClipBounds is expressed in the moved coordinates, so
        /// its Bottom is the space left below the current origin. Example: with 2.0 in left, a 0.2
        /// in heading and a 0.1 in gap, the heading fits.
        /// </summary>
        private bool CheckForSpace(Graphics aGraphics, Log_t aLog)
        {
            RectangleF clipBounds = aGraphics.ClipBounds;
            LogLayout_t layout = GetLogHeadingLayout(aGraphics, aLog);
            return clipBounds.Bottom > (double)layout.RegionRect.Height + mLineGap;
        }

        /// <summary>
        /// Computes, in inches from the preamble's top-left, the boxes for an optional warning, the
        /// type image, the name, the type/owner line, the code and the position.
        /// </summary>
        private PreambleLayout_t GetPreambleLayout()
        {
            PreambleLayout_t layout = new PreambleLayout_t();
            const float columnGap = 0.2f;
            const float rowGap = 0.1f;
            float left = 0f;
            float top = 0f;
            float width = mPageRect.Width;

            // Only the text "true", in any letter case, counts as set; any other value counts as
            // false. When the cache is both archived and unavailable, the "not available" message
            // is the one chosen.
            bool available = mGeoCacheTag.Available.ToLower().Equals("true");
            bool archived = mGeoCacheTag.Archived.ToLower().Equals("true");

            if (archived || !available)
            {
                layout.ShowWarning = true;
                layout.WarningMessageRect = new RectangleF(new PointF(left, top), new SizeF(width, mSmallFontHeight));
                if (!available)
                {
                    layout.WarningMessage = Module1.GetResManager2().GetString("This geocache is not available");
                }
                else
                {
                    layout.WarningMessage = Module1.GetResManager2().GetString("This geocache has been archived");
                }
            }
            else
            {
                layout.ShowWarning = false;
                // Without a warning the row has zero height, so everything below starts at the
                // top.
                layout.WarningMessageRect = new RectangleF(new PointF(left, top), new SizeF(0f, 0f));
            }

            float typeTop = top + layout.WarningMessageRect.Height;
            layout.TypeImageRect = new RectangleF(new PointF(0f, typeTop), mTypeImageSize);

            float nameOffset;
            // When the type image is taller than a line of the large font, the name is centred
            // against it. Example: a 0.5 in image with a 0.3 in font gives an offset of 0.1.
            if (mTypeImageSize.Height > mLargeFontHeight)
            {
                nameOffset = (float)(layout.TypeImageRect.Height / 2d - mLargeFontHeight / 2d);
            }
            else
            {
                nameOffset = 0f;
            }

            layout.NameRect = new RectangleF(
                new PointF(mTypeImageSize.Width + columnGap, typeTop + nameOffset),
                new SizeF(width - mTypeImageSize.Width - columnGap, mLargeFontHeight));

            // Adding the offset twice puts the owner line below whichever is taller, the image or
            // the name. Example: 0.1 * 2 + 0.3 + 0.1 gap puts it 0.6 below typeTop, which clears
            // the 0.5 image.
            float ownerTop = (float)(typeTop + 2d * nameOffset + layout.NameRect.Height + rowGap);
            layout.TypeAndOwnerRect = new RectangleF(new PointF(0f, ownerTop), new SizeF(width, mSmallFontHeight));

            float idTop = ownerTop + layout.TypeAndOwnerRect.Height + rowGap;
            // The code takes the left half of the width, less a gap, and the position takes the
            // right half.
            layout.IDRect = new RectangleF(new PointF(0f, idTop), new SizeF((float)(width / 2d - columnGap), mLargeFontHeight));
            layout.LocationRect = new RectangleF(new PointF((float)(width / 2d), idTop), new SizeF((float)(width / 2d), mLargeFontHeight));

            layout.RegionRect = new RectangleF(new PointF(left, top), new SizeF(width, idTop + layout.LocationRect.Height));
            return layout;
        }

        /// <summary>
        /// Draws the preamble from GetPreambleLayout, switching one StringFormat's alignment per
        /// item: the warning is centred in red, the position flush right and the rest flush left.
        /// It then moves the origin below the preamble plus a line gap.
        /// </summary>
        private void DrawPreamble(Graphics aGraphics)
        {
            PreambleLayout_t layout = GetPreambleLayout();
            Brush brush = Brushes.Black;
            StringFormat format = new StringFormat();
            format.Trimming = StringTrimming.EllipsisCharacter;
            format.Alignment = StringAlignment.Near;

            if (layout.ShowWarning)
            {
                format.Alignment = StringAlignment.Center;
                DrawString(aGraphics, layout.WarningMessage, mSmallFont.Get(), Brushes.Red, layout.WarningMessageRect, format);
            }

            if (TypeImage != null)
            {
                aGraphics.DrawImage(TypeImage, layout.TypeImageRect);
            }

            format.Alignment = StringAlignment.Near;
            DrawString(aGraphics, mGeoCacheTag.Name, mLargeFont.Get(), brush, layout.NameRect, format);

            string typeAndOwner = string.Format(Module1.GetResManager2().GetString("CacheType by Name"), mGeoCacheTag.Type, mGeoCacheTag.PlacedBy);
            DrawString(aGraphics, typeAndOwner, mSmallFont.Get(), brush, layout.TypeAndOwnerRect, format);

            DrawString(aGraphics, mWaypointTag.Name, mLargeFont.Get(), brush, layout.IDRect, format);

            format.Alignment = StringAlignment.Far;
            DrawString(aGraphics, Module1.PositionText(mWaypointTag.Position), mLargeFont.Get(), brush, layout.LocationRect, format);

            aGraphics.TranslateTransform(0f, layout.RegionRect.Height + mLineGap);
        }

        /// <summary>
        /// Draws a text in its layout box as the format aligns it there, through Module1.DrawString,
        /// which draws from the box's corner on Mono's inch pages.
        /// </summary>
        private static void DrawString(Graphics aGraphics, string aText, Font aFont, Brush aBrush, RectangleF aBox, StringFormat aFormat)
        {
            // Free space in the box; with a text wider than the box it is negative, and a far or
            // centred text then starts left of the box. Example: a 4 in box with 1.5 in text gives
            // 2.5 for Far and 1.25 for Center. Text is always placed at the box's top.
            float space = aBox.Width - Module1.MeasureString(aGraphics, aText, aFont).Width;
            float left = aFormat.Alignment == StringAlignment.Far ? space : aFormat.Alignment == StringAlignment.Center ? space / 2f : 0f;
            Module1.DrawString(aGraphics, aText, aFont, aBrush, new PointF(aBox.X + left, aBox.Y));
        }

        /// <summary>
        /// Lays out two rows of label/rating pairs, Difficulty and Size above, Terrain and
        /// Awesomeness below. Label columns are as wide as the wider of their two labels, and the
        /// columns are separated by columnGap.
        /// </summary>
        private RatingsLayout_t GetRatingsLayout(Graphics aGraphics)
        {
            RatingsLayout_t layout = new RatingsLayout_t();
            const float columnGap = 0.1f;
            const float rowGap = 0.1f;
            float left = 0f;
            float top = 0f;

            SizeF ratingsImageSize;
            SizeF leftRatingSize;
            SizeF rightRatingSize;
            SizeF leftLabelSize = Module1.MeasureWiderString(aGraphics, mSmallFont.Get(), Module1.GetResManager2().GetString("Difficulty:"), Module1.GetResManager2().GetString("Terrain:"));
            SizeF rightLabelSize = Module1.MeasureWiderString(aGraphics, mSmallFont.Get(), Module1.GetResManager2().GetString("Size:"), Module1.GetResManager2().GetString("Awesomeness:"));

            // For an open cache the ratings show as coloured numeric fields sized to fit "5.0",
            // with a combined image to their left. Otherwise there is no such image, and each
            // rating is a picture scaled to the label height.
            if (mGeoCacheTag.IsOpenCache)
            {
                layout.DrawAsOpenCache = true;
                ratingsImageSize = mRatingsImageSize;
                leftRatingSize = Module1.MeasureString(aGraphics, "5.0", mSmallFont.Get());
                rightRatingSize = leftRatingSize;
            }
            else
            {
                layout.DrawAsOpenCache = false;
                ratingsImageSize = new SizeF(0f, 0f);
                leftRatingSize = Module1.GetSizeForHeight(leftLabelSize.Height, DifficultyRatingsImage);
                rightRatingSize = Module1.GetSizeForHeight(rightLabelSize.Height, SizeRatingsImage);
            }

            float firstRowTop = top;
            float secondRowTop = firstRowTop + leftRatingSize.Height + rowGap;
            float imageLeft = left + columnGap;
            float leftLabelLeft = imageLeft + ratingsImageSize.Width + columnGap;
            float leftRatingLeft = leftLabelLeft + leftLabelSize.Width + columnGap;
            float rightLabelLeft = leftRatingLeft + leftRatingSize.Width + columnGap;
            float rightRatingLeft = rightLabelLeft + rightLabelSize.Width + columnGap;

            layout.RatingsImageRect = new RectangleF(new PointF(imageLeft, firstRowTop), ratingsImageSize);
            layout.DifficultyRect = new RectangleF(new PointF(leftLabelLeft, firstRowTop), leftLabelSize);
            layout.DifficultyRatingRect = new RectangleF(new PointF(leftRatingLeft, firstRowTop), leftRatingSize);
            layout.SizeRect = new RectangleF(new PointF(rightLabelLeft, firstRowTop), rightLabelSize);
            layout.SizeRatingRect = new RectangleF(new PointF(rightRatingLeft, firstRowTop), rightRatingSize);
            layout.TerrainRect = new RectangleF(new PointF(leftLabelLeft, secondRowTop), leftLabelSize);
            layout.TerrainRatingRect = new RectangleF(new PointF(leftRatingLeft, secondRowTop), leftRatingSize);
            layout.AwesomenessRect = new RectangleF(new PointF(rightLabelLeft, secondRowTop), rightLabelSize);
            layout.AwesomenessRatingRect = new RectangleF(new PointF(rightRatingLeft, secondRowTop), rightRatingSize);

            float regionWidth = layout.RatingsImageRect.Height + leftLabelSize.Width + leftRatingSize.Width + rightLabelSize.Width + rightRatingSize.Width + 6f * columnGap;
            // The region is two rows plus the row gap. Example: 0.2 in rows give 0.5 in, unless
            // the ratings image is taller, in which case its height is used.
            float regionHeight = 2f * leftRatingSize.Height + rowGap;
            if (layout.RatingsImageRect.Height > regionHeight)
            {
                regionHeight = layout.RatingsImageRect.Height;
            }

            layout.RegionRect = new RectangleF(new PointF(left, top), new SizeF(regionWidth, regionHeight));
            return layout;
        }

        /// <summary>
        /// Labels are right-aligned in their equal-width boxes so their right edges line up next to
        /// the rating values. The origin then moves below the region plus a line gap.
        /// </summary>
        private void DrawRatings(Graphics aGraphics)
        {
            RatingsLayout_t layout = GetRatingsLayout(aGraphics);
            StringFormat format = new StringFormat();
            format.Trimming = StringTrimming.EllipsisCharacter;
            Brush brush = Brushes.Black;
            format.Alignment = StringAlignment.Far;

            DrawString(aGraphics, Module1.GetResManager2().GetString("Difficulty:"), mSmallFont.Get(), brush, layout.DifficultyRect, format);
            DrawString(aGraphics, Module1.GetResManager2().GetString("Size:"), mSmallFont.Get(), brush, layout.SizeRect, format);
            DrawString(aGraphics, Module1.GetResManager2().GetString("Terrain:"), mSmallFont.Get(), brush, layout.TerrainRect, format);

            if (layout.DrawAsOpenCache)
            {
                DrawString(aGraphics, Module1.GetResManager2().GetString("Awesomeness:"), mSmallFont.Get(), brush, layout.AwesomenessRect, format);

                ImageHolder ratingsImage = null;
                // The combined image is requested at pixel size: inches times device dpi. The
                // temporary holder is disposed once it has been assigned into mRatingsImage.
                Module1.CreateBullsEyeImage(ref ratingsImage, mGeoCacheTag.Terrain, mGeoCacheTag.Difficulty, mGeoCacheTag.Size, mGeoCacheTag.Awesomeness,
                    (float)(mRatingsImageSize.Width * (double)aGraphics.DpiX), (float)(mRatingsImageSize.Height * (double)aGraphics.DpiY));
                try
                {
                    mRatingsImage.op_Assign(ratingsImage);
                }
                finally
                {
                    ratingsImage.Dispose();
                }

                aGraphics.DrawImage(mRatingsImage.Get(), layout.RatingsImageRect);

                GeoCacheColors_t colors = new GeoCacheColors_t();
                DrawRatingsField(aGraphics, mGeoCacheTag.Difficulty, layout.DifficultyRatingRect, colors.mDifficultyColor);
                DrawRatingsField(aGraphics, mGeoCacheTag.Size, layout.SizeRatingRect, colors.mSizeColor);
                DrawRatingsField(aGraphics, mGeoCacheTag.Terrain, layout.TerrainRatingRect, colors.mTerrainColor);
                DrawRatingsField(aGraphics, mGeoCacheTag.Awesomeness, layout.AwesomenessRatingRect, colors.mAwsomenessColor);
            }
            else
            {
                // Only the images that could be obtained are drawn; a null image leaves its box
                // empty.
                if (DifficultyRatingsImage != null)
                {
                    aGraphics.DrawImage(DifficultyRatingsImage, layout.DifficultyRatingRect);
                }
                if (TerrainRatingsImage != null)
                {
                    aGraphics.DrawImage(TerrainRatingsImage, layout.TerrainRatingRect);
                }
                if (SizeRatingsImage != null)
                {
                    aGraphics.DrawImage(SizeRatingsImage, layout.SizeRatingRect);
                }
            }

            aGraphics.TranslateTransform(0f, layout.RegionRect.Height + mLineGap);
        }

        /// <summary>
        /// Fills the box with the rating's colour, then reuses the same brush in white for the
        /// text. "{0:N1}" gives one decimal place, so 3 prints as 3.0 and 2.5 as 2.5, with the
        /// current culture's separator.
        /// </summary>
        private void DrawRatingsField(Graphics aGraphics, float aRating, RectangleF aRect, Color aColor)
        {
            using (SolidBrush brush = new SolidBrush(aColor))
            {
                aGraphics.FillRectangle(brush, aRect);
                brush.Color = Color.White;
                string ratingText = string.Format("{0:N1}", aRating);
                Module1.DrawString(aGraphics, ratingText, mSmallFont.Get(), brush, aRect);
            }
        }

        /// <summary>
        /// Lays out a one-line log heading, [icon type] followed by date and finder names, in
        /// small-font height from the current origin. The holder returned by aLog.Icon is disposed
        /// once measured.
        /// </summary>
        private LogLayout_t GetLogHeadingLayout(Graphics aGraphics, Log_t aLog)
        {
            LogLayout_t layout = new LogLayout_t();
            float left = 0f;
            float top = 0f;
            float height = mSmallFontHeight;

            float leftBraceWidth = Module1.MeasureString(aGraphics, "[", mSmallFont.Get()).Width;
            layout.LeftBraceRect = new RectangleF(new PointF(left, top), new SizeF(leftBraceWidth, height));
            float iconLeft = left + layout.LeftBraceRect.Width;

            ImageHolder icon = null;
            icon = aLog.Icon;
            try
            {
                SizeF iconSize;
                if (icon.Get() != null)
                {
                    // The icon's size in inches is its pixels divided by its resolution, and it is
                    // scaled to the line height with its aspect kept. Example: 16x16 px at 96 dpi
                    // is 1/6 in; a 0.2 in line gives a scale of 1.2 and a width of 0.2.
                    float iconHeightInches = (float)icon.op_MemberSelection().Height / icon.op_MemberSelection().VerticalResolution;
                    float iconWidthInches = (float)icon.op_MemberSelection().Width / icon.op_MemberSelection().HorizontalResolution;
                    float scale = height / iconHeightInches;
                    iconSize = new SizeF(iconWidthInches * scale, height);
                }
                else
                {
                    iconSize = new SizeF(0f, 0f);
                }
                layout.LogIconRect = new RectangleF(new PointF(iconLeft, top), iconSize);

                float typeLeft = iconLeft + layout.LogIconRect.Width;
                float typeWidth = Module1.MeasureString(aGraphics, aLog.Type, mSmallFont.Get()).Width;
                layout.TypeRect = new RectangleF(new PointF(typeLeft, top), new SizeF(typeWidth, height));

                float rightBraceLeft = typeLeft + layout.TypeRect.Width;
                float rightBraceWidth = Module1.MeasureString(aGraphics, "]", mSmallFont.Get()).Width;
                layout.RightBraceRect = new RectangleF(new PointF(rightBraceLeft, top), new SizeF(rightBraceWidth, height));

                float dateNameLeft = rightBraceLeft + layout.RightBraceRect.Width;
                // The date/name box spans the rest of the page width, less one more right-brace
                // width.
                float dateNameWidth = mPageRect.Width - (dateNameLeft + layout.RightBraceRect.Width);
                layout.DateNameRect = new RectangleF(new PointF(dateNameLeft, top), new SizeF(dateNameWidth, height));

                layout.RegionRect = new RectangleF(new PointF(left, top), new SizeF(mPageRect.Width, height));
            }
            finally
            {
                icon.Dispose();
            }

            return layout;
        }

        /// <summary>
        /// Draws the heading in the boxes from GetLogHeadingLayout, then moves the origin down
        /// exactly one heading row with no gap, so the log text follows directly.
        /// </summary>
        private void DrawLogHeading(Graphics aGraphics, Log_t aLog)
        {
            LogLayout_t layout = GetLogHeadingLayout(aGraphics, aLog);
            StringFormat format = new StringFormat();
            format.Trimming = StringTrimming.EllipsisCharacter;
            format.Alignment = StringAlignment.Near;
            Brush brush = Brushes.Black;

            ImageHolder icon = null;
            icon = aLog.Icon;
            try
            {
                if (icon.Get() != null)
                {
                    aGraphics.DrawImage(icon.Get(), layout.LogIconRect);
                }

                DrawString(aGraphics, "[", mSmallFont.Get(), brush, layout.LeftBraceRect, format);
                DrawString(aGraphics, aLog.Type, mSmallFont.Get(), brush, layout.TypeRect, format);
                DrawString(aGraphics, "]", mSmallFont.Get(), brush, layout.RightBraceRect, format);

                string dateAndName = string.Format(Module1.GetResManager2().GetString("Date by Name"), aLog.Date, aLog.FinderNames);
                DrawString(aGraphics, dateAndName, mSmallFont.Get(), brush, layout.DateNameRect, format);

                aGraphics.TranslateTransform(0f, layout.RegionRect.Height);
            }
            finally
            {
                icon.Dispose();
            }
        }

        /// <summary>
        /// The image is fetched only when op_LogicalNot on mTypeImage returns true, and later calls
        /// reuse the holder. The temporary holder is disposed after it is assigned.
        /// </summary>
        private Image TypeImage
        {
            get
            {
                if (mTypeImage.op_LogicalNot())
                {
                    ImageHolder image = null;
                    Module1.GetCacheTypeImage(ref image, mGeoCacheTag.Type);
                    try
                    {
                        mTypeImage.op_Assign(image);
                    }
                    finally
                    {
                        image.Dispose();
                    }
                }
                return mTypeImage.Get();
            }
        }

        /// <summary>
        /// Filled the same way as TypeImage, from the difficulty value passed as a string.
        /// </summary>
        private Image DifficultyRatingsImage
        {
            get
            {
                if (mDifficultyRatingsImage.op_LogicalNot())
                {
                    ImageHolder image = null;
                    float difficulty = mGeoCacheTag.Difficulty;
                    Module1.GetStarRatingImage(ref image, difficulty.ToString());
                    try
                    {
                        mDifficultyRatingsImage.op_Assign(image);
                    }
                    finally
                    {
                        image.Dispose();
                    }
                }
                return mDifficultyRatingsImage.Get();
            }
        }

        /// <summary>
        /// Filled like DifficultyRatingsImage, from the terrain value.
        /// </summary>
        private Image TerrainRatingsImage
        {
            get
            {
                if (mTerrainRatingsImage.op_LogicalNot())
                {
                    ImageHolder image = null;
                    float terrain = mGeoCacheTag.Terrain;
                    Module1.GetStarRatingImage(ref image, terrain.ToString());
                    try
                    {
                        mTerrainRatingsImage.op_Assign(image);
                    }
                    finally
                    {
                        image.Dispose();
                    }
                }
                return mTerrainRatingsImage.Get();
            }
        }

        /// <summary>
        /// Filled from the container value; the ratings block draws it in the Size rating box.
        /// </summary>
        private Image SizeRatingsImage
        {
            get
            {
                if (mSizeRatingsImage.op_LogicalNot())
                {
                    ImageHolder image = null;
                    Module1.GetContainerImage(ref image, mGeoCacheTag.Container);
                    try
                    {
                        mSizeRatingsImage.op_Assign(image);
                    }
                    finally
                    {
                        image.Dispose();
                    }
                }
                return mSizeRatingsImage.Get();
            }
        }

        /// <summary>
        /// The fonts and image holders are disposed in the finally block, so they are still
        /// disposed when ReleaseResources throws.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    ReleaseResources();
                }
                finally
                {
                    DisposeInOrder(new IDisposable[]
                    {
                        mSmallFont,
                        mLargeFont,
                        mSizeRatingsImage,
                        mTerrainRatingsImage,
                        mDifficultyRatingsImage,
                        mTypeImage,
                        mRatingsImage,
                        mDorlerenLogo
                    }, 0);
                }
            }
        }

        /// <summary>
        /// Recursing inside finally makes every item's Dispose run even when an earlier one throws.
        /// An exception from the earlier item is raised again after the later ones are done.
        /// </summary>
        private static void DisposeInOrder(IDisposable[] aItems, int aIndex)
        {
            if (aIndex >= aItems.Length)
            {
                return;
            }
            try
            {
                aItems[aIndex].Dispose();
            }
            finally
            {
                DisposeInOrder(aItems, aIndex + 1);
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Describes one page and where the next one resumes. -1 is the sentinel: no details text
        /// to resume, no logs, or no partly printed log.
        /// </summary>
        protected class PageDetails_t
        {
            public int PageNumber { get; set; }
            public int StartingTextCharacter { get; set; }
            public int StartingLog { get; set; }
            public int NextPageStartingTextCharacter { get; set; }
            public int NextPageStartingLog { get; set; }
            public int StartingLogCharacter { get; set; }
            public int NextPageStartingLogCharacter { get; set; }

            /// <summary>
            /// A page is last once all three resume values are -1, which holds only after DrawPage
            /// has set them.
            /// </summary>
            public bool IsLastPage
            {
                get
                {
                    return NextPageStartingLog == -1 && NextPageStartingTextCharacter == -1 && NextPageStartingLogCharacter == -1;
                }
            }

            public bool DetailsRemainingForNextPage
            {
                get { return NextPageStartingTextCharacter != -1; }
            }

            public bool HaveDetailsFromLastPage
            {
                get { return StartingTextCharacter != -1; }
            }

            public bool HaveLogsToPrint
            {
                get { return StartingLog != -1; }
            }

            /// <summary>
            /// True for stack page 1, whatever mStartingPageNumber is.
            /// </summary>
            public bool isFirstPage
            {
                get { return PageNumber == 1; }
            }
        }

        /// <summary>
        /// Preamble boxes in inches relative to the preamble's top-left; RegionRect covers all of
        /// them.
        /// </summary>
        protected class PreambleLayout_t
        {
            public RectangleF RegionRect { get; set; }
            public RectangleF WarningMessageRect { get; set; }
            public RectangleF TypeImageRect { get; set; }
            public RectangleF NameRect { get; set; }
            public RectangleF TypeAndOwnerRect { get; set; }
            public RectangleF IDRect { get; set; }
            public RectangleF LocationRect { get; set; }
            public string WarningMessage { get; set; }
            public bool ShowWarning { get; set; }
        }

        /// <summary>
        /// Ratings-block boxes; DrawAsOpenCache selects the coloured-field style over the
        /// per-rating images.
        /// </summary>
        protected class RatingsLayout_t
        {
            public RectangleF RegionRect { get; set; }
            public RectangleF RatingsImageRect { get; set; }
            public RectangleF DifficultyRect { get; set; }
            public RectangleF DifficultyRatingRect { get; set; }
            public RectangleF SizeRect { get; set; }
            public RectangleF SizeRatingRect { get; set; }
            public RectangleF TerrainRect { get; set; }
            public RectangleF TerrainRatingRect { get; set; }
            public RectangleF AwesomenessRect { get; set; }
            public RectangleF AwesomenessRatingRect { get; set; }
            public bool DrawAsOpenCache { get; set; }
        }

        /// <summary>
        /// Boxes for one log heading line, in order left to right; RegionRect is the full-width
        /// row.
        /// </summary>
        protected class LogLayout_t
        {
            public RectangleF RegionRect { get; set; }
            public RectangleF LogIconRect { get; set; }
            public RectangleF LeftBraceRect { get; set; }
            public RectangleF RightBraceRect { get; set; }
            public RectangleF TypeRect { get; set; }
            public RectangleF DateNameRect { get; set; }
        }
    }
}
