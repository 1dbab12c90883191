/*
 * Declares the one-byte native class Maneuver_t with no fields, along with its turn kinds numbered
 * 0 to 17.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace gdb
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct Maneuver_t
    {
        /// <summary>
        /// Parity does not give the side. From 1 to 6 the left kinds are odd and the right kinds
        /// even, but from 8 to 15 left is even and right is odd, and 7, 16 and 17 have no partner.
        /// </summary>
        internal enum Turn_t
        {
            _TurnStraightAhead = 0,
            _TurnSlightLeft = 1,
            _TurnSlightRight = 2,
            _TurnLeft = 3,
            _TurnRight = 4,
            _TurnSharpLeft = 5,
            _TurnSharpRight = 6,
            _TurnHeavyRight = 7,
            _TurnStayLeftLane = 8,
            _TurnStayRightLane = 9,
            _TurnLeftUTurn = 10,
            _TurnRightUTurn = 11,
            _TurnLeftEnterRoundabout = 12,
            _TurnRightEnterRoundabout = 13,
            _TurnLeftEnterRoundaboutExit2 = 14,
            _TurnRightEnterRoundaboutExit2 = 15,
            _TurnExitRoundabout = 16,
            _TurnLeftEnterOffRampHeavy = 17,
        }
    }
}
