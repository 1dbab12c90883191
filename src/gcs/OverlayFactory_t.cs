/*
 * Declares the 296-byte native overlay factory with no managed fields, along with its two-valued
 * state.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace gcs
{
    // furthest access: +252, 44 bytes (geo.Region_t), in src/Module1.ProviderOverlays.cs:535
    [StructLayout(LayoutKind.Sequential, Size = 296)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct OverlayFactory_t
    {
        /// <summary>
        /// eNotAuthenticated holds 0, so a default or zeroed factory state reads as not
        /// authenticated.
        /// </summary>
        internal enum State_t
        {
            eNotAuthenticated = 0,
            eProvidersReady = 1,
        }
    }
}
