// Stands in for the native sonar engine's playback of recorded sonar logs, its active display
// settings and the rubber band drawn on a sonar view. It keeps what the program hands it (the
// animator, the map display, the display type, the settings, the rubber band's anchor, points and
// state) and gives it back; no sonar log is decoded or drawn here.

using System;
using System.Collections.Generic;

unsafe internal partial class Module1
{
    static void* sSonarPlayback;
    static snr.SonarImageAnimator_t* sSonarPlaybackAnimator;
    static map.Display_t* sSonarPlaybackDisplay;
    static snr.SonarDisplayType_t sSonarPlaybackDisplayType;
    static snr.Settings_t* sActiveSonarSettings;

    /// <summary>
    /// The one sonar playback; its address identifies it.
    /// </summary>
    internal static void* GetSonarPlayback()
    {
        if (sSonarPlayback == null)
        {
            sSonarPlayback = NewZeroedBlock(4u);
        }
        return sSonarPlayback;
    }

    internal static void InitializeSonarPlayback(void* aPlayback, snr.SonarImageAnimator_t* aAnimator, map.Display_t* aMapDisplay)
    {
        sSonarPlaybackAnimator = aAnimator;
        sSonarPlaybackDisplay = aMapDisplay;
    }

    internal static snr.SonarDisplayType_t DisplayType(void* aPlayback) => sSonarPlaybackDisplayType;

    internal static void DisplayType(void* aPlayback, snr.SonarDisplayType_t aDisplayType)
    {
        sSonarPlaybackDisplayType = aDisplayType;
    }

    /// <summary>
    /// Ends the playback: the animator stops.
    /// </summary>
    internal static void EndPlayback(void* aPlayback)
    {
        if (sSonarPlaybackAnimator != null)
        {
            PauseAnimator(sSonarPlaybackAnimator);
        }
    }

    /// <summary>
    /// The settings of the active sonar display, at their zero values until the program sets them.
    /// </summary>
    internal static snr.Settings_t* GetActiveSonarSettings()
    {
        if (sActiveSonarSettings == null)
        {
            sActiveSonarSettings = (snr.Settings_t*)NewZeroedBlock((uint)Math.Max(sizeof(snr.Settings_t), 64));
        }
        return sActiveSonarSettings;
    }

    // ---- the rubber band on a sonar view ----

    sealed class SonarRubberBandState
    {
        public bool mActive;
        public bool mAnchored;
        public snr.SonarPoint_t* mAnchor;
        public readonly List<IntPtr> mPoints = new List<IntPtr>();
    }

    static readonly Dictionary<IntPtr, SonarRubberBandState> sSonarRubberBands = new Dictionary<IntPtr, SonarRubberBandState>();

    static SonarRubberBandState SonarRubberBandOf(snr.SonarRubberBand_t* aBand)
    {
        SonarRubberBandState lState;
        if (!sSonarRubberBands.TryGetValue((IntPtr)aBand, out lState))
        {
            lState = new SonarRubberBandState();
            sSonarRubberBands.Add((IntPtr)aBand, lState);
        }
        return lState;
    }

    internal static void SonarRubberBandAnchorEnd(snr.SonarRubberBand_t* aBand, snr.SonarPoint_t* aPoint)
    {
        SonarRubberBandState lState = SonarRubberBandOf(aBand);
        lState.mAnchored = true;
        lState.mAnchor = aPoint;
    }

    internal static void SonarRubberBandAddSonarPoint(snr.SonarRubberBand_t* aBand, snr.SonarPoint_t* aPoint)
    {
        SonarRubberBandOf(aBand).mPoints.Add((IntPtr)aPoint);
    }

    internal static void SonarRubberBandAddSonarPoints(snr.SonarRubberBand_t* aBand, NativeStd.ItemVector* aPoints)
    {
        SonarRubberBandOf(aBand).mPoints.Add((IntPtr)aPoints);
    }

    internal static void SonarRubberBandActive(snr.SonarRubberBand_t* aBand, bool aActive)
    {
        SonarRubberBandOf(aBand).mActive = aActive;
    }
}
