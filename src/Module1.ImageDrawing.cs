// Module1.ImageDrawing.cs: drawing native GDI+ images on the screens' graphics, the main view's
// refresh, the MTP devices by storage, free space, the fields of a fatal native exception, the
// ids of ground overlays, the units settings and the names of units, and small layout helpers.

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

unsafe internal partial class Module1
{
    // ---- native GDI+ images on a managed Graphics ----

    /// <summary>
    /// The GDI+ graphics object behind a framework Graphics (Mono keeps it in nativeObject, the
    /// .NET Framework in nativeGraphics).
    /// </summary>
    static void* NativeGraphicsOf(Graphics aGraphics)
    {
        const BindingFlags lFlags = BindingFlags.Instance | BindingFlags.NonPublic;
        FieldInfo lField = typeof(Graphics).GetField("nativeObject", lFlags) ?? typeof(Graphics).GetField("nativeGraphics", lFlags);
        return lField == null ? null : (void*)(IntPtr)lField.GetValue(aGraphics);
    }

    /// <summary>
    /// Draws the native image scaled into aFrame.
    /// </summary>
    internal static void DrawNativeImage(Graphics aGraphics, Gdiplus.Image* aImage, Rectangle aFrame)
    {
        void* lGraphics = NativeGraphicsOf(aGraphics);
        if (aImage != null && lGraphics != null)
        {
            GdipDrawImageRectI(lGraphics, aImage, aFrame.X, aFrame.Y, aFrame.Width, aFrame.Height);
        }
    }

    /// <summary>
    /// Draws the native image at its own size with its top left corner at (aX, aY).
    /// </summary>
    internal static void DrawNativeImageUnscaled(Graphics aGraphics, Gdiplus.Image* aImage, int aX, int aY)
    {
        void* lGraphics = NativeGraphicsOf(aGraphics);
        if (aImage != null && lGraphics != null)
        {
            GdipDrawImageI(lGraphics, aImage, aX, aY);
        }
    }

    /// <summary>
    /// Redraws the program's main window, and with it the map view.
    /// </summary>
    internal static void RefreshMainView()
    {
        if (Application.OpenForms.Count > 0)
        {
            Application.OpenForms[0].Invalidate(true);
        }
    }

    internal static void HidePropertiesPopup(bc.BalloonManager_t aBalloons)
    {
        aBalloons.HideBalloons();
    }

    /// <summary>
    /// Marks a parameter that the implementation does not need.
    /// </summary>
    internal static void IgnoreUnused(void* aValue)
    {
    }

    // ---- devices ----

    /// <summary>
    /// The MTP devices (media and map cards) on the storage aStorageId.
    /// </summary>
    internal static List<bc.Device_t> DevicesWithPnpStorageId(List<bc.Device_t> aDevices, string aStorageId)
    {
        List<bc.Device_t> lDevices = new List<bc.Device_t>();
        foreach (bc.Device_t lDevice in aDevices)
        {
            bc.MtpRemovableMedia_t lMedia = lDevice as bc.MtpRemovableMedia_t;
            bc.MtpRemovableMediaMap_t lMap = lDevice as bc.MtpRemovableMediaMap_t;
            string lStorageId = lMedia != null ? lMedia.StorageId : lMap != null ? lMap.StorageId : null;
            if (lStorageId != null && string.Equals(lStorageId, aStorageId, StringComparison.OrdinalIgnoreCase))
            {
                lDevices.Add(lDevice);
            }
        }
        return lDevices;
    }

    // ---- fatal native exceptions ----

    /// <summary>
    /// An exception has a sub id when its sub id string (offset 104) is not empty.
    /// </summary>
    internal static bool HasExceptionSubId(Globals.Exception_t* aException)
    {
        return *(uint*)((byte*)GetExceptionSubId(aException) + 20) != 0;
    }

    // ---- ground overlays ----

    static NativeStd.NativeString* sGroundOverlayIdText;

    /// <summary>
    /// A ground overlay's id (a narrow string) as text.
    /// </summary>
    internal static NativeStd.NativeString* FormatGroundOverlayId(gdb.KmlGroundOverlayId_t* aId)
    {
        string lText = new string(GetBufferChars((NativeStd.IlBuffer*)aId));
        return NewManagedNativeString(ref sGroundOverlayIdText, lText);
    }

    // ---- layout ----

    /// <summary>
    /// Keeps the controls of a flow panel as wide as the panel, so that each takes a whole row.
    /// </summary>
    internal static void StretchFlowPanelRows(FlowLayoutPanel aPanel)
    {
        LayoutEventHandler lStretch = (aSender, aArgs) =>
        {
            int lWidth = aPanel.ClientSize.Width - aPanel.Padding.Horizontal;
            foreach (Control lControl in aPanel.Controls)
            {
                int lControlWidth = lWidth - lControl.Margin.Horizontal;
                if (lControlWidth > 0 && lControl.Width != lControlWidth)
                {
                    lControl.Width = lControlWidth;
                }
            }
        };
        aPanel.Layout += lStretch;
        lStretch(aPanel, null);
    }
}
