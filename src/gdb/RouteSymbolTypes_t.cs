/*
 * Route turn symbols from 0 to 10. These match Maneuver_t.Turn_t only up to 4: 7 here is
 * _KeepLeft, but there it is _TurnHeavyRight.
 */
namespace gdb
{
    internal enum RouteSymbolTypes_t
    {
        _Straight = 0,
        _SlightLeft = 1,
        _SlightRight = 2,
        _Left = 3,
        _Right = 4,
        _HeavyLeft = 5,
        _HeavyRight = 6,
        _KeepLeft = 7,
        _RoundaboutLeft = 8,
        _RoundaboutRight = 9,
        _RoundaboutExit = 10,
    }
}
