/*
 * Builds a print job from the print properties and sends it either to the printer or to a preview
 * dialog. Each call asks CreatePagingManager for a fresh set of sections. Print reports failures
 * through MyExceptionHandler instead of letting them escape.
 */
using System;

namespace bc
{
	internal class PrintController_t
	{
		private PrintProperties_t mPrintProperties;
		private PrintMapController_t mMapController;

		public PrintController_t(PrintProperties_t aPrintProperties, PrintMapController_t aMapController)
		{
			mPrintProperties = aPrintProperties;
			mMapController = aMapController;
		}

		public void Print()
		{
			//
			// Use this using block to ensure that PrintDocument.Dispose gets called even when an exception is thrown.
			//
			using (var document = new PrintDocument_t(this, CreatePagingManager()))
			{
				// Errors raised during the printing run are kept on document.PrintingException, so
				// a run that returns normally can still have failed; that property is checked
				// after Print returns.
				try
				{
					document.Print();

					if (null != document.PrintingException)
					{
						MyExceptionHandler.GenerateAndDisplayExceptionReport(document.PrintingException, document);
					}
				}
				catch (System.ComponentModel.Win32Exception ex)
				{
					// A recorded printing exception is reported in place of the Win32Exception.
					// Otherwise codes 122 and 3003 are dropped without a report, and any other
					// code is reported.
					if (null != document.PrintingException)
					{
						MyExceptionHandler.GenerateAndDisplayExceptionReport(document.PrintingException, document);
					}
					else if (ex.NativeErrorCode != 122 && ex.NativeErrorCode != 3003)
					{
						MyExceptionHandler.GenerateAndDisplayExceptionReport(ex, document);
					}
				}
				catch (System.Exception ex)
				{
					MyExceptionHandler.GenerateAndDisplayExceptionReport(ex, document);
				}
			}
		}

		/// <summary>
		/// Returns true only when the preview dialog closes with OK; the using block disposes the
		/// form either way.
		/// </summary>
		public bool PrintPreview()
		{
			using (var preview = new PrintPreviewForm_t(this, CreatePagingManager()))
			{
				return preview.ShowDialog() == System.Windows.Forms.DialogResult.OK;
			}
		}

		public PrintProperties_t PrintProperties
		{
			get
			{
				PrintProperties_t result = mPrintProperties;
				return result;
			}
		}

		public PrintMapController_t MapController
		{
			get
			{
				PrintMapController_t result = mMapController;
				return result;
			}
		}

		/// <summary>
		/// The map section comes first when ShowMap is set. At most one more section follows: a
		/// route wins over a track, and a track over a geocache, with the feature flag choosing
		/// marine or driving directions. Example: ShowMap true, RouteTag null and TrackTag set
		/// gives two sections, map then track.
		/// </summary>
		private PrintPagingManager_t CreatePagingManager()
		{
			PrintPagingManager_t pagingManager = null;
			pagingManager = new PrintPagingManager_t();

			if (mPrintProperties.ShowMap)
				pagingManager.AddSection(new PrintMapPrinter_t(this));

			if (mPrintProperties.RouteTag != null && !Module1.GetApplicationFeatures().PrintMarineRouteDirections())
			{
				pagingManager.AddSection(new DrivingRoutePrinter(this, mPrintProperties.RouteTag));
			}
			else if (mPrintProperties.RouteTag != null && Module1.GetApplicationFeatures().PrintMarineRouteDirections())
			{
				pagingManager.AddSection(new MarineRoutePrinter(this, mPrintProperties.RouteTag));
			}
			else if (mPrintProperties.TrackTag != null)
			{
				pagingManager.AddSection(new PrintTrack_t(this, mPrintProperties.TrackTag));
			}
			else if (mPrintProperties.GeoCacheWaypointTag != null)
			{
				pagingManager.AddSection(new PrintGeoCache_t(this, mPrintProperties.GeoCacheWaypointTag));
			}

			PrintPagingManager_t result = pagingManager;
			return result;
		}
	}
}
