using System;
using System.ComponentModel;

namespace bc
{
    /// <summary>
    /// Start-up check of the boat database: it must open and give its boats, and it gets a first
    /// boat if it has none, so route planning always has a boat to plan with. A database that
    /// cannot be read is reported as a problem that restarting the check may fix.
    /// </summary>
    internal class BoatDatabaseModule_t : InitializerBase_t.Module_t
    {
        public BoatDatabaseModule_t()
        {
            string name = Module1.GetResManager2().GetString( "Boat Database" );
            SetDescriptors( name, Module1.GetResManager2().GetString( "Checking" ) + " - " + name, string.Empty );
        }

        public override void Run( BackgroundWorker aWorker )
        {
            try
            {
                using ( BoatDataManager_t lManager = new BoatDataManager_t() )
                {
                    lManager.GetBoats( true );
                }
                SetAllOk();
            }
            catch ( Exception e )
            {
                SetFixableError( e.Message );
            }
        }

        /// <summary>
        /// Nothing to restore for the boat database.
        /// </summary>
        public override void Fix( BackgroundWorker aWorker )
        {
        }
    }
}
