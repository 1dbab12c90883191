namespace bc
{
using System;
using System.Windows.Forms;

internal partial class CelestialDialog_t
{
    /// <summary>
    /// Shows the predictions for the tide prediction time, and follows that time, its time zone and
    /// the map (whose centre the predictions are made for).
    /// </summary>
    public CelestialDialog_t(Form aOwner)
        : base(aOwner)
    {
        InitializeComponent();
        mUserUtcOffset = new Native.NativeUtcOffsetHandle();
        Module1.GetTidePredictionTimeInstance().TimeChanged += HandleTidePredictionLocalTimeChanged;
        Module1.GetTidePredictionTimeInstance().TimeZoneChanged += HandleTidePredictionTimeZoneChanged;
        MapEvents_t lEvents = Module1.GetMapDisplayCollection().Events();
        if (lEvents != null)
        {
            lEvents.ScaleUpdated += ScaleUpdated;
        }
        HandleTidePredictionTimeZoneChanged();
    }

    /// <summary>
    /// Sunrise, sunset, moonrise, moonset and the moon's phase on the day of the tide prediction
    /// time; a time the celestial engine gives none for shows as "--".
    /// </summary>
    private void UpdatePredictions()
    {
        DateTime lDay = Module1.GetTidePredictionTimeInstance().LocalTime.Date;
        DateTime? lSunrise;
        DateTime? lSunset;
        DateTime? lMoonrise;
        DateTime? lMoonset;
        string lMoonPhase;
        Module1.PredictSunAndMoon(lDay, out lSunrise, out lSunset, out lMoonrise, out lMoonset, out lMoonPhase);
        mSunriseLabel.Text = TimeText(lSunrise);
        mSunSetLabel.Text = TimeText(lSunset);
        mMoonriseLabel.Text = TimeText(lMoonrise);
        mMoonsetLabel.Text = TimeText(lMoonset);
        mMoonPhaseLabel.Text = string.IsNullOrEmpty(lMoonPhase) ? Module1.GetResManager2().GetString("--") : lMoonPhase;
    }

    private static string TimeText(DateTime? aTime)
    {
        return aTime.HasValue ? aTime.Value.ToShortTimeString() : Module1.GetResManager2().GetString("--");
    }

    /// <summary>
    /// Stops following the time, the time zone and the map, then releases the components.
    /// </summary>
    private void ReleaseResources()
    {
        Module1.GetTidePredictionTimeInstance().TimeChanged -= HandleTidePredictionLocalTimeChanged;
        Module1.GetTidePredictionTimeInstance().TimeZoneChanged -= HandleTidePredictionTimeZoneChanged;
        MapEvents_t lEvents = Module1.GetMapDisplayCollection().Events();
        if (lEvents != null)
        {
            lEvents.ScaleUpdated -= ScaleUpdated;
        }
        if (components != null)
        {
            components.Dispose();
        }
    }
}
}
