// Stands in for the native sonar engine's sonar displays: the display a sonar view shows one
// kind of sonar image in (beam, target tracking, both). It keeps what the program hands it (the
// view, at +148 through a view handle as Module1.SonarViews.cs reads it; the kind of image; whether it is
// enabled, the flag at +145; the view's size) and gives it back. No sonar image is decoded or
// drawn here, and the display has no sonar scale (the slot at +12 stays empty): no sonar point
// lies under a pixel, no colour scheme (palette) is loaded (the one chosen is kept), and a
// recording's length is unknown.

using System;
using System.Collections.Generic;

unsafe internal partial class Module1
{
    sealed class SonarDisplayState
    {
        public snr.SonarDisplayType_t mType;
        public int mWidth;
        public int mHeight;
    }

    static readonly Dictionary<IntPtr, SonarDisplayState> sSonarDisplays = new Dictionary<IntPtr, SonarDisplayState>();

    /// <summary>
    /// A new display for aView showing aType images; it starts disabled. The block covers the
    /// callback timer at +156 and the framework timer the timer roots at its +12.
    /// </summary>
    internal static bc.SonarDisplay_t* CreateSonarDisplay(bc.SonarView_t aView, snr.SonarDisplayType_t aType)
    {
        bc.SonarDisplay_t* lDisplay = (bc.SonarDisplay_t*)NewZeroedBlock((uint)Math.Max(sizeof(bc.SonarDisplay_t), 172));
        AllocateViewHandle((NativeStd.SonarViewHandle*)((byte*)lDisplay + 148), aView);
        SonarDisplayState lState = new SonarDisplayState();
        lState.mType = aType;
        sSonarDisplays[(IntPtr)lDisplay] = lState;
        return lDisplay;
    }

    /// <summary>
    /// The kind of sonar image the display was made for (eTraditional for one not made here).
    /// </summary>
    internal static snr.SonarDisplayType_t GetDisplayType(snr.SonarDisplay_t* aDisplay)
    {
        SonarDisplayState lState;
        return sSonarDisplays.TryGetValue((IntPtr)aDisplay, out lState) ? lState.mType : snr.SonarDisplayType_t.eTraditional;
    }

    /// <summary>
    /// Turns the display on or off (IsDisplayFlagSet reads the flag back).
    /// </summary>
    internal static void EnableSonarDisplay(bc.SonarDisplay_t* aDisplay, bool aEnable)
    {
        *((byte*)aDisplay + 145) = (byte)(aEnable ? 1 : 0);
    }

    /// <summary>
    /// Keeps the size of the view the display draws into.
    /// </summary>
    internal static void ResizeSonarDisplay(bc.SonarDisplay_t* aDisplay, int aWidth, int aHeight)
    {
        SonarDisplayState lState;
        if (sSonarDisplays.TryGetValue((IntPtr)aDisplay, out lState))
        {
            lState.mWidth = aWidth;
            lState.mHeight = aHeight;
        }
    }

    static readonly Dictionary<IntPtr, IntPtr> sSonarRubberBandVectors = new Dictionary<IntPtr, IntPtr>();

    /// <summary>
    /// The sonar points of a rubber band as a native vector: an empty one, the stand-in keeping
    /// the points it is handed (Module1.SonarPlayback.cs) without laying them out natively.
    /// </summary>
    internal static NativeStd.ItemVector* SonarRubberBandPoints(snr.SonarRubberBand_t* aBand)
    {
        IntPtr lVector;
        if (!sSonarRubberBandVectors.TryGetValue((IntPtr)aBand, out lVector))
        {
            lVector = (IntPtr)NewZeroedBlock((uint)sizeof(NativeStd.ItemVector));
            sSonarRubberBandVectors.Add((IntPtr)aBand, lVector);
        }
        return (NativeStd.ItemVector*)lVector;
    }

    /// <summary>
    /// The sonar point (time and depth) under the view pixel aX, aY of the display: none, the
    /// display having no sonar scale and no recording decoded here.
    /// </summary>
    internal static bool SonarPointAt(bc.SonarDisplay_t* aDisplay, int aX, int aY, snr.SonarPoint_t* aPoint)
    {
        return false;
    }

    static readonly Dictionary<IntPtr, int> sSonarColorSchemes = new Dictionary<IntPtr, int>();

    /// <summary>
    /// The names of the colour schemes (palettes) the engine has for aType sonar images: none
    /// here, no palette being loaded.
    /// </summary>
    internal static List<string> GetSonarColorSchemes(snr.SonarDisplayType_t aType)
    {
        return new List<string>();
    }

    /// <summary>
    /// The colour scheme chosen in the settings (an index into GetSonarColorSchemes; 0 until one
    /// is chosen).
    /// </summary>
    internal static int GetSonarColorScheme(snr.Settings_t* aSettings)
    {
        int lScheme;
        return sSonarColorSchemes.TryGetValue((IntPtr)aSettings, out lScheme) ? lScheme : 0;
    }

    internal static void SetSonarColorScheme(snr.Settings_t* aSettings, int aScheme)
    {
        sSonarColorSchemes[(IntPtr)aSettings] = aScheme;
    }

    /// <summary>
    /// The length of the sonar recording in the file: unknown here, no sonar log being decoded.
    /// </summary>
    internal static bool GetSonarRecordingDuration(string aPath, out TimeSpan aDuration)
    {
        aDuration = TimeSpan.Zero;
        return false;
    }
}
