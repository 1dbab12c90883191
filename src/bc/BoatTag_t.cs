using System.Collections.Generic;

namespace bc
{
    /// <summary>
    /// One boat of the boat database, as the route planning and the boat lists use it: its name,
    /// database id (0 until stored), cruising speed, fuel capacity and its fuel-flow table
    /// (FuelSource). A new boat starts at the default cruising speed.
    /// </summary>
    internal class BoatTag_t
    {
        /// <summary>
        /// 20 knots in metres per second, the speed a boat is planned with until the user sets
        /// its own.
        /// </summary>
        public const double DefaultCruisingSpeed = 20.0 * 1852.0 / 3600.0;

        /// <summary>
        /// No fuel use is assumed until the user enters the boat's fuel flow.
        /// </summary>
        public const double DefaultFuelFlow = 0.0;

        public BoatTag_t( string aName )
        {
            mName = aName ?? string.Empty;
            mCruisingSpeed = DefaultCruisingSpeed;
            mFuelSource = new List<FuelTag_t>();
        }

        public string Name
        {
            get { return mName; }
            set { mName = value ?? string.Empty; }
        }

        public int BoatId
        {
            get { return mBoatId; }
            set { mBoatId = value; }
        }

        public double CruisingSpeed
        {
            get { return mCruisingSpeed; }
            set { mCruisingSpeed = value; }
        }

        public double FuelCapacity
        {
            get { return mFuelCapacity; }
            set { mFuelCapacity = value; }
        }

        public List<FuelTag_t> FuelSource
        {
            get { return mFuelSource; }
        }

        public override string ToString()
        {
            return mName;
        }

        private string mName;
        private int mBoatId;
        private double mCruisingSpeed;
        private double mFuelCapacity;
        private readonly List<FuelTag_t> mFuelSource;
    }
}
