/*
 * Models the state of a progress indicator and animates it with three WinForms timers. Callers set
 * Minimum, Maximum and Value. Value is clamped to that range and starts the progress timer, whose
 * ticks move DisplayValue toward Value in steps of 5 and sweep a highlight position ahead of it.
 * Once Finish is set, the end of a highlight sweep starts the duration phase, and a duration tick
 * removes the control: it disables it, detaches it from UIEvents_t if one was given, and calls the
 * listener's UIEventsCompleted. Changes are announced through four events, which are queued with
 * BeginInvoke except when Finish is set. Both constructors wire the timer handlers and call Reset
 * before the object is used.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Native
{
    public partial class ProgressControl_t : IDisposable
    {
        /// <summary>
        /// Receives the final notification: Remove calls UIEventsCompleted after the control has
        /// disabled itself and detached from UIEvents_t.
        /// </summary>
        public interface Listener_t
        {
            void UIEventsCompleted(ProgressControl_t aProgress);
        }

        /// <summary>
        /// Signatures used to queue the On... methods through BeginInvoke, so setters return
        /// without waiting for event handlers.
        /// </summary>
        private delegate void MessageDelegate_t(string p0);

        private delegate void ProgressDelegate_t();

        private ProgressHandler_t mErrorStatusChangedHandler;
        /// <summary>
        /// The handler is copied to a local before the null check, so a remove on another thread
        /// between the check and the call cannot leave a null delegate to invoke. The other raise_
        /// methods follow the same pattern.
        /// </summary>
        [SpecialName]
        protected void raise_ErrorStatusChanged(ProgressControl_t sender)
        {
            ProgressHandler_t handler = default(ProgressHandler_t);
            handler = mErrorStatusChangedHandler;
            if (handler != null)
            {
                handler.Invoke(sender);
            }
        }
        public event ProgressHandler_t ErrorStatusChanged
        {
            // Synchronized locks on the instance, so concurrent add and remove calls cannot
            // overwrite each other's Delegate.Combine or Delegate.Remove result.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                mErrorStatusChangedHandler = (ProgressHandler_t)Delegate.Combine(mErrorStatusChangedHandler, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                mErrorStatusChangedHandler = (ProgressHandler_t)Delegate.Remove(mErrorStatusChangedHandler, value);
            }
        }

        private ProgressMessageHandler_t mDialogMessageChangedHandler;
        [SpecialName]
        protected void raise_DialogMessageChanged(ProgressControl_t sender, string message, [MarshalAs(UnmanagedType.U1)] bool hasError)
        {
            ProgressMessageHandler_t handler = default(ProgressMessageHandler_t);
            handler = mDialogMessageChangedHandler;
            if (handler != null)
            {
                handler.Invoke(sender, message, hasError);
            }
        }
        public event ProgressMessageHandler_t DialogMessageChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                mDialogMessageChangedHandler = (ProgressMessageHandler_t)Delegate.Combine(mDialogMessageChangedHandler, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                mDialogMessageChangedHandler = (ProgressMessageHandler_t)Delegate.Remove(mDialogMessageChangedHandler, value);
            }
        }

        private ProgressMessageHandler_t mStatusMessageChangedHandler;
        [SpecialName]
        protected void raise_StatusMessageChanged(ProgressControl_t sender, string message, [MarshalAs(UnmanagedType.U1)] bool hasError)
        {
            ProgressMessageHandler_t handler = default(ProgressMessageHandler_t);
            handler = mStatusMessageChangedHandler;
            if (handler != null)
            {
                handler.Invoke(sender, message, hasError);
            }
        }
        public event ProgressMessageHandler_t StatusMessageChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                mStatusMessageChangedHandler = (ProgressMessageHandler_t)Delegate.Combine(mStatusMessageChangedHandler, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                mStatusMessageChangedHandler = (ProgressMessageHandler_t)Delegate.Remove(mStatusMessageChangedHandler, value);
            }
        }

        private ProgressHandler_t mValueChangedHandler;
        [SpecialName]
        protected void raise_ValueChanged(ProgressControl_t sender)
        {
            ProgressHandler_t handler = default(ProgressHandler_t);
            handler = mValueChangedHandler;
            if (handler != null)
            {
                handler.Invoke(sender);
            }
        }
        public event ProgressHandler_t ValueChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                mValueChangedHandler = (ProgressHandler_t)Delegate.Combine(mValueChangedHandler, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                mValueChangedHandler = (ProgressHandler_t)Delegate.Remove(mValueChangedHandler, value);
            }
        }

        /// <summary>
        /// Shared by all instances. The static constructor sets them to 8 and 25, the same step and
        /// gap that IncreaseHighlightValue applies.
        /// </summary>
        public static int scHighlightSpeed;
        public static int scHighlightWidth;

        private UIEvents_t mUIEvents;
        private unsafe AbortIntf_t* mAbortHandler;
        private Listener_t mListener;
        private System.Windows.Forms.Timer mDurationTimer;
        private System.Windows.Forms.Timer mProgressTimer;
        private System.Windows.Forms.Timer mHighlightDelayTimer;
        private int mMin;
        private int mMax;
        private int mValue;
        /// <summary>
        /// Animated position shown to the user. Each progress tick moves it toward mValue, or wraps
        /// it through Maximum back to Minimum.
        /// </summary>
        private int mDisplayValue;
        /// <summary>
        /// Position of the highlight sweep. It advances by 8 per tick and goes back to Minimum
        /// after passing DisplayValue by more than 25.
        /// </summary>
        private int mHighlightProgressValue;
        private bool mAutoProgress;
        private bool mIsFinished;
        private bool mHasError;
        private bool mEnabled;
        private bool mIsShowingMessage;
        /// <summary>
        /// Set when DurationInterval is 0. Removal then happens at the moment the duration timer
        /// would otherwise be started.
        /// </summary>
        private bool mImmediateRemoval;
        private string mDialogMessage;
        private string mStatusMessage;

        /// <summary>
        /// Register and Reset run before AttachProgressControl, so the timers are wired and the
        /// state is at its defaults before UIEvents_t sees this control.
        /// </summary>
        internal unsafe ProgressControl_t(UIEvents_t aUIEvents, AbortIntf_t* aAbortHandler, Listener_t aListener)
        {
            mUIEvents = aUIEvents;
            mAbortHandler = aAbortHandler;
            mListener = aListener;
            mDurationTimer = new System.Windows.Forms.Timer();
            mProgressTimer = new System.Windows.Forms.Timer();
            mHighlightDelayTimer = new System.Windows.Forms.Timer();
            Register();
            Reset();
            mUIEvents.AttachProgressControl(this, aListener);
        }

        /// <summary>
        /// Without a UIEvents_t, Remove skips the detach step and only notifies the listener.
        /// </summary>
        internal unsafe ProgressControl_t(AbortIntf_t* aAbortHandler, Listener_t aListener)
        {
            mUIEvents = null;
            mAbortHandler = aAbortHandler;
            mListener = aListener;
            mDurationTimer = new System.Windows.Forms.Timer();
            mProgressTimer = new System.Windows.Forms.Timer();
            mHighlightDelayTimer = new System.Windows.Forms.Timer();
            Register();
            Reset();
        }

        /// <summary>
        /// Unhooks the tick handlers before disposing the timers, then drops the collaborator
        /// references. Only Dispose(true) calls this.
        /// </summary>
        private void ReleaseResources()
        {
            mDurationTimer.Tick -= HandleDurationTimerTick;
            mProgressTimer.Tick -= HandleProgressTimerTick;
            mHighlightDelayTimer.Tick -= HandleHighlightDelayTimerTick;
            if (mDurationTimer != null)
            {
                mDurationTimer.Dispose();
            }
            if (mProgressTimer != null)
            {
                mProgressTimer.Dispose();
            }
            if (mHighlightDelayTimer != null)
            {
                mHighlightDelayTimer.Dispose();
            }

            mDurationTimer = null;
            mProgressTimer = null;
            mHighlightDelayTimer = null;

            mUIEvents = null;
            mListener = null;
        }

        public bool AutoProgress
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool result = mAutoProgress;
                return result;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (mAutoProgress == value)
                {
                }
                else
                {
                    mAutoProgress = value;
                    if (!mAutoProgress)
                    {
                    }
                    else
                    {
                        // Turning auto progress on restarts the display from 0 and targets
                        // Maximum, so the progress timer animates a full sweep. When DisplayValue
                        // reaches Value, the tick handler sets Finish.
                        mDisplayValue = 0;
                        Value = Maximum;
                    }
                }
            }
        }

        public int DurationInterval
        {
            get
            {
                int result = mImmediateRemoval ? 0 : mDurationTimer.Interval;
                return result;
            }
            set
            {
                // A negative value stops a running duration timer but keeps both the interval and
                // the immediate flag. A value of 0 switches to immediate removal, and the getter
                // then reports 0. A positive value, say 500, clears the flag and becomes the timer
                // interval.
                if (value < 0)
                {
                    mDurationTimer.Enabled = false;
                }
                else if (value == 0)
                {
                    mImmediateRemoval = true;
                }
                else
                {
                    mImmediateRemoval = false;
                    mDurationTimer.Interval = value;
                }
            }
        }

        public int Minimum
        {
            get
            {
                int result = mMin;
                return result;
            }
            set
            {
                ProgressDelegate_t callback = default(ProgressDelegate_t);
                mMin = value;
                // A negative minimum is raised to 0. A Value now below the minimum is pulled up
                // through the Value setter, which starts the progress timer animating toward it.
                if (mMin < 0)
                {
                    mMin = 0;
                }
                if (Value < mMin)
                {
                    Value = Minimum;
                }
                callback = OnValueChanged;
                callback.BeginInvoke(null, null);
            }
        }

        public int Maximum
        {
            get
            {
                int result = mMax;
                return result;
            }
            set
            {
                ProgressDelegate_t callback = default(ProgressDelegate_t);
                mMax = value;
                // A Value above the new maximum is lowered through the Value setter. The new
                // maximum is not compared with Minimum here.
                if (Value > mMax)
                {
                    Value = mMax;
                }
                callback = OnValueChanged;
                callback.BeginInvoke(null, null);
            }
        }

        public int Value
        {
            get
            {
                int result = mValue;
                return result;
            }
            set
            {
                mValue = value;
                // Clamps into the range Minimum to Maximum; with 0..100, for example, 150 is
                // stored as 100. No event is raised here: the progress timer's ticks move
                // DisplayValue and raise ValueChanged.
                if (mValue < Minimum)
                {
                    mValue = Minimum;
                }
                else if (mValue > Maximum)
                {
                    mValue = Maximum;
                }
                // The progress timer is only started here, never stopped. The tick handler keeps
                // it running for the highlight animation.
                if (mDisplayValue != mValue)
                {
                    if (mProgressTimer.Enabled)
                    {
                    }
                    else
                    {
                        mProgressTimer.Enabled = true;
                    }
                }
            }
        }

        public int DisplayValue
        {
            get
            {
                int result = mDisplayValue;
                return result;
            }
        }

        public bool Error
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool result = mHasError;
                return result;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                ProgressDelegate_t callback = default(ProgressDelegate_t);
                // ErrorStatusChanged is raised only when the flag really changes, and it is raised
                // asynchronously.
                if (mHasError == value)
                {
                }
                else
                {
                    mHasError = value;
                    callback = OnErrorStatusChanged;
                    callback.BeginInvoke(null, null);
                }
            }
        }

        public bool IsShowingMessage
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool result = mIsShowingMessage;
                return result;
            }
        }

        public bool Finish
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool result = mIsFinished;
                return result;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (mIsFinished == value)
                {
                }
                else
                {
                    mIsFinished = value;
                    // Clearing Finish stops a pending duration timer, so no removal follows.
                    if (!mIsFinished)
                    {
                        mDurationTimer.Enabled = false;
                    }
                    else
                    {
                        // Finishing jumps both Value and DisplayValue to Maximum and raises
                        // ValueChanged synchronously, unlike the other setters.
                        Value = Maximum;
                        mDisplayValue = Maximum;
                        raise_ValueChanged(this);
                    }
                }
            }
        }

        public int HighlightProgressValue
        {
            get
            {
                int result = mHighlightProgressValue;
                return result;
            }
        }

        public bool Enabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool result = mEnabled;
                return result;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                ProgressDelegate_t callback = default(ProgressDelegate_t);
                // A change queues ValueChanged. While the control is disabled, progress ticks stop
                // the progress timer and duration ticks do not remove the control.
                if (mEnabled == value)
                {
                }
                else
                {
                    mEnabled = value;
                    callback = OnValueChanged;
                    callback.BeginInvoke(null, null);
                }
            }
        }

        public string DialogMessage
        {
            get
            {
                string result = mDialogMessage;
                return result;
            }
            set
            {
                MessageDelegate_t callback = default(MessageDelegate_t);
                // The event is raised on every set, even when the text is unchanged. The error
                // flag passed to handlers is read when the queued call runs, not when the message
                // was set.
                mDialogMessage = value;
                callback = OnDialogMessageChanged;
                callback.BeginInvoke(value, null, null);
            }
        }

        public string StatusMessage
        {
            get
            {
                string result = mStatusMessage;
                return result;
            }
            set
            {
                MessageDelegate_t callback = default(MessageDelegate_t);
                // Follows the same asynchronous pattern as DialogMessage, feeding
                // StatusMessageChanged.
                mStatusMessage = value;
                callback = OnStatusMessageChanged;
                callback.BeginInvoke(value, null, null);
            }
        }

        public void ShowMessage(string aMessage)
        {
            DialogMessage = aMessage;
            // IsShowingMessage becomes true only after the dialog event has been queued.
            // ShowStatus clears it again.
            mIsShowingMessage = true;
        }

        internal unsafe void ShowMessage(NativeStd.NativeString* aMessage)
        {
            // Converts the native string with Module1.ToManagedString and forwards it to the
            // managed overload.
            ShowMessage(Module1.ToManagedString(aMessage));
        }

        public void ShowStatus(string aMessage)
        {
            StatusMessage = aMessage;
            mIsShowingMessage = false;
        }

        internal unsafe void ShowStatus(NativeStd.NativeString* aMessage)
        {
            ShowStatus(Module1.ToManagedString(aMessage));
        }

        public void Reset()
        {
            // Restores the defaults without raising any event: range 0..100, duration and
            // highlight delay at 2000 ms, and all three timers stopped. mHighlightProgressValue is
            // left as it is.
            mMin = 0;
            mMax = 100;
            mValue = 0;
            mDisplayValue = 0;
            mAutoProgress = false;
            mIsFinished = false;
            mHasError = false;
            mEnabled = true;
            mIsShowingMessage = false;
            mDialogMessage = string.Empty;
            mStatusMessage = string.Empty;
            mDurationTimer.Enabled = false;
            mDurationTimer.Interval = 2000;
            mImmediateRemoval = false;
            mProgressTimer.Enabled = false;
            mHighlightDelayTimer.Enabled = false;
            mHighlightDelayTimer.Interval = 2000;
        }

        private void Register()
        {
            // Must run before any timer is enabled, because the timers act only through these
            // handlers. ReleaseResources undoes it.
            mDurationTimer.Tick += HandleDurationTimerTick;
            mProgressTimer.Tick += HandleProgressTimerTick;
            mHighlightDelayTimer.Tick += HandleHighlightDelayTimerTick;
        }

        private void OnErrorStatusChanged()
        {
            raise_ErrorStatusChanged(this);
        }

        private void OnDialogMessageChanged(string aMessage)
        {
            raise_DialogMessageChanged(this, aMessage, mHasError);
        }

        private void OnStatusMessageChanged(string aMessage)
        {
            raise_StatusMessageChanged(this, aMessage, mHasError);
        }

        private void OnValueChanged()
        {
            raise_ValueChanged(this);
        }

        private void HandleDurationTimerTick(object sender, EventArgs e)
        {
            // Every path stops the timer, so it fires once per start. Removal happens only if the
            // control is both finished and enabled, so clearing Finish or Enabled during the wait
            // cancels it. StartDurationTimer also calls this handler directly for immediate
            // removal.
            if (!mIsFinished)
            {
                mDurationTimer.Enabled = false;
            }
            else if (!Enabled)
            {
                mDurationTimer.Enabled = false;
            }
            else
            {
                mDurationTimer.Enabled = false;
                Remove();
            }
        }

        private void HandleProgressTimerTick(object sender, EventArgs e)
        {
            bool dirty = default(bool);
            ProgressDelegate_t callback = default(ProgressDelegate_t);
            // Each tick steps DisplayValue by 5 toward Value and advances the highlight.
            // ValueChanged is queued only when something moved.
            if (!Enabled)
            {
                mProgressTimer.Enabled = false;
            }
            else
            {
                dirty = false;
                // Moving up, the step is capped at Value: a display of 92 heading for 95 becomes
                // 97 and is cut back to 95.
                if (mDisplayValue < mValue)
                {
                    dirty = true;
                    mDisplayValue += 5;
                    if (mDisplayValue > mValue)
                    {
                        mDisplayValue = mValue;
                    }
                }
                // When Value has dropped below the display, the display keeps rising to Maximum,
                // wraps to Minimum, and climbs to Value from there. With 0..100, a display of 98
                // and a Value of 10 give 100, then 0, 5 and 10. After the first branch the display
                // is never above Value, so only one branch moves it in a tick.
                if (mDisplayValue > mValue)
                {
                    dirty = true;
                    if (mDisplayValue < Maximum)
                    {
                        mDisplayValue += 5;
                        if (mDisplayValue > Maximum)
                        {
                            mDisplayValue = Maximum;
                        }
                    }
                    else
                    {
                        mDisplayValue = Minimum;
                    }
                }
                dirty |= IncreaseHighlightValue();
                if (dirty)
                {
                    callback = OnValueChanged;
                    callback.BeginInvoke(null, null);
                }
                // With AutoProgress, reaching Value sets Finish, which pins both values to
                // Maximum. The timer keeps ticking until a highlight sweep ends and
                // StartDurationTimer stops it.
                if (mDisplayValue == mValue && AutoProgress)
                {
                    Finish = true;
                }
            }
        }

        private void HandleHighlightDelayTimerTick(object sender, EventArgs e)
        {
            // Ends the pause between highlight sweeps. A finished control moves on to the duration
            // phase. Otherwise the next progress tick starts a new sweep, because this timer is
            // now off.
            mHighlightDelayTimer.Enabled = false;
            if (!Enabled)
            {
            }
            else if (!Finish)
            {
            }
            else
            {
                StartDurationTimer();
            }
        }

        private void Remove()
        {
            // Disabling first stops further progress ticks and queues ValueChanged. The control
            // then detaches from UIEvents_t, if it has one, and the listener is told.
            Enabled = false;
            if (mUIEvents != null)
            {
                mUIEvents.DetachProgressControl(this);
            }
            mListener.UIEventsCompleted(this);
        }

        /// <summary>
        /// Returns true whenever the highlight moved; it holds still while the delay timer runs. It
        /// steps by 8 and restarts at Minimum once it is more than 25 past DisplayValue. With a
        /// display of 50, 72 stays (72 - 25 = 47), but 80 gives 55 and resets. At that reset, a
        /// finished control starts the duration phase; otherwise the 2000 ms delay pauses the
        /// sweeps.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private bool IncreaseHighlightValue()
        {
            bool changed;
            if (mHighlightDelayTimer.Enabled)
            {
                changed = false;
            }
            else
            {
                mHighlightProgressValue += 8;
                if (mHighlightProgressValue - 25 > mDisplayValue)
                {
                    mHighlightProgressValue = Minimum;
                    if (Finish)
                    {
                        StartDurationTimer();
                    }
                    else
                    {
                        mHighlightDelayTimer.Enabled = true;
                    }
                }
                changed = true;
            }
            return changed;
        }

        private void StartDurationTimer()
        {
            // Stops the progress animation first. A positive interval without immediate removal
            // arms the duration timer. With immediate removal the tick handler runs at once, so
            // Remove happens within this call if the control is finished and enabled.
            if (mProgressTimer.Enabled)
            {
                mProgressTimer.Enabled = false;
            }
            if (mDurationTimer.Interval > 0 && !mImmediateRemoval)
            {
                mDurationTimer.Enabled = true;
            }
            else if (mImmediateRemoval)
            {
                HandleDurationTimerTick(this, new EventArgs());
            }
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Only the explicit path releases the timers and references; with disposing false
            // nothing happens.
            if (disposing)
            {
                ReleaseResources();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        static ProgressControl_t()
        {
            scHighlightSpeed = 8;
            scHighlightWidth = 25;
        }
    }
}
