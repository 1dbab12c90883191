using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace bc {
	// A tool for "panning" the view on a printing preview, by dragging it around with the hand pointer.
	// Takes the current size of the control to use as the bounds of the viewable pane.
	// Control size changes (e.g. as a result of resizing the form) will be detected, and the viewable pane bounds will be updated too.
	partial class PrintHandTool_t : IDisposable {

		public delegate void PanHandler_t(Size aDelta, bool aIsFinal);

		PanHandler_t mPanHandler;

		Control mControl;
		Size mScreenAreaSize;

		bool mSendIntermediatePoints;

		Cursor mOpenCursor;
		Cursor mClosedCursor;

		Point mLastHandPoint;
		bool mLeftButtonDown;

		// Constructor
		public PrintHandTool_t(Control aControl) {

			mControl = aControl;

			// Taken once here and refreshed on every SizeChanged, so it always follows the current
			// client size.
			mScreenAreaSize = mControl.ClientSize;

			mSendIntermediatePoints = false;

			mOpenCursor = Module1.GetCursorFactory().HandToolOpen();
			mClosedCursor = Module1.GetCursorFactory().HandToolClosed();

			mLeftButtonDown = false;

			mControl.SizeChanged += HandleControlSizeChanged;
			mControl.MouseEnter += HandleMouseEnter;
			mControl.MouseMove += HandleMouseMove;
			mControl.MouseDown += HandleMouseDown;
			mControl.MouseUp += HandleMouseUp;
		}


		// Actual usable functionality
		// Activate or disable sending of intermediate events. Final event is always sent.
		public bool SendIntermediatePoints {
			get { return mSendIntermediatePoints; }
			set { mSendIntermediatePoints = value; }
		}

		public event PanHandler_t ControlPanned {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { mPanHandler += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { mPanHandler -= value; }
		}
		protected virtual void OnControlPanned(Size aDelta, bool aIsFinal) {
			if (mPanHandler != null) mPanHandler(aDelta, aIsFinal);
		}


		// Process mouse events to send out "hand move" events
		void HandleControlSizeChanged(object a, EventArgs b) {
			mScreenAreaSize = mControl.ClientSize;
		}

		void HandleMouseEnter(object a, EventArgs b) {
			mControl.Cursor = mOpenCursor;
		}

		void HandleMouseMove(object __unnamed000, MouseEventArgs e) {
			// Moves without a left press are ignored, so hovering sends no pan events.
			if (mLeftButtonDown) {
				Point p = new Point(e.X, e.Y);
				HandMoved(p, false);
			}
		}

		void HandleMouseDown(object __unnamed000, MouseEventArgs e) {
			// Focus is taken on any button so the preview gets keyboard input after a click.
			mControl.Focus();
			if (e.Button == MouseButtons.Left) {
				mLeftButtonDown = true;
				mControl.Cursor = mClosedCursor;
				Point p = new Point(e.X, e.Y);
				mLastHandPoint = p;
			}
		}

		void HandleMouseUp(object __unnamed000, MouseEventArgs e) {
			// A release is ignored unless the press was seen here, so a drag begun outside the
			// control sends no final event.
			if ((e.Button == MouseButtons.Left) && (mLeftButtonDown)) {
				mLeftButtonDown = false;
				mControl.Cursor = mOpenCursor;
				Point p = new Point(e.X, e.Y);
				HandMoved(p, true);
			}
		}

		void HandMoved(Point aNewPoint, bool aIsFinal) {
			if (mSendIntermediatePoints || aIsFinal) {
				// Delta is measured from the press point unless intermediate points are sent, so a
				// final-only pan reports the whole drag, e.g. press at (10,10), release at (40,25)
				// gives (30,15).
				Size delta = new Size(aNewPoint.X - mLastHandPoint.X, aNewPoint.Y - mLastHandPoint.Y);
				OnControlPanned(delta, aIsFinal);
				// Advancing the anchor only in intermediate mode makes each event a step since the
				// last one, so listeners sum the steps; in final-only mode the single event
				// carries the total.
				if (mSendIntermediatePoints) {
					mLastHandPoint = aNewPoint;
				}
			}
		}

		// dispose glue code

		/// <summary>
		/// Unhooks the control's events hooked by the constructor.
		/// </summary>
		void DisposeManaged() {
			mControl.SizeChanged -= HandleControlSizeChanged;
			mControl.MouseEnter -= HandleMouseEnter;
			mControl.MouseMove -= HandleMouseMove;
			mControl.MouseDown -= HandleMouseDown;
			mControl.MouseUp -= HandleMouseUp;
		}

		protected virtual void Dispose(bool aDisposeManagedAlso) {
			// Managed cleanup runs only on an explicit Dispose, never from a finalizer.
			if (aDisposeManagedAlso) DisposeManaged();
		}

		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
