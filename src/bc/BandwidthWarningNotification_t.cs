/*
 * Shows a warning about a product's data transfer size with a menu of two actions. The constructor
 * reads the product id, map name and formatted transfer size from the native product and builds
 * the localized message. Both menu items raise Closing; "don't show again" first turns the warning
 * off for that product in the user database.
 */
using tdb;
namespace bc
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    internal class BandwidthWarningNotification_t : Notification_t
    {
        public unsafe BandwidthWarningNotification_t(Product_t* aProduct)
        {
            mClose = new ToolStripMenuItem();
            mDontShowMeAgain = new ToolStripMenuItem();
            // The id is copied here so the click handler works from this value; the native product
            // pointer is not kept.
            this.mProductId = Module1.GetProductField156(aProduct);
            this.Icon = SystemIcons.Warning.ToBitmap();
            string str = Module1.ToManagedString(Module1.GetMobileMapName(aProduct));
            string str2 = Module1.ToManagedString(Module1.FormatByteSize(Module1.GetTransferSize()));
            // The localized pattern gets the map name as {0} and the formatted transfer size as
            // {1}.
            this.Message = string.Format(Module1.GetResManager2().GetString("Bandwidth warning message"), str, str2);
            this.mClose.Text = Module1.GetResManager2().GetString("Close");
            this.mClose.Click += new EventHandler(HandleCloseClick);
            this.mDontShowMeAgain.Text = Module1.GetResManager2().GetString("Don't show this message again");
            this.mDontShowMeAgain.Click += new EventHandler(HandleDontShowMeAgainClick);
            // Menu order is Close, a separator, then "don't show again".
            ToolStripItem[] itemArray = new ToolStripItem[3];
            itemArray[0] = this.mClose;
            itemArray[1] = new ToolStripSeparator();
            itemArray[2] = this.mDontShowMeAgain;
            this.ContextMenuStrip.Items.AddRange(itemArray);
        }

        private void HandleCloseClick(object sender, EventArgs e)
        {
            raise_Closing(this, EventArgs.Empty);
        }

        private unsafe void HandleDontShowMeAgainClick(object sender, EventArgs e)
        {
            // The setting is stored before Closing is raised, so it stays even though the
            // notification goes away.
            Module1.SetBandwidthWarningEnabled(Module1.GetUserDb(), this.mProductId, false);
            raise_Closing(this, EventArgs.Empty);
        }

        private ToolStripMenuItem mClose;
        private ToolStripMenuItem mDontShowMeAgain;
        private uint mProductId;
    }
}
