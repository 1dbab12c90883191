/*
 * Subclasses MapEvents_t and passes the display pointer to the base constructor.
 */
namespace i
{
    using bc;
    using map;
    using System.Windows.Forms;

    internal class MapEventsImpl_t : MapEvents_t
    {
        public unsafe MapEventsImpl_t(DisplayIntf_t* aDisplay) : base(aDisplay)
        {
        }
    }
}
