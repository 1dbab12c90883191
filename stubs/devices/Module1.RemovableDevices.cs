// Stands in for the native device protocols' probe of a removable drive: the engine reads the
// drive's device description file and data folders to tell a memory card or a unit in mass
// storage mode from any other drive. The device formats are the engine's and are not here, so no
// drive is recognised as a device: nothing is added and nothing went wrong.

using System.Collections.Generic;

unsafe internal partial class Module1
{
    internal static void FindRemovableDevices(char aDriveLetter, List<bc.Device_t> aDevices, List<string> aErrorMessages)
    {
    }
}
