using System.Collections.Generic;

namespace bc
{
   partial class DrivingRoutePrinter
   {
      /// <summary>
      /// The printed section of a route's driving directions: one line per direction that the
      /// route calculation gives for the route, laid out by the driving directions formatter.
      /// </summary>
      public DrivingRoutePrinter(PrintController_t aController, RouteTag_t aRouteTag)
      {
         mRouteTag = aRouteTag;
         mLineFormatter = new Native.DrivingDirectionsLineFormatterHandle();
         mLineFormatter.Reset(new DrivingDirectionsLineFormatter_t());
         mListOfDirections = Module1.GetDrivingDirections(aRouteTag);
      }
   }
}
