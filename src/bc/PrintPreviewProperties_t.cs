/*
 * Holds the layout of a print preview page and derives printer-pixel sizes for its parts from the
 * printer's PageSettings. Setting PageSettings is the only step that recomputes anything. It
 * stores the settings, has SetPageDimensions turn paper size, margins, footer height and minimap
 * size into pixels, and then raises OnPageSettingsChanged so handlers read the new sizes. Lengths
 * taken from PageSettings are in hundredths of an inch, and ConvertInchesToPixels turns them into
 * pixels using mPrinterDPI. The Show flags are plain switches that trigger neither recomputation
 * nor the event.
 */
namespace bc
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Runtime.InteropServices;

    /// <summary>
    /// C++/CLI interface class.
    /// </summary>
    internal class PrintPreviewProperties_t : System.IDisposable
    {
        /// <summary>
        /// Printer resolution in dots per inch; every length is multiplied by it and divided by 100
        /// to give pixels.
        /// </summary>
        private int mPrinterDPI;

        /// <summary>
        /// Last value given to the PageSettings setter; SetPageDimensions reads Landscape,
        /// PaperSize and Margins from it.
        /// </summary>
        private PageSettings mPageSettings;

        /// <summary>
        /// Page width and height in hundredths of an inch, as PaperSize gives them, swapped for
        /// landscape so that Width is the horizontal size as printed.
        /// </summary>
        private Size mPageSizeInches;

        /// <summary>
        /// Returned by MinMargins and not read by SetPageDimensions.
        /// </summary>
        private Margins mMinMargins;

        /// <summary>
        /// Footer height; it goes through the same conversion as the hundredths-of-an-inch paper
        /// lengths.
        /// </summary>
        private int mFooterHeightInInches;

        /// <summary>
        /// Minimap size, converted to pixels the same way as the paper lengths.
        /// </summary>
        private Size mMiniMapSizeInches;

        /// <summary>
        /// Page margins in printer pixels, built in the left, right, top, bottom order that the
        /// Margins constructor takes.
        /// </summary>
        private Margins mMarginsPixels;

        /// <summary>
        /// Full page size in pixels, margins included.
        /// </summary>
        private Size mPageSizePixels;

        /// <summary>
        /// Printable body: the page width minus the left and right margins, and the page height
        /// minus the top and bottom margins and the footer.
        /// </summary>
        private Size mMapSizePixels;

        private Size mMinimapSizePixels;

        /// <summary>
        /// Footer strip, as wide as the map area and as tall as the converted footer height.
        /// </summary>
        private Size mFooterSizePixels;

        /// <summary>
        /// The Show flags from here down are stored by their properties only; changing one neither
        /// recomputes sizes nor raises OnPageSettingsChanged.
        /// </summary>
        private bool mShowMap;

        private bool mShowGrid;

        private bool mShowMinimap;

        private bool mShowScale;

        private bool mShowMagneticVariation;

        private bool mShowProfile;

        private bool mShowDirections;

        private bool mShowNotes;

        /// <summary>
        /// Native C++ code.
        /// </summary>
        private void Destroy()
        {
        }

        /// <summary>
        /// Native C++ implementation behind the following method(s):
        /// 'PrintPreviewProperties_t::GetWidthFromHeight'.
        /// </summary>
        public int GetWidthFromHeight(int aHeight)
        {
            // Keeps the page's aspect ratio in integer math, multiplying before dividing. For a
            // landscape Letter page of 1100 by 850, a height of 425 gives 425 * 1100 / 850 = 550.
            // Until PageSettings is first set the stored size is 0 by 0, so the division throws
            // DivideByZeroException. A large aHeight can also overflow the int product.
            int result = aHeight * this.mPageSizeInches.Width / this.mPageSizeInches.Height;
            return result;
        }

        /// <summary>
        /// Native C++ implementation behind the following method(s):
        /// 'PrintPreviewProperties_t::GetHeightFromWidth'.
        /// </summary>
        public int GetHeightFromWidth(int aWidth)
        {
            // Inverse of GetWidthFromHeight. For a portrait Letter page of 850 by 1100, a width of
            // 425 gives 425 * 1100 / 850 = 550, and an inexact result is truncated toward zero.
            int result = aWidth * this.mPageSizeInches.Height / this.mPageSizeInches.Width;
            return result;
        }

        /// <summary>
        /// Native C++ implementation behind the following method(s):
        /// 'PrintPreviewProperties_t::PageSettings::get'.
        /// </summary>
        public PageSettings PageSettings
        {
            get
            {
                PageSettings result = this.mPageSettings;
                return result;
            }
            set
            {
                // The order matters: the field is stored before SetPageDimensions reads it, and
                // the event is raised last so handlers see the recomputed pixel sizes. A null
                // value is still stored, then SetPageDimensions throws NullReferenceException on
                // its first read and no event is raised.
                this.mPageSettings = value;
                this.SetPageDimensions();
                this.raise_OnPageSettingsChanged();

            }
        }


        /// <summary>
        /// Native C++ implementation behind the following method(s):
        /// 'PrintPreviewProperties_t::MinMargins::get'.
        /// </summary>
        public Margins MinMargins
        {
            get
            {
                Margins result = this.mMinMargins;
                return result;
            }
        }

        /// <summary>
        /// Native C++ implementation behind the following method(s):
        /// 'PrintPreviewProperties_t::MinimapSizePixels::get'.
        /// </summary>
        public Size MinimapSizePixels
        {
            get
            {
                Size result = this.mMinimapSizePixels;
                return result;
            }
        }

        /// <summary>
        /// Native C++ implementation behind the following method(s):
        /// 'PrintPreviewProperties_t::FooterSizePixels::get'.
        /// </summary>
        public Size FooterSizePixels
        {
            get
            {
                Size result = this.mFooterSizePixels;
                return result;
            }
        }

        /// <summary>
        /// Native C++ implementation behind the following method(s):
        /// 'PrintPreviewProperties_t::MapSizePixels::get'.
        /// </summary>
        public Size MapSizePixels
        {
            get
            {
                Size result = this.mMapSizePixels;
                return result;
            }
        }

        /// <summary>
        /// Native C++ implementation behind the following method(s):
        /// 'PrintPreviewProperties_t::MarginsPixels::get'.
        /// </summary>
        public Margins MarginsPixels
        {
            get
            {
                Margins result = this.mMarginsPixels;
                return result;
            }
        }

        /// <summary>
        /// Native C++ implementation behind the following method(s):
        /// 'PrintPreviewProperties_t::PageSizePixels::get'.
        /// </summary>
        public Size PageSizePixels
        {
            get
            {
                Size result = this.mPageSizePixels;
                return result;
            }
        }

        /// <summary>
        /// Native C++ implementation behind the following method(s):
        /// 'PrintPreviewProperties_t::ShowMap::set'.
        /// </summary>
        public bool ShowMap
        {
            // MarshalAs U1 makes the bool cross to native code as a single byte; every other Show
            // property below does the same.
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool result = this.mShowMap;
                return result;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.mShowMap = value;
            }
        }

        /// <summary>
        /// Native C++ implementation behind the following method(s):
        /// 'PrintPreviewProperties_t::ShowGrid::set'.
        /// </summary>
        public bool ShowGrid
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool result = this.mShowGrid;
                return result;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.mShowGrid = value;
            }
        }

        /// <summary>
        /// Native C++ implementation behind the following method(s):
        /// 'PrintPreviewProperties_t::ShowMinimap::set'.
        /// </summary>
        public bool ShowMinimap
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool result = this.mShowMinimap;
                return result;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.mShowMinimap = value;
            }
        }

        /// <summary>
        /// Native C++ implementation behind the following method(s):
        /// 'PrintPreviewProperties_t::ShowScale::set'.
        /// </summary>
        public bool ShowScale
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool result = this.mShowScale;
                return result;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.mShowScale = value;
            }
        }

        /// <summary>
        /// Native C++ implementation behind the following method(s):
        /// 'PrintPreviewProperties_t::ShowMagneticVariation::set'.
        /// </summary>
        public bool ShowMagneticVariation
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool result = this.mShowMagneticVariation;
                return result;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.mShowMagneticVariation = value;
            }
        }


        /// <summary>
        /// Native C++ implementation behind the following method(s):
        /// 'PrintPreviewProperties_t::ShowProfile::set'.
        /// </summary>
        public bool ShowProfile
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool result = this.mShowProfile;
                return result;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.mShowProfile = value;
            }
        }


        /// <summary>
        /// Native C++ implementation behind the following method(s):
        /// 'PrintPreviewProperties_t::ShowDirections::set'.
        /// </summary>
        public bool ShowDirections
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool result = this.mShowDirections;
                return result;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.mShowDirections = value;
            }
        }


        /// <summary>
        /// Native C++ implementation behind the following method(s):
        /// 'PrintPreviewProperties_t::ShowNotes::set'.
        /// </summary>
        public bool ShowNotes
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool result = this.mShowNotes;
                return result;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.mShowNotes = value;
            }
        }

        /// <summary>
        /// Native C++ implementation behind the following method(s):
        /// 'PrintPreviewProperties_t::SetPageDimensions'.
        /// </summary>
        private void SetPageDimensions()
        {
            int footerHeightPixels;
            Size bodySizePixels;
            Size miniMapSizePixels;
            Size footerSizePixels;
            Size portraitSizeInches;
            Size pageSizePixels;
            // Landscape swaps PaperSize's width and height, so every later size here follows the
            // printed orientation.
            if (this.mPageSettings.Landscape)
            {
                Size s = new Size(this.mPageSettings.PaperSize.Height, this.mPageSettings.PaperSize.Width);
                this.mPageSizeInches = s;
                
            }
            else
            {
                portraitSizeInches = new Size(this.mPageSettings.PaperSize.Width, this.mPageSettings.PaperSize.Height);
                this.mPageSizeInches = portraitSizeInches;
            }
            // Worked example at 300 DPI for landscape Letter: 1100 by 850 hundredths of an inch
            // becomes 3300 by 2550 pixels.
            pageSizePixels = new Size(this.ConvertInchesToPixels(this.mPageSizeInches.Width), this.ConvertInchesToPixels(this.mPageSizeInches.Height));
            this.mPageSizePixels = pageSizePixels;
            // PageSettings.Margins is also in hundredths of an inch; margins of 100 on each side
            // become 300 pixels each at 300 DPI.
            this.mMarginsPixels = new Margins(this.ConvertInchesToPixels(this.mPageSettings.Margins.Left), this.ConvertInchesToPixels(this.mPageSettings.Margins.Right), this.ConvertInchesToPixels(this.mPageSettings.Margins.Top), this.ConvertInchesToPixels(this.mPageSettings.Margins.Bottom));
            footerHeightPixels = this.ConvertInchesToPixels(this.mFooterHeightInInches);
            // Continuing the example with a footer height of 50, or 150 pixels, the map area is
            // 3300 - 300 - 300 = 2700 wide and 2550 - 300 - 300 - 150 = 1800 high. If margins plus
            // footer exceed the page, the sizes go negative, and Size does not reject that.
            bodySizePixels = new Size(this.mPageSizePixels.Width - this.mMarginsPixels.Left - this.mMarginsPixels.Right, this.mPageSizePixels.Height - this.mMarginsPixels.Top - this.mMarginsPixels.Bottom - footerHeightPixels);
            this.mMapSizePixels = bodySizePixels;
            miniMapSizePixels = new Size(this.ConvertInchesToPixels(this.mMiniMapSizeInches.Width), this.ConvertInchesToPixels(this.mMiniMapSizeInches.Height));
            this.mMinimapSizePixels = miniMapSizePixels;
            // The footer takes the map width, so it spans the area between the side margins; in
            // the example it is 2700 by 150.
            footerSizePixels = new Size(this.mMapSizePixels.Width, footerHeightPixels);
            this.mFooterSizePixels = footerSizePixels;
        }

        /// <summary>
        /// Native C++ implementation behind the following method(s):
        /// 'PrintPreviewProperties_t::ConvertInchesToPixel'.
        /// </summary>
        private int ConvertInchesToPixels(int aInches)
        {
            // Takes hundredths of an inch and multiplies before dividing by 100, so 850 at 300 DPI
            // gives 2550. The result truncates toward zero, so 1 at 150 DPI gives 1, not 1.5.
            int result = aInches * this.mPrinterDPI / 100;
            return result;
        }

        /// <summary>
        /// Native C++ implementation behind the following method(s):
        /// '`PrintPreviewProperties_t::PageSettingsChangedHandler::add'
        /// '`PrintPreviewProperties_t::PageSettingsChangedHandler::remove'
        /// </summary>
        public event PageSettingsChangedHandler OnPageSettingsChanged
        {
            // Synchronized locks on this instance, so concurrent add and remove calls cannot lose
            // each other's Combine or Remove result.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.mPageSettingsChangedHandlers = (PageSettingsChangedHandler)System.Delegate.Combine(this.mPageSettingsChangedHandlers, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.mPageSettingsChangedHandlers = (PageSettingsChangedHandler)System.Delegate.Remove(this.mPageSettingsChangedHandlers, value);
            }
        }

        /// <summary>
        /// Native C++ implementation behind the following method(s):
        /// M:bc.PrintPreviewProperties_t.raise_OnPageSettingsChanged.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        protected void raise_OnPageSettingsChanged()
        {
            PageSettingsChangedHandler handler = null;
            // Copying the delegate into a local means a remove running between the null check and
            // Invoke cannot clear the list being called.
            handler = this.mPageSettingsChangedHandlers;
            if (handler != null)
            {
                // A multicast delegate runs its handlers in the order they were added. One that
                // throws stops the rest, and the exception reaches the PageSettings setter.
                handler.Invoke();
            }
        }
        /// <summary>
        /// Combined delegate behind OnPageSettingsChanged; it is null while no handler is attached.
        /// </summary>
        private PageSettingsChangedHandler mPageSettingsChangedHandlers;
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool a)
        {
            // Only an explicit Dispose reaches Destroy; the false path does nothing here.
            if (a)
            {
                this.Destroy();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            // Suppressing finalization after cleanup keeps a finalizer defined by a derived type
            // from running afterwards.
            GC.SuppressFinalize(this);
        }
    }
}
