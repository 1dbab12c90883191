// Module1.WindowStyles.cs: the window-style, layered-window and font calls of the screens, on the
// framework's own classes (Mono has no user32 or gdi32).

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

unsafe internal partial class Module1
{
    const int GwlExStyle = -20;
    const int WsExLayered = 0x80000;
    const uint LwaAlpha = 2;

    // The window longs set through SetWindowLongW, per window and index.
    static readonly Dictionary<KeyValuePair<IntPtr, int>, int> sWindowLongs = new Dictionary<KeyValuePair<IntPtr, int>, int>();

    internal static int GetWindowLongW(NativeWindowHandle* aWindow, int aIndex)
    {
        lock (sWindowLongs)
        {
            int lValue;
            sWindowLongs.TryGetValue(new KeyValuePair<IntPtr, int>((IntPtr)aWindow, aIndex), out lValue);
            return lValue;
        }
    }

    /// <summary>
    /// Stores the value and returns the previous one. Clearing the layered extended style makes
    /// the window fully opaque again, as Windows does.
    /// </summary>
    internal static int SetWindowLongW(NativeWindowHandle* aWindow, int aIndex, int aValue)
    {
        int lPrevious;
        lock (sWindowLongs)
        {
            KeyValuePair<IntPtr, int> lKey = new KeyValuePair<IntPtr, int>((IntPtr)aWindow, aIndex);
            sWindowLongs.TryGetValue(lKey, out lPrevious);
            sWindowLongs[lKey] = aValue;
        }
        if (aIndex == GwlExStyle && (lPrevious & WsExLayered) != 0 && (aValue & WsExLayered) == 0)
        {
            Form lForm = Control.FromHandle((IntPtr)aWindow) as Form;
            if (lForm != null)
            {
                lForm.Opacity = 1.0;
            }
        }
        return lPrevious;
    }

    /// <summary>
    /// With LWA_ALPHA the window takes the opacity aAlpha / 255; a color key is not supported.
    /// </summary>
    internal static bool SetLayeredWindowAttributes(NativeWindowHandle* aWindow, uint aColorKey, byte aAlpha, uint aFlags)
    {
        Form lForm = Control.FromHandle((IntPtr)aWindow) as Form;
        if (lForm == null || (aFlags & LwaAlpha) == 0)
        {
            return false;
        }
        lForm.Opacity = aAlpha / 255.0;
        return true;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    sealed class LogFontW
    {
        public int lfHeight;
        public int lfWidth;
        public int lfEscapement;
        public int lfOrientation;
        public int lfWeight;
        public byte lfItalic;
        public byte lfUnderline;
        public byte lfStrikeOut;
        public byte lfCharSet;
        public byte lfOutPrecision;
        public byte lfClipPrecision;
        public byte lfQuality;
        public byte lfPitchAndFamily;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string lfFaceName;
    }

    /// <summary>
    /// A font handle for the LOGFONTW at aLogFont, or null when it names no font.
    /// </summary>
    internal static HFONT__* CreateFontIndirectW(void* aLogFont)
    {
        LogFontW lLogFont = (LogFontW)Marshal.PtrToStructure((IntPtr)aLogFont, typeof(LogFontW));
        if (string.IsNullOrEmpty(lLogFont.lfFaceName))
        {
            return null;
        }
        try
        {
            Font lFont = Font.FromLogFont(lLogFont);
            IntPtr lHandle = lFont.ToHfont();
            lock (sFontHandles)
            {
                sFontHandles[lHandle] = lFont;
            }
            return (HFONT__*)lHandle;
        }
        catch (ArgumentException)
        {
            return null;
        }
    }

    // The fonts behind the handles that CreateFontIndirectW handed out; the handle lives as long
    // as its font.
    static readonly Dictionary<IntPtr, Font> sFontHandles = new Dictionary<IntPtr, Font>();

    /// <summary>
    /// Frees a font handle that CreateFontIndirectW made. A handle from elsewhere (Font.ToHfont
    /// of a font the caller owns) stays with its font, and false is returned.
    /// </summary>
    internal static bool DeleteObject(HFONT__* aObject)
    {
        Font lFont;
        lock (sFontHandles)
        {
            if (!sFontHandles.TryGetValue((IntPtr)aObject, out lFont))
            {
                return false;
            }
            sFontHandles.Remove((IntPtr)aObject);
        }
        lFont.Dispose();
        return true;
    }
}
