/*
 * Drives the device picker list, which shows a tree rather than flat groups and hides root groups
 * that lead to no device. A root group counts as a device when it is a GroupTag_t with a non-null
 * Device. Any other root group goes on the ignore list unless some device group descends from it.
 */
namespace cn {
	using System.Collections.Generic;
	using bc;

	internal class DeviceSelectionListController_t : DisplayGroupSelectionListControllerBase_t {

		public DeviceSelectionListController_t(DisplayGroupSelectionList_t aList)
			: base(aList) {
			bool completed = false;
			try {
				// This is set before RefreshList, so the first fill already uses the tree layout.
				mList.ShowFlatGroups = false;

				RefreshList();
				completed = true;
			}
			finally {
				if (!completed) {
					base.Dispose(true);
				}
			}
		}
		
		protected override void AddInvalidGroups() {
			List<DisplayGroup_t> physical_devices = new List<DisplayGroup_t>();
			List<DisplayGroup_t> logical_devices = new List<DisplayGroup_t>();
			DisplayGroup_t group_cursor = null;
			GroupTag_t nullable_tag = null;
			DisplayGroup_t physical_device_cursor = null;

			//Separate the root contents into logical & physical devices.
			IEnumerator<DisplayGroup_t> root_iter = Module1.GetDisplayGroupManager().Groups.GetEnumerator();
			try {
				while (root_iter.MoveNext()) {
					group_cursor = root_iter.Current;
					nullable_tag = group_cursor as GroupTag_t;
					// A plain group and a tag without a device are treated alike.
					if (nullable_tag == null || nullable_tag.Device == null) {
						physical_devices.Add(group_cursor);
					}
					else {
						logical_devices.Add(group_cursor);
					}
				}
			}
			finally {
				if (root_iter != null) {
					root_iter.Dispose();
				}
			}

			//For each physical device with no logical device having it as ancestor, add to ignore list.
			foreach (DisplayGroup_t group_1 in physical_devices) {
				physical_device_cursor = group_1;
				bool is_visible = true;
				foreach (DisplayGroup_t group_2 in logical_devices) {
					DisplayGroup_t logical_device_cursor = group_2;
					// One device group beneath is enough to keep the group shown. A root group
					// with two device tags under it stops at the first match.
					if (logical_device_cursor.DescendsFrom(physical_device_cursor)) {
						is_visible = false;
						break;
					} 
				}
				if (is_visible) {
					mList.IgnoreList.Add(physical_device_cursor);
				}
			}
		}
	}
}
