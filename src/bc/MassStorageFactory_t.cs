/*
 * Holds a device list, and Devices() returns the live list itself rather than a copy.
 */
namespace bc {
	using System.Collections.Generic;

	class MassStorageFactory_t {
		private List<Device_t> mDevices = new List<Device_t>();

		public MassStorageFactory_t() {
		}
		public List<Device_t> Devices() {
			List<Device_t> result = mDevices;
			return result;
		}
	}
}
