namespace bc
{
using System;
using System.Windows.Forms;


/// <summary>
/// Models the tide prediction time.
/// </summary>
internal class TidePredictionTime_t : Native.Singleton_t<TidePredictionTime_t>
{

public event TidePredictionTimeEventHandler_t TimeChanged;
public event TidePredictionTimeZoneEventHandler_t TimeZoneChanged;

DateTime mUtcTime;
TimeZoneInfo mTimezone;
Timer mTimer;


/// <summary>
/// Constructs an object of type TidePredictionTime_t.
/// </summary>
private TidePredictionTime_t()
{
// Starts on the computer clock in the machine's zone, and the timer is running, so a new instance
// follows real time until a date or time is set.
mUtcTime = DateTime.UtcNow;
mTimezone = TimeZoneInfo.Local;
mTimer = new Timer();
// One tick per second refreshes the time, and every tick raises TimeChanged with aClockTicked
// true.
mTimer.Interval = 1000;
mTimer.Tick += this.HandleTimerTick;
this.StartTimer();
}


/// <summary>
/// Returns true when tide prediction time is using the local computer's clock.
/// </summary>
public bool UsingCurrentDateAndTime
{
get
{
// The running timer is the only record of following the computer clock; any explicit set that
// changes the time stops it.
bool value = mTimer.Enabled;
return value;
}
}


public DateTime LocalTime
{
get
{
// mUtcTime always holds UTC; local time is derived on every read, so changing Timezone moves
// LocalTime without touching UtcTime.
var value = TimeZoneInfo.ConvertTimeFromUtc(mUtcTime, mTimezone);
return value;
}
}


public DateTime UtcTime
{
get
{
var value = mUtcTime;
return value;
}
}


/// <summary>
/// Gets/sets the time zone for this object's time prediction.
/// </summary>
public TimeZoneInfo Timezone
{
set
{
mTimezone = value;
// Raised on every assignment, even when the same zone is assigned again.
var handler = this.TimeZoneChanged;
if (handler != null)
{
handler();
}
}
get
{
var value = mTimezone;
return value;
}
}


/// <summary>
/// Sets the local date for the prediction time, preserving the local time of day.
/// </summary>
/// <param name="aDateTime"></param>
public void SetLocalDate(DateTime aDateTime)
{
var timePortion = this.LocalTime.TimeOfDay;
DateTime localDateTime;
// Example: date 3 May with current local time 14:30 gives 3 May 14:30 in the prediction zone.
localDateTime = aDateTime.Date + timePortion;
this.SetLocalDateTime(localDateTime);
}


/// <summary>
/// Sets the local time portion for this object.
/// </summary>
/// <param name="aLocalTimeOfDay"></param>
public void SetLocalTime(TimeSpan aLocalTimeOfDay)
{
var localTimePortion = LocalTime.Date;
DateTime localDateTime;
localDateTime = localTimePortion + aLocalTimeOfDay;
this.SetLocalDateTime(localDateTime);
}


/// <summary>
/// Sets the "utc" date for the prediction time, preserving the "utc" time of day.
/// </summary>
/// <param name="aDateTime"></param>
public void SetUtcDate(DateTime aDateTime)
{
var timePortion = mUtcTime.TimeOfDay;
DateTime utcDateTime;
utcDateTime = aDateTime.Date  +  timePortion;
this.SetUtcDateTime(utcDateTime);
}


/// <summary>
/// Sets the "utc" time portion for this object.
/// </summary>
/// <param name="aUtcTimeOfDay"></param>
public void SetUtcTime(TimeSpan aUtcTimeOfDay)
{
var utcTimePortion = mUtcTime.Date;
DateTime utcDateTime;
utcDateTime = utcTimePortion + aUtcTimeOfDay;
this.SetUtcDateTime(utcDateTime);
}


public unsafe Globals.Time_t* GloTime(Globals.Time_t* gloTime)
{
Globals.Time_t* value;
DateTime utcTime;
utcTime = UtcTime;
Module1.SetTimeFromUtc(gloTime, utcTime);
value = gloTime;
return value;
}


/// <summary>
/// Starts the time update timer.
/// </summary>
public void StartTimer()
{
mTimer.Start();
}


/// <summary>
/// Stops the time update timer.
/// </summary>
public void StopTimer()
{
mTimer.Stop();
}


void HandleTimerTick(object sender, EventArgs e)
{
mUtcTime = DateTime.UtcNow;
this.RaiseTimeChanged(true);
}


void SetLocalDateTime(DateTime aLocalDateTime)
{
// The time is the prediction zone's wall time whatever its Kind (a picked day can come as Local).
// A local time skipped by a daylight saving change makes ConvertTimeToUtc throw; an ambiguous one
// is resolved by the library.
var utcTime = TimeZoneInfo.ConvertTimeToUtc(DateTime.SpecifyKind(aLocalDateTime, DateTimeKind.Unspecified), mTimezone);
this.SetUtcDateTime(utcTime);
}


void SetUtcDateTime(DateTime aUtcDateTime)
{
// Setting the same instant leaves the clock running and raises nothing; a different instant stops
// the clock so ticks cannot overwrite it.
if (mUtcTime != aUtcDateTime)
{
mUtcTime = aUtcDateTime;
this.StopTimer();
this.RaiseTimeChanged(false);
}
}


void RaiseTimeChanged(bool aClockTicked)
{
var handler = this.TimeChanged;
if (handler != null)
{
handler(aClockTicked);
}
}


    } // End of Class: TidePredictionTime_t
} // End of Namespace: bc
