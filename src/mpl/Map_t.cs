using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace mpl
{
    // furthest access: +20, 1 byte (byte), in src/Module1.ChartViewports.cs:848
    [StructLayout(LayoutKind.Sequential, Size = 21)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal unsafe struct Map_t
    {
        /// <summary>The item kind of a label: its first 32-bit slot.</summary>
        public static unsafe Items_t ItemLabelItem(ItemLabel_t* aItemLabel)
        {
            return *(Items_t*)aItemLabel;
        }

        /// <summary>The text of a label: the native string that follows its item kind.</summary>
        public static unsafe string ItemLabelLabel(ItemLabel_t* aItemLabel)
        {
            return Module1.ToManagedString((NativeStd.NativeString*)((byte*)aItemLabel + 4));
        }
    }
}
