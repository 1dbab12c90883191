using System;
using System.Drawing.Printing;

namespace bc
{
	/// <summary>
	/// File > Print: the print setup of the map on the default printer, where page setup, printer
	/// setup, preview and print are chosen. The data list's Print opens the same for the selected
	/// route, track or geocache (UserDataEditor_PrintSelection).
	/// </summary>
	internal partial class MainForm_t
	{
		partial void AddPrintMenuItem()
		{
			AddMenuItem( mFileMenu, Module1.GetResManager2().GetString( "Print..." ), HandlePrintClicked );
		}

		private void HandlePrintClicked( object aSender, EventArgs aArgs )
		{
			ShowPrintSetup( null, null, null );
		}

		/// <summary>
		/// Opens the print setup of a printout of the map and of the route, track or geocache
		/// waypoint (each may be null). The pages are laid out on the default printer's page
		/// settings: where no printer is installed there are none, and the program's print error
		/// report says so.
		/// </summary>
		internal static void ShowPrintSetup( RouteTag_t aRoute, TrackTag_t aTrack, WaypointTag_t aGeoCache )
		{
			PrintMapController_t lMapController = null;
			try
			{
				PrintProperties_t lProperties = new PrintProperties_t( new PrinterSettings(), aRoute, aTrack, aGeoCache );
				lMapController = new PrintMapController_t( lProperties );
				using ( PrintSetupForm_t lForm = new PrintSetupForm_t( new PrintSetupController_t( lProperties, lMapController ) ) )
				{
					lForm.ShowDialog( Module1.GetApplication().MainWindowHandle );
				}
			}
			catch ( InvalidPrinterException lException )
			{
				MyExceptionHandler.GenerateAndDisplayExceptionReport( lException, null );
			}
			finally
			{
				if ( lMapController != null )
				{
					lMapController.Dispose();
				}
			}
		}
	}
}
