/*
 * Lists search result kinds, numbered 0 to 10 by position, so inserting a member shifts every
 * later value.
 */
namespace bc
{
enum ResultType_t
{
    ePoint,
    eArea,
    eAddress,
    eGpiWpt,
    eGpiTrk,
    eGeocache,
    eNamedTrail,
    eAdventure,
    eConnectActivity,
    eUserData,
    eYelp
}
}
