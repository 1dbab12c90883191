using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace gcs
{
    // furthest access: +212, 20 bytes (geo.Box_t), in src/Module1.ProviderOverlays.cs:523
    [StructLayout(LayoutKind.Sequential, Size = 232)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal unsafe struct Provider_t
    {
        /// <summary>
        /// The provider's name: the wide string at the start of the provider (Module1.ToProviderBase).
        /// </summary>
        public bk.WString_t* Name()
        {
            fixed (Provider_t* lThis = &this)
            {
                return (bk.WString_t*)Module1.ToProviderBase(lThis);
            }
        }

        /// <summary>
        /// The provider's id, its 16-bit flags word (Module1.ReadProviderFlags).
        /// </summary>
        public ushort Id()
        {
            fixed (Provider_t* lThis = &this)
            {
                return Module1.ReadProviderFlags(lThis);
            }
        }
    }
}
