/*
 * Base tool that turns a panel's edges into pan controls. While no mouse button is held,
 * HandleMouseMove asks Module1.GetPanDirection which edge zone the pointer is in, puts up the
 * matching directional cursor and saves the panel's own cursor in mPreviousCursors. Leaving the
 * zone, leaving the panel or unregistering restores the saved cursor. A left click while a pan
 * cursor shows moves the view controller in the direction that cursor stands for. Moves and clicks
 * are ignored on panels whose controller has a sonar projector.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace bc
{
    /// <summary>
    /// Subclasses that override RegisterHandlers and UnregisterHandlers call these base versions,
    /// as AnnotationCreateTool_t does, or the panel gets no edge panning.
    /// </summary>
    internal abstract class PanningTool_t : Tool_t
    {
        private Cursor mUpCursor;

        private Cursor mDownCursor;

        private Cursor mLeftCursor;

        private Cursor mRightCursor;

        private Cursor mUpLeftCursor;

        private Cursor mUpRightCursor;

        private Cursor mDownLeftCursor;

        private Cursor mDownRightCursor;

        /// <summary>
        /// Maps each control to the cursor to restore. A non-null entry means a pan cursor is
        /// showing; a null entry, or no entry, means the control shows its own cursor.
        /// </summary>
        private Dictionary<Control, Cursor> mPreviousCursors;

        public PanningTool_t()
        {
            mUpCursor = Module1.GetCursorFactory().PanUp();
            mDownCursor = Module1.GetCursorFactory().PanDown();
            mLeftCursor = Module1.GetCursorFactory().PanLeft();
            mRightCursor = Module1.GetCursorFactory().PanRight();
            mUpLeftCursor = Module1.GetCursorFactory().PanUpLeft();
            mUpRightCursor = Module1.GetCursorFactory().PanUpRight();
            mDownLeftCursor = Module1.GetCursorFactory().PanDownLeft();
            mDownRightCursor = Module1.GetCursorFactory().PanDownRight();
            mPreviousCursors = new Dictionary<Control, Cursor>();
        }

        /// <summary>
        /// True while a pan cursor is showing on the control, that is, while a saved cursor is
        /// stored for it; HandleMouseClick pans only in that state.
        /// </summary>
        public virtual bool IsInhibited(Control aControl)
        {
            int num;
            if (mPreviousCursors.ContainsKey(aControl) && mPreviousCursors[aControl] != null)
            {
                num = 1;
            }
            else
            {
                num = 0;
            }
            bool flag = (byte)num != 0;
            return flag;
        }

        protected override void RegisterHandlers(Panel aControl)
        {
            aControl.MouseMove += HandleMouseMove;
            aControl.MouseLeave += HandleMouseLeave;
            aControl.MouseClick += HandleMouseClick;
        }

        protected override void UnregisterHandlers(Panel aControl)
        {
            aControl.MouseMove -= HandleMouseMove;
            aControl.MouseLeave -= HandleMouseLeave;
            aControl.MouseClick -= HandleMouseClick;
            // Restores the saved cursor, so the panel is not left showing a pan cursor once the
            // tool is unregistered.
            if (mPreviousCursors.ContainsKey(aControl) && mPreviousCursors[aControl] != null)
            {
                aControl.Cursor = mPreviousCursors[aControl];
                mPreviousCursors[aControl] = null;
            }
        }

        private void HandleMouseMove(object sender, MouseEventArgs e)
        {
            Control target;
            Panel panel = null;
            ToolTarget_t mToolTarget_t = null;
            target = null;
            panel = (Panel)sender;
            mToolTarget_t = mTargets[panel];
            // Views with a sonar projector skip edge panning entirely and keep whatever cursor is
            // set.
            if (mToolTarget_t.Controller.HasSonarProjector())
            {
                return;
            }
            target = (Control)sender;
            // The location is in client coordinates, so it is compared with ClientRectangle, the
            // panel's own rectangle in the same coordinates.
            PanDirection_t panDirection = Module1.GetPanDirection(e.Location, target.ClientRectangle);
            PanDirection_t panDirections = panDirection;
            switch (panDirections)
            {
                // eNone breaks out of the switch to reach the restore step below; every direction
                // returns straight after ChangeCursor.
                case PanDirection_t.eNone:
                    {
                        break;
                    }
                case PanDirection_t.eUp:
                    {
                        ChangeCursor(target, mUpCursor, e.Button);
                        return;
                    }
                case PanDirection_t.eDown:
                    {
                        ChangeCursor(target, mDownCursor, e.Button);
                        return;
                    }
                case PanDirection_t.eLeft:
                    {
                        ChangeCursor(target, mLeftCursor, e.Button);
                        return;
                    }
                case PanDirection_t.eRight:
                    {
                        ChangeCursor(target, mRightCursor, e.Button);
                        return;
                    }
                case PanDirection_t.eUpLeft:
                    {
                        ChangeCursor(target, mUpLeftCursor, e.Button);
                        return;
                    }
                case PanDirection_t.eDownLeft:
                    {
                        ChangeCursor(target, mDownLeftCursor, e.Button);
                        return;
                    }
                case PanDirection_t.eUpRight:
                    {
                        ChangeCursor(target, mUpRightCursor, e.Button);
                        return;
                    }
                case PanDirection_t.eDownRight:
                    {
                        ChangeCursor(target, mDownRightCursor, e.Button);
                        return;
                    }
                default:
                    {
                        return;
                    }
            }
            // The pointer is back in the inner area: restore the panel's own cursor and clear the
            // entry, so IsInhibited turns false.
            if (mPreviousCursors.ContainsKey(target) && mPreviousCursors[target] != null)
            {
                target.Cursor = mPreviousCursors[target];
                mPreviousCursors[target] = null;
            }
        }

        /// <summary>
        /// Leaving the panel restores its cursor even if the pointer left through an edge zone.
        /// </summary>
        private void HandleMouseLeave(object sender, EventArgs e)
        {
            Control target = null;
            target = (Control)sender;
            if (mPreviousCursors.ContainsKey(target) && mPreviousCursors[target] != null)
            {
                target.Cursor = mPreviousCursors[target];
                mPreviousCursors[target] = null;
            }
        }

        private void HandleMouseClick(object sender, MouseEventArgs e)
        {
            Panel panel = null;
            ViewController_t viewControllerT;
            ToolTarget_t mToolTarget_t = null;
            viewControllerT = null;
            panel = (Panel)sender;
            mToolTarget_t = mTargets[panel];
            if (mToolTarget_t.Controller.HasSonarProjector())
            {
                return;
            }
            // Only a left click while a pan cursor shows will pan; the current cursor, compared by
            // reference with the cached ones, picks the direction. Example: with the pointer in
            // the top edge and no button held, mUpCursor is showing, so a left click calls MoveUp.
            if (IsInhibited(panel) && e.Button == MouseButtons.Left)
            {
                viewControllerT = mTargets[panel].Controller;
                if (panel.Cursor == mUpCursor)
                {
                    viewControllerT.MoveUp();
                    return;
                }
                else if (panel.Cursor == mDownCursor)
                {
                    viewControllerT.MoveDown();
                    return;
                }
                else if (panel.Cursor == mLeftCursor)
                {
                    viewControllerT.MoveLeft();
                    return;
                }
                else if (panel.Cursor == mRightCursor)
                {
                    viewControllerT.MoveRight();
                    return;
                }
                else if (panel.Cursor == mUpLeftCursor)
                {
                    viewControllerT.MoveUpLeft();
                    return;
                }
                else if (panel.Cursor == mUpRightCursor)
                {
                    viewControllerT.MoveUpRight();
                    return;
                }
                else if (panel.Cursor == mDownLeftCursor)
                {
                    viewControllerT.MoveDownLeft();
                    return;
                }
                else if (panel.Cursor == mDownRightCursor)
                {
                    viewControllerT.MoveDownRight();
                }
            }
        }

        /// <summary>
        /// Changes the cursor only when no button is held, so dragging into an edge zone shows no
        /// pan cursor. The current cursor is saved only when no saved one exists, so moving from
        /// one edge zone to another keeps the panel's original cursor and never stores a pan
        /// cursor.
        /// </summary>
        private void ChangeCursor(Control aControl, Cursor aCursor, MouseButtons aButtons)
        {
            if (aButtons == MouseButtons.None)
            {
                if (!mPreviousCursors.ContainsKey(aControl) || mPreviousCursors[aControl] == null)
                {
                    mPreviousCursors[aControl] = aControl.Cursor;
                }
                aControl.Cursor = aCursor;
            }
        }
    }
}
