/*
 * Numbers four sonar display kinds from 0 to 3, and eTraditional is the default zero value.
 */
namespace snr
{
    internal enum SonarDisplayType_t
    {
        eTraditional = 0,
        BeamDisplay = 1,
        TargetTrackingDisplay = 2,
        BothDisplay = 3,
    }
}
