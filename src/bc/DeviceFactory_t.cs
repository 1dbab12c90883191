/*
 * Holds a device list and an invalid-XML flag. Devices returns the stored list itself, not a copy.
 */
using System.Collections.Generic;
using System.Xml.XPath;

namespace bc
{
	class DeviceFactory_t
	{
		private List<Device_t> mDevices;
		private bool mHasInvalidXML;

		public List<Device_t> Devices()
		{
			List<Device_t> lAnonymous = this.mDevices;
			return lAnonymous;
		}

		public bool HasInvalidXML()
		{
			bool lAnonymous = this.mHasInvalidXML;
			return lAnonymous;
		}
	}
}
