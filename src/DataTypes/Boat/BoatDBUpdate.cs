/*
 * Enums naming a database action and the boat or fuel-tag column that an update touches.
 */
namespace DataTypes.Boat
{
    internal enum DBAction_t
    {
        Delete = 1,
        /// <summary>
        /// Insert is zero, so a default DBAction_t is Insert, not None.
        /// </summary>
        Insert = 0,
        None = 3,
        Update = 2
    }

    internal enum BoatUpdateColumn_t
    {
        eCruisingSpeed = 2,
        eFuelCapacity = 3,
        eInvalid = 0,
        eIsDefault = 4,
        eName = 1
    }

    internal enum FuelTagUpdateColumn_t
    {
        eFuelFlow = 1,
        eInvalid = 0,
        eSpeed = 2
    }
}
