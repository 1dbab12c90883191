/*
 * A small header control with an options button and a close button, each a PictureBox that
 * switches to a filled image while the mouse is over it. Layout, sizes and tooltip text come from
 * the control's resources. No click handling is attached here, so owners reach the boxes through
 * OptionsButton and CloseButton.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;


namespace bc
{
   class FindHeaderButtons_t : System.Windows.Forms.UserControl
   {
      private PictureBox mStopBox;
      private PictureBox mOptionsBox;

      private System.Drawing.Image mOptionsImage;
      private System.Drawing.Image mOptionsHighlightImage;
      private System.Drawing.Image mStopImage;
      private System.Drawing.Image mStopHighlightImage;

      private System.ComponentModel.IContainer components;
      private ToolTip mToolTip;

      /// <summary>
      /// The plain and filled images come from Module1's resource manager. If InitializeComponent
      /// throws, the finally disposes the half-built control.
      /// </summary>
      public FindHeaderButtons_t()
         : base()
      {
         mOptionsImage = Module1.GetResManager2().Image( "white_gear" );
         mOptionsHighlightImage = Module1.GetResManager2().Image( "white_gear_filled" );
         mStopImage = Module1.GetResManager2().Image( "white_close" );
         mStopHighlightImage = Module1.GetResManager2().Image( "white_close_filled" );

         bool cleanup = false;

         try
         {
            InitializeComponent();
            cleanup = true;
         }
         finally
         {
            if ( !cleanup )
               base.Dispose( true );
         }
      }


      public System.Windows.Forms.PictureBox OptionsButton 
      {
         get
         {
            return ( mOptionsBox );
         }
      }


      public System.Windows.Forms.PictureBox CloseButton 
      {
         get
         {
            return ( mStopBox );
         }
      }

      /// <summary>
      /// Places the options box in column 0 and the close box in column 1 of a table, applying each
      /// control's settings from the resources stored under its name.
      /// </summary>
      private void InitializeComponent()
      {
         System.Windows.Forms.TableLayoutPanel theLayoutTable = null;
         System.ComponentModel.ComponentResourceManager resources = null;

         theLayoutTable = null;
         
         this.components = new System.ComponentModel.Container();
         resources = new System.ComponentModel.ComponentResourceManager( typeof( FindHeaderButtons_t ) );
         this.mOptionsBox = new System.Windows.Forms.PictureBox();
         this.mStopBox = new System.Windows.Forms.PictureBox();
         this.mToolTip = new System.Windows.Forms.ToolTip( this.components );
         theLayoutTable = new System.Windows.Forms.TableLayoutPanel();
         theLayoutTable.SuspendLayout();
            ( ( System.ComponentModel.ISupportInitialize ) (this.mOptionsBox) ).BeginInit();
            ( ( System.ComponentModel.ISupportInitialize ) (this.mStopBox) ).BeginInit();
         this.SuspendLayout();
         // 
         // theLayoutTable
         // 
         resources.ApplyResources( theLayoutTable, "theLayoutTable" );
         theLayoutTable.BackColor = System.Drawing.SystemColors.ControlDarkDark;
         theLayoutTable.Controls.Add( this.mOptionsBox, 0, 0 );
         theLayoutTable.Controls.Add( this.mStopBox, 1, 0 );
         theLayoutTable.Name = "theLayoutTable";
         // 
         // mOptionsBox
         // 
         resources.ApplyResources( this.mOptionsBox, "mOptionsBox" );
         this.mOptionsBox.Name = "mOptionsBox";
         this.mOptionsBox.TabStop = false;
         this.mToolTip.SetToolTip( this.mOptionsBox, resources.GetString( "mOptionsBox.ToolTip" ) );
         this.mOptionsBox.MouseLeave += new System.EventHandler( this.HandleOptionsMouseLeave );
         this.mOptionsBox.MouseEnter += new System.EventHandler( this.HandleOptionsMouseEnter );
         // 
         // mStopBox
         // 
         resources.ApplyResources( this.mStopBox, "mStopBox" );
         this.mStopBox.Name = "mStopBox";
         this.mStopBox.TabStop = false;
         this.mToolTip.SetToolTip( this.mStopBox, resources.GetString( "mStopBox.ToolTip" ) );
         this.mStopBox.MouseLeave += new System.EventHandler( this.HandleStopMouseLeave );
         this.mStopBox.MouseEnter += new System.EventHandler( this.HandleStopMouseEnter );
         // 
         // FindHeaderButtons_t
         // 
         resources.ApplyResources( this, "$this" );
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add( theLayoutTable );
         this.Name = "FindHeaderButtons_t";
            theLayoutTable.ResumeLayout( false );
            theLayoutTable.PerformLayout();
            ( ( System.ComponentModel.ISupportInitialize ) (this.mOptionsBox) ).EndInit();
            ( ( System.ComponentModel.ISupportInitialize ) (this.mStopBox) ).EndInit();
            this.ResumeLayout( false );
            this.PerformLayout();

      }


      /// <summary>
      /// Each box shows its filled image on MouseEnter and restores the plain one on MouseLeave.
      /// </summary>
      void HandleOptionsMouseEnter( object aSender, EventArgs aArgs )
      {
         mOptionsBox.Image = mOptionsHighlightImage;
      }


      void HandleOptionsMouseLeave( object aSender, EventArgs aArgs )
      {
         mOptionsBox.Image = mOptionsImage;
      }


      void HandleStopMouseEnter( object aSender, EventArgs aArgs )
      {
         mStopBox.Image = mStopHighlightImage;
      }


      void HandleStopMouseLeave( object aSender, EventArgs aArgs )
      {
         mStopBox.Image = mStopImage;
      }


      /// <summary>
      /// The container holds the tooltip; the base is disposed in finally even if disposing the
      /// container throws.
      /// </summary>
      protected override void Dispose( [ MarshalAs( UnmanagedType.I1 ) ] bool disposing )
      {
         if ( disposing )
         {
            try
            {
               if ( components != null ) components.Dispose();
            }
            finally
            {
               base.Dispose ( true );
            }
         }
         else
         {
            base.Dispose ( false );
         }
      }

   }
}
