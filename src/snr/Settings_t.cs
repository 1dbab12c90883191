using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace snr
{
    [StructLayout(LayoutKind.Sequential)]
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal struct Settings_t
    {
        internal enum GainMode_t
        {
            cAutoGain = 0,
            cManualGain = 1,
        }

        /// <summary>The sonar gain settings: colour gain, manual gain and whether the gain is automatic.</summary>
        [StructLayout(LayoutKind.Sequential)]
        [NativeCppClass]
        [DebugInfoInPDB]
        [MiscellaneousBits(64)]
        internal struct SonarSettings_t
        {
            public sbyte ColorGain;

            public byte ManualGain;

            public GainMode_t GainMode;
        }

        /// <summary>The gain settings of the sonar display.</summary>
        public SonarSettings_t mSonarSettings;
    }
}
