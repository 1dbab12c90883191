using System.Runtime.InteropServices;

namespace bc
{
    /// <summary>
    /// Native NameFilterPair_t: a point type filter of the find menus and its display name. The
    /// name is the native wide string at +0 (28 bytes), the filter the point post filter after
    /// it at +28, whose address a FindTypeTag_t keeps (bc/POITypeDropDown_t).
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 32)]
    internal unsafe struct NameFilterPair_t
    {
        [FieldOffset(0)]
        public NativeStd.NativeString name;

        [FieldOffset(28)]
        public fnd.PointPostFilter_t filter;
    }
}
