using System;
using System.Drawing;
using System.Windows.Forms;

namespace bc
{
	/// <summary>
	/// Drives the print setup forms: it holds the print properties and the map controller they
	/// preview, changes printer and page settings through the standard dialogs, and prints or
	/// previews through a PrintController_t. Any change of paper, margins or page count raises
	/// PageLayoutChanged after the map layout has been rebuilt.
	/// </summary>
	internal class PrintSetupController_t
	{
		public delegate void EventHandler_t();

		public event EventHandler_t PageLayoutChanged;

		private readonly PrintProperties_t mPrintProperties;
		private readonly PrintMapController_t mMapController;

		public PrintSetupController_t(PrintProperties_t aPrintProperties, PrintMapController_t aMapController)
		{
			mPrintProperties = aPrintProperties;
			mMapController = aMapController;
		}

		public PrintProperties_t PrintProperties
		{
			get { return mPrintProperties; }
		}

		public PrintMapController_t MapController
		{
			get { return mMapController; }
		}

		public PrintMapLayout_t MapLayout
		{
			get { return mMapController.MapLayout; }
		}

		public string PrinterName
		{
			get { return mPrintProperties.PrinterSettings.PrinterName; }
		}

		/// <summary>
		/// The size of the whole printed map area scaled to fit aArea with its proportions kept.
		/// For example, a 1000 by 500 map in a 300 by 300 area gives 300 by 150.
		/// </summary>
		public SizeF CalculateScaledMapAreaSize(Size aArea)
		{
			Size mapSize = MapLayout.MapSize;
			if (mapSize.Width <= 0 || mapSize.Height <= 0)
				return new SizeF(aArea.Width, aArea.Height);

			float scale = Math.Min((float)aArea.Width / mapSize.Width, (float)aArea.Height / mapSize.Height);
			return new SizeF(mapSize.Width * scale, mapSize.Height * scale);
		}

		/// <summary>
		/// Moves the printed map by a drag of aDelta pixels over a preview of aClientSize pixels.
		/// The delta is scaled from the preview to the map's own pixels first.
		/// </summary>
		public void PanMainMap(Size aDelta, Size aClientSize)
		{
			Size mapSize = MapLayout.MapSize;
			if (aClientSize.Width <= 0 || aClientSize.Height <= 0)
				return;

			SizeF delta = new SizeF(aDelta.Width * (float)mapSize.Width / aClientSize.Width,
			                        aDelta.Height * (float)mapSize.Height / aClientSize.Height);
			mMapController.PanMap(delta);
		}

		public void Print()
		{
			new PrintController_t(mPrintProperties, mMapController).Print();
		}

		/// <summary>True when the preview was closed by printing.</summary>
		public bool PrintPreview()
		{
			return new PrintController_t(mPrintProperties, mMapController).PrintPreview();
		}

		/// <summary>
		/// The standard printer dialog edits the properties' printer settings in place.
		/// </summary>
		public void ChangePrinterSettings()
		{
			using (PrintDialog dialog = new PrintDialog())
			{
				dialog.PrinterSettings = mPrintProperties.PrinterSettings;
				dialog.AllowSomePages = false;
				dialog.UseEXDialog = true;
				if (dialog.ShowDialog(Module1.GetApplication().MainWindowHandle) == DialogResult.OK)
					OnPageLayoutChanged();
			}
		}

		/// <summary>
		/// The page setup form writes paper, margins, page layout and the printed parts straight
		/// into the print properties when it closes with OK.
		/// </summary>
		public void ChangePageSetup()
		{
			using (PrintPageSetupForm_t form = new PrintPageSetupForm_t(this))
			{
				if (form.ShowDialog(Module1.GetApplication().MainWindowHandle) == DialogResult.OK)
					OnPageLayoutChanged();
			}
		}

		private void OnPageLayoutChanged()
		{
			mMapController.RefreshLayout();
			EventHandler_t handler = PageLayoutChanged;
			if (handler != null)
				handler();
		}
	}
}
