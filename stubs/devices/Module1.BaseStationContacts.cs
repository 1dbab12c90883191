// Stands in for the native base station engine (bsm: the tracking of dogs and other GPS
// contacts over the radio link, device protocols): the contact snapshots a base station GPS keeps
// in its list, their columns (status, distance, travelled, speed, battery, signals), and following
// or centring the map on them or selecting them. The engine is not in these sources: no list holds
// a snapshot, no column has a value, and the map and the selection do not change.

using System;
using System.Collections.Generic;

unsafe internal partial class Module1
{
    /// <summary>
    /// The snapshots (bsm.ContactSnapshot_t*) of a contact list; none.
    /// </summary>
    internal static List<IntPtr> GetContactSnapshots(NativeStd.ContactSnapshotList* aContacts)
    {
        return new List<IntPtr>();
    }

    /// <summary>
    /// The text of a contact's column (BaseStationContactsHeader_t's indices) in the user's units;
    /// the snapshot's fields past its name are the engine's, so none is known.
    /// </summary>
    internal static string GetContactColumnText(bsm.ContactSnapshot_t* aContact, int aColumn)
    {
        return string.Empty;
    }

    /// <summary>
    /// The map follows the contact, the base station or both under the follow mode; the map
    /// display keeps no centre to move (see CenterMapAt), so nothing changes.
    /// </summary>
    internal static void FollowBaseStationContact(bsm.ContactSnapshot_t* aContact, bc.FollowMode_t aMode)
    {
    }

    internal static void CenterMapOnContacts(List<IntPtr> aContacts)
    {
    }

    /// <summary>
    /// The selection stand-in keeps no items (Module1.SelectionIndexes.cs): nothing is selected.
    /// </summary>
    internal static void SelectBaseStationContacts(List<IntPtr> aContacts)
    {
    }
}
