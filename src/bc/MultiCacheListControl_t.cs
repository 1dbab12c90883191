/*
 * A ListView subclass whose shown behaviour covers setup, clearing the list and disposal. The
 * constructor runs the designer layout and disposes the control if that fails; ShowProperties
 * empties the item list without using its waypoint argument.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using gcs;
using System.Security.AccessControl;
using System.ComponentModel;
using ci;
using Native;
using NativeStd;
namespace bc
{
	class MultiCacheListControl_t : System.Windows.Forms.ListView 
	{
      #region Fields
      private System.ComponentModel.Container components = null;
      public event EventHandler RequiresSaveChanged;
      #endregion

      #region Lifetime
      public MultiCacheListControl_t()
      {
         // Set to true only once InitializeComponent returns, so a throw leads the finally block
         // to dispose the base control.
         bool aDispose = false;
			try
         {
            InitializeComponent();
            aDispose = true;
         }
			finally
         {
            if ( aDispose == false )
            {
               base.Dispose( true );
            }
         }
      }// ctor
      #endregion

      #region Public Methods
      /// <summary>
      /// BeginUpdate and EndUpdate suppress redrawing while the items are cleared, so the list
      /// repaints once instead of per change.
      /// </summary>
      public void ShowProperties( WaypointTag_t aWaypointTag )      
      {
         BeginUpdate();
         Items.Clear();
         EndUpdate();
      }

      public void HideProperties()      
      {
      }


      public void MoveSelectionDown()
      {         
      }

      public void MoveSelectionUp()
      {       
      }

      public void Save()
      {         
      }

      public void AddWaypoint( WaypointTag_t aWaypointTag )
      {
      }
      #endregion
      #region Private Methods
      /// <summary>
      /// Components are disposed only when disposing is true; base.Dispose runs in a finally block
      /// either way.
      /// </summary>
      protected override void Dispose( bool disposing )
      {
         if ( disposing )
         {
            try
            {
               if ( components != null )
               {
                  components.Dispose();
               }
            }
            finally
            {
               base.Dispose( disposing );
            }
         }
         else
         {
            base.Dispose( disposing );
         }
      }
      #region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// MultiCacheListControl_t
			// 
			this.Name = "MultiCacheListControl_t";
			this.Size = new System.Drawing.Size(610, 215);
			this.ResumeLayout(false);
		}
      #endregion
      #endregion
	}
}
