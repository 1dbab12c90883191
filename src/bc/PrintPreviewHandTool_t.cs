using System;
using System.Drawing;
using System.Windows.Forms;

namespace bc {
	
	class PrintPreviewHandTool_t {
		
		public PrintPreviewHandTool_t(Control aMapControl, PrintPreviewController_t aPrintPreviewController) {
			mLeftButtonDown = false;
			mMapControl = aMapControl;
			mPrintPreviewController = aPrintPreviewController;
			Size clientSize = mMapControl.ClientSize;
			mMapScreenAreaSize = clientSize;
			mMapControl.SizeChanged += HandleMapControlSizeChanged;
			mMapControl.MouseEnter += HandleMouseEnter;
			mMapControl.MouseMove += HandleMouseMove;
			mMapControl.MouseDown += HandleMouseDown;
			mMapControl.MouseUp += HandleMouseUp;

			mOpenCursor = Module1.GetCursorFactory().HandToolOpen();
			mClosedCursor = Module1.GetCursorFactory().HandToolClosed();
		}

		void HandleMapControlSizeChanged(object a, EventArgs b) {
			Size clientSizeLocal = mMapControl.ClientSize;
			mMapScreenAreaSize = clientSizeLocal;
		}
		
		void HandleMouseEnter(object a, EventArgs b) {
			mMapControl.Cursor = mOpenCursor;
		}
		
		void HandleMouseMove(object __unnamed000, MouseEventArgs e) {
			if (mLeftButtonDown) {
				Point mousePoint = new Point(e.X, e.Y);
				SetNewCenter(mousePoint, false);
			}
		}
		
		void HandleMouseDown(object __unnamed000, MouseEventArgs e) {
			mMapControl.Focus();

			if (e.Button == MouseButtons.Left) {
				mLeftButtonDown = true;
				mMapControl.Cursor = mClosedCursor;
				Point mousePoint = new Point(e.X, e.Y);
				mLastHandPoint = mousePoint;
			}
		}
		
		void HandleMouseUp(object __unnamed000, MouseEventArgs e) {
			if (e.Button == MouseButtons.Left && mLeftButtonDown) {
				mLeftButtonDown = false;
				mMapControl.Cursor = mOpenCursor;
				Point mousePoint = new Point(e.X, e.Y);
				SetNewCenter(mousePoint, true);
			}
		}
		
		void SetNewCenter(Point aNewPoint, bool aIsFinal) {
			PrintPreviewProperties_t properties = null;
			properties = mPrintPreviewController.PrintPreviewProperties;
			Size mapSize = properties.MapSizePixels;
			Size vector = new Size( (aNewPoint.X - mLastHandPoint.X) * mapSize.Width / mMapScreenAreaSize.Width,
			                            (aNewPoint.Y - mLastHandPoint.Y) * mapSize.Height / mMapScreenAreaSize.Height);
			mPrintPreviewController.MapCenterChanged(mapSize, vector, aIsFinal);
		}
		
		Size mMapScreenAreaSize; // area of the map shown in the hand tool
		Point mCenterPoint;
		Cursor mOpenCursor;
		Cursor mClosedCursor;
		bool mLeftButtonDown; 
		Point mLastHandPoint;
		Control mMapControl; // same control used in the PrintPreviewController
		PrintPreviewController_t mPrintPreviewController;
	}
}
