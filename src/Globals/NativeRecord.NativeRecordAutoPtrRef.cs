using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace Globals
{
    internal partial struct NativeRecord
    {
        /// <summary>
        /// The owning pointer's reference form (auto_ptr_ref): one pointer slot holding the
        /// owner it was made from; Module1.SetAutoPtrOwner writes it through a pointer.
        /// </summary>
        [DebugInfoInPDB]
        [MiscellaneousBits(64)]
        [NativeCppClass]
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        internal struct NativeRecordAutoPtrRef
        {
        }
    }
}
