using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace bc
{
    /// <summary>
    /// The hover list of a tool's view: when the pointer rests on the view for HoverTimeOut
    /// milliseconds, the names of the map objects under it (the view's nearest search,
    /// Module1.NearestObjectNames) show in a tip beside the pointer. Moving, pressing a button or
    /// leaving the view hides the tip. With DoubleClickProperty set, a double click opens the
    /// properties of the object under the pointer (Module1.ShowNearestObjectProperties).
    /// </summary>
    internal class PopupList_t : IDisposable
    {
        public PopupList_t( Tool_t.ToolTarget_t aTarget )
        {
            mTarget = aTarget;
            mHoverTimeOut = SystemInformation.MouseHoverTime;
        }

        public bool DoubleClickProperty
        {
            get { return mDoubleClickProperty; }
            set { mDoubleClickProperty = value; }
        }

        public int HoverTimeOut
        {
            get { return mHoverTimeOut; }
            set { mHoverTimeOut = Math.Max( 1, value ); }
        }

        /// <summary>
        /// Starts watching the view; the settings above must be made before.
        /// </summary>
        public void Initialize()
        {
            mTimer = new Timer();
            mTimer.Interval = mHoverTimeOut;
            mTimer.Tick += HandleHoverTimer;
            mTip = new ToolTip();
            Control lControl = mTarget.Control;
            lControl.MouseMove += HandleMouseMove;
            lControl.MouseLeave += HandleMouseLeave;
            lControl.MouseDown += HandleMouseDown;
            lControl.MouseDoubleClick += HandleMouseDoubleClick;
        }

        /// <summary>
        /// The names shown belong to the map product that changed, so the tip goes.
        /// </summary>
        public void MapProductChanged()
        {
            HideList();
        }

        private unsafe void HandleHoverTimer( object aSender, EventArgs aArgs )
        {
            mTimer.Stop();
            Control lControl = mTarget.Control;
            if ( mTarget.NearestSearch == null || !lControl.ClientRectangle.Contains( mLastPoint ) )
            {
                return;
            }
            List<string> lNames = Module1.NearestObjectNames( mTarget.NearestSearch, mLastPoint.X, mLastPoint.Y );
            if ( lNames.Count > 0 )
            {
                mTip.Show( string.Join( Environment.NewLine, lNames.ToArray() ), lControl, mLastPoint.X + 16, mLastPoint.Y + 16 );
                mShowing = true;
            }
        }

        private void HandleMouseMove( object aSender, MouseEventArgs aArgs )
        {
            if ( aArgs.Location == mLastPoint )
            {
                return;
            }
            mLastPoint = aArgs.Location;
            HideList();
            if ( aArgs.Button == MouseButtons.None )
            {
                mTimer.Stop();
                mTimer.Start();
            }
        }

        private void HandleMouseLeave( object aSender, EventArgs aArgs )
        {
            mTimer.Stop();
            HideList();
        }

        private void HandleMouseDown( object aSender, MouseEventArgs aArgs )
        {
            mTimer.Stop();
            HideList();
        }

        private unsafe void HandleMouseDoubleClick( object aSender, MouseEventArgs aArgs )
        {
            if ( mDoubleClickProperty && aArgs.Button == MouseButtons.Left && mTarget.NearestSearch != null )
            {
                Module1.ShowNearestObjectProperties( mTarget.NearestSearch, aArgs.X, aArgs.Y );
            }
        }

        private void HideList()
        {
            if ( mShowing )
            {
                mTip.Hide( mTarget.Control );
                mShowing = false;
            }
        }

        public void Dispose()
        {
            if ( mTimer == null )
            {
                return;
            }
            Control lControl = mTarget.Control;
            lControl.MouseMove -= HandleMouseMove;
            lControl.MouseLeave -= HandleMouseLeave;
            lControl.MouseDown -= HandleMouseDown;
            lControl.MouseDoubleClick -= HandleMouseDoubleClick;
            HideList();
            mTimer.Dispose();
            mTip.Dispose();
            mTimer = null;
        }

        private readonly Tool_t.ToolTarget_t mTarget;
        private bool mDoubleClickProperty;
        private int mHoverTimeOut;
        private Timer mTimer;
        private ToolTip mTip;
        private Point mLastPoint;
        private bool mShowing;
    }
}
