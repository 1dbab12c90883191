using System;
using System.Collections.Generic;
using System.Windows.Forms;
using bc;
using System.Drawing;

namespace bc
{
	unsafe internal partial class HandTool_t : Tool_t
	{
		/// <summary>
		/// The map's hand: left drag pans, right drag turns the map; a resting pointer shows what
		/// is under it.
		/// </summary>
		public HandTool_t()
		{
			mOpenCursor = Module1.GetCursorFactory().HandToolOpen();
			mClosedCursor = Module1.GetCursorFactory().HandToolClosed();
			mPopupLists = new Dictionary<Panel, PopupList_t>();
		}

		/// <summary>
		/// Registering the same panel twice disposes its old popup list and replaces it, so a panel
		/// never holds two lists.
		/// </summary>
		protected override void RegisterHandlers(Panel aControl)
		{
			PopupList_t aPopupList = null;
			
			aControl.MouseMove += new MouseEventHandler(HandleMouseMove);
			aControl.MouseDown += new MouseEventHandler(HandleMouseDown);
			aControl.MouseUp += new MouseEventHandler(HandleMouseUp);
			aControl.DoubleClick += new EventHandler(HandleDoubleClick);
			
			aPopupList = new PopupList_t(mTargets[aControl]);
			aPopupList.DoubleClickProperty = true;
			// The popup appears after the pointer rests for 500 ms.
			aPopupList.HoverTimeOut = 500;
			aPopupList.Initialize();
		
			if	(mPopupLists.ContainsKey(aControl))
			{
				using	(mPopupLists[aControl])
				{
				}
			}
			
			mPopupLists[aControl] = aPopupList;
		}
		
		/// <summary>
		/// The handlers are removed with new delegates; this works because delegate equality
		/// compares the target and the method.
		/// </summary>
		protected override void UnregisterHandlers(Panel aControl)
		{
			aControl.MouseMove -= new MouseEventHandler(HandleMouseMove);
			aControl.MouseDown -= new MouseEventHandler(HandleMouseDown);
			aControl.MouseUp -= new MouseEventHandler(HandleMouseUp);
			aControl.DoubleClick -= new EventHandler(HandleDoubleClick);
			
			if	(mPopupLists.ContainsKey(aControl))
			{
				using	(mPopupLists[aControl])
				{
				}
				
				mPopupLists.Remove(aControl);
			}
		}
		
		protected override void SetCursor(Panel aControl)
		{
			aControl.Cursor = mOpenCursor;
		}
		
		private void HandleMouseMove(Object sender, MouseEventArgs e)
		{
			Panel aControl = null;
		
			if	(!IsSelected())
			{
				return;
			}
			
			aControl = (Panel) sender;
		
			// Left drag pans the map and right drag rotates it; left is checked first, so it wins
			// when both buttons are down.
			if	(mLButtonDown)
			{
				SetNewCenter(e.Location, mTargets[aControl]);
				
				return;
			}
			
			if	(mRButtonDown)
			{
				SetNewAngle(e.Location, mTargets[aControl]);
				
				return;
			}
		}
		
		private void HandleMouseDown(Object sender, MouseEventArgs e)
		{
			Control aControl = null;
			
			if	(!IsSelected())
			{
				return;
			}
			
			aControl = (Control) sender;
			// The panel takes focus on press so keyboard input goes to the map being dragged.
			aControl.Focus();
			mClickedPoint = e.Location;
			
			if	(e.Button == MouseButtons.Left)
			{
				mLButtonDown = true;
				aControl.Cursor = mClosedCursor;
				mLastHandPoint = e.Location;
			}
			else if	(e.Button == MouseButtons.Right)
			{
				mRButtonDown = true;
				aControl.Cursor = mClosedCursor;
				mLastHandPoint = e.Location;
			}
		}
		
		/// <summary>
		/// Releasing a button ends its drag and opens the hand again. A right click that did not
		/// drag shows the tool menu.
		/// </summary>
		private void HandleMouseUp(Object sender, MouseEventArgs e)
		{
			Panel aControl = null;

			if	(!IsSelected())
			{
				return;
			}

			aControl = (Panel) sender;

			if	(e.Button == MouseButtons.Left)
			{
				mLButtonDown = false;
			}
			else if	(e.Button == MouseButtons.Right)
			{
				mRButtonDown = false;
				if	(e.Location == mClickedPoint)
				{
					Module1.GetToolBelt().ShowMenu(aControl, e);
				}
			}

			if	(!mLButtonDown && !mRButtonDown)
			{
				aControl.Cursor = mOpenCursor;
			}
		}

		/// <summary>
		/// Moves the map with the hand: the map's centre moves against the drag by the pixels the
		/// pointer moved since the last point.
		/// </summary>
		private void SetNewCenter(Point aPoint, ToolTarget_t aTarget)
		{
			aTarget.Controller.Pan(mLastHandPoint.X - aPoint.X, mLastHandPoint.Y - aPoint.Y);
			mLastHandPoint = aPoint;
		}

		/// <summary>
		/// Turns the map about the centre of the view by the angle the pointer swept since the
		/// last point, in degrees, clockwise positive.
		/// </summary>
		private void SetNewAngle(Point aPoint, ToolTarget_t aTarget)
		{
			Point lCenter = new Point(aTarget.Control.ClientSize.Width / 2, aTarget.Control.ClientSize.Height / 2);
			double lFrom = Math.Atan2(mLastHandPoint.Y - lCenter.Y, mLastHandPoint.X - lCenter.X);
			double lTo = Math.Atan2(aPoint.Y - lCenter.Y, aPoint.X - lCenter.X);
			aTarget.Controller.Rotate((lTo - lFrom) * 180.0 / Math.PI);
			mLastHandPoint = aPoint;
		}

		/// <summary>
		/// A double-click clears both button flags and restores the open cursor, so no drag
		/// continues after it.
		/// </summary>
		private void HandleDoubleClick(Object sender, EventArgs e)
		{
			Panel aControl = null;
			
			if	(!IsSelected())
			{
				return;
			}
			
			mLButtonDown = false;
			mRButtonDown = false;
			aControl = (Panel) sender;
			aControl.Cursor = mOpenCursor;
		}
		
		private Cursor mOpenCursor;
		private Cursor mClosedCursor;
		private bool mLButtonDown;
		private bool mRButtonDown;
		private Point mLastHandPoint;
		private Point mClickedPoint;
		Dictionary<Panel, PopupList_t> mPopupLists;
	}
}
