/*
 * A notification whose close handler raises the base Closing event with itself as sender; its
 * Dispose only defers to the base class.
 */
using System;
using System.Windows.Forms;

namespace bc
{
	class PhotoWaypointConversionNotification_t :Notification_t
	{
		/// <summary>
		///  Context Menu item representing the 'close' or 'dismiss' option
		/// </summary>
		private ToolStripMenuItem mClose;

		#region Object Death

		//******************************************************************************
		// HandleCloseClicked
		//  
		private void HandleCloseClicked(object aSender, EventArgs aArgs)
		{
			// Takes the same dismissal path that the product restrictions notification uses after
			// its menu choice.
			raise_Closing(this, EventArgs.Empty);
		}


		//******************************************************************************
		// Dispose
		//  
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}

		}
		#endregion
	}
}
