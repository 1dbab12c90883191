/*
 * Relays a notice that boat profiles changed to every handler on BoatDataChanged, through the
 * single instance supplied by Singleton_t.
 */
using Native;

namespace bc
{
   //////////////////////
   // Singleton Class
   //////////////////////

   class BoatChangesBroadcaster_t : Singleton_t<BoatChangesBroadcaster_t>
   {
      // Events
      public event BoatDataChangedHandler_t BoatDataChanged;

      public void BoatProfilesChanged() {
         OnBoatDataChanged();
      }

      // Private Constructors
      private BoatChangesBroadcaster_t() {
      }

      // Event Triggers
      private void OnBoatDataChanged() {
         // The null check skips raising when no handler is attached, since invoking a null event
         // would throw.
         if( BoatDataChanged != null ) {
            BoatDataChanged();
         }
      }
   }
}
