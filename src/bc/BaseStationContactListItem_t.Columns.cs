namespace bc
{
    using Native;

    internal partial class BaseStationContactListItem_t
    {
        /// <summary>
        /// The row of a contact of the base station: its name, then its status, distance,
        /// distance travelled, speed, battery and signal columns (BaseStationContactsHeader_t's
        /// order). The item shows the base station's own snapshot and does not own it.
        /// </summary>
        public unsafe BaseStationContactListItem_t(bsm.ContactSnapshot_t* aContact)
        {
            mContactSnap = new SafeContactSnapshotHandle();
            mContactSnap.Reset(aContact);
            mName = Module1.ToManagedString(&aContact->mWptIdent);
            Text = mName;
            for (int lColumn = BaseStationContactsHeader_t.scStatusIndex; lColumn <= BaseStationContactsHeader_t.scCommSignalIndex; lColumn++)
            {
                SubItems.Add(string.Empty);
            }
            Update();
        }

        /// <summary>
        /// Refreshes the columns after the name from the contact, in the current units.
        /// </summary>
        public unsafe void Update()
        {
            bsm.ContactSnapshot_t* lContact = ContactSnapShot;
            if (lContact == null)
            {
                return;
            }
            for (int lColumn = BaseStationContactsHeader_t.scStatusIndex; lColumn <= BaseStationContactsHeader_t.scCommSignalIndex && lColumn < SubItems.Count; lColumn++)
            {
                SubItems[lColumn].Text = Module1.GetContactColumnText(lContact, lColumn);
            }
        }
    }
}
