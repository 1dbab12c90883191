/*
 * Declares a sorted order that raises SortByChanged and steps to the previous or next key from a
 * current native string key for one data type.
 */
namespace bc
{
using System;

using NativeStd;

interface SortedOrderIntf_t
{
    event EventHandler SortByChanged;
    unsafe NativeString* GetPreviousKey(NativeString *p0, NativeString *aCurrentKey, DataType_t aType);
    unsafe NativeString* GetNextKey(NativeString *p0, NativeString *aCurrentKey, DataType_t aType);

    public enum DataType_t
    {
        eWaypoint = 0,
        eGeoCache = 1,
        eGeotaggedPhoto = 2,
        eRoute = 3,
        eTrack = 4,
        eKovl = 5,
        eJovl = 6,
        /// <summary>
        /// eMax shares the value 6 with eJovl, so iterating from 0 through eMax inclusive covers
        /// all seven types.
        /// </summary>
        eMax = 6
    }
}
}
