/*
 * Six symbol values, 0 to 5; only value 1 is named by quality rather than by number.
 */
namespace bsm
{
    internal enum BarSymbolTypes_t
    {
        BarSignal0 = 0,
        BarSignalPoor = 1,
        BarSignal2 = 2,
        BarSignal3 = 3,
        BarSignal4 = 4,
        BarSignal5 = 5,
    }
}
