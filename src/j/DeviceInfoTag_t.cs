/*
 * Holds a device name and a display id, both fixed at construction; ToString returns the name, so
 * converting the object to text shows the device name.
 */
namespace j {
	internal class DeviceInfoTag_t {
		private string mDeviceName;
		private string mDisplayId;
		public DeviceInfoTag_t(string aDeviceName, string aDisplayId) {
			mDeviceName = aDeviceName;
			mDisplayId = aDisplayId;
		}
		public string DeviceName {
			get {
				string result = mDeviceName;
				return result;
			}
		}
		public string DisplayId {
			get {
				string result = mDisplayId;
				return result;
			}
		}
		public override System.String ToString() {
			string result = mDeviceName;
			return result;
		}
	}
}
