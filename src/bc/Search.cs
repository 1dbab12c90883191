/*
 * Declares search-related callback delegates and the SearchType_t enumeration.
 */
namespace bc
{
using System;

using Globals;

delegate void ScreenSizeHandler_t();
delegate void SearchAddedHandler_t(Search_t aSearch);
delegate void SearchRemovedHandler_t(Guid aId);

delegate void SearchTypeEventHandler_t(Object p0, SearchTypeEventArgs_t p1);
delegate void SearchTextChangedEventHandler_t(Object p0, SearchTextChangedEventArgs_t p1);
delegate void SearchFiltersChangedEventHandler_t(Object p0, SearchFiltersChangedEventArgs_t p1);

/// <summary>
/// The values are explicit and listed out of order. They differ from ResultType_t: eGeocache is 2
/// here but 5 there, so a numeric cast between the two enums pairs mismatched names.
/// </summary>
enum SearchType_t
{
    ePoint = 0,
    eAddress = 1,
    eNamedTrail = 3,
    eAdventure = 4,
    eConnectActivity = 5,
    eGeocache = 2,
    eUserData = 6,
    eYelp = 7,
    eUnknown = 8
}
}
