using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace bc
{
    /// <summary>
    /// Base of the map and sonar tools on the tool belt. A tool keeps one target per panel it acts
    /// on; while selected, it has its mouse handlers wired to every target panel and shows its
    /// cursor there. Deselecting unwires the handlers again.
    /// </summary>
    internal abstract class Tool_t : IDisposable
    {
        /// <summary>
        /// What a tool needs to act on one panel: the panel itself, the overlay it draws on, the
        /// view controller that pans and zooms it, the native nearest-object search and the status
        /// bar label. The search pointer belongs to the view and is only passed on.
        /// </summary>
        internal unsafe class ToolTarget_t
        {
            public ToolTarget_t( Panel aControl, Native.ToolOverlayIntf_t aOverlay, ViewController_t aController, map.NearestSearchIntf_t* aNearestSearch, ToolStripStatusLabel aStatusBar )
            {
                mControl = aControl;
                mOverlay = aOverlay;
                mController = aController;
                mNearestSearch = aNearestSearch;
                mStatusBar = aStatusBar;
            }

            public Panel Control
            {
                get { return mControl; }
            }

            public Native.ToolOverlayIntf_t Overlay
            {
                get { return mOverlay; }
            }

            public ViewController_t Controller
            {
                get { return mController; }
            }

            public map.NearestSearchIntf_t* NearestSearch
            {
                get { return mNearestSearch; }
            }

            private readonly Panel mControl;
            private readonly Native.ToolOverlayIntf_t mOverlay;
            private readonly ViewController_t mController;
            private readonly map.NearestSearchIntf_t* mNearestSearch;
            private readonly ToolStripStatusLabel mStatusBar;
        }

        protected Tool_t()
        {
            mTargets = new Dictionary<Panel, ToolTarget_t>();
            mSelected = false;
        }

        ~Tool_t()
        {
            Dispose( false );
        }

        public bool IsSelected()
        {
            return mSelected;
        }

        /// <summary>
        /// Wires the tool to every target panel and shows its cursor there. Selecting a selected
        /// tool does nothing.
        /// </summary>
        public virtual void Select()
        {
            if ( mSelected )
            {
                return;
            }
            mSelected = true;
            foreach ( Panel panel in mTargets.Keys )
            {
                RegisterHandlers( panel );
                SetCursor( panel );
            }
        }

        /// <summary>
        /// Unwires the tool from every target panel. Deselecting an unselected tool does nothing.
        /// </summary>
        public virtual void Deselect()
        {
            if ( !mSelected )
            {
                return;
            }
            mSelected = false;
            foreach ( Panel panel in mTargets.Keys )
            {
                UnregisterHandlers( panel );
            }
        }

        /// <summary>
        /// The belt calls this when the selected tool is chosen again; the handlers stay wired and
        /// only the cursor is shown again.
        /// </summary>
        public virtual void Reselect()
        {
            foreach ( Panel panel in mTargets.Keys )
            {
                SetCursor( panel );
            }
        }

        /// <summary>
        /// Records a panel to act on. A later target for the same panel replaces the earlier one;
        /// the belt reselects the current tool afterwards, which wires the new panel.
        /// </summary>
        public virtual void AddTarget( ToolTarget_t aTarget )
        {
            mTargets[ aTarget.Control ] = aTarget;
        }

        protected abstract void RegisterHandlers( Panel aControl );

        protected abstract void UnregisterHandlers( Panel aControl );

        protected abstract void SetCursor( Panel aControl );

        /// <summary>
        /// Only a real dispose (true) unwires the panels; the finalizer touches no other object.
        /// </summary>
        protected virtual void Dispose( bool aIsDisposing )
        {
            if ( aIsDisposing )
            {
                Deselect();
                mTargets.Clear();
            }
        }

        public void Dispose()
        {
            Dispose( true );
            GC.SuppressFinalize( this );
        }

        protected Dictionary<Panel, ToolTarget_t> mTargets;

        private bool mSelected;
    }
}
