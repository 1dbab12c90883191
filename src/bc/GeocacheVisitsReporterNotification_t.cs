namespace bc
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Reports how a geocache-visits upload went: how many visits were sent and how many of them
    /// the service took. A job that has only started reports zero of zero. The menu offers Close.
    /// </summary>
    internal class GeocacheVisitsReporterNotification_t : Notification_t
    {
        public GeocacheVisitsReporterNotification_t( uint aVisitsSent, uint aVisitsLogged )
        {
            mClose = new ToolStripMenuItem();
            this.Icon = SystemIcons.Information.ToBitmap();
            // Placeholder {0} takes the number of visits sent and {1} the number logged.
            this.Message = string.Format( Module1.GetResManager2().GetString( "Geocache visits reported: {1} of {0}" ), aVisitsSent, aVisitsLogged );
            this.mClose.Text = Module1.GetResManager2().GetString( "Close" );
            this.mClose.Click += new EventHandler( HandleCloseClick );
            this.ContextMenuStrip.Items.Add( this.mClose );
        }

        private void HandleCloseClick( object sender, EventArgs e )
        {
            raise_Closing( this, EventArgs.Empty );
        }

        private ToolStripMenuItem mClose;
    }
}
