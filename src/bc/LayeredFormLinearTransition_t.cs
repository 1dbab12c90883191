/*
 * Moves a layered form in a straight line from its starting point to the end point, one equal step
 * per timer tick of the base transition.
 */
namespace bc {
   using System.Diagnostics.CodeAnalysis;
   using System.Drawing;
   using System.Runtime.InteropServices;
   using System.Timers;
   using System.Windows.Forms;

   internal class LayeredFormLinearTransition_t : LayeredFormTransition_t
   {
      private double mStepX;

      private double mStepY;

      private double mTotalStepX;

      private double mTotalStepY;

      public LayeredFormLinearTransition_t(SimpleLayeredForm_t aForm, Point aEndPoint, int aTimeInMs, LayeredFormFader_t aFadeIn, int aWaitTime, LayeredFormFader_t aFadeOut) : 
         base(aForm, aEndPoint, aTimeInMs, aFadeIn, aWaitTime, aFadeOut)
      {
         mStepX = 0.0;
         mStepY = 0.0;
         mTotalStepX = 0.0;
         mTotalStepY = 0.0;
      }

      /// <summary>
      /// Fade in only, with no wait and no fade out.
      /// </summary>
      public LayeredFormLinearTransition_t(SimpleLayeredForm_t aForm, Point aEndPoint, int aTimeInMs, LayeredFormFader_t aFadeIn) : 
         base(aForm, aEndPoint, aTimeInMs, aFadeIn, 0, null)
      {
         mStepX = 0.0;
         mStepY = 0.0;
         mTotalStepX = 0.0;
         mTotalStepY = 0.0;
      }

      /// <summary>
      /// No fades and no wait, only the move.
      /// </summary>
      public LayeredFormLinearTransition_t(SimpleLayeredForm_t aForm, Point aEndPoint, int aTimeInMs) : 
         base(aForm, aEndPoint, aTimeInMs, null, 0, null)
      {
         mStepX = 0.0;
         mStepY = 0.0;
         mTotalStepX = 0.0;
         mTotalStepY = 0.0;
      }

      private void Cleanup()
      {
      }

      protected override void OnStart()
      {
         // Example: moving from x 0 to x 100 over 30 steps gives 3.333 pixels per tick.
         mStepX = (EndPoint.X - StartPoint.X) / (double)NumSteps;
         mStepY = (EndPoint.Y - StartPoint.Y) / (double)NumSteps;
      }

      protected override void OnTimerTick()
      {
         // Steps accumulate as doubles and are truncated only when added to the start point, so
         // rounding error does not build up; after 7 ticks x is 23.
         mTotalStepX += mStepX;
         mTotalStepY += mStepY;
         Point newLocation = default(Point);
         newLocation.X = StartPoint.X + (int)mTotalStepX;
         newLocation.Y = StartPoint.Y + (int)mTotalStepY;
         mLayeredForm.Location = newLocation;
      }

      /// <summary>
      /// Base disposal runs in a finally block so it happens even if Cleanup throws.
      /// </summary>
      protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool aDisposing)
      {
         if (aDisposing)
         {
            try
            {
               Cleanup();
            }
            finally
            {
               base.Dispose(true);
            }
         }
         else
         {
            base.Dispose(false);
         }
      }
   }
}
