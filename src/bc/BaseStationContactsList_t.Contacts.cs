using System;
using System.Collections.Generic;

namespace bc
{
	internal partial class BaseStationContactsList_t
	{
		/// <summary>
		/// The snapshots of the selected contacts, in list order.
		/// </summary>
		private unsafe List<IntPtr> SelectedContacts()
		{
			List<IntPtr> lContacts = new List<IntPtr>();
			foreach (int lIndex in SelectedIndices)
			{
				if (lIndex >= 0 && lIndex < mCache.Count)
				{
					lContacts.Add((IntPtr)mCache.GetItem(lIndex).ContactSnapShot);
				}
			}
			return lContacts;
		}

		/// <summary>
		/// Tells the map what to follow under the current follow mode: the selected contact (the
		/// first, when several are selected), the base station, both, or nothing.
		/// </summary>
		private unsafe void CheckForFollowChanges()
		{
			List<IntPtr> lContacts = SelectedContacts();
			bsm.ContactSnapshot_t* lContact = lContacts.Count > 0 ? (bsm.ContactSnapshot_t*)lContacts[0] : null;
			Module1.FollowBaseStationContact(lContact, mCurrentFollowMode);
		}

		/// <summary>
		/// Centres the map on the selected contacts.
		/// </summary>
		public void CenterOnSelection()
		{
			List<IntPtr> lContacts = SelectedContacts();
			if (lContacts.Count > 0)
			{
				Module1.CenterMapOnContacts(lContacts);
			}
		}

		/// <summary>
		/// Makes the selected contacts the program's selection, unless the list is read-only.
		/// </summary>
		private void AddContactsToSelection()
		{
			if (!ReadOnly)
			{
				Module1.SelectBaseStationContacts(SelectedContacts());
			}
		}
	}
}
