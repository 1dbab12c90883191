using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace pro
{
    // used as win.ProfileManagerBase (4 bytes) in src/Module1.ActivityProfiles.cs:675
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct ProfileManager_t { }
}
