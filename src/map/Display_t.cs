using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace map
{
    // furthest access: +184, 1 byte (map.DisplayList_t), in src/Module1.SyncRequests.cs:923
    [StructLayout(LayoutKind.Sequential, Size = 185)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal unsafe struct Display_t
    {
        /// <summary>
        /// The display's projection between map positions and view pixels.
        /// </summary>
        public GeoProjectorIntf_t* GetAvailableProjection()
        {
            fixed (Display_t* lThis = &this)
            {
                return Module1.GetDisplayProjector(lThis);
            }
        }

        /// <summary>
        /// The display's list of layers, held at +184 (Module1.GetDisplayList).
        /// </summary>
        public DisplayList_t* DisplayList()
        {
            fixed (Display_t* lThis = &this)
            {
                return (DisplayList_t*)((byte*)lThis + 184);
            }
        }
    }
}
