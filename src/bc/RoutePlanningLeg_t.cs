namespace bc
{
    /// <summary>
    /// One leg of a planned route, from one stop to the next, as the trip list shows it: the
    /// departure values come from the stop at the start, the arrival values from the stop at the
    /// end, and the warnings and highlights follow those stops.
    /// </summary>
    internal class RoutePlanningLeg_t
    {
        public RoutePlanningLeg_t( RoutePlanningWaypoint_t aFromPoint, RoutePlanningWaypoint_t aToPoint )
        {
            mFromPoint = aFromPoint;
            mToPoint = aToPoint;
        }

        public RoutePlanningWaypoint_t FromPoint
        {
            get { return mFromPoint; }
        }

        public RoutePlanningWaypoint_t ToPoint
        {
            get { return mToPoint; }
        }

        public string FuelInTankAtStartString
        {
            get { return mFromPoint.FuelInTankAtDepartureString; }
        }

        public string FuelInTankAtEndString
        {
            get { return mToPoint.FuelInTankAtArrivalString; }
        }

        public string DepartureTimeString
        {
            get { return mFromPoint.DepartureTimeString; }
        }

        public string SpeedString
        {
            get { return mFromPoint.SpeedToNextPointString; }
        }

        public bool FuelWarningAtStart
        {
            get { return mFromPoint.FuelWarning; }
        }

        public bool FuelAddedAtStart
        {
            get { return mFromPoint.FuelAdded; }
        }

        public bool FuelWarningAtEnd
        {
            get { return mToPoint.FuelWarning; }
        }

        public bool TimeWarningAtStart
        {
            get { return mFromPoint.TimeWarning; }
        }

        public bool IsLayoverAtStart
        {
            get { return mFromPoint.IsLayover; }
        }

        public bool SpeedChanged
        {
            get { return mFromPoint.SpeedChanged; }
        }

        private readonly RoutePlanningWaypoint_t mFromPoint;
        private readonly RoutePlanningWaypoint_t mToPoint;
    }
}
