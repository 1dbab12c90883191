namespace bc
{
    /// <summary>
    /// What the marine route screens and printout ask of a route: the boat it is planned with
    /// and the printed lines of its via points.
    /// </summary>
    internal partial class RouteTag_t
    {
        /// <summary>
        /// The boat a marine route is planned with: the BoatTag_t.BoatId of the boat store, -1
        /// while the route has none. The stored route record holds no boat, so the choice stays
        /// with the route's tag (one tag a route id, kept for the session).
        /// </summary>
        public int BoatId
        {
            get { return mBoatId; }
            set { mBoatId = value; }
        }

        public const int mcNoBoat = -1;

        private int mBoatId = mcNoBoat;

        /// <summary>
        /// The number of via points (the printed lines of a marine route).
        /// </summary>
        public int GetViaPointCount()
        {
            return mViaPoints.Count;
        }

        /// <summary>
        /// The printed line of the via point at aIndex, with the distance run from the start to
        /// it (the legs of the points before it).
        /// </summary>
        public RouteViaPointItem_t GetViaPointItem(int aIndex)
        {
            double lTotalDistance = 0.0;
            for (int i = 0; i < aIndex; i++)
            {
                lTotalDistance += mViaPoints[i].DistanceToNextWaypoint;
            }
            return new RouteViaPointItem_t(mViaPoints[aIndex], aIndex, lTotalDistance);
        }
    }
}
