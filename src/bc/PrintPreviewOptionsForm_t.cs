/*
 * Modal dialog that lets the user choose which parts of a print preview to show: the map with its
 * grid, declination, scale and mini-map details, plus directions, notes and profile. On opening,
 * the checkboxes are loaded from the controller's PrintPreviewProperties. Choices the route cannot
 * support are cleared and disabled. The map-detail boxes are enabled only while the map box is
 * checked. Values are written back to the same properties object only when OK is pressed, so
 * Cancel leaves it untouched.
 */
namespace bc
{
	using System;
	using System.ComponentModel;

	using System.Drawing;
	using System.Windows.Forms;

	internal class PrintPreviewOptionsForm_t : BaseAppForm_t
	{
		/// <summary>
		/// If any step throws before lSuccess is set, the finally block disposes the partly built
		/// form through the base class before the exception propagates.
		/// </summary>
		public PrintPreviewOptionsForm_t (Form aOwner, PrintPreviewController_t aPrintPreviewController) : base (aOwner)
		{
			bool lSuccess = false;

			try
			{
				mPrintPreviewController = aPrintPreviewController;

				InitializeComponent ();
				
				// The designer captions of the group box and mini-map box are used as format
				// strings, with the localized "Map" word inserted into them.
				mMapDetailsGroupBox.Text		= string.Format (mMapDetailsGroupBox.Text, Module1.GetResManager2().GetString ("Map"));
				mMapCheckBox.Text				= Module1.GetResManager2().GetString ("Map");
				mMiniMapCheckBox.Text		= string.Format (mMiniMapCheckBox.Text, Module1.GetResManager2().GetString ("Map"));
				
				// This must follow InitializeComponent, because it reads and sets the controls
				// created there.
				SetControlValues ();
				lSuccess = true;
			}
			finally
			{
				if (!lSuccess)
				{
					base.Dispose (true);
				}
			}
		}

		#region Private Overrides
		
		// Clean up any resources being used.
		protected override void Dispose (bool aDisposing)
		{
			// OnDispose runs inside try so the base form is still disposed if releasing the
			// components throws.
			if( aDisposing )
			{
				try
				{
					OnDispose();
				}
				finally
				{
					base.Dispose (true);
				}
			}
			else
				base.Dispose (false);
		}
		
		#endregion Private Overrides

		#region Private Methods

		private void OnDispose()
		{
			if (components != null) 
			{
				components.Dispose();
			}
		}
	
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager (typeof (PrintPreviewOptionsForm_t));
			this.mNotesCheckBox = new System.Windows.Forms.CheckBox ();
			this.mDirectionsCheckBox = new System.Windows.Forms.CheckBox ();
			this.mProfileCheckBox = new System.Windows.Forms.CheckBox ();
			this.mMapDetailsGroupBox = new System.Windows.Forms.GroupBox ();
			this.mGridCheckBox = new System.Windows.Forms.CheckBox ();
			this.mDeclinationCheckBox = new System.Windows.Forms.CheckBox ();
			this.mScaleCheckBox = new System.Windows.Forms.CheckBox ();
			this.mMiniMapCheckBox = new System.Windows.Forms.CheckBox ();
			this.mMapCheckBox = new System.Windows.Forms.CheckBox ();
			this.mOkButtton = new System.Windows.Forms.Button ();
			this.mCancelButton = new System.Windows.Forms.Button ();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel ();
			System.Windows.Forms.GroupBox lElementsGroupBox = new System.Windows.Forms.GroupBox ();
			System.Windows.Forms.TableLayoutPanel lTableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel ();
			lElementsGroupBox.SuspendLayout();
			this.mMapDetailsGroupBox.SuspendLayout();
			lTableLayoutPanel1.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// lElementsGroupBox
			// 
			resources.ApplyResources (lElementsGroupBox, "theRouteDetailsGroupBox");
			lElementsGroupBox.BackColor = System.Drawing.SystemColors.Control;
			lElementsGroupBox.Controls.Add (this.mNotesCheckBox);
			lElementsGroupBox.Controls.Add (this.mDirectionsCheckBox);
			lElementsGroupBox.Controls.Add (this.mProfileCheckBox);
			lElementsGroupBox.MinimumSize = new System.Drawing.Size (140, 0);
			lElementsGroupBox.Name = "theRouteDetailsGroupBox";
			lElementsGroupBox.TabStop = false;
			// 
			// mNotesCheckBox
			// 
			resources.ApplyResources (this.mNotesCheckBox, "mNotesCheckBox");
			this.mNotesCheckBox.Name = "mNotesCheckBox";
			this.mNotesCheckBox.UseVisualStyleBackColor = true;
			this.mNotesCheckBox.Click += new System.EventHandler (this.HandleMainElementCheckBoxCheckedChanged);
			// 
			// mDirectionsCheckBox
			// 
			resources.ApplyResources (this.mDirectionsCheckBox, "mDirectionsCheckBox");
			this.mDirectionsCheckBox.Name = "mDirectionsCheckBox";
			this.mDirectionsCheckBox.UseVisualStyleBackColor = true;
			this.mDirectionsCheckBox.Click += new System.EventHandler (this.HandleMainElementCheckBoxCheckedChanged);
			// 
			// mProfileCheckBox
			// 
			resources.ApplyResources (this.mProfileCheckBox, "mProfileCheckBox");
			this.mProfileCheckBox.Name = "mProfileCheckBox";
			this.mProfileCheckBox.UseVisualStyleBackColor = true;
			this.mProfileCheckBox.Click += new System.EventHandler (this.HandleMainElementCheckBoxCheckedChanged);
			// 
			// mMapDetailsGroupBox
			// 
			resources.ApplyResources (this.mMapDetailsGroupBox, "mMapDetailsGroupBox");
			this.mMapDetailsGroupBox.Controls.Add (this.mGridCheckBox);
			this.mMapDetailsGroupBox.Controls.Add (this.mDeclinationCheckBox);
			this.mMapDetailsGroupBox.Controls.Add (this.mScaleCheckBox);
			this.mMapDetailsGroupBox.Controls.Add (this.mMiniMapCheckBox);
			this.mMapDetailsGroupBox.Controls.Add (this.mMapCheckBox);
			this.mMapDetailsGroupBox.Name = "mMapDetailsGroupBox";
			this.mMapDetailsGroupBox.TabStop = false;
			// 
			// mGridCheckBox
			// 
			resources.ApplyResources (this.mGridCheckBox, "mGridCheckBox");
			this.mGridCheckBox.Name = "mGridCheckBox";
			this.mGridCheckBox.UseVisualStyleBackColor = true;
			// 
			// mDeclinationCheckBox
			// 
			resources.ApplyResources (this.mDeclinationCheckBox, "mDeclinationCheckBox");
			this.mDeclinationCheckBox.Name = "mDeclinationCheckBox";
			this.mDeclinationCheckBox.UseVisualStyleBackColor = true;
			// 
			// mScaleCheckBox
			// 
			resources.ApplyResources (this.mScaleCheckBox, "mScaleCheckBox");
			this.mScaleCheckBox.Name = "mScaleCheckBox";
			this.mScaleCheckBox.UseVisualStyleBackColor = true;
			// 
			// mMiniMapCheckBox
			// 
			resources.ApplyResources (this.mMiniMapCheckBox, "mMiniMapCheckBox");
			this.mMiniMapCheckBox.Name = "mMiniMapCheckBox";
			this.mMiniMapCheckBox.UseVisualStyleBackColor = true;
			// 
			// mMapCheckBox
			// 
			resources.ApplyResources (this.mMapCheckBox, "mMapCheckBox");
			this.mMapCheckBox.Name = "mMapCheckBox";
			this.mMapCheckBox.UseVisualStyleBackColor = true;
			this.mMapCheckBox.Click += new System.EventHandler (this.HandleMainElementCheckBoxCheckedChanged);
			this.mMapCheckBox.CheckedChanged += new System.EventHandler (this.HandleMapCheckBoxCheckedChanged);
			// 
			// mOkButtton
			// 
			resources.ApplyResources (this.mOkButtton, "mOkButtton");
			this.mOkButtton.Name = "mOkButtton";
			this.mOkButtton.UseVisualStyleBackColor = true;
			this.mOkButtton.Click += new System.EventHandler (this.HandleOkButttonClicked);
			// 
			// mCancelButton
			// 
			resources.ApplyResources (this.mCancelButton, "mCancelButton");
			this.mCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.mCancelButton.Name = "mCancelButton";
			this.mCancelButton.UseVisualStyleBackColor = true;
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources (lTableLayoutPanel1, "tableLayoutPanel1");
			lTableLayoutPanel1.Controls.Add (this.tableLayoutPanel2, 1, 1);
			lTableLayoutPanel1.Controls.Add (this.mMapDetailsGroupBox, 0, 0);
			lTableLayoutPanel1.Controls.Add (lElementsGroupBox, 1, 0);
			lTableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// tableLayoutPanel2
			// 
			resources.ApplyResources (this.tableLayoutPanel2, "tableLayoutPanel2");
			this.tableLayoutPanel2.Controls.Add (this.mOkButtton, 0, 0);
			this.tableLayoutPanel2.Controls.Add (this.mCancelButton, 1, 0);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			// 
			// PrintPreviewOptionsForm_t
			// 
			this.AcceptButton = this.mOkButtton;
			resources.ApplyResources (this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.mCancelButton;
			this.Controls.Add (lTableLayoutPanel1);
			this.Name = "PrintPreviewOptionsForm_t";
			lElementsGroupBox.ResumeLayout(false);
			lElementsGroupBox.PerformLayout();
			this.mMapDetailsGroupBox.ResumeLayout(false);
			this.mMapDetailsGroupBox.PerformLayout();
			lTableLayoutPanel1.ResumeLayout(false);
			lTableLayoutPanel1.PerformLayout();
			this.tableLayoutPanel2.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion // windows form designer generated code
        
	    #region Notification handlers

		/// <summary>
		/// Properties are copied back before the dialog closes, so a caller that sees
		/// DialogResult.OK finds the new choices already in PrintPreviewProperties.
		/// </summary>
		private void HandleOkButttonClicked (object aSender, EventArgs aEventArgs)
		{
			GetControlValues();
			DialogResult = DialogResult.OK;
		}
		
		#endregion Notification handlers

    	/// <summary>
    	/// Notes and profile follow the saved settings only when the controller reports them
    	/// present or showable. With no directions, all three route elements are unchecked and
    	/// locked, and the map is forced on and locked, so the preview always has something to
    	/// show.
    	/// </summary>
    	private void SetControlValues()
        {
			PrintPreviewProperties_t lPrintPreviewProperties	= mPrintPreviewController.PrintPreviewProperties;
			mMapCheckBox.Checked										= lPrintPreviewProperties.ShowMap;

			if (mPrintPreviewController.DirectionsArePresent)
			{
				mDirectionsCheckBox.Checked						= lPrintPreviewProperties.ShowDirections;

				if (mPrintPreviewController.AreNotesPresent)
					mNotesCheckBox.Checked							= lPrintPreviewProperties.ShowNotes;
				else
				{
					mNotesCheckBox.Checked							= false;
					mNotesCheckBox.Enabled							= false;
				}

				if (mPrintPreviewController.CanProfileBeShown)
					mProfileCheckBox.Checked						= lPrintPreviewProperties.ShowProfile;
				else
				{
					mProfileCheckBox.Checked						= false;
					mProfileCheckBox.Enabled						= false;
				}
			}
			else
			{
				mDirectionsCheckBox.Checked						= false;
				mProfileCheckBox.Checked							= false;
				mNotesCheckBox.Checked								= false;
				mDirectionsCheckBox.Enabled						= false;
				mProfileCheckBox.Enabled							= false;
				mNotesCheckBox.Enabled								= false;
				
				//also can't turn off the map when there's no directions
				mMapCheckBox.Checked									= true;
				mMapCheckBox.Enabled									= false;
			}
			// Setting mMapCheckBox.Checked raises CheckedChanged only when the value changes, so
			// this call also refreshes the detail boxes when the value stays the same.
			SetMapCheckBoxes();
		}

		/// <summary>
		/// All eight flags are written, including disabled boxes, which hold false.
		/// </summary>
		private void GetControlValues()
		{
			PrintPreviewProperties_t lPrintPreviewProperties	= mPrintPreviewController.PrintPreviewProperties;
			lPrintPreviewProperties.ShowMagneticVariation		= mDeclinationCheckBox.Checked;
			lPrintPreviewProperties.ShowScale							= mScaleCheckBox.Checked;
			lPrintPreviewProperties.ShowMinimap						= mMiniMapCheckBox.Checked;
			lPrintPreviewProperties.ShowMap								= mMapCheckBox.Checked;
			lPrintPreviewProperties.ShowNotes							= mNotesCheckBox.Checked;
			lPrintPreviewProperties.ShowDirections						= mDirectionsCheckBox.Checked;
			lPrintPreviewProperties.ShowProfile							= mProfileCheckBox.Checked;
			lPrintPreviewProperties.ShowGrid								= mGridCheckBox.Checked;
		}

		/// <summary>
		/// With the map on, the detail boxes are reloaded from the saved properties, not from their
		/// current state. For example, if ShowGrid is saved as true and the user clears grid, then
		/// unchecks and rechecks the map, grid shows checked again.
		/// </summary>
		private void SetMapCheckBoxes()
		{
			bool lMapChecked						= mMapCheckBox.Checked;
			
			if (lMapChecked)
			{
				PrintPreviewProperties_t lPrintPreviewProperties	= mPrintPreviewController.PrintPreviewProperties;
				mDeclinationCheckBox.Checked										= lPrintPreviewProperties.ShowMagneticVariation;
				mScaleCheckBox.Checked												= lPrintPreviewProperties.ShowScale;
				mMiniMapCheckBox.Checked											= lPrintPreviewProperties.ShowMinimap;
				mGridCheckBox.Checked												= lPrintPreviewProperties.ShowGrid;
			}
			else
			{
				mDeclinationCheckBox.Checked			= false;
				mScaleCheckBox.Checked					= false;
				mMiniMapCheckBox.Checked				= false;
				mGridCheckBox.Checked					= false;
			}
			
			mDeclinationCheckBox.Enabled	= lMapChecked;
			mScaleCheckBox.Enabled			= lMapChecked;
			mMiniMapCheckBox.Enabled		= lMapChecked;
			mGridCheckBox.Enabled					= lMapChecked;
		}

		private void HandleMapCheckBoxCheckedChanged (object aSender, EventArgs aEventArgs)
		{
			SetMapCheckBoxes();
		}
		
		/// <summary>
		/// This handles Click on map, directions, notes and profile, after the box has already
		/// toggled. Clearing the last checked one turns the map back on, so at least one main
		/// element stays selected.
		/// </summary>
		private void HandleMainElementCheckBoxCheckedChanged (object sender, EventArgs e)
		{
			if (!mMapCheckBox.Checked && !mDirectionsCheckBox.Checked && !mNotesCheckBox.Checked && !mProfileCheckBox.Checked)
			{
				//can't uncheck all main elements - ignore
				mMapCheckBox.Checked	= true;
				
				//make sure dependents are handled
				this.HandleMapCheckBoxCheckedChanged (sender, e);
			}
		}
		
		#endregion Private Methods
		
		#region Data Members
        
		/// <summary>
		/// Supplies the properties object this dialog reads and writes, and the flags saying
		/// whether directions, notes and a profile are available.
		/// </summary>
		private PrintPreviewController_t mPrintPreviewController;
        private CheckBox mDeclinationCheckBox;
        private CheckBox mScaleCheckBox;
        private CheckBox mMiniMapCheckBox;
        private CheckBox mMapCheckBox;
        private CheckBox mNotesCheckBox;
        private CheckBox mDirectionsCheckBox;
        private CheckBox mProfileCheckBox;
        private Button mOkButtton;
        private Button mCancelButton;
        private CheckBox mGridCheckBox;
        private GroupBox mMapDetailsGroupBox;
        private TableLayoutPanel tableLayoutPanel2;
        
		/// <summary>
		/// This is never assigned here, so OnDispose's null check skips it.
		/// </summary>
		private Container components = null;

		#endregion Data Members
    }
}
