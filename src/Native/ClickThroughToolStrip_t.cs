/*
 * A tool strip whose items answer the click that activates their window: the activation reply that
 * would discard that click is swapped for plain activation.
 */
using System;
using System.Windows.Forms;

namespace Native
{
    internal class ClickThroughToolStrip_t : ToolStrip
    {
        public ClickThroughToolStrip_t()
        {
        }

        protected override void WndProc(ref Message aMessage)
        {
            base.WndProc(ref aMessage);

            if (aMessage.Msg == 0x21)
            {                    // WM_MOUSEACTIVATE
                if (aMessage.Result.ToInt32() == 2)
                {       // MA_ACTIVATEANDEAT
                    aMessage.Result = new IntPtr(1);             // MA_ACTIVATE
                }
            }
        }
    }
}
