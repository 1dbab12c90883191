namespace bc
{
    /// <summary>
    /// One row of a boat's fuel-flow table: the fuel flow at an engine setting. BoatId ties the
    /// row to its boat when stored; it is set once the boat has its database id.
    /// </summary>
    internal class FuelTag_t
    {
        public FuelTag_t( int aSetting, double aFuelFlow )
        {
            mSetting = aSetting;
            mFuelFlow = aFuelFlow;
        }

        public int Setting
        {
            get { return mSetting; }
        }

        public double FuelFlow
        {
            get { return mFuelFlow; }
        }

        public int BoatId
        {
            get { return mBoatId; }
            set { mBoatId = value; }
        }

        private readonly int mSetting;
        private readonly double mFuelFlow;
        private int mBoatId;
    }
}
