using System.Windows.Forms;

namespace bc
{
    /// <summary>
    /// The "Graph" tab of the properties window: the elevation profile of the shown route or
    /// track, an upper and a lower plot split one above the other, with the scroll bar that
    /// moves along the profile. Both plots know the split and the scroll bar; the profile
    /// controller draws into them, and is handed the page's controls when the page is made.
    /// </summary>
    internal class ProfilePage_t : TabPage
    {
        public ProfilePage_t()
        {
            ProfileContainer_t lSplit = new ProfileContainer_t();
            ProfileUpperView_t lUpper = new ProfileUpperView_t();
            ProfileLowerView_t lLower = new ProfileLowerView_t();
            HScrollBar lScrollBar = new HScrollBar();

            lSplit.Orientation = Orientation.Horizontal;
            lSplit.Dock = DockStyle.Fill;
            lUpper.Dock = DockStyle.Fill;
            lLower.Dock = DockStyle.Fill;
            lScrollBar.Dock = DockStyle.Bottom;
            lSplit.Panel1.Controls.Add( lUpper );
            lSplit.Panel2.Controls.Add( lLower );
            Controls.Add( lSplit );
            Controls.Add( lScrollBar );

            lSplit.Initialize( lScrollBar );
            lUpper.Init( lSplit, lScrollBar );
            lLower.Init( lSplit, lScrollBar );

            ProfileController_t.Instance.Initialize( this, lSplit, lUpper, lLower, lScrollBar );
        }
    }
}
