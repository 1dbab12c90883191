/*
 * Wraps an unmanaged implementation pointer and exposes its events object through a helper call.
 */
using FindExtentsEvents_t = bc.FindExtentsEvents_t;
using FindExtentsImpl_t = bc.FindExtentsImpl_t;
using galdalia;
namespace galdalia {
    internal class FindExtents_t : clr.Singleton_t<FindExtents_t> {
        private unsafe FindExtentsImpl_t* mImpl;
        public unsafe FindExtentsEvents_t Events() {
            // Fetched anew on every call; nothing is cached.
            FindExtentsEvents_t events = Module1.GetFindExtentsEvents(mImpl);
            return events;
        }
    }
}
