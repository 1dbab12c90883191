using System;
using System.Windows.Forms;

namespace Native
{
    internal partial class DateTimePicker_t : DateTimePicker
    {
        /// <summary>
        /// Gets the offset of the time used by this control from UTC time
        /// </summary>
        public TimeSpan Offset
        {
            get
            {
                TimeSpan offset = this.mUtcOffset;
                return offset;
            }
        }

        /// <summary>
        /// Sets the utc offset for the time displayed by this control
        /// </summary>
        public unsafe void SetUtcOffset(Globals.TimeSpan_t* aUtcOffset)
        {
            TimeSpan offset = Module1.ToManagedTimeSpan(aUtcOffset);
            SetUtcOffset(offset);
        }

        /// <summary>
        /// Sets the utc offset for the time displayed by this control
        /// </summary>
        public void SetUtcOffset(TimeSpan aUtcOffset)
        {
            // The UTC instant is read before the offset changes, so only the displayed wall time
            // moves, not the instant.
            DateTime utcTime = this.Utc;
            this.SetTime(utcTime, aUtcOffset);
        }

        /// <summary>
        /// Gets the UTC time value represented by this control
        /// </summary>
        /// <see cref="DateTimePicker_t.Utc"/>
        public unsafe Globals.Time_t* GetGloUtc(Globals.Time_t* aUtcTime)
        {
            DateTime utcTime = this.Utc;
            Module1.SetTimeFromUtc(aUtcTime, utcTime);

            Globals.Time_t* result = aUtcTime;
            return result;
        }

        /// <summary>
        /// Sets the time on this control from UTC time
        /// </summary>
        public void SetTime(DateTime aUtcTime)
        {
            // Keeps the current offset, so a UTC time of 12:00 with an offset of +2h shows as
            // 14:00.
            TimeSpan utcOffset = this.Offset;
            this.SetTime(aUtcTime, utcOffset);
        }

        /// <summary>
        /// Gets the UTC time value represented by this control: the shown wall time less the offset
        /// </summary>
        public DateTime Utc
        {
            get
            {
                return DateTime.SpecifyKind(this.Value - this.mUtcOffset, DateTimeKind.Utc);
            }
        }

        /// <summary>
        /// Sets the time on this control from UTC time and the offset from UTC to show it in
        /// </summary>
        public void SetTime(DateTime aUtcTime, TimeSpan aUtcOffset)
        {
            this.mUtcOffset = aUtcOffset;
            this.Value = DateTime.SpecifyKind(aUtcTime + aUtcOffset, DateTimeKind.Unspecified);
        }

        /// <summary>
        /// Default Constructor
        /// </summary>
        public DateTimePicker_t()
            : base()
        {
            // Starts at the machine offset until SetUtcOffset is called.
            TimeSpan utcOffset = Module1.GetLocalUtcOffset();
            this.mUtcOffset = utcOffset;

            System.Globalization.DateTimeFormatInfo dateTimeFormatInfo = null;
            bool constructed = false;
            try
            {
                DateTime minDate = new DateTime(1990, 1, 1);
                this.MinDate = minDate;

                // MaxDate is set after MinDate; it must not fall below MinDate when assigned.
                DateTime maxDate = new DateTime(2038, 1, 1);
                this.MaxDate = maxDate;

                dateTimeFormatInfo = System.Globalization.DateTimeFormatInfo.CurrentInfo;
                // Built from the current culture, so the date and time layout follows regional
                // settings, for example "M/d/yyyy h:mm tt".
                this.CustomFormat = dateTimeFormatInfo.ShortDatePattern + " " + dateTimeFormatInfo.ShortTimePattern;

                this.Format = DateTimePickerFormat.Custom;
                constructed = true;
            }
            finally
            {
                // Releases the partly built control if any step above throws, because the caller
                // never receives it.
                if (!constructed)
                    base.Dispose(true);
            }
        }

        /// <summary>
        /// A time span representing the offset from UTC being used by this control
        /// </summary>
        private TimeSpan mUtcOffset;
    }
}
