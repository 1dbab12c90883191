using System;

namespace bc
{
    /// <summary>
    /// Relays changes of the native sonar settings to managed listeners: the native settings
    /// listener calls the On… methods (Module1.RaiseColorSchemeChanged and its neighbours), and
    /// sonar views subscribe to the events. One shared instance, Instance.
    /// </summary>
    internal class SonarSettingEvents_t
    {
        private SonarSettingEvents_t()
        {
        }

        public static SonarSettingEvents_t Instance
        {
            get
            {
                lock ( mLock )
                {
                    if ( mInstance == null )
                    {
                        mInstance = new SonarSettingEvents_t();
                    }
                    return mInstance;
                }
            }
        }

        public event EventHandler ColorSchemeChanged;
        public event EventHandler ColorGainChanged;
        public event EventHandler GainModeChanged;
        public event EventHandler ManualGainChanged;

        public void OnColorSchemeChanged()
        {
            Raise( ColorSchemeChanged );
        }

        public void OnColorGainChanged()
        {
            Raise( ColorGainChanged );
        }

        public void OnGainModeChanged()
        {
            Raise( GainModeChanged );
        }

        public void OnManualGainChanged()
        {
            Raise( ManualGainChanged );
        }

        private void Raise( EventHandler aHandler )
        {
            if ( aHandler != null )
            {
                aHandler( this, EventArgs.Empty );
            }
        }

        private static SonarSettingEvents_t mInstance;
        private static readonly object mLock = new object();
    }
}
