/*
 * Five battery symbol values, rising from Empty at 0 to Full at 4.
 */
namespace bsm
{
    internal enum BatterySymbolTypes_t
    {
        Empty = 0,
        Quartery = 1,
        Half = 2,
        ThreeQuarters = 3,
        Full = 4,
    }
}
