/*
 * Runs a layered form through a fixed sequence: an optional fade in, a timed move, a wait, an
 * optional fade out and a final TransitionComplete event. RunState starts whatever the current
 * state asks for. The fader completion handlers, the move's last tick and the wait timer each
 * advance mCurrentState and call RunState again, so control passes from one callback to the next.
 * A single timer serves both the move and the wait, with its Elapsed handler swapped between them.
 * Subclasses supply the path through OnStart, called once when the move begins, and OnTimerTick,
 * called on every move tick.
 */
namespace bc {
   using System;
   using System.Diagnostics.CodeAnalysis;
   using System.Drawing;
   using System.Runtime.CompilerServices;
   using System.Runtime.InteropServices;
   using System.Threading;
   using System.Timers;
   using System.Windows.Forms;

   internal abstract partial class LayeredFormTransition_t : IDisposable
   {
      private EventHandler mTransitionComplete;

      /// <summary>
      /// States in the order RunState passes through them; eFinished falls to the default case.
      /// </summary>
      private enum TransitionStates_t
      {
         eFadeIn,

         eTransition,

         eWait,

         eFadeOut,

         eFinished
      }

      /// <summary>
      /// Protected so subclasses can move the form in OnTimerTick.
      /// </summary>
      protected SimpleLayeredForm_t mLayeredForm = null;

      /// <summary>
      /// Set when the move starts to the transition time divided by the timer interval, at least
      /// one.
      /// </summary>
      private int mNumSteps;

      private int mNumberOfStepsLeft;

      private System.Timers.Timer mTimer;

      private int mTimerInterval;

      private int mTransitionTimeInMs;

      private Point mStartPoint;

      private Point mEndPoint;

      private LayeredFormFader_t mFadeIn;

      private LayeredFormFader_t mFadeOut;

      private int mWaitTimeInMs;

      /// <summary>
      /// Starts at eFadeIn; the tick handlers check it so ticks left over from another state do
      /// nothing.
      /// </summary>
      private LayeredFormTransition_t.TransitionStates_t mCurrentState;

      protected abstract void OnStart();

      protected abstract void OnTimerTick();

      public LayeredFormTransition_t(SimpleLayeredForm_t aLayeredForm, Point aEnd, int aTransitionTimeInMs, LayeredFormFader_t aFadeIn, int aWaitTime, LayeredFormFader_t aFadeOut)
      {
         mLayeredForm = aLayeredForm;
         mNumSteps = 0;
         mNumberOfStepsLeft = 0;
         mTimer = new System.Timers.Timer();
         mTimerInterval = 15;
         mTransitionTimeInMs = aTransitionTimeInMs;
         // The start point is taken here, at construction, not when the move begins.
         Point loc = aLayeredForm.Location;
         mStartPoint = loc;
         mEndPoint = aEnd;
         mFadeIn = aFadeIn;
         mFadeOut = aFadeOut;
         mWaitTimeInMs = aWaitTime;
         mCurrentState = TransitionStates_t.eFadeIn;
      }

      private void HandleTimerTick(object a, ElapsedEventArgs b)
      {
         if (mCurrentState == TransitionStates_t.eTransition)
         {
            OnTimerTick();
            --mNumberOfStepsLeft;
            // The move ends once the countdown reaches zero; the form is then snapped to the exact
            // end point to cover truncation in the subclass steps.
            if (mNumberOfStepsLeft <= 0)
            {
               if (mLayeredForm.Location != EndPoint)
               {
                  mLayeredForm.Location = EndPoint;
               }

               mTimer.Stop();
               // The move handler is removed before the wait state subscribes its own handler to
               // the same timer.
               mTimer.Elapsed -= new ElapsedEventHandler(HandleTimerTick);
               OnTransitionComplete();
            }
         }
      }

      private void HandleWaitTimerTick(object a, ElapsedEventArgs b)
      {
         if (mCurrentState == TransitionStates_t.eWait)
         {
            // The wait fires once, because its handler unsubscribes and stops the timer before
            // moving on to the fade out.
            mTimer.Elapsed -= new ElapsedEventHandler(HandleWaitTimerTick);
            mTimer.Stop();
            mCurrentState = TransitionStates_t.eFadeOut;
            RunState();
         }
      }

      private void HandleFadeInComplete(object a, EventArgs b)
      {
         // Unsubscribing first keeps this transition from reacting if the same fader runs again
         // later.
         mFadeIn.FadeComplete -= new EventHandler(HandleFadeInComplete);
         mCurrentState = TransitionStates_t.eTransition;
         RunState();
      }

      private void HandleFadeOutComplete(object a, EventArgs b)
      {
         mFadeOut.FadeComplete -= new EventHandler(HandleFadeOutComplete);
         mCurrentState = TransitionStates_t.eFinished;
         RunState();
      }

      private void OnTransitionComplete()
      {
         mCurrentState = TransitionStates_t.eWait;
         RunState();
      }

      public Point StartPoint {
         get {
            Point ptRet = default(Point);
            ptRet = mStartPoint;
            return ptRet;
         }
      }

      public Point EndPoint {
         get {
            Point ptRet = default(Point);
            ptRet = mEndPoint;
            return ptRet;
         }
      }

      public int NumSteps {
         get {
            int iRet = 0;
            iRet = mNumSteps;
            return iRet;
         }
      }

      public int NumStepsLeft {
         get {
            int iRet = 0;
            iRet = mNumberOfStepsLeft;
            return iRet;
         }
      }

      public int TimerInterval {
         get {
            int iRet = 0;
            iRet = mTimerInterval;
            return iRet;
         }
      }

      public SimpleLayeredForm_t LayeredForm {
         get {
            SimpleLayeredForm_t lfRet = default(SimpleLayeredForm_t);
            lfRet = mLayeredForm;
            return lfRet;
         }
      }

      public event EventHandler TransitionComplete {
         [MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
         add {
            mTransitionComplete = (EventHandler)(Delegate.Combine(mTransitionComplete, value));
         }
         [MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
         remove {
            mTransitionComplete = (EventHandler)(Delegate.Remove(mTransitionComplete, value));
         }
      }

      [SpecialName]
      protected void raise_TransitionComplete(object value0, EventArgs value1)
      {
         EventHandler handler = null;
         handler = mTransitionComplete;
         if (!(handler == null))
         {
            handler(value0, value1);
         }
      }

      /// <summary>
      /// Starts the current state: fade in, move in timer steps, wait, fade out, then report the
      /// transition complete. A missing fader skips its state.
      /// </summary>
      private void RunState()
      {
         switch (mCurrentState)
         {
            case TransitionStates_t.eFadeIn:
               if (mFadeIn != null)
               {
                  mFadeIn.FadeComplete += new EventHandler(HandleFadeInComplete);
                  mFadeIn.Start(mLayeredForm);
               }
               else
               {
                  // With no fader, the state is skipped by moving on and running the next one
                  // straight away.
                  mCurrentState = TransitionStates_t.eTransition;
                  RunState();
               }
               break;

            case TransitionStates_t.eTransition:
               // Example: 1000 ms at a 15 ms interval gives 66 steps.
               mNumSteps = Math.Max(1, mTransitionTimeInMs / mTimerInterval);
               mNumberOfStepsLeft = mNumSteps;
               OnStart();
               mTimer.Interval = mTimerInterval;
               mTimer.Elapsed += new ElapsedEventHandler(HandleTimerTick);
               mTimer.Start();
               break;

            case TransitionStates_t.eWait:
               // A zero wait still gets a 1 ms interval, since a timer interval must be greater
               // than zero.
               mTimer.Interval = Math.Max(1, mWaitTimeInMs);
               mTimer.Elapsed += new ElapsedEventHandler(HandleWaitTimerTick);
               mTimer.Start();
               break;

            case TransitionStates_t.eFadeOut:
               if (mFadeOut != null)
               {
                  mFadeOut.FadeComplete += new EventHandler(HandleFadeOutComplete);
                  mFadeOut.Start(mLayeredForm);
               }
               else
               {
                  mCurrentState = TransitionStates_t.eFinished;
                  RunState();
               }
               break;

            default:
               raise_TransitionComplete(this, EventArgs.Empty);
               break;
         }
      }

      /// <summary>
      /// Stops the timer and lets go of the faders.
      /// </summary>
      private void Cleanup()
      {
         // Removing a handler that was never added has no effect, so both tick handlers and both
         // fader handlers can be removed whatever state the transition reached.
         mTimer.Stop();
         mTimer.Elapsed -= new ElapsedEventHandler(HandleTimerTick);
         mTimer.Elapsed -= new ElapsedEventHandler(HandleWaitTimerTick);
         mTimer.Dispose();
         if (mFadeIn != null)
         {
            mFadeIn.FadeComplete -= new EventHandler(HandleFadeInComplete);
         }
         if (mFadeOut != null)
         {
            mFadeOut.FadeComplete -= new EventHandler(HandleFadeOutComplete);
         }
      }

      protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool aDisposing)
      {
         if (aDisposing)
         {
            Cleanup();
         }
      }

      public void Dispose()
      {
         Dispose(true);
         GC.SuppressFinalize(this);
      }
   }
}
