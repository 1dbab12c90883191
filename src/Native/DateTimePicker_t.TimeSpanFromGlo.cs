using System;

namespace Native
{
    internal partial class DateTimePicker_t
    {
        /// <summary>
        /// The native time span holds seconds as a double (Module1.GetTimeSpanValue); aTimeSpan
        /// must lie in native memory, since the value is read through its address.
        /// </summary>
        public static unsafe TimeSpan TimeSpanFromGlo( ref glo.TimeSpan_t aTimeSpan )
        {
            fixed ( glo.TimeSpan_t* lTimeSpan = &aTimeSpan )
            {
                return TimeSpan.FromSeconds( Module1.GetTimeSpanValue( (Globals.TimeSpan_t*)lTimeSpan ) );
            }
        }
    }
}
