/*
 * Drives a print preview made of a map page followed by zero or more directions pages. It keeps
 * the current page type and a TurnDirectionsPrinter_t, which may be null. The Goto methods update
 * that page type and the printer's own page, then raise OnPageChanged. PagePainted reports through
 * OnPageShown whether a previous and a next page exist. PageLayoutChanged forwards the change to
 * the three canvases and the directions printer before raising OnPageLayoutChanged.
 */
using mapfunc;
using System;
using System.Drawing;
using System.Drawing.Printing;

using geo;
using std;
using routemgrintf;

using map;
using mapcanvas;
using clr;

namespace bc
{
    partial class PrintPreviewController_t : IDisposable
    {
        public delegate void PageChangedHandler_t(PageType_t aPageType);
        /// <summary>
        /// The two flags are those computed by PagePainted from the current page type and the
        /// directions printer's position.
        /// </summary>
        public delegate void PageShownHandler_t(bool aPreviousPagePresent, bool aNextPagePresent);
        public delegate void MapChangedHandler_t();
        public delegate void PageLayoutChangedHandler_t();

        public event MapChangedHandler_t OnMapChanged;
        public event PageLayoutChangedHandler_t OnPageLayoutChanged;
        public event PageChangedHandler_t OnPageChanged;
        public event PageShownHandler_t OnPageShown;

        /// <summary>
        /// eNone is the enum's default value, so a fresh mCurrentPageType holds it until a Goto
        /// method assigns a real page; every switch below sends it through its default branch.
        /// </summary>
        public enum PageType_t { eNone, eMapPage, eDirectionsPage };

        protected void raise_OnMapChanged()
        {
            // Copying the delegate to a local keeps a handler that is removed between the null
            // check and the call from turning the call into a null invocation; the other raise
            // methods follow the same pattern.
            MapChangedHandler_t handler = OnMapChanged;
            if (handler != null)
            {
                handler();
            }
        }

        protected void raise_OnPageLayoutChanged()
        {
            PageLayoutChangedHandler_t handler = OnPageLayoutChanged;
            if (handler != null)
            {
                handler();
            }
        }

        protected void raise_OnPageChanged(PageType_t aPageType)
        {
            PageChangedHandler_t handler = OnPageChanged;
            if (handler != null)
            {
                handler(aPageType);
            }
        }

        protected void raise_OnPageShown(bool aPreviousPagePresent, bool aNextPagePresent)
        {
            PageShownHandler_t handler = OnPageShown;
            if (handler != null)
            {
                handler(aPreviousPagePresent, aNextPagePresent);
            }
        }

        public PrintPreviewProperties_t PrintPreviewProperties
        {
            get
            {
                return mPrintProperties;
            }
        }

        /// <summary>
        /// Each read builds a new document bound to this controller, so two reads give two distinct
        /// objects. The caller owns each one and should dispose it, as PrintMap does with its own
        /// instance.
        /// </summary>
        public PrintPreviewDocument_t PrintPreviewDocument
        {
            get
            {
                PrintPreviewDocument_t printPreviewDocument = new PrintPreviewDocument_t(this);
                return printPreviewDocument;
            }
        }

        public PageSettings PageSettings
        {
            get
            {
                return mPrintProperties.PageSettings;
            }
        }

        public unsafe Position_t* MapCenter
        {
            get
            {
                // The raw pointer is taken from the mMapCenter wrapper, which Dispose releases.
                Position_t* mapCenter = PositionPtr_t.op_PointerDereference(mMapCenter);
                return mapCenter;
            }
        }

        public bool DirectionsArePresent
        {
            get
            {
                // This only tests that a printer exists; whether it has any pages is given by
                // AreThereDetailsToShow.
                bool directionsPresent = mTurnDirectionsPrinter != null;
                return directionsPresent;
            }
        }

        public unsafe bool MinimapCanZoomIn
        {
            get
            {
                // The minimap properties and zoom methods all go through mMinimapCanvas's
                // member-selection operator to the native canvas.
                bool canZoomIn = mMinimapCanvas.op_MemberSelection()->MapCanZoomIn();
                return canZoomIn;
            }
        }

        public unsafe bool MinimapCanZoomOut
        {
            get
            {
                bool canZoomOut = mMinimapCanvas.op_MemberSelection()->MapCanZoomOut();
                return canZoomOut;
            }
        }

        public unsafe uint MinimapZoomLevel
        {
            get
            {
                uint zoomLevel = mMinimapCanvas.op_MemberSelection()->MapZoomLevel();
                return zoomLevel;
            }
        }

        public bool CanProfileBeShown
        {
            get
            {
                // The short-circuit keeps the call from being made on a null printer;
                // AreNotesPresent uses the same guard.
                bool profileCanBeShown = (mTurnDirectionsPrinter != null) && mTurnDirectionsPrinter.CanProfileBeShown();
                return profileCanBeShown;
            }
        }

        public bool AreNotesPresent
        {
            get
            {
                bool notesPresent = (mTurnDirectionsPrinter != null) && mTurnDirectionsPrinter.AreNotesPresent;
                return notesPresent;
            }
        }

        /// <summary>
        /// Builds a route printer when an active route is known and otherwise a track printer when
        /// an active track is known; with neither, it returns null. A new printer takes the
        /// controller's page settings and the three Show flags from mPrintProperties.
        /// </summary>
        private unsafe TurnDirectionsPrinter_t MakeTurnDirectionsPrinter()
        {
            TurnDirectionsPrinter_t turnDirectionsPrinter = null;
            TrackTag_t trackTag;
            RouteTag_t routeTag = null;

            trackTag = null;
            turnDirectionsPrinter = null;

            // The route is tested first, so it wins when both a route and a track are active.
            if (Module1.GetActiveDataInstance().ActiveRouteIsKnown())
            {
                routeTag = RouteTag_t.Route(Module1.GetActiveDataInstance().ActiveRouteId());
                turnDirectionsPrinter = new TurnDirectionsPrinterRoute_t(routeTag);
            }
            else if (Module1.GetActiveDataInstance().ActiveTrackIsKnown())
            {
                trackTag = TrackTag_t.Track(Module1.GetActiveDataInstance().ActiveTrackId());
                turnDirectionsPrinter = new TurnDirectionsPrinterTrack_t(trackTag);
            }

            if (turnDirectionsPrinter != null)
            {
                turnDirectionsPrinter.PageSettings = PageSettings;
                turnDirectionsPrinter.SetDisplayOptions(mPrintProperties.ShowDirections, mPrintProperties.ShowNotes, mPrintProperties.ShowProfile);
            }

            return turnDirectionsPrinter;
        }

        /// <summary>
        /// Holds eNone until the first Goto call; eDirectionsPage is assigned only in branches
        /// where mTurnDirectionsPrinter is non-null, and the directions branches below rely on
        /// that.
        /// </summary>
        private PageType_t mCurrentPageType;
        private PrintPreviewProperties_t mPrintProperties = null;
        private readonly MapCanvasPtr_t mMapCanvas;
        private readonly MinimapCanvasPtr_t mMinimapCanvas;
        private readonly FooterCanvasPtr_t mFooterCanvas;
        private readonly PositionPtr_t mMapCenter;
        /// <summary>
        /// Null when there is no route or track to print; most members test for this before using
        /// it.
        /// </summary>
        private TurnDirectionsPrinter_t mTurnDirectionsPrinter;

        /// <summary>
        /// Runs the same ClassFinalizer that Dispose(false) calls, so both disposal paths share one
        /// cleanup.
        /// </summary>
        private void ClassDestructor()
        {
            ClassFinalizer();
        }

        public unsafe void MinimapZoomIn()
        {
            mMinimapCanvas.op_MemberSelection()->MapZoomIn();
        }

        public unsafe void MinimapZoomOut()
        {
            mMinimapCanvas.op_MemberSelection()->MapZoomOut();
        }

        public void PrintMap()
        {
            using (PrintPreviewDocument_t printPreviewDocument = new PrintPreviewDocument_t(this))
            {
                printPreviewDocument.Print();
            }
        }

        /// <summary>
        /// Each canvas pointer is cast to PrintPreviewCanvas_t* so the same PageLayoutChanged call
        /// reaches all three canvases.
        /// </summary>
        public unsafe void PageLayoutChanged()
        {
            ((PrintPreviewCanvas_t*)mMapCanvas.op_MemberSelection())->PageLayoutChanged();
            ((PrintPreviewCanvas_t*)mMinimapCanvas.op_MemberSelection())->PageLayoutChanged();
            ((PrintPreviewCanvas_t*)mFooterCanvas.op_MemberSelection())->PageLayoutChanged();

            if (mTurnDirectionsPrinter != null)
            {
                // The Show flags are re-read because the layout change may have switched them. The
                // printer is refreshed before the event is raised, so listeners see the new
                // pagination.
                mTurnDirectionsPrinter.SetDisplayOptions(mPrintProperties.ShowDirections, mPrintProperties.ShowNotes, mPrintProperties.ShowProfile);
                mTurnDirectionsPrinter.Refresh();
            }

            raise_OnPageLayoutChanged();
        }

        /// <summary>
        /// Re-checks the current page against the Show flags. For example, on a directions page
        /// with ShowDirections and ShowNotes both false, it falls back to GotoFirstPage.
        /// ShowProfile is not part of this test. Map and eNone pages depend only on ShowMap.
        /// </summary>
        public void GotoCurrentPage()
        {
            bool pageWillBePrinted = true;
            switch (mCurrentPageType)
            {
                case PageType_t.eDirectionsPage:
                    if (mPrintProperties.ShowDirections || mPrintProperties.ShowNotes)
                    {
                        pageWillBePrinted = true;
                    }
                    else
                    {
                        pageWillBePrinted = false;
                    }
                    break;
                default:
                    pageWillBePrinted = mPrintProperties.ShowMap;
                    break;
            }

            if (pageWillBePrinted)
            {
                raise_OnPageChanged(mCurrentPageType);
            }
            else
            {
                GotoFirstPage();
            }
        }

        /// <summary>
        /// From the map page it moves to the first directions page only when the printer has
        /// details to show. Otherwise the page stays the same, but OnPageChanged is still raised.
        /// On a directions page only the printer's page advances, and the page type stays the same.
        /// From eNone it goes to the map page.
        /// </summary>
        public void GotoNextPage()
        {
            switch (mCurrentPageType)
            {
                case PageType_t.eMapPage:
                    if (mTurnDirectionsPrinter != null && mTurnDirectionsPrinter.AreThereDetailsToShow)
                    {
                        mCurrentPageType = PageType_t.eDirectionsPage;
                        mTurnDirectionsPrinter.MoveToPage(TurnDirectionsPrinter_t.PageSelector_t.eFirstPage);
                    }
                    break;
                case PageType_t.eDirectionsPage:
                    // This does not check for the last page; PagePainted reports whether a next
                    // page exists.
                    mTurnDirectionsPrinter.MoveToPage(TurnDirectionsPrinter_t.PageSelector_t.eNextPage);
                    break;
                default:
                    mCurrentPageType = PageType_t.eMapPage;
                    break;
            }

            raise_OnPageChanged(mCurrentPageType);
        }

        /// <summary>
        /// On the first directions page it returns to the map only when ShowMap is set; otherwise
        /// the page stays put. Later directions pages step the printer back. Map and eNone pages
        /// both end on the map page.
        /// </summary>
        public void GotoPreviousPage()
        {
            switch (mCurrentPageType)
            {
                case PageType_t.eDirectionsPage:
                    if (mTurnDirectionsPrinter.IsOnFirstPage)
                    {
                        if (mPrintProperties.ShowMap)
                        {
                            mCurrentPageType = PageType_t.eMapPage;
                        }
                    }
                    else
                    {
                        mTurnDirectionsPrinter.MoveToPage(TurnDirectionsPrinter_t.PageSelector_t.ePreviousPage);
                    }
                    break;
                default:
                    mCurrentPageType = PageType_t.eMapPage;
                    break;
            }

            raise_OnPageChanged(mCurrentPageType);
        }

        /// <summary>
        /// The map page is chosen when ShowMap is set, or as a fallback when there is no printer
        /// even if ShowMap is false. Otherwise the printer is rewound to its first page.
        /// </summary>
        public void GotoFirstPage()
        {
            if (mPrintProperties.ShowMap || mTurnDirectionsPrinter == null)
            {
                mCurrentPageType = PageType_t.eMapPage;
            }
            else
            {
                mTurnDirectionsPrinter.MoveToPage(TurnDirectionsPrinter_t.PageSelector_t.eFirstPage);
                mCurrentPageType = PageType_t.eDirectionsPage;
            }

            raise_OnPageChanged(mCurrentPageType);
        }

        public void ShowDirectionsPage(Graphics aGraphics, Rectangle aDisplayRect)
        {
            // This dereferences the printer without a null check, so it must only be called while
            // a printer exists.
            mTurnDirectionsPrinter.DisplayPage(aGraphics, aDisplayRect);
        }

        public TurnDirectionsPrinter_t GetTurnDirectionsPrinterForPrinting()
        {
            // Uses the controller's own page settings for the copy.
            TurnDirectionsPrinter_t printer = GetTurnDirectionsPrinterForPrinting(PageSettings);
            return printer;
        }

        /// <summary>
        /// Returns null when there is no printer; otherwise it returns the printer's
        /// MakePrintingCopy built for the given page settings.
        /// </summary>
        public TurnDirectionsPrinter_t GetTurnDirectionsPrinterForPrinting(PageSettings aPageSettings)
        {
            TurnDirectionsPrinter_t printer;
            if (mTurnDirectionsPrinter == null)
            {
                printer = null;
            }
            else
            {
                printer = mTurnDirectionsPrinter.MakePrintingCopy(aPageSettings);
            }
            return printer;
        }

        /// <summary>
        /// On the map page, next exists when the printer has details, and previous never exists. On
        /// a directions page, previous exists off the first page, or on it when the map is shown;
        /// next exists until the last page. For example, on the first directions page with ShowMap
        /// false, previous is false. A directions page with no printer gives previous true and next
        /// false. eNone gives both false.
        /// </summary>
        public void PagePainted()
        {
            bool previousPageExists;
            bool nextPageExists;

            switch (mCurrentPageType)
            {
                case PageType_t.eMapPage:
                    nextPageExists = mTurnDirectionsPrinter != null ? mTurnDirectionsPrinter.AreThereDetailsToShow : false;
                    previousPageExists = false;
                    break;
                case PageType_t.eDirectionsPage:
                    if (mTurnDirectionsPrinter != null)
                    {
                        previousPageExists = !mTurnDirectionsPrinter.IsOnFirstPage || mPrintProperties.ShowMap;
                        nextPageExists = !mTurnDirectionsPrinter.IsOnLastPage;
                    }
                    else
                    {
                        previousPageExists = true;
                        nextPageExists = false;
                    }
                    break;
                default:
                    previousPageExists = false;
                    nextPageExists = false;
                    break;
            }

            raise_OnPageShown(previousPageExists, nextPageExists);
        }

        /// <summary>
        /// Disposing runs ClassDestructor, then releases the map center and the footer, minimap and
        /// map canvases in that order. Each release sits in a finally, so every wrapper is disposed
        /// even if an earlier step throws. The non-disposing path only calls ClassFinalizer and
        /// leaves the wrappers alone.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    ClassDestructor();
                }
                finally
                {
                    try
                    {
                        ((IDisposable)mMapCenter).Dispose();
                    }
                    finally
                    {
                        try
                        {
                            ((IDisposable)mFooterCanvas).Dispose();
                        }
                        finally
                        {
                            try
                            {
                                ((IDisposable)mMinimapCanvas).Dispose();
                            }
                            finally
                            {
                                ((IDisposable)mMapCanvas).Dispose();
                            }
                        }
                    }
                }
            }
            else
            {
                ClassFinalizer();
            }
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            // The cleanup has already run, so the finalizer is skipped.
            GC.SuppressFinalize(this);
        }
    }
}
