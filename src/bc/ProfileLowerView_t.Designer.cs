using System;
using System.Windows.Forms;
using bw;

namespace bc
{
    internal partial class ProfileLowerView_t : ProfileControl_t
    {
        public ProfileLowerView_t()
        {
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        protected override unsafe void RenderOther(gdi.RenderIntf_t* aRender)
        {
            if (mProfileContainer.Panel1Collapsed == false)
            {
                RenderSelection(aRender);
            }
        }

        protected override unsafe void HandleMouseClick(object sender, MouseEventArgs e)
        {
            if (mProfilePlot.Get() == null)
            {
                return;
            }
            if (mProfileContainer.Panel1Collapsed == true)
            {
                base.HandleMouseClick(sender, e);                
            } 
        }

        protected override unsafe void HandleMouseUp(object sender, MouseEventArgs e)
        {
            if (mProfilePlot.Get() == null)
            {
                return;
            }
            if (mProfileContainer.Panel1Collapsed == false)
            {
                if (mIsDraggingLeftSelection || mIsDraggingRightSelection)
                {
                    UpdateScrollBar(e.X);
                    ResizeScrollBar();
                    Cursor = System.Windows.Forms.Cursors.Default;
                    Refresh();
                    plt.Module1.GetController().ZoomSelection();
                }
            }
        }

        protected override unsafe void HandleMouseDown(object sender, MouseEventArgs e)
        {
            if (mProfilePlot.Get() == null)
            {
                return;
            }
            if (mProfileContainer.Panel1Collapsed == false)
            {
                if (e.Button == MouseButtons.Left)
                {
                    if (IsMouseOverLeftSelection(e.X)) mIsDraggingLeftSelection = true;
                    else if (IsMouseOverRightSelection(e.X)) mIsDraggingRightSelection = true; 
                }
                else
                {
                    ResizeScrollBar();
                }
            }
        }

        protected override unsafe void HandleMouseMove(object sender, MouseEventArgs e)
        {
            if (mProfilePlot.Get() == null)
            {
                return;
            }
            if (mProfileContainer.Panel1Collapsed == true)
            {
                base.HandleMouseMove(sender, e);                
            }
            else            
            {
                
                if (IsMouseOverLeftSelection(e.X))
                {
                    Cursor = System.Windows.Forms.Cursors.VSplit;
                    if (e.Button == MouseButtons.Left)
                    {
                        mIsDraggingLeftSelection = true;
                    }
                    else
                    {
                        mIsDraggingLeftSelection = false;
                    }
                }
                else if (IsMouseOverRightSelection(e.X))
                {
                    Cursor = System.Windows.Forms.Cursors.VSplit;
                    if (e.Button == MouseButtons.Left)
                    {
                        mIsDraggingRightSelection = true;
                    }
                    else
                    {
                        mIsDraggingRightSelection = false;
                    }
                }
                else
                {
                    Cursor = System.Windows.Forms.Cursors.Default;
                }
                UpdateScrollBar(e.X);
            }
        }

        protected override unsafe void HandleScrollBarMouseCaptureChanged(object sender, EventArgs e)
        {
            if (mProfilePlot.Get() == null)
            {
                return;
            }
            if (mHScrollBar.Capture == false &&
                plt.Module1.GetController().ProfileType() == ProfileController_t.ProfileInputType_t.eRoute)
            {
                Refresh();
            }
        }

        protected override unsafe void HandleScrollBarScroll(object sender, ScrollEventArgs e)
        {
            if (mProfilePlot.Get() == null)
            {
                return;
            }
            ReadScrollBarPosition();
            Refresh();
        }
    }
}
