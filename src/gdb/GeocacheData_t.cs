/*
 * Declares the 441-byte native geocache record with no managed fields, and nests four native
 * types. Of these, only Description_t, at 32 bytes, and Log_t, at 156 bytes, are larger than one
 * byte.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace gdb
{
    // furthest access: +440, 1 byte (bool), in src/Module1.ProviderMetadata.cs:1045
    [StructLayout(LayoutKind.Sequential, Size = 441)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct GeocacheData_t
    {
        // element stride 32 in src/Module1.GeocacheDescriptions.cs:129
        [StructLayout(LayoutKind.Sequential, Size = 32)]
        [NativeCppClass]
        [DebugInfoInPDB]
        [MiscellaneousBits(64)]
        internal struct Description_t { }

        // furthest access: +128, 28 bytes (NativeStd.NativeString), in src/Module1.LoginDialogs.cs:893
        [StructLayout(LayoutKind.Sequential, Size = 156)]
        [NativeCppClass]
        [DebugInfoInPDB]
        [MiscellaneousBits(64)]
        internal struct Log_t { }

        /// <summary>
        /// Person_t is one byte with no fields, unlike the sized Description_t and Log_t above.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 1)]
        [NativeCppClass]
        [DebugInfoInPDB]
        [MiscellaneousBits(64)]
        internal struct Person_t { }

        /// <summary>
        /// Text_t is also one byte with no fields; outside code names it GeocacheData_t.Text_t.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 1)]
        [NativeCppClass]
        [DebugInfoInPDB]
        [MiscellaneousBits(64)]
        internal struct Text_t { }
    }
}
