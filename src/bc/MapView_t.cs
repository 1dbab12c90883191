namespace bc
{
    /// <summary>
    /// A map view the user can pick by name, such as the navigation chart or the fishing chart.
    /// The view type tells the display how to render the map; it is set on the display first
    /// thing in CreateLayers, before any layer is added. A plain 2D view is a navigation chart
    /// labelled "Map".
    /// </summary>
    internal abstract unsafe class MapView_t : MapView2dBase_t, MapViewIntf_t
    {
        /// <summary>The name the view is listed under.</summary>
        public virtual string DisplayLabel
        {
            get { return Module1.GetResManager().GetString("Map"); }
        }

        protected virtual map.MapViewType_t MapViewType
        {
            get { return map.MapViewType_t.MapViewType_NavigationChart; }
        }

        /// <summary>
        /// Adds the view's layers to a new display. Overrides call the base first.
        /// </summary>
        protected virtual void CreateLayers()
        {
            map.Display_t* display = mDisplay.Get();
            if (display != null)
                Module1.SetMapViewType(display, MapViewType);
        }
    }
}
