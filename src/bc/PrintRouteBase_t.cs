/*
 * Shared base for route prints. It holds the route tag, the list of direction items and an
 * optional description, builds the page heading from them, and disposes the direction items when
 * the print is disposed. Derived printers draw the page bodies.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;

namespace bc
{
   abstract partial class PrintRouteBase_t : PrintRouteTrackBase_t
   {
      #region Overridden member functions

      protected override String GetHeading()
      {
         String resultText;
         String wpAName = null;
         String wpBName = null;
         String directionsFromAToBString;

         // A non-empty description always wins. Otherwise the heading names the waypoints of the
         // first and last direction items through the localized "Directions from A to B" format.
         // It is empty when the list is null or empty or when either end has no waypoint tag. With
         // one item, both names come from that same item.
         if ( String.IsNullOrEmpty(mRouteDescription) )
         {
            if (    ( mListOfDirections != null ) &&
                    ( mListOfDirections.Count > 0 ) &&
                    ( mListOfDirections[0].WaypointTag != null ) &&
                    ( mListOfDirections[mListOfDirections.Count-1].WaypointTag != null ) )
            {
               wpAName = mListOfDirections[0].WaypointTag.Description;
               wpBName = mListOfDirections[mListOfDirections.Count-1].WaypointTag.Description;

               directionsFromAToBString = Module1.GetResManager2().GetString("Directions from A to B");
               resultText = String.Format(directionsFromAToBString, wpAName, wpBName);
            }
            else
            {
               resultText = String.Empty;
            }
         }
         else
         {
            resultText = mRouteDescription;
         }

         return resultText;
      }

      protected override void OnRefresh()
      {}

      /// <summary>
      /// The direction items hold images: each is disposed and the list dropped.
      /// </summary>
      private void OnDispose()
      {
         // Each item is disposed before the list is dropped; nulling the list makes a second
         // dispose skip the items.
         if ( mListOfDirections != null )
         {
            foreach ( RouteLineItem_t lItem in mListOfDirections )
            {
               lItem.Dispose();
            }
            mListOfDirections = null;
         }
         mRouteTag = null;
      }

      /// <summary>
      /// The base dispose runs in a finally, so it still happens if disposing an item throws.
      /// </summary>
      protected override void Dispose(Boolean aDisposing)
      {
         if ( aDisposing )
         {
            try
            {
               OnDispose();
            }
            finally
            {
               base.Dispose(true);
            }
         }
         else
         {
            base.Dispose(false);
         }
      }

      #endregion

      #region Protected data

      protected RouteTag_t                mRouteTag;
      protected List<RouteLineItem_t>     mListOfDirections;
      protected String                    mRouteDescription;

      #endregion

   }
}
