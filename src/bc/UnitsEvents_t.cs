using Native;

namespace bc
{
    /// <summary>
    /// Relays the native "units changed" notice to managed listeners: the native observer calls
    /// OnUnitsUpdated through Module1.NotifyUnitsUpdated, and every screen that shows distances,
    /// speeds or depths subscribes to UnitsUpdated. One instance, through Singleton_t.
    /// </summary>
    internal class UnitsEvents_t : Singleton_t<UnitsEvents_t>
    {
        private UnitsEvents_t()
        {
        }

        public void OnUnitsUpdated()
        {
            this.raise_UnitsUpdated();
        }

        public event UnitsUpdatedHandler_t UnitsUpdated;

        protected void raise_UnitsUpdated()
        {
            UnitsUpdatedHandler_t eventDelegate = null;
            eventDelegate = this.UnitsUpdated;
            if (null != eventDelegate)
            {
                eventDelegate();
            }
        }

        private unsafe UnitsEventsObserver_t* mObserver;
    }
}
