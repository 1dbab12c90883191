using System;

namespace bc
{
	/// <summary>
	/// View > Tide and Current Prediction Time: the time for which tides and currents are
	/// predicted; the main form owns the dialog.
	/// </summary>
	internal partial class MainForm_t
	{
		partial void AddTidesCurrentsMenuItem()
		{
			AddMenuItem( mViewMenu, Module1.GetResManager().GetString( "Tide and Current Prediction Time" ), HandleTidePredictionTimeClicked );
		}

		private void HandleTidePredictionTimeClicked( object aSender, EventArgs aArgs )
		{
			Module1.GetTideDialogViewerInstance().Initialize( this );
			Module1.GetTideDialogViewerInstance().Show();
		}
	}
}
