/*
 * Lists seven device kinds, numbered 0 through 6 with no gaps or shared values.
 */
namespace gdx
{
    internal enum DeviceType_t
    {
        eUsbGpsDataDevice = 0,
        eDorlerenCardDataDevice = 1,
        RemoveableStorage = 2,
        MassStorageAdventure = 3,
        MTP_DATA = 4,
        dtMarineDrive = 5,
        MassStorage = 6,
    }
}
