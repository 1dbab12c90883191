using System.Collections.Generic;

namespace Charts
{
    /// <summary>
    /// The raster chart display settings of the map engine, one for the program: the safety
    /// shading level. Its observers hear of each change.
    /// </summary>
    internal class ROAMDisplaySettings_t
    {
        private static readonly ROAMDisplaySettings_t sInstance = new ROAMDisplaySettings_t();
        private readonly List<Ui.DisplaySettingsObserver_t> mObservers = new List<Ui.DisplaySettingsObserver_t>();

        public static ROAMDisplaySettings_t get()
        {
            return sInstance;
        }

        /// <summary>
        /// The safety shading level, in metres.
        /// </summary>
        public double SafetyLevel
        {
            get { return Module1.GetRasterSafetyLevel(); }
        }

        public void SetSafetyLevel(double aMeters)
        {
            Module1.SetRasterSafetyLevel(aMeters);
            foreach (Ui.DisplaySettingsObserver_t lObserver in mObservers.ToArray())
            {
                lObserver.OnDisplaySettingsChanged();
            }
        }

        public void AddObserver(Ui.DisplaySettingsObserver_t aObserver)
        {
            mObservers.Add(aObserver);
        }

        public void RemoveObserver(Ui.DisplaySettingsObserver_t aObserver)
        {
            mObservers.Remove(aObserver);
        }
    }
}
