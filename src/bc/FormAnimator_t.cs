using System;
using System.Drawing;
using System.Windows.Forms;
using Native;

namespace bc
{
    /// <summary>
    /// Manages the special effects for minimizing the application to the task bar.
    /// The window fades out, scales down in a bouncing fashion, and flies toward the taskbar icon.
    /// </summary>
    internal partial class FormAnimator_t : IDisposable
    {
        /// <summary>
        /// Creates a new animator for the specified form.
        /// </summary>
        public FormAnimator_t(Form aForm)
        {
            // Keep track of the form.

            mForm = aForm;

            // Remember the original opacity - we assume the animation will start from this point.

            mAlpha = (byte)((Byte.MaxValue * mForm.Opacity) % (Byte.MaxValue+1));

            // Make a snapshot of the form.

            mBitmap = new Bitmap( mForm.Width, mForm.Height );
            // The snapshot is taken once here, so later changes to the form never show in the
            // overlay or the thumbnail.
            Rectangle lDrawingRect = new Rectangle( 0, 0, mForm.Width, mForm.Height );
            mForm.DrawToBitmap( mBitmap, lDrawingRect );
        }

        /// <summary>
        /// Gets a Thumbnail representation of the window as captured when the animator was created.
        /// </summary>
        public Bitmap ThumbnailImage
        {
            get
            {
                // Each get creates a new 45x45 bitmap, and the caller owns and must dispose it.
                Size lThumbnailSize = new Size(c_thumbnailSize, c_thumbnailSize);
                Bitmap lThumbnail = new Bitmap(mBitmap,lThumbnailSize);
                return lThumbnail;
            }
        }

        /// <summary>
        /// Sets a fixed opacity for mouse operations
        /// </summary>
        /// <param name="aAlpha">The requested opacity value 0..255 (where 0 is transparent.)</param>
        public void SetFixedOpacity(Byte aAlpha)
        {
            this.SetLayeredWindowStyle( mForm, true );
            this.SetOpacity( aAlpha );
        }
   
        /// <summary>
        /// Starts the fade-in effect.
        /// </summary>
        public void FadeIn()
        {
            // Enable transparency for the window.

            this.SetLayeredWindowStyle( mForm, true );

            // Set up the fading timer.

            this.InitializeFadeTimer();
            // The handler is attached on every call, so two fade starts before the previous fade
            // finishes would add a second handler; the finish state detaches only one.
            mFadeTimer.Tick += new EventHandler( this.HandleFadeTimerTick );
            mFadeState = FadeStates_t.eFadeIn;
            mFadeTimer.Enabled = true;
        }

        /// <summary>
        /// Starts the fade-out effect.
        /// </summary>
        public void FadeOut()
        {
            // Enable transparency for the window.

            this.SetLayeredWindowStyle( mForm, true );

            // Set up the fading timer.

            this.InitializeFadeTimer();
            mFadeTimer.Tick += new EventHandler( this.HandleFadeTimerTick );
            mFadeState = FadeStates_t.eFadeOut;
            mFadeTimer.Enabled = true;
        }

        /// <summary>
        /// Event which indicates that the animation has finished.
        /// </summary>
        public event EventHandler MinimizeAnimationFinished;

        /// <summary>
        /// Sets up the minimize animation for the specified point.
        /// </summary>
        public void MinimizeTo(Point aPoint)
        {
            // Initialize the animation state.

            mAnimationState = AnimationStates_t.eInitial;
            // The window is captured and hidden before the timer starts; until the finish state
            // restores it, the real form stays invisible with opacity 0.
            mTransitionToPoint = aPoint;

            // Remember the properties of the form at the beginning of the animation.

            mOriginalSize = mForm.Size;
            mOriginalCenter = Module1.GetControlCenterPoint(mForm);

            // Create the overlay form.

            this.InitOverlayForm();

            // Replace the form with the overlay.

            using (GraphicsMeasurer lGraphics = new GraphicsMeasurer(mOverlayForm.CreateGraphics()))
            {
                Rectangle lDrawingRect = new Rectangle(0, 0, mOverlayForm.Width, mOverlayForm.Height);
                lGraphics.Graphics.DrawImage(mBitmap, lDrawingRect);

                // The overlay is shown before the real form is hidden so the screen never shows a
                // gap between them.
                mOverlayForm.Show();
                mForm.Opacity = 0;
                mForm.Hide();

                // Start the animation.

                if (mAnimationTimer == null)
                {
                    // The timer is reused across calls; 15 ms gives roughly 66 ticks per second.
                    mAnimationTimer = new Timer();
                    mAnimationTimer.Interval = 15;
                }

                // Each call adds the tick handler again, and only the finish state removes one
                // copy.
                mAnimationTimer.Tick += new EventHandler(this.HandleAnimationTimerTick);
                mAnimationTimer.Enabled = true;
            }
        }

        /// <summary>
        /// Sets up the minimize animation for the specified control (used mainly for the task bar icon.)
        /// </summary>
        public void MinimizeTo(Control aControl)
        {
            Point lPoint = Module1.GetControlCenterPoint(aControl);
            this.MinimizeTo(lPoint);
        }

        /// <summary>
        /// Initializes the fade timer, if it is not already (and sets the appropriate interval.)
        /// </summary>
        private void InitializeFadeTimer()
        {
            if (mFadeTimer == null)
            {
                mFadeTimer = new Timer();
                mFadeTimer.Interval = 15;
            }
        }
        
        /// <summary>
        /// Sets whether the specified form allows transparency.
        /// </summary>
        private void SetLayeredWindowStyle(Form aForm, Boolean aValue)
        {
            Int32 lStyle;
            unsafe
            {
                IntPtr lWindowHandle = aForm.Handle;

                // The window handle is passed as a native pointer to the Win32 style functions.
                NativeWindowHandle* lWindowHandlePointer = (NativeWindowHandle*)lWindowHandle.ToPointer();
                lStyle = Module1.GetWindowLongW(lWindowHandlePointer, GWL_EXSTYLE);

                // Determine current setting.

                Boolean lCurrentValue = ((lStyle & WS_EX_LAYERED) == WS_EX_LAYERED);

                // The extended style is rewritten only when the layered flag actually changes.
                if (aValue != lCurrentValue)
                {
                    if (aValue)
                    {
                        lStyle |= WS_EX_LAYERED;
                    }
                    else
                    {
                        lStyle &= ~WS_EX_LAYERED;
                    }

                    Module1.SetWindowLongW(lWindowHandlePointer, GWL_EXSTYLE, lStyle);
                }
            }
        }

        /// <summary>
        /// Sets the opacity of the animator's window, in the range of 0..255, where 0 is transparent.
        /// </summary>
        private void SetOpacity(Byte aAlpha)
        {
            unsafe
            {
                IntPtr lWindowHandle = mForm.Handle;
                // Alpha applies only after the layered style is set; SetFixedOpacity and the fade
                // methods set it first.
                Module1.SetLayeredWindowAttributes((NativeWindowHandle*)lWindowHandle.ToPointer(), 0, aAlpha, LWA_ALPHA);
            }
        }

        /// <summary>
        /// Transitions the animation state from one to the next.
        /// </summary>
        private void NextState()
        {
            // Each state counts ticks from zero up to its own maximum; eFinish has a maximum of 0,
            // so it ends after one tick.
            mAnimationTickCount = 0;

            switch (mAnimationState)
            {
                // The order is transition, big bounce (grow, pause, shrink), small bounce (grow,
                // pause, shrink), then finish. Pause states draw nothing and just hold the last
                // frame.
                case AnimationStates_t.eInitial:
                    mAnimationState = AnimationStates_t.eTransition;
                    mAnimationTickMax = c_transitionTimeMax;
                    break;

                case AnimationStates_t.eTransition:
                    mAnimationState = AnimationStates_t.eBounceGrow1;
                    mAnimationTickMax = c_bounceGrowTimeMax;
                    break;

                case AnimationStates_t.eBounceGrow1:
                    mAnimationState = AnimationStates_t.eBouncePause1;
                    mAnimationTickMax = c_bouncePauseTimeMax;
                    break;

                case AnimationStates_t.eBouncePause1:
                    mAnimationState = AnimationStates_t.eBounceShrink1;
                    mAnimationTickMax = c_bounceShrinkTimeMax;
                    break;

                case AnimationStates_t.eBounceShrink1:
                    mAnimationState = AnimationStates_t.eBounceGrow2;
                    mAnimationTickMax = c_shortGrowTimeMax;
                    break;

                case AnimationStates_t.eBounceGrow2:
                    mAnimationState = AnimationStates_t.eBouncePause2;
                    mAnimationTickMax = c_shortPauseTimeMax;
                    break;

                case AnimationStates_t.eBouncePause2:
                    mAnimationState = AnimationStates_t.eBounceShrink2;
                    mAnimationTickMax = c_shortShrinkTimeMax;
                    break;

                case AnimationStates_t.eBounceShrink2:
                    mAnimationState = AnimationStates_t.eFinish;
                    mAnimationTickMax = c_finishTimeMax;
                    break;
            }
        }

        /// <summary>
        /// Initializes the overlay used for the minimization animation.
        /// </summary>
        private void InitOverlayForm()
        {
            mOverlayForm = new Form();
            mOverlayForm.Bounds = mForm.Bounds;
            mOverlayForm.FormBorderStyle = FormBorderStyle.None;
            mOverlayForm.ShowIcon = false;
            mOverlayForm.ShowInTaskbar = false;
            mOverlayForm.StartPosition = FormStartPosition.Manual;

            SetLayeredWindowStyle(mOverlayForm, true);

            // Owning the overlay by the top-level form keeps it above that form and tied to its
            // lifetime.
            mOverlayForm.Owner = (Form)mForm.TopLevelControl;
        }

        /// <summary>
        /// Performs the next fading step.
        /// </summary>
        private void HandleFadeTimerTick(object sender, EventArgs e)
        {
            switch (mFadeState)
            {
                case FadeStates_t.eFadeIn:

                    // Fading in clamps at MaxOpacity; the extra tick at the limit switches to
                    // eFinish, and the tick after that stops the timer.
                    if (mAlpha >= Module1.MaxOpacity)
                    {
                        mFadeState = FadeStates_t.eFinish;
                    }
                    else
                    {
                        // Steps of 4 take about 64 ticks, roughly one second, to go from 0 to 255.
                        mAlpha = (Byte)Math.Min(Module1.MaxOpacity, mAlpha + c_opacityStep);
                        this.SetOpacity( mAlpha );
                    }

                    break;

                case FadeStates_t.eFadeOut:

                    if (mAlpha <= Module1.MinOpacity)
                    {
                        mFadeState = FadeStates_t.eFinish;
                    }
                    else
                    {
                        // The check above stops subtraction before the byte can wrap below
                        // MinOpacity.
                        mAlpha = (Byte)Math.Max(Module1.MinOpacity, mAlpha - c_opacityStep);
                        this.SetOpacity(mAlpha);
                    }

                    break;

                default:
                    mFadeTimer.Enabled = false;
                    mFadeTimer.Tick -= new EventHandler(this.HandleFadeTimerTick);
                    break;
            }
        }

        /// <summary>
        /// Performs the next animation step.
        /// </summary>
        private void HandleAnimationTimerTick(object sender, EventArgs e)
        {
            // Move to the next state, if the current one has completed.

            mAnimationTickCount++;
            // The state advances when the count passes the maximum, so each state lasts max+1
            // ticks; the 30-tick transition spans 31 ticks.
            if (mAnimationTickCount > mAnimationTickMax)
            {
                this.NextState();
            }

            // Perform state animation step.

            switch (mAnimationState)
            {
                case AnimationStates_t.eTransition:
                    {
                        // Collapse towards the taskbar icon.

                        Size lEndSize = new Size(c_taskBarSize, c_taskBarSize);
                        // Progress goes 1 to 0 on an eased curve: at tick 15 of 30, linear 0.5
                        // gives 0.75, so the shrink starts slowly and speeds up.
                        double linearStep = ((Double)mAnimationTickCount / (Double)mAnimationTickMax);
                        double logStep = 1.0 - Math.Pow( linearStep, 2 );

                        Module1.AnimateFormTransition(mOriginalCenter, mOriginalSize, mTransitionToPoint, lEndSize, logStep, mOverlayForm);
                        this.UpdateBlending( );
                    }
                    break;

                case AnimationStates_t.eBounceGrow1:
                    {
                        // Grow the icon.

                        Size lStartSize = new Size(c_taskBarSize, c_taskBarSize);
                        Size lEndSize = new Size(c_bounceSizeMax, c_bounceSizeMax);
                        // Progress falls from 1 to 0 as ticks advance. Start and end sizes are
                        // swapped between grow and shrink to reverse direction.
                        double lLinearProgress = (Double)(mAnimationTickMax - mAnimationTickCount) / mAnimationTickMax;

                        Module1.AnimateFormTransition(mTransitionToPoint, lStartSize, mTransitionToPoint, lEndSize, lLinearProgress, mOverlayForm);
                        this.UpdateBlending( );
                    }
                    break;

                case AnimationStates_t.eBounceShrink1:
                    {
                        // Return to small size.

                        Size lStartSize = new Size(c_taskBarSize, c_taskBarSize);
                        Size lEndSize = new Size(c_bounceSizeMax, c_bounceSizeMax);
                        double lLinearProgress = (Double)(mAnimationTickMax - mAnimationTickCount) / mAnimationTickMax;

                        Module1.AnimateFormTransition(mTransitionToPoint, lEndSize, mTransitionToPoint, lStartSize, lLinearProgress, mOverlayForm);
                        this.UpdateBlending( );
                    }
                    break;

                case AnimationStates_t.eBounceGrow2:
                    {
                        // Grow the icon slightly.

                        Size lStartSize = new Size(c_taskBarSize, c_taskBarSize);
                        Size lEndSize = new Size(c_shortSizeMax, c_shortSizeMax);

                        // Given progress as a percentage, calculate the intermediate icon size.

                        double lLinearProgress = (Double)(mAnimationTickMax - mAnimationTickCount) / mAnimationTickMax;

                        // Update animation.

                        Module1.AnimateFormTransition(mTransitionToPoint, lStartSize, mTransitionToPoint, lEndSize, lLinearProgress, mOverlayForm);
                        this.UpdateBlending( );
                    }
                    break;


                case AnimationStates_t.eBounceShrink2:
                    {
                        // Shrink to small size.

                        Size lStartSize = new Size(c_shortSizeMax, c_shortSizeMax);
                        Size lEndSize = new Size(c_finalSizeMax, c_finalSizeMax);

                        // Given progress as a percentage, calculate the intermediate icon size.

                        double lLinearProgress = (Double)(mAnimationTickMax - mAnimationTickCount) / mAnimationTickMax;

                        // Update animation.

                        Module1.AnimateFormTransition(mTransitionToPoint, lStartSize, mTransitionToPoint, lEndSize, lLinearProgress, mOverlayForm);
                        this.UpdateBlending( );
                    }
                    break;

                case AnimationStates_t.eFinish:
                    {
                        // Autohide the window.

                        mAnimationTimer.Enabled = false;
                        mAnimationTimer.Tick -= new EventHandler(this.HandleAnimationTimerTick);

                        mOverlayForm.Hide();
                        // Opacity is restored while the form stays hidden, so showing it again
                        // later is left to the event handler.
                        mForm.Opacity = 1;

                        EventHandler lHandler = MinimizeAnimationFinished;
                        if (lHandler != null)
                        {
                            // The minimized form is passed as sender, not the animator.
                            lHandler(mForm, EventArgs.Empty);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Animation progress state.
        /// </summary>
        private enum AnimationStates_t
        {
            eInitial = 0,
            eTransition,
            eBounceGrow1,
            eBouncePause1,
            eBounceShrink1,
            eBounceGrow2,
            eBouncePause2,
            eBounceShrink2,
            eFinish
        }

        private enum FadeStates_t
        {
            eFadeIn = 0,
            eFadeOut,
            eFinish
        }

        /// <summary>
        /// Shows the captured form on the overlay at the overlay's present size: the portable
        /// form of redrawing a layered window's bitmap.
        /// </summary>
        private void UpdateBlending()
        {
            if (mOverlayForm == null || mBitmap == null)
            {
                return;
            }

            Size lSize = mOverlayForm.Size;
            if (lSize.Width <= 0 || lSize.Height <= 0)
            {
                return;
            }

            if (mScaledBitmap == null || mScaledSize != lSize)
            {
                Bitmap lScaled = new Bitmap(mBitmap, lSize);
                mOverlayForm.BackgroundImage = lScaled;
                if (mScaledBitmap != null)
                {
                    mScaledBitmap.Dispose();
                }
                mScaledBitmap = lScaled;
                mScaledSize = lSize;
            }
            mOverlayForm.Invalidate();
        }

        /// <summary>
        /// Stops the timers and releases the overlay and the captured bitmaps.
        /// </summary>
        private void FreeResources()
        {
            if (mFadeTimer != null)
            {
                mFadeTimer.Enabled = false;
                mFadeTimer.Tick -= new EventHandler(this.HandleFadeTimerTick);
                mFadeTimer.Dispose();
                mFadeTimer = null;
            }
            if (mAnimationTimer != null)
            {
                mAnimationTimer.Enabled = false;
                mAnimationTimer.Tick -= new EventHandler(this.HandleAnimationTimerTick);
                mAnimationTimer.Dispose();
                mAnimationTimer = null;
            }
            if (mOverlayForm != null)
            {
                mOverlayForm.Dispose();
                mOverlayForm = null;
            }
            if (mScaledBitmap != null)
            {
                mScaledBitmap.Dispose();
                mScaledBitmap = null;
            }
            if (mBitmap != null)
            {
                mBitmap.Dispose();
                mBitmap = null;
            }
        }

        protected virtual void Dispose(Boolean aDisposing)
        {
            if (aDisposing)
            {
                // Clean up managed resources.

                this.FreeResources();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private const Int32 GWL_EXSTYLE = -20;
        /// <summary>
        /// These are Win32 values for the extended style index, the layered window flag and the
        /// alpha-only blending mode.
        /// </summary>
        private const Int32 WS_EX_LAYERED = 0x80000;
        private const UInt32 LWA_ALPHA = 2;

        private const Int32 c_thumbnailSize = 45;
        private const Byte c_opacityStep = 4;

        private const Int32 c_transitionTimeMax = 30;
        private const Int32 c_bounceGrowTimeMax = 6;
        private const Int32 c_bouncePauseTimeMax = 3;
        private const Int32 c_bounceShrinkTimeMax = 6;
        private const Int32 c_shortGrowTimeMax = 3;
        private const Int32 c_shortPauseTimeMax = 1;
        private const Int32 c_shortShrinkTimeMax = 3;
        private const Int32 c_finishTimeMax = 0;

        private const Int32 c_taskBarSize = 25;
        private const Int32 c_bounceSizeMax = 45;
        private const Int32 c_shortSizeMax = 28;
        private const Int32 c_finalSizeMax = 20;

        private Form mForm;
        private Timer mFadeTimer;
        private Timer mAnimationTimer;

        private FadeStates_t mFadeState;
        private AnimationStates_t mAnimationState;

        private Byte mAlpha;
        private Int32 mAnimationTickCount;
        private Int32 mAnimationTickMax;

        private Point mTransitionToPoint;

        private Size mOriginalSize;
        private Point mOriginalCenter;

        private Bitmap mBitmap;
        private Bitmap mScaledBitmap;
        private Size mScaledSize;
        private Form mOverlayForm;
    }
}
