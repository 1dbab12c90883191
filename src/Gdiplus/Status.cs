/*
 * Result codes of GDI+ calls. GraphicsPath and Matrix store one in their LastStatus field, and Ok
 * means the call succeeded.
 */
namespace Gdiplus
{
    /// <summary>GDI+ status codes, numbered as the flat API (libgdiplus) returns them.</summary>
    internal enum Status
    {
        /// <summary>
        /// Zero, so testing a status for success is a compare with zero.
        /// </summary>
        Ok = 0,
        GenericError = 1,
        InvalidParameter = 2,
        OutOfMemory = 3,
        ObjectBusy = 4,
        InsufficientBuffer = 5,
        NotImplemented = 6,
        Win32Error = 7,
        WrongState = 8,
        Aborted = 9,
        FileNotFound = 10,
        ValueOverflow = 11,
        AccessDenied = 12,
        UnknownImageFormat = 13,
        FontFamilyNotFound = 14,
        FontStyleNotFound = 15,
        NotTrueTypeFont = 16,
        UnsupportedGdiplusVersion = 17,
        GdiplusNotInitialized = 18,
        PropertyNotFound = 19,
        PropertyNotSupported = 20,
    }
}
