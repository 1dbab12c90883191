/*
 * Fades a layered form's alpha linearly from its value at Start to a fixed end alpha over a set
 * time, in 15 ms timer ticks, and raises FadeComplete when the last step lands. Start fixes the
 * step count and the change per step. Each tick adds that change to a running sum and writes the
 * truncated result. The final tick snaps to the end alpha and detaches from the timer.
 */
namespace bc {
   using System;
   using System.Diagnostics.CodeAnalysis;
   using System.Runtime.CompilerServices;
   using System.Runtime.InteropServices;
   using System.Threading;
   using System.Timers;
   using System.Windows.Forms;

   internal partial class LayeredFormFader_t : IDisposable
   {
      private EventHandler mFadeComplete;

      private SimpleLayeredForm_t mLayeredForm = null;

      private System.Timers.Timer mTimer;

      private int mTimerInterval;

      private int mTimeInMs;

      private byte mEndAlpha;

      private double mStep;

      private double mStepSum;

      private byte mStartAlpha;

      private int mNumberOfStepsLeft;

      public LayeredFormFader_t(byte aEndAlpha, int aTimeInMs)
      {
         mTimer = new System.Timers.Timer();
         mTimerInterval = 15;
         mTimeInMs = aTimeInMs;
         mEndAlpha = aEndAlpha;
         mStep = 0.0;
         mStepSum = 0.0;
         mStartAlpha = 0;
         mNumberOfStepsLeft = 0;
      }

      /// <summary>
      /// Fades aLayeredForm from its present alpha to the end alpha in steps of the timer
      /// interval.
      /// </summary>
      public void Start(SimpleLayeredForm_t aLayeredForm)
      {
         mLayeredForm = aLayeredForm;
         mStartAlpha = aLayeredForm.Alpha;
         // Integer division with a floor of one: 300 ms gives 20 steps, and anything under 15 ms
         // gives a single step.
         mNumberOfStepsLeft = Math.Max(1, mTimeInMs / mTimerInterval);
         // Example: from 0 to 255 over 20 steps is 12.75 per tick; a fade-out gives a negative
         // step.
         mStep = (mEndAlpha - mStartAlpha) / (double)mNumberOfStepsLeft;
         mStepSum = 0.0;
         mTimer.Interval = mTimerInterval;
         mTimer.Elapsed += new ElapsedEventHandler(HandleTimerTick);
         mTimer.Start();
      }

      public event EventHandler FadeComplete {
         [MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
         add {
            mFadeComplete = (EventHandler)(Delegate.Combine(mFadeComplete, value));
         }
         [MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
         remove {
            mFadeComplete = (EventHandler)(Delegate.Remove(mFadeComplete, value));
         }
      }

      [SpecialName]
      protected void raise_FadeComplete(object value0, EventArgs value1)
      {
         EventHandler handler = null;
         handler = mFadeComplete;
         if (!(handler == null))
         {
            handler(value0, value1);
         }
      }

      private void HandleTimerTick(object a, ElapsedEventArgs b)
      {
         // Ticks that arrive after the timer is stopped or released by Cleanup are dropped.
         if (mTimer == null || mTimer.Enabled == false)
         {
            return;
         }

         mStepSum += mStep;
         // The fractional sum is kept in a double and only the written value is truncated, so 4
         // ticks of 12.75 give 51 rather than 48.
         mLayeredForm.Alpha = (byte)((uint)(mStartAlpha + mStepSum) & 0xff);
         --mNumberOfStepsLeft;
         if (mNumberOfStepsLeft <= 0)
         {
            // Truncation can leave the last value short of the target, so it is set exactly.
            if (mLayeredForm.Alpha != mEndAlpha)
            {
               mLayeredForm.Alpha = mEndAlpha;
            }

            mTimer.Stop();
            mTimer.Elapsed -= new ElapsedEventHandler(HandleTimerTick);
            raise_FadeComplete(this, EventArgs.Empty);
         }
      }

      /// <summary>
      /// Stops the fade and releases its timer.
      /// </summary>
      private void Cleanup()
      {
          // The null check makes a second Cleanup or Dispose do nothing.
          if ( mTimer != null )
          {
              mTimer.Stop();
              mTimer.Elapsed -= new ElapsedEventHandler(HandleTimerTick);
              mTimer.Dispose();
              mTimer = null;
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
