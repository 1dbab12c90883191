using System;
using System.Drawing;
using System.Windows.Forms;

namespace bc
{
    /// <summary>
    /// The pan arrows drawn over a map view: eight buttons around a centre, each moving the map
    /// through the view's ViewController_t. Whether the control shows is up to the view mode
    /// (ViewMode_t: always, never, or only while the pointer is near it) that derived classes
    /// read from the settings; in the "near" mode, collision detection shows the control while
    /// the pointer is over the view and within the control's bounds.
    /// </summary>
    internal class OnscreenControl_t : UserControl
    {
        /// <summary>
        /// The user setting keeps the member name; eAuto is the default.
        /// </summary>
        public enum ViewMode_t
        {
            eAuto = 0,
            eOn = 1,
            eOff = 2
        }

        public OnscreenControl_t( ViewController_t aViewController )
        {
            mViewController = aViewController;
            InitializeComponent();
        }

        public ViewController_t ViewController()
        {
            return mViewController;
        }

        /// <summary>
        /// Detaches from the view; the view calls it before it closes.
        /// </summary>
        public virtual void Shutdown()
        {
            AttachToView( null );
        }

        /// <summary>
        /// The map's aspect (size or orientation) changed: the control keeps its corner.
        /// </summary>
        public void AspectChanged()
        {
            PlaceInView();
            UpdateControlVisibility();
        }

        public void UnitsUpdated()
        {
            Invalidate( true );
        }

        /// <summary>
        /// True when visibility follows the pointer (see the class remarks).
        /// </summary>
        protected virtual bool PerformCollisionDetection()
        {
            return false;
        }

        protected virtual bool ShouldShowControl()
        {
            return true;
        }

        protected void UpdateControlVisibility()
        {
            if ( PerformCollisionDetection() )
            {
                Visible = mMouseOverView && mMouseInControlBounds;
            }
            else
            {
                Visible = ShouldShowControl();
            }
        }

        protected override void OnParentChanged( EventArgs e )
        {
            base.OnParentChanged( e );
            AttachToView( Parent );
            PlaceInView();
            UpdateControlVisibility();
        }

        private void AttachToView( Control aView )
        {
            if ( mAttachedView != null )
            {
                mAttachedView.MouseEnter -= HandleViewMouseEnter;
                mAttachedView.MouseLeave -= HandleViewMouseLeave;
                mAttachedView.MouseMove -= HandleViewMouseMove;
                mAttachedView.SizeChanged -= HandleViewSizeChanged;
            }
            mAttachedView = aView;
            if ( mAttachedView != null )
            {
                mAttachedView.MouseEnter += HandleViewMouseEnter;
                mAttachedView.MouseLeave += HandleViewMouseLeave;
                mAttachedView.MouseMove += HandleViewMouseMove;
                mAttachedView.SizeChanged += HandleViewSizeChanged;
            }
        }

        private void PlaceInView()
        {
            Location = new Point( cMargin, cMargin );
        }

        private void HandleViewMouseEnter( object aSender, EventArgs aArgs )
        {
            mMouseOverView = true;
            UpdateControlVisibility();
        }

        private void HandleViewMouseLeave( object aSender, EventArgs aArgs )
        {
            // Moving from the view onto this control also leaves the view; the pointer is then
            // still over the control's bounds.
            Point lPoint = mAttachedView.PointToClient( Control.MousePosition );
            mMouseOverView = mAttachedView.ClientRectangle.Contains( lPoint );
            mMouseInControlBounds = mMouseOverView && Bounds.Contains( lPoint );
            UpdateControlVisibility();
        }

        private void HandleViewMouseMove( object aSender, MouseEventArgs aArgs )
        {
            mMouseOverView = true;
            mMouseInControlBounds = Bounds.Contains( aArgs.Location );
            UpdateControlVisibility();
        }

        private void HandleViewSizeChanged( object aSender, EventArgs aArgs )
        {
            PlaceInView();
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            Size = new Size( cButtonSize * 3, cButtonSize * 3 );
            BackColor = Color.Transparent;
            AddArrow( 0, 0, "\u2196", delegate { mViewController.MoveUpLeft(); } );
            AddArrow( 1, 0, "\u2191", delegate { mViewController.MoveUp(); } );
            AddArrow( 2, 0, "\u2197", delegate { mViewController.MoveUpRight(); } );
            AddArrow( 0, 1, "\u2190", delegate { mViewController.MoveLeft(); } );
            AddArrow( 2, 1, "\u2192", delegate { mViewController.MoveRight(); } );
            AddArrow( 0, 2, "\u2199", delegate { mViewController.MoveDownLeft(); } );
            AddArrow( 1, 2, "\u2193", delegate { mViewController.MoveDown(); } );
            AddArrow( 2, 2, "\u2198", delegate { mViewController.MoveDownRight(); } );
            ResumeLayout( false );
        }

        private void AddArrow( int aColumn, int aRow, string aGlyph, EventHandler aClick )
        {
            Button lButton = new Button();
            lButton.Text = aGlyph;
            lButton.Size = new Size( cButtonSize, cButtonSize );
            lButton.Location = new Point( aColumn * cButtonSize, aRow * cButtonSize );
            lButton.FlatStyle = FlatStyle.Flat;
            lButton.TabStop = false;
            lButton.Click += aClick;
            lButton.MouseEnter += delegate { mMouseInControlBounds = true; };
            Controls.Add( lButton );
        }

        protected override void Dispose( bool disposing )
        {
            if ( disposing )
            {
                AttachToView( null );
            }
            base.Dispose( disposing );
        }

        private const int cButtonSize = 24;
        private const int cMargin = 8;

        protected bool mMouseInControlBounds;
        protected bool mMouseOverView;

        private readonly ViewController_t mViewController;
        private Control mAttachedView;
    }
}
