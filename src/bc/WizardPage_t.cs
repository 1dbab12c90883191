using System;
using System.Windows.Forms;

namespace bc
{
   /// <summary>
   /// One page of a wizard dialog. The dialog shows one page at a time and asks the page in view
   /// which of the Back, Next, Finish and Cancel buttons to show and enable, what Next, Finish and
   /// Cancel say, and hands the Back and Next clicks to it. A page enables no button unless it
   /// says so; every button is shown.
   /// </summary>
   internal class WizardPage_t : UserControl
   {
      public WizardPage_t()
      {
      }

      /// <summary>
      /// Called each time the dialog brings the page into view, before the buttons are set.
      /// </summary>
      public virtual void SetDefaultState()
      {
      }

      public virtual bool EnableBack()
      {
         return false;
      }

      public virtual bool EnableNext()
      {
         return false;
      }

      public virtual bool EnableFinish()
      {
         return false;
      }

      public virtual bool EnableCancel()
      {
         return false;
      }

      public virtual bool VisibleBack()
      {
         return true;
      }

      public virtual bool VisibleNext()
      {
         return true;
      }

      public virtual bool VisibleFinish()
      {
         return true;
      }

      public virtual bool VisibleCancel()
      {
         return true;
      }

      public virtual string NextText()
      {
         return Module1.GetResManager2().GetString( "Next" );
      }

      public virtual string FinishText()
      {
         return Module1.GetResManager2().GetString( "Finish" );
      }

      public virtual string CancelText()
      {
         return Module1.GetResManager2().GetString( "Cancel" );
      }

      public virtual void HandleBackClicked( object sender, EventArgs e )
      {
      }

      public virtual void HandleNextClicked( object sender, EventArgs e )
      {
      }
   }
}
