/*
 * Plays back the selected track or route as a timed animation. Start takes a native line from
 * Module1.CreateAnimatorLine into mLine, a 100 ms WinForms timer moves the travelled distance
 * forward by the line's speed at the current point, and each step publishes position, heading,
 * distance, speed and elapsed time through events. The state moves between stopped, paused,
 * running and a one-tick repeat pause at the end of the line. The distance is kept as
 * mTotalDistanceToPreviousNode plus mDistanceOnSegment; every shown assignment sets the first to
 * zero, so the second holds the whole distance. GeoSettingsEvents_t turns OnSettingsChanged calls
 * into its GeoSettingsChanged event.
 */
using Native;
using gdb;
using System;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace bc
{
    internal partial class Animator_t : Singleton_t<Animator_t>, IDisposable
    {
        /// <summary>
        /// The animator starts stopped, at normal speed, with no line: the line is the selected
        /// track or route, taken when playback starts and dropped when the selection changes.
        /// Unit and geo setting changes restate the statistics.
        /// </summary>
        private Animator_t()
        {
            this.mState = Animator_t.States_t.eStopped;
            this.mRepeat = false;
            this.mSpeedMultiplier = 1.0;
            this.mPauseDone = false;
            // The handle starts empty. Start fills it, and HandleLineChange and Dispose delete
            // what it holds.
            this.mLine = new Native.NativeHandle();
            this.mCumulativeTime = new Native.CumulativeTimeTracker();
            this.mTimer = null;
            // These three subscriptions are removed in DestroyAnimator; while they stand, the
            // event sources keep this object reachable.
            Module1.GetSelection().Events().SelectionChanged += this.HandleLineChange;
            Native.Singleton_t<UnitsEvents_t>.Instance.UnitsUpdated += this.UnitsUpdated;
            Module1.GetGeoSettingsEvents().GeoSettingsChanged += this.GeoSettingsUpdated;
        }

        /// <summary>
        /// The playback advances on this timer, every 100 ms of real time.
        /// </summary>
        private const int cTickMilliseconds = 100;

        /// <summary>
        /// Starts the playback of the selected line from its start, or resumes a paused one.
        /// Without a line to play, the controls are told that playback cannot start.
        /// </summary>
        public unsafe void Start()
        {
            // IsRunning also covers eRepeatPause, so Start during the pause at the end of a
            // repeating run does nothing.
            if (this.IsRunning())
            {
                return;
            }
            // Only a start from eStopped builds a fresh line and resets the distance. Resuming
            // from ePaused keeps both, so playback continues where it paused.
            if (this.mState == Animator_t.States_t.eStopped)
            {
                // NativeHandle.Reset deletes any line held from an earlier run before holding the
                // new one.
                this.mLine.Reset(Module1.CreateAnimatorLine());
                if (null == this.mLine.Get())
                {
                    // The state is still eStopped here, so BroadcastStartStatus does send its
                    // status.
                    this.BroadcastStartStatus();
                    return;
                }
                this.mTotalDistanceToPreviousNode = 0.0;
                this.mDistanceOnSegment = 0.0;
                this.mPauseDone = false;
                this.raise_ClearStats();
            }
            this.mState = Animator_t.States_t.eRunning;
            // Started receives the full line length, for example to scale a seek bar.
            this.raise_Started(Module1.GetLineLength(this.mLine.Get()));
            this.UpdateLineStats();
            // The timer is created on the first start and reused afterwards; DestroyAnimator
            // disposes it.
            if (null == this.mTimer)
            {
                this.mTimer = new System.Windows.Forms.Timer();
                this.mTimer.Interval = cTickMilliseconds;
                this.mTimer.Tick += this.HandleTimerTick;
            }
            this.mTimer.Enabled = true;
        }

        /// <summary>
        /// Moves the playback to aDistance metres from the line's start (a user seek); nothing
        /// happens while stopped.
        /// </summary>
        public unsafe void Seek(double aDistance)
        {
            // Seeking works while running or paused, but not when stopped or without a line.
            if (this.mState == Animator_t.States_t.eStopped || null == this.mLine.Get())
            {
                return;
            }
            double length = Module1.GetLineLength(this.mLine.Get());
            this.mTotalDistanceToPreviousNode = 0.0;
            // Clamped to the line. With a 5000 m line, Seek(6200) gives 5000 and Seek(-30) gives
            // 0. The whole distance goes into mDistanceOnSegment because the node part was just
            // zeroed.
            this.mDistanceOnSegment = Math.Max(0.0, Math.Min(aDistance, length));
            this.UpdateLineStats();
        }

        /// <summary>
        /// The distance travelled along the line.
        /// </summary>
        private double Distance
        {
            get { return this.mTotalDistanceToPreviousNode + this.mDistanceOnSegment; }
        }

        /// <summary>
        /// Tells the listeners where the playback is: the position and heading there, the
        /// distance, the speed and the time since the line's start.
        /// </summary>
        private unsafe void UpdateLineStats()
        {
            gdb.LineIntf_t* line = this.mLine.Get();
            // Because of the stopped test, units or geo changes after Stop publish nothing.
            if (null == line || this.mState == Animator_t.States_t.eStopped)
            {
                return;
            }
            // A stack buffer that Module1.GetLinePoint fills as the geo.Position_t at the current
            // distance.
            int* position = stackalloc int[2];
            double bearing;
            double speed;
            double elapsedSeconds;
            // If the point cannot be found, no event of this update is raised at all.
            if (!Module1.GetLinePoint(line, this.Distance, (geo.Position_t*)position, &bearing, &speed, &elapsedSeconds))
            {
                return;
            }
            this.raise_PositionUpdated(this.Distance, (geo.Position_t*)position, bearing);
            // the heading as a vector: its direction (at +0) in radians clockwise from true north
            double* heading = stackalloc double[3];
            // Degrees to radians: a bearing of 90 gives about 1.5708.
            heading[0] = bearing * Math.PI / 180.0;
            this.raise_BearingChanged((geo.Vector_t*)heading);
            this.raise_DistanceChanged(this.Distance);
            this.raise_SpeedChanged(speed);
            // Formatted as hours, minutes and seconds: 3725 s gives "01:02:05". The hh part counts
            // hours within a day, so a duration of a day or more loses its days.
            this.raise_TimeChanged(TimeSpan.FromSeconds(elapsedSeconds).ToString(@"hh\:mm\:ss"));
        }

        /// <summary>
        /// Advances the playback by the distance covered at the line's speed there in one tick,
        /// times the speed multiplier. At the end a repeating playback pauses for one tick and
        /// starts over; otherwise it stops.
        /// </summary>
        private unsafe void HandleTimerTick(object aSender, EventArgs aArgs)
        {
            gdb.LineIntf_t* line = this.mLine.Get();
            if (null == line)
            {
                // The selection change path can empty mLine while the timer still runs, so a tick
                // without a line stops the playback.
                this.Stop();
                return;
            }
            double length = Module1.GetLineLength(line);
            // The tick after the end was reached is the repeat pause. This tick restarts at
            // distance 0 and raises Started again, without moving forward.
            if (this.mState == Animator_t.States_t.eRepeatPause)
            {
                this.mState = Animator_t.States_t.eRunning;
                this.mTotalDistanceToPreviousNode = 0.0;
                this.mDistanceOnSegment = 0.0;
                this.mPauseDone = true;
                this.raise_Started(length);
                this.UpdateLineStats();
                return;
            }
            // Ticks in ePaused or eStopped move nothing.
            if (this.mState != Animator_t.States_t.eRunning)
            {
                return;
            }
            int* position = stackalloc int[2];
            double bearing;
            double speed;
            double elapsedSeconds;
            if (!Module1.GetLinePoint(line, this.Distance, (geo.Position_t*)position, &bearing, &speed, &elapsedSeconds) || speed <= 0.0)
            {
                // A line without points or without a speed to move at cannot be played.
                this.Stop();
                return;
            }
            // speed is taken as distance per second, so the step is speed × tick seconds ×
            // multiplier. For example, 10 × 0.1 × 2 = 2.0 added per tick.
            this.mDistanceOnSegment += speed * (this.mTimer.Interval / 1000.0) * this.mSpeedMultiplier;
            // An overshoot is clamped to the length, so the last stats show the exact end point
            // before the run stops or pauses.
            if (this.Distance >= length)
            {
                this.mTotalDistanceToPreviousNode = 0.0;
                this.mDistanceOnSegment = length;
                this.UpdateLineStats();
                if (this.mRepeat)
                {
                    // The timer keeps running, so the next tick, about 100 ms later, restarts the
                    // line.
                    this.mState = Animator_t.States_t.eRepeatPause;
                }
                else
                {
                    this.Stop();
                }
                return;
            }
            this.UpdateLineStats();
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsRunning()
        {
            return this.mState == Animator_t.States_t.eRunning || this.mState == Animator_t.States_t.eRepeatPause;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsStopped()
        {
            return this.mState == Animator_t.States_t.eStopped;
        }

        public void OneShot()
        {
            // OneShotSelected and, in Repeat, RepeatSelected are raised only when the mode
            // actually changes.
            if (!this.mRepeat)
            {
                return;
            }
            this.mRepeat = false;
            this.raise_OneShotSelected();
        }

        public void Pause()
        {
            if (this.mState == Animator_t.States_t.ePaused)
            {
                return;
            }
            if (null != this.mTimer)
            {
                // The timer is only disabled, not disposed, and the distance is kept, so Start
                // resumes from here.
                this.mTimer.Enabled = false;
            }
            this.mState = Animator_t.States_t.ePaused;
            this.raise_Paused();
        }

        public void Repeat()
        {
            if (this.mRepeat)
            {
                return;
            }
            this.mRepeat = true;
            this.raise_RepeatSelected();
        }

        public unsafe void SpeedMultiplier(double* aSpeedMultiplier)
        {
            // The new value applies from the next tick; for example, 0.5 halves each step.
            this.mSpeedMultiplier = *aSpeedMultiplier;
        }

        public void Stop()
        {
            // Stop keeps the line and the distance; the next Start from eStopped builds a new line
            // and resets the distance.
            if (this.mState == Animator_t.States_t.eStopped)
            {
                return;
            }
            if (null != this.mTimer)
            {
                this.mTimer.Enabled = false;
            }
            this.mState = Animator_t.States_t.eStopped;
            // Listeners get AnimatorCleared before Stopped.
            this.raise_AnimatorCleared();
            this.raise_Stopped();
        }

        public void UnitsUpdated()
        {
            // Republishes the stats in the new units; UpdateLineStats does nothing while stopped
            // or without a line.
            this.UpdateLineStats();
        }

        public void GeoSettingsUpdated()
        {
            this.UpdateLineStats();
        }

        /// <summary>
        /// Tells the controls whether playback may start: StartEnabled or StartDisabled, chosen by
        /// the user data editor's PlaybackEnabled, then ClearStats. Nothing is sent unless stopped.
        /// </summary>
        private void BroadcastStartStatus()
        {
            if (Animator_t.States_t.eStopped != this.mState)
            {
                return;
            }
            if (Module1.GetUserDataEditor().PlaybackEnabled())
            {
                this.raise_StartEnabled();
            }
            else
            {
                this.raise_StartDisabled();
            }
            this.raise_ClearStats();
        }

        private unsafe void HandleLineChange()
        {
            // A held line belongs to the old selection. Stopping first sets eStopped, so the
            // broadcast below goes out, and Reset deletes the line so the next Start builds one
            // from the new selection.
            if (null != this.mLine.Get())
            {
                this.Stop();
                this.mLine.Reset();
            }
            this.BroadcastStartStatus();
        }

        public event AnimatorHandler_t AnimatorCleared;

        protected void raise_AnimatorCleared()
        {
            AnimatorHandler_t eventDelegate = null;
            eventDelegate = this.AnimatorCleared;
            if (null != eventDelegate)
            {
                eventDelegate();
            }
        }

        public event AnimatorPositionHandler_t PositionUpdated;

        /// <summary>
        /// The position pointer refers to the caller's stack buffer, so it is valid only during the
        /// call.
        /// </summary>
        protected unsafe void raise_PositionUpdated(double value0, geo.Position_t* value1, double value2)
        {
            AnimatorPositionHandler_t eventDelegate = null;
            eventDelegate = this.PositionUpdated;
            if (null != eventDelegate)
            {
                eventDelegate(value0, value1, value2);
            }
        }

        public event AnimatorHandler_t OneShotSelected;

        protected void raise_OneShotSelected()
        {
            AnimatorHandler_t eventDelegate = null;
            eventDelegate = this.OneShotSelected;
            if (null != eventDelegate)
            {
                eventDelegate();
            }
        }

        public event AnimatorHandler_t Paused;

        protected void raise_Paused()
        {
            AnimatorHandler_t eventDelegate = null;
            eventDelegate = this.Paused;
            if (null != eventDelegate)
            {
                eventDelegate();
            }
        }

        public event AnimatorHandler_t RepeatSelected;

        protected void raise_RepeatSelected()
        {
            AnimatorHandler_t eventDelegate = null;
            eventDelegate = this.RepeatSelected;
            if (null != eventDelegate)
            {
                eventDelegate();
            }
        }

        public event AnimatorDistanceHandler_t Started;

        protected void raise_Started(double value0)
        {
            AnimatorDistanceHandler_t eventDelegate = null;
            eventDelegate = this.Started;
            if (null != eventDelegate)
            {
                eventDelegate(value0);
            }
        }

        public event AnimatorHandler_t StartDisabled;

        protected void raise_StartDisabled()
        {
            AnimatorHandler_t eventDelegate = null;
            eventDelegate = this.StartDisabled;
            if (null != eventDelegate)
            {
                eventDelegate();
            }
        }

        public event AnimatorHandler_t StartEnabled;

        protected void raise_StartEnabled()
        {
            AnimatorHandler_t eventDelegate = null;
            eventDelegate = this.StartEnabled;
            if (null != eventDelegate)
            {
                eventDelegate();
            }
        }

        public event AnimatorHandler_t Stopped;

        protected void raise_Stopped()
        {
            AnimatorHandler_t eventDelegate = null;
            eventDelegate = this.Stopped;
            if (null != eventDelegate)
            {
                eventDelegate();
            }
        }

        public event AnimatorBearingHandler_t BearingChanged;

        /// <summary>
        /// The vector points to a stack buffer in UpdateLineStats and is valid only during the
        /// call.
        /// </summary>
        protected unsafe void raise_BearingChanged(geo.Vector_t* value0)
        {
            AnimatorBearingHandler_t eventDelegate = null;
            eventDelegate = this.BearingChanged;
            if (null != eventDelegate)
            {
                eventDelegate(value0);
            }
        }

        public event AnimatorHandler_t ClearStats;

        protected void raise_ClearStats()
        {
            AnimatorHandler_t eventDelegate = null;
            eventDelegate = this.ClearStats;
            if (null != eventDelegate)
            {
                eventDelegate();
            }
        }

        public event AnimatorDistanceHandler_t DistanceChanged;

        protected void raise_DistanceChanged(double value0)
        {
            AnimatorDistanceHandler_t eventDelegate = null;
            eventDelegate = this.DistanceChanged;
            if (null != eventDelegate)
            {
                eventDelegate(value0);
            }
        }

        public event AnimatorSpeedHandler_t SpeedChanged;

        protected void raise_SpeedChanged(double value0)
        {
            AnimatorSpeedHandler_t eventDelegate = null;
            eventDelegate = this.SpeedChanged;
            if (null != eventDelegate)
            {
                eventDelegate(value0);
            }
        }

        public event AnimatorTimeHandler_t TimeChanged;

        protected void raise_TimeChanged(string value0)
        {
            AnimatorTimeHandler_t eventDelegate = null;
            eventDelegate = this.TimeChanged;
            if (null != eventDelegate)
            {
                eventDelegate(value0);
            }
        }

        /// <summary>
        /// Stops the playback and ends the subscriptions of the constructor.
        /// </summary>
        private void DestroyAnimator()
        {
            // The timer is disabled before it is unhooked and disposed, so no tick runs against a
            // half-destroyed animator.
            if (null != this.mTimer)
            {
                this.mTimer.Enabled = false;
                this.mTimer.Tick -= this.HandleTimerTick;
                this.mTimer.Dispose();
                this.mTimer = null;
            }
            // Each removal matches an addition in the constructor.
            Module1.GetSelection().Events().SelectionChanged -= this.HandleLineChange;
            Native.Singleton_t<UnitsEvents_t>.Instance.UnitsUpdated -= this.UnitsUpdated;
            Module1.GetGeoSettingsEvents().GeoSettingsChanged -= this.GeoSettingsUpdated;
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                // The nested finally blocks make sure mLine is still disposed, deleting its native
                // line, even if an earlier step throws.
                try
                {
                    this.DestroyAnimator();
                }
                finally
                {
                    try
                    {
                        ((IDisposable)this.mCumulativeTime).Dispose();
                    }
                    finally
                    {
                        ((IDisposable)this.mLine).Dispose();
                    }
                }
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        private Animator_t.States_t mState;

        private bool mRepeat;

        private double mSpeedMultiplier;

        private bool mPauseDone;

        private readonly Native.NativeHandle mLine;

        private double mTotalDistanceToPreviousNode;

        private double mDistanceOnSegment;

        private readonly Native.CumulativeTimeTracker mCumulativeTime;

        private System.Windows.Forms.Timer mTimer;

        /// <summary>
        /// eRepeatPause counts as running in IsRunning.
        /// </summary>
        private enum States_t
        {
            eStopped,
            ePaused,
            eRunning,
            eRepeatPause,
            eLayoverPause
        }
    }

    /// <summary>
    /// A singleton that raises GeoSettingsChanged each time OnSettingsChanged is called.
    /// </summary>
    internal class GeoSettingsEvents_t : Singleton_t<GeoSettingsEvents_t>
    {
        public void OnSettingsChanged()
        {
            this.raise_GeoSettingsChanged();
        }

        public event GeoSettingsChangedHandler_t GeoSettingsChanged;

        protected void raise_GeoSettingsChanged()
        {
            GeoSettingsChangedHandler_t eventDelegate = null;
            eventDelegate = this.GeoSettingsChanged;
            if (null != eventDelegate)
            {
                eventDelegate();
            }
        }

        private unsafe GeoSettingsEventsObserver_t* mObserver;
    }
}
