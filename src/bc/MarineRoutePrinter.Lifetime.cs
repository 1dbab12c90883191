namespace bc
{
   partial class MarineRoutePrinter
   {
      /// <summary>
      /// The printed section of a marine route: one line per via point of the route, laid out by
      /// the marine line formatter.
      /// </summary>
      public MarineRoutePrinter(PrintController_t aController, RouteTag_t aRouteTag)
         : base(aController)
      {
         mRouteTag = aRouteTag;
         mRouteDescription = aRouteTag.Name;
         Notes = aRouteTag.Notes;
         // the route's length and via points, as the data list's columns show them
         string lLength, lViaPoints;
         FolderDataListCache_t.GetColumnValue(aRouteTag, FolderDataListHeader_t.ColumnType_t.eLength, out lLength);
         FolderDataListCache_t.GetColumnValue(aRouteTag, FolderDataListHeader_t.ColumnType_t.eViaPoints, out lViaPoints);
         Statistics = Module1.GetResManager2().GetString("Length") + ": " + lLength + "\n"
            + Module1.GetResManager2().GetString("Via points") + ": " + lViaPoints;
         mLineFormatter = new Native.MarineLineFormatterHandle();
         mLineFormatter.Reset(new MarineLineFormatter_t());
      }

      /// <summary>
      /// A marine route print, like the driving directions, shows no elevation profile.
      /// </summary>
      protected override void GetProfilePlotter(ref Native.ProfilePlotHandle aProfilePlotter, gdi.Rect_t aProfileRect)
      {
      }

      /// <summary>
      /// This printer owns nothing more than its line formatter, which Dispose releases last; the
      /// route tag is the base class's.
      /// </summary>
      private void OnDispose()
      {
      }
   }
}
