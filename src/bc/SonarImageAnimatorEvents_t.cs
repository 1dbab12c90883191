/*
 * Relays sonar image animator notifications to .NET subscribers: reset, start, pause, stop, a new
 * time as a uint and a new speed multiplier as a double. Each public On method forwards to a
 * protected raise method that fires the matching event, so code outside the class triggers an
 * event by calling the On method.
 */
namespace bc
{
    internal class SonarImageAnimatorEvents_t
    {
        public event SonarImageHandler_t SonarImageAnimatorReset;
        protected void raise_SonarImageAnimatorReset()
        {
            // The delegate is copied to a local before the null test, so a handler removed between
            // the test and the call cannot leave a null to invoke; with no subscribers nothing
            // happens.
            SonarImageHandler_t evt = null;
            evt = SonarImageAnimatorReset;
            if ((evt != null)) {
                evt();
            }
        }
        
        public event SonarImageAnimatorTimeHandler_t SonarImageAnimatorTimeUpdated;
        protected void raise_SonarImageAnimatorTimeUpdated(uint value0)
        {
            SonarImageAnimatorTimeHandler_t evt = null;
            evt = SonarImageAnimatorTimeUpdated;
            if ((evt != null)) {
                evt(value0);
            }
        }
        
        public event SonarImageHandler_t SonarImageAnimatorPaused;
        protected void raise_SonarImageAnimatorPaused()
        {
            SonarImageHandler_t evt = null;
            evt = SonarImageAnimatorPaused;
            if ((evt != null)) {
                evt();
            }
        }
        
        public event SonarImageHandler_t SonarImageAnimatorStarted;
        protected void raise_SonarImageAnimatorStarted()
        {
            SonarImageHandler_t evt = null;
            evt = SonarImageAnimatorStarted;
            if ((evt != null)) {
                evt();
            }
        }
        
        public event SonarImageHandler_t SonarImageAnimatorStopped;
        protected void raise_SonarImageAnimatorStopped()
        {
            SonarImageHandler_t evt = null;
            evt = SonarImageAnimatorStopped;
            if ((evt != null)) {
                evt();
            }
        }
        
        /// <summary>
        /// The event's delegate type is SonarImageAnimatorSpeedMultiplierChanged while the event
        /// and its raise method say Updated; OnSonarImageAnimatorSpeedMultiplierChanged is the
        /// entry point that fires it.
        /// </summary>
        public event SonarImageAnimatorSpeedMultiplierChanged SonarImageAnimatorSpeedMultiplierUpdated;
        protected void raise_SonarImageAnimatorSpeedMultiplierUpdated(double value0)
        {
            SonarImageAnimatorSpeedMultiplierChanged evt = null;
            evt = SonarImageAnimatorSpeedMultiplierUpdated;
            if ((evt != null)) {
                evt(value0);
            }
        }
        
        /// <summary>
        /// Callers use these On methods because the raise methods are protected, reachable only
        /// from this class and subclasses.
        /// </summary>
        public void OnSonarImageAnimatorReset()
        {
            raise_SonarImageAnimatorReset();
        }
        
        public void OnSonarImageAnimatorTimeUpdated(uint aNewTime)
        {
            raise_SonarImageAnimatorTimeUpdated(aNewTime);
        }
        
        public void OnSonarImageAnimatorPaused()
        {
            raise_SonarImageAnimatorPaused();
        }
        
        public void OnSonarImageAnimatorStarted()
        {
            raise_SonarImageAnimatorStarted();
        }
        
        public void OnSonarImageAnimatorStopped()
        {
            raise_SonarImageAnimatorStopped();
        }
        
        public void OnSonarImageAnimatorSpeedMultiplierChanged(double aSpeed)
        {
            raise_SonarImageAnimatorSpeedMultiplierUpdated(aSpeed);
        }
    }
}
