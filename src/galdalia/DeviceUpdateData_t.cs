/*
 * Holds one device's update record (device id, version and status) as bindable properties that
 * notify listeners on every assignment. Disposal releases a held date-time object after the
 * managed cleanup step runs.
 */
using System.ComponentModel;
using System;
using System.Data.SqlClient;
using System.Data;

namespace galdalia
{
    class DeviceUpdateData_t : INotifyPropertyChanged, IDisposable
    {
        public string DeviceId
        {
            get
            {
                return mDeviceId;
            }

            set
            {
                mDeviceId = value;
                // Raised on every set, even when the new value equals the old one, so bound
                // listeners get one notification per assignment.
                OnPropertyChanged( new PropertyChangedEventArgs( "DeviceId" ) );
            }
        }
 
        public string UpdateVersion
        {
            get
            {
                return mUpdateVersion;
            }

            set
            {
                mUpdateVersion = value;
                OnPropertyChanged( new PropertyChangedEventArgs( "UpdateVersion" ) );
            }
        }

        public string UpdateStatus
        {
            get
            {
                return mUpdateStatus;
            }

            set
            {
                mUpdateStatus = value;
                OnPropertyChanged( new PropertyChangedEventArgs( "UpdateStatus" ) );
            }
        }

        public virtual event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged( PropertyChangedEventArgs e )
        {
            // Copying the event to a local means a handler removed between the null check and the
            // call cannot leave a null delegate to invoke.
            PropertyChangedEventHandler lEventHandler = PropertyChanged;

            lEventHandler?.Invoke( this, e );
        }

        public void Dispose()
        {
            Dispose( true );
            // Cleanup has already run, so the garbage collector does not need to finalize this
            // object.
            GC.SuppressFinalize( this );
        }

        protected virtual void Dispose( bool aDisposing )
        {
            // Only an explicit Dispose does any work; a call with aDisposing false does nothing.
            if( aDisposing )
            {
                try
                {
                    // The finally block disposes mUpdateDateTime even if this throws; the cast
                    // with ?. skips the call when the field is null.
                    DisposeManaged();
                }
                finally
                {
                    ( (IDisposable)mUpdateDateTime )?.Dispose();
                }
            }
        }

        public void DisposeManaged()
        {
        }

        private string mDeviceId;

        private readonly clr.DateTime_t mUpdateDateTime;

        private string mUpdateVersion;

        private string mUpdateStatus;
    }
}
