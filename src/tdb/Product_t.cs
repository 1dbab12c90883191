using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace tdb
{
    // furthest access: +492, 1 byte (byte), in src/Module1.GraphicsPaths.cs:994
    [StructLayout(LayoutKind.Sequential, Size = 493)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal unsafe struct Product_t
    {
        /// <summary>The product id: the 32-bit slot at byte 156 of the product record.</summary>
        public static unsafe uint get_Id(Product_t* aProduct)
        {
            return *(uint*)((byte*)aProduct + 156);
        }
    }
}
