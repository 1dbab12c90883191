/*
 * Passes the display pointer to bc.MapEvents_t and adds nothing else.
 */
using Native;
using map;
using System.Windows;
namespace q;
internal class MapEventsImpl_t : bc.MapEvents_t
{
   public unsafe MapEventsImpl_t(DisplayIntf_t* aDisplay)
   : base(aDisplay)
   {
   }
} // q.MapEventsImpl_t
