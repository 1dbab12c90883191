/*
 * Lets the user set the maximum number of points on a route made from a track, or choose
 * automatic, which is stored as -1. Load fills the controls from the saved options; closing with
 * OK validates the text, writes the value back and saves, or keeps the dialog open with an error.
 */
using System;
using System.Windows.Forms;

namespace bc
{
	internal partial class ConvertTrackOptionsForm_t : BaseAppForm_t
	{
		public ConvertTrackOptionsForm_t(Form aOwner)
			: base(aOwner)
		{
			mOptions = Module1.GetUserSettings().ApplicationOptions;
			
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
		}
		
		public int MaxPoints
		{
			get { return mOptions.MaxPointsOnRouteFromTrack; }
		}
		
		private bool ValidateMaxPoints()
		{
			if (mAutoCheck.Checked) {
				mOptions.MaxPointsOnRouteFromTrack = -1;
			} else {
				int count;
				if (!int.TryParse(mMaxPointsText.Text, out count)) {
					mError.SetError(mMaxPointsText, Module1.GetResourceManager().GetString("Please enter a number"));
					return false;
				}
				if (count < 1) {
					mError.SetError(mMaxPointsText, Module1.GetResManager2().GetString("The route must contain at least 1 point"));
					return false;
				}
				
				mOptions.MaxPointsOnRouteFromTrack = count;
			}
			mOptions.Save();
			return true;
		}
		
		void HandleAutoCheckedChanged(object aSender, EventArgs aEventArgs)
		{
			mMaxPointsText.Enabled = !(mAutoCheck.Checked);
		}

		void HandleFormLoad(object aSender, EventArgs aEventArgs)
		{
			// Any value of zero or below is shown as automatic.
			if (MaxPoints > 0) {
				mMaxPointsText.Text = MaxPoints.ToString();
				mAutoCheck.Checked = false;
			} else
				mAutoCheck.Checked = true;
		}
		
		void HandleFormClosing(object aSender, FormClosingEventArgs aEventArgs)
		{
			if (DialogResult == DialogResult.OK) {
				// Only OK validates and saves; Cancel closes with the options unchanged.
				aEventArgs.Cancel = !(ValidateMaxPoints());
			}
		}
		
		private ApplicationOptions_t mOptions;
	}
}
