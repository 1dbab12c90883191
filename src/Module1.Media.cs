// Module1.Media.cs: position holders, stylesheet and plug-in records, owned pointers, GDI+
// image statuses, thumbnails, links and the log of Module1.Stylesheets.cs.

using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Runtime.InteropServices;

unsafe internal partial class Module1
{
    // An optional position held behind a pointer: the first word points at an 8-byte position
    // (latitude and longitude semicircles) or is 0.

    internal static bool HasPositionValue(Globals.GlobalStateUnit* aHolder)
    {
        return *(uint*)aHolder != 0;
    }

    /// <summary>
    /// Stores a copy of the position: into the one held, or into a new one.
    /// </summary>
    internal static void SetPositionValue(Globals.GlobalStateUnit* aHolder, geo.Position_t* aPosition)
    {
        if (!HasPositionValue(aHolder))
        {
            *(uint*)aHolder = (uint)@new(8u);
        }
        *(ulong*)*(uint*)aHolder = *(ulong*)aPosition;
    }

    /// <summary>
    /// Frees the position held, if any; the holder is left empty.
    /// </summary>
    internal static void ClearPositionValue(Globals.GlobalStateUnit* aHolder)
    {
        if (HasPositionValue(aHolder))
        {
            @delete((void*)*(uint*)aHolder);
        }
        *(uint*)aHolder = 0;
    }

    /// <summary>
    /// Copy-constructs a position vector in raw storage at aTarget from aSource.
    /// </summary>
    internal static void CopyPositionVector(NativeStd.PositionVector* aSource, NativeStd.PolylineNodeList* aTarget)
    {
        for (int i = 0; i < 24; i += 4)
        {
            *(int*)((byte*)aTarget + i) = 0;
        }
        AssignVector((NativeStd.PositionVector*)aTarget, aSource);
    }

    // Vectors whose elements own nothing: first at +12, last at +16, end of storage at +20.
    static void FreePlainVectorStorage(void* aVector)
    {
        byte* lVector = (byte*)aVector;
        if (*(uint*)(lVector + 12) != 0)
        {
            @delete((void*)*(uint*)(lVector + 12));
        }
        *(uint*)(lVector + 12) = 0;
        *(uint*)(lVector + 16) = 0;
        *(uint*)(lVector + 20) = 0;
    }

    /// <summary>
    /// The find data vector's destructor: its storage is freed (the results are plain values).
    /// </summary>
    internal static void ClearFindDataVector(NativeStd.FindDataVector* aVector) => FreePlainVectorStorage(aVector);

    /// <summary>
    /// The parser data vector's destructor: its storage is freed (the items are plain values).
    /// </summary>
    internal static void ClearParserDataVector(NativeStd.ParserDataVector* aVector) => FreePlainVectorStorage(aVector);

    // Stylesheets (60 bytes) and converter plug-in records (176 bytes) are plain records.
    const int StylesheetSize = 60;

    internal static void CopyConstructStylesheet(plg.Stylesheet_t* aTarget, plg.Stylesheet_t* aSource)
    {
        Buffer.MemoryCopy(aSource, aTarget, StylesheetSize, StylesheetSize);
    }

    internal static void DestructStylesheet(plg.Stylesheet_t* aStylesheet)
    {
    }

    internal static void DestroyConverterPlugin(plg.ConverterPlugin_t* aPlugin)
    {
    }

    /// <summary>
    /// Copy-constructs the stylesheets of a checked range into raw storage at _Ptr; returns the
    /// end of the copies.
    /// </summary>
    internal static plg.Stylesheet_t* UninitializedCopyStylesheetRange(NativeStd.BlockIterator _First, NativeStd.BlockIterator _Last, plg.Stylesheet_t* _Ptr, NativeStd.NativeMovable* _Al)
    {
        byte* lFirst = (byte*)*(uint*)((byte*)&_First + 4);
        byte* lLast = (byte*)*(uint*)((byte*)&_Last + 4);
        for (; lFirst != lLast; lFirst += StylesheetSize)
        {
            CopyConstructStylesheet(_Ptr, (plg.Stylesheet_t*)lFirst);
            _Ptr = (plg.Stylesheet_t*)((byte*)_Ptr + StylesheetSize);
        }
        return _Ptr;
    }

    /// <summary>
    /// The map edit tools' segment records hold plain values.
    /// </summary>
    internal static void DestructEraseSegment(bc.EraseSegment_t* aSegment)
    {
    }

    internal static void DestructMoveLine(bc.MoveLine_t* aMoveLine)
    {
    }

    // Owned pointers: the first word points at the object owned, or is 0.
    static void DeleteOwned(void* aHolder)
    {
        void* lObject = (void*)*(uint*)aHolder;
        if (lObject != null)
        {
            @delete(lObject);
        }
        *(uint*)aHolder = 0;
    }

    internal static void ReleaseOwnedValueHolder(Globals.OwnedValueHolder* aHolder) => DeleteOwned(aHolder);

    internal static void ResetErrorTextPointer(NativeStd.ErrorTextAutoPtr* aHolder) => DeleteOwned(aHolder);

    internal static void ResetStreamPointer(NativeStd.StreamAutoPtr* aHolder) => DeleteOwned(aHolder);

    // A GDI+ image wrapper: its GDI+ image at +4, its last status at +8.
    static void DeleteGdiImage(void* aHolder)
    {
        byte* lImage = (byte*)*(uint*)aHolder;
        if (lImage != null)
        {
            void* lNative = (void*)*(uint*)(lImage + 4);
            if (lNative != null)
            {
                GdipDisposeImage(lNative);
            }
            @delete(lImage);
        }
        *(uint*)aHolder = 0;
    }

    internal static void ReleaseBitmapAutoPtr(NativeStd.BitmapAutoPtr* aHolder) => DeleteGdiImage(aHolder);

    internal static void ReleaseImageAutoPtr(NativeStd.GdiImageAutoPtr* aHolder) => DeleteGdiImage(aHolder);

    /// <summary>
    /// Keeps a failed status as the image's last status (at +8); returns the status.
    /// </summary>
    internal static Gdiplus.Status SetImageLastStatus(Gdiplus.Image* aImage, Gdiplus.Status aStatus)
    {
        if (aStatus != Gdiplus.Status.Ok)
        {
            *(int*)((byte*)aImage + 8) = (int)aStatus;
        }
        return aStatus;
    }

    /// <summary>
    /// Clipboard data and file errors: their bases own nothing.
    /// </summary>
    internal static void ResetClipData(win.OClipData_t* aData)
    {
    }

    internal static void ResetError(win.Error_t* aError)
    {
    }

    static Image ScaleToFit(Image aImage, int aMaxSize)
    {
        double lScale = Math.Min(1.0, (double)aMaxSize / Math.Max(aImage.Width, aImage.Height));
        int lWidth = Math.Max(1, (int)Math.Round(aImage.Width * lScale));
        int lHeight = Math.Max(1, (int)Math.Round(aImage.Height * lScale));
        Bitmap lResult = new Bitmap(lWidth, lHeight);
        using (Graphics lGraphics = Graphics.FromImage(lResult))
        {
            lGraphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
            lGraphics.DrawImage(aImage, 0, 0, lWidth, lHeight);
        }
        return lResult;
    }

    /// <summary>
    /// The thumbnail a photo carries in its EXIF data (tag 0x501B), scaled to fit aMaxSize; an
    /// empty holder when there is none.
    /// </summary>
    internal static void LoadThumbnailPrimary(ref Native.ImageHolder aThumbnail, FileInfo aFileInfo, int aMaxSize)
    {
        aThumbnail = new Native.ImageHolder();
        try
        {
            using (FileStream lStream = aFileInfo.OpenRead())
            using (Image lImage = Image.FromStream(lStream, false, false))
            {
                foreach (int lId in lImage.PropertyIdList)
                {
                    if (lId == 0x501B)
                    {
                        using (MemoryStream lData = new MemoryStream(lImage.GetPropertyItem(lId).Value))
                        using (Image lEmbedded = Image.FromStream(lData))
                        {
                            aThumbnail = new Native.ImageHolder(ScaleToFit(lEmbedded, aMaxSize));
                        }
                        return;
                    }
                }
            }
        }
        catch (Exception lException) when (lException is ArgumentException || lException is IOException || lException is OutOfMemoryException || lException is UnauthorizedAccessException)
        {
        }
    }

    /// <summary>
    /// The framework's thumbnail of the image, scaled to fit aMaxSize; an empty holder when the
    /// file is not an image.
    /// </summary>
    internal static void LoadThumbnailSecondary(ref Native.ImageHolder aThumbnail, FileInfo aFileInfo, int aMaxSize)
    {
        aThumbnail = new Native.ImageHolder();
        try
        {
            using (Image lImage = Image.FromFile(aFileInfo.FullName))
            {
                double lScale = Math.Min(1.0, (double)aMaxSize / Math.Max(lImage.Width, lImage.Height));
                int lWidth = Math.Max(1, (int)Math.Round(lImage.Width * lScale));
                int lHeight = Math.Max(1, (int)Math.Round(lImage.Height * lScale));
                aThumbnail = new Native.ImageHolder(lImage.GetThumbnailImage(lWidth, lHeight, () => false, IntPtr.Zero));
            }
        }
        catch (Exception lException) when (lException is ArgumentException || lException is IOException || lException is OutOfMemoryException || lException is UnauthorizedAccessException)
        {
        }
    }

    /// <summary>
    /// The whole image, loaded and scaled to fit aMaxSize; an empty holder when the file is not
    /// an image.
    /// </summary>
    internal static void LoadThumbnailTertiary(ref Native.ImageHolder aThumbnail, FileInfo aFileInfo, int aMaxSize)
    {
        aThumbnail = new Native.ImageHolder();
        try
        {
            using (Image lImage = Image.FromFile(aFileInfo.FullName))
            {
                aThumbnail = new Native.ImageHolder(ScaleToFit(lImage, aMaxSize));
            }
        }
        catch (Exception lException) when (lException is ArgumentException || lException is IOException || lException is OutOfMemoryException || lException is UnauthorizedAccessException)
        {
        }
    }

    /// <summary>
    /// The absolute URI the text names, or null.
    /// </summary>
    internal static Uri TryCreateUri(string aText)
    {
        Uri lUri;
        return Uri.TryCreate(aText, UriKind.Absolute, out lUri) ? lUri : null;
    }

    /// <summary>
    /// Writes a line to the program's trace log.
    /// </summary>
    internal static void LogString(string aText)
    {
        Trace.WriteLine(aText);
    }
}
