// Stand-in for the native graphics library's regions and images (gdi::Region_t, the GDI+ image
// wrapper), whose code these sources don't hold. A region owns nothing the program handed it; an
// image wrapper gives back the GDI+ image it wraps.

unsafe internal partial class Module1
{
    /// <summary>
    /// The region's deleting destructor (flag bit 0: free the region too).
    /// </summary>
    internal static void* DestroyRegion(gdi.Region_t* aRegion, uint aFlags)
    {
        if ((aFlags & 1u) != 0u)
        {
            @delete(aRegion);
        }
        return aRegion;
    }

    /// <summary>
    /// The GDI+ image the wrapper holds after its table pointer.
    /// </summary>
    internal static void* GetGdiImage(gdi.GdiPlusImage_t* aImage) => aImage == null ? null : *(void**)((byte*)aImage + 4);
}
