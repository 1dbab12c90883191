/*
 * Builds one row of a results balloon for a single find result. The row is a flow panel that
 * always shows the result's rank. When expanded it also shows the result's name and, if the result
 * has properties, a button that opens them. The constructor creates all three controls but adds
 * only the rank label, so a row starts contracted; Expand and Contract add or remove the others
 * after that first control. The rank label is data-bound to the result, and each change of its
 * text re-runs layout so the auto-sized row fits.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Windows.Forms.Layout;
using System.Drawing;

namespace bc
   {
   internal
   class
   ResultsBalloonItem_t
      :
      FlowLayoutPanel,
      ExpandableIntf_t
   {
   #region Construction
   public
   ResultsBalloonItem_t
      (
      FindResult_t aResult
      )
      {
      // Set before the controls are built, since both the binding and the name text read it.
      mResult = aResult ;

      #region Component Designer generated code
      ComponentResourceManager resources = null ;
      resources = new ComponentResourceManager( typeof( ResultsBalloonItem_t ) ) ;
      mName = new Label() ;
      mIdentifier = new Label() ;
      mPropertiesButton = new Button() ;
      this.SuspendLayout() ;
      //
      // mIdentifier
      //
      mIdentifier.Anchor = (System.Windows.Forms.AnchorStyles.Left) ;
      mIdentifier.AutoSize = true ;
      mIdentifier.Location = new System.Drawing.Point(14, 3);
      mIdentifier.Margin = new System.Windows.Forms.Padding(0) ;
      mIdentifier.MinimumSize = new System.Drawing.Size(0, 16) ;
      mIdentifier.Name = "mIdentifier" ;
      mIdentifier.Size = new System.Drawing.Size(162, 16) ;
      mIdentifier.TabIndex = 1 ;
      mIdentifier.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // Binds Text to the result's ResultRank property, so the label follows that value through
      // the binding instead of being set once like the name.
      mIdentifier.DataBindings.Add( "Text", mResult, "ResultRank" ) ;
      mIdentifier.TextChanged +=
         new System.EventHandler( HandleIdentifierTextChanged ) ;


      //
      // mName
      //
      this.mName.Anchor = (System.Windows.Forms.AnchorStyles.Left) ;
      this.mName.AutoSize = true ;
      this.mName.Location = new System.Drawing.Point(190, 3);
      this.mName.Margin = new System.Windows.Forms.Padding(0) ;
      this.mName.MinimumSize = new System.Drawing.Size(0, 16) ;
      this.mName.Name = "mName" ;
      this.mName.Size = new System.Drawing.Size(162, 16) ;
      this.mName.TabIndex = 2 ;
      // The name is copied once here, so later changes on the result do not reach this label.
      this.mName.Text = mResult.Name ;
      this.mName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft ;
      // With mnemonics off, an ampersand in a name shows as itself instead of underlining the next
      // letter.
      this.mName.UseMnemonic = false ;

      //
      // mPropertiesButton
      //
      mPropertiesButton.Anchor = (System.Windows.Forms.AnchorStyles.Left) ;
      mPropertiesButton.FlatAppearance.BorderSize = 0 ;
      mPropertiesButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat ;
      mPropertiesButton.Image =
         ((System.Drawing.Image)(resources.GetObject("mPropertiesButton.Image"))) ;
      mPropertiesButton.Location = new System.Drawing.Point(176, 0);
      mPropertiesButton.Margin = new System.Windows.Forms.Padding(0) ;
      mPropertiesButton.Name = "mPropertiesButton" ;
      mPropertiesButton.Padding = new System.Windows.Forms.Padding(0) ;
      mPropertiesButton.Size = new System.Drawing.Size(17, 17) ;
      mPropertiesButton.TabIndex = 3 ;
      mPropertiesButton.UseVisualStyleBackColor = true ;
      mPropertiesButton.Visible = true ;
      mPropertiesButton.Click += new EventHandler( HandlePopertiesClick ) ;



      //
      // ResultsBalloonItem_t
      //
      this.AutoSize = true ;
      this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink ;
      this.BorderStyle = System.Windows.Forms.BorderStyle.None ;
      // Only the rank label is added, at index 0; Expand and Contract both rely on it staying the
      // first control.
      this.Controls.Add( mIdentifier ) ;
      this.FlowDirection = System.Windows.Forms.FlowDirection.LeftToRight ;
      this.Margin = new System.Windows.Forms.Padding(0) ;
      this.Name = "ResultsBalloonItem_t" ;
      this.Padding = new System.Windows.Forms.Padding(0) ;
      this.Size = new System.Drawing.Size(150, 12) ;
      this.TabIndex = 0 ;
      this.ResumeLayout(false) ;
      this.PerformLayout() ;
      #endregion
      }
   #endregion Construction

   #region ExpandableIntf_t implementation
   public
   virtual
   void
   Expand
      (
      )
      {
      // Acts only from the contracted state, when just the rank label is present. After expansion
      // the count is 2 or 3, so repeated calls add nothing. A result without properties gets only
      // the name.
      if
         (
         Controls.Count
         ==
         1
         )
         {
         // Suspending layout while adding controls gives one layout pass at the end instead of one
         // per addition.
         SuspendLayout() ;

         Controls.Add( mName ) ;
         if
            (
            mResult.HasProperties
            )
            {
            Controls.Add( mPropertiesButton ) ;
            }

         ResumeLayout( false ) ;
         PerformLayout() ;
         }
      }


   public
   virtual
   void
   Contract
      (
      )
      {
      SuspendLayout() ;

      // Removing index 1 until one control remains keeps the rank label and drops the name and the
      // button. Those stay referenced by their fields and are added again by the next Expand.
      while
         (
         Controls.Count
         >
         1
         )
         {
         Controls.RemoveAt( 1 ) ;
         }

      ResumeLayout( false ) ;
      PerformLayout() ;
      }
   #endregion ExpandableIntf_t implementation

   #region Destruction
   protected
   override
   void
   Dispose
      (
      bool disposing
      )
      {
      if
         (
         disposing
         )
         {
         try
            {
            #region Component Designer generated code
            // The disposal sits in try so that base.Dispose still runs if it throws.
            if
               (
               components != null
               )
               {
               components.Dispose() ;
               }
            #endregion
            }
         finally
            {
            base.Dispose( true ) ;
            }
         }
      else
         {
         base.Dispose( false ) ;
         }
      }
   #endregion Destruction

   #region Private member functions
   private
   void
   HandlePopertiesClick
      (
      object sender,
      EventArgs e
      )
      {
      mResult.DisplayProperties() ;
      }

   private
   void
   HandleIdentifierTextChanged
      (
      object sender,
      EventArgs e
      )
      {
      // Re-runs layout so the auto-sized panel grows or shrinks to fit the new rank text.
      PerformLayout() ;
      }

   #endregion Private member functions

   #region Private data
   IContainer  components ;
   Label       mIdentifier ;
   Label       mName ;
   Button      mPropertiesButton ;
   FindResult_t   mResult ;
   #endregion Private data
   }

   }
