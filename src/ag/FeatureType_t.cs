/*
 * Feature kinds numbered from eWaypoint at 0 through eMapArea at 7.
 */
namespace ag {
using System.Windows.Forms;

internal enum FeatureType_t {
    eMapArea=7,
    eMapLine=6,
    eMapPoint=5,
    eWaypoint=0,
    eTrack=4,
    eMarineRoute=3,
    eFilteredRoute=2,
    eRoute=1
}
}
