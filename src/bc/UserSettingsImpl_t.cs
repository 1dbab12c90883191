using System.ComponentModel;
using System.Windows.Forms;

namespace bc
{
    /// <summary>
    /// Shows the options dialog of the user settings: the general, display, units, time, device
    /// and chart panels, each editing the application options. A Show…Panel call opens the dialog
    /// on that panel. The sources hold no panels of their own for software updates and activity
    /// profiles; those calls open the dialog on the general panel and the device panel, where
    /// the related settings are.
    /// </summary>
    internal unsafe class UserSettingsImpl_t
    {
        public UserSettingsImpl_t( Form aOwner, ApplicationOptions_t aOptions, upd.SoftwareUpdateManager_t* aSoftwareUpdateManager )
        {
            mOwner = aOwner;
            mOptions = aOptions;
            mSoftwareUpdateManager = aSoftwareUpdateManager;
        }

        public void ShowDialog()
        {
            Show( null );
        }

        public void ShowUnitsPanel()
        {
            Show( Panel_t.eUnits );
        }

        public void ShowTimeOptionPanel()
        {
            Show( Panel_t.eTime );
        }

        public void ShowUpdateOptionPanel()
        {
            Show( Panel_t.eGeneral );
        }

        public void ShowActivityProfilesPanel()
        {
            Show( Panel_t.eDevice );
        }

        public void ShowActivityProfilesPanel( int aProfileId )
        {
            Show( Panel_t.eDevice );
        }

        private enum Panel_t
        {
            eGeneral,
            eUnits,
            eTime,
            eDevice
        }

        /// <summary>
        /// The panels go in their fixed order; the dialog opens on the asked-for panel, or, when
        /// none is asked for, on the first one or the one the user chose last. OK saves the options
        /// the panels wrote, so that they are read back at the next start.
        /// </summary>
        private void Show( Panel_t? aFirst )
        {
            using ( OptionsForm_t lForm = new OptionsForm_t() )
            {
                OptionPanel_t lGeneral = new GeneralOptionPanel_t( mOptions );
                OptionPanel_t lUnits = new UnitsOptionPanel_t();
                OptionPanel_t lTime = new TimeOptionPanel_t();
                OptionPanel_t lDevice = new DeviceOptionPanel_t();
                foreach ( OptionPanel_t lPanel in new OptionPanel_t[] { lGeneral, new DisplayOptionPanel_t(), lUnits, lTime, lDevice, new ChartOptionPanel_t() } )
                {
                    lForm.AddPanel( lPanel );
                }
                if ( aFirst.HasValue )
                {
                    lForm.SelectPanel( ( aFirst == Panel_t.eUnits ? lUnits : ( aFirst == Panel_t.eTime ? lTime : ( aFirst == Panel_t.eDevice ? lDevice : lGeneral ) ) ).Text );
                }
                if ( lForm.ShowDialog( mOwner ) == DialogResult.OK )
                {
                    mOptions.Save();
                }
            }
        }

        private readonly Form mOwner;
        private readonly ApplicationOptions_t mOptions;
        private readonly upd.SoftwareUpdateManager_t* mSoftwareUpdateManager;
    }
}
