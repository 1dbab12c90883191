namespace bc
{
    /// <summary>
    /// The plan of the active route, which the active data keeps (Module1.GetActiveRoutePlan);
    /// it is planned and edited like any route plan.
    /// </summary>
    internal class ActiveRoutePlan_t : RoutePlan_t
    {
        public ActiveRoutePlan_t( RouteTag_t aRouteTag )
            : base( aRouteTag )
        {
        }
    }
}
