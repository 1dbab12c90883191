using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace msclr
{
    // used as DisplayNameHandle (4 bytes) in src/Module1.LoginDialogs.cs:603
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct DisplayNameDialogHolder { }
}
