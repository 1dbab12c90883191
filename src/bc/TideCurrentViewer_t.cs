/*
 * Singleton that holds the owner form and one marker per tool overlay, pairing each overlay with a
 * slot that starts as null. When the dialog closes and is no longer visible, each filled slot's
 * First is disposed if it is disposable, and the slot is cleared.
 */
using System;
using System.Collections.Generic;
using bc;
using Native;

namespace bc
{
	internal class TideCurrentViewer_t : Singleton_t<TideCurrentViewer_t>
	{
		private System.Windows.Forms.Form mOwner;

		private List<OverlayMarker> mMarkerList;

		private TideCurrentDialog_t mDialog;

		private TideCurrentViewer_t() {
			mOwner = null;
			mMarkerList = new List<OverlayMarker>();
			mDialog = null;
		}

		public void Initialize(System.Windows.Forms.Form aOwner, IList<ToolOverlayIntf_t> aControlCollection) {
			mOwner = aOwner;
			// Markers are appended, so a second Initialize call adds duplicates.
			foreach (ToolOverlayIntf_t aOverlay in aControlCollection) {
				mMarkerList.Add(new OverlayMarker(aOverlay, null));
			}
		}

		public void Close() {
			if ((mDialog != null) && mDialog.Visible) {
				mDialog.Close();
			}
		}

		private void HandleDialogClosing(object aSender, EventArgs aEventArgs) {
			if (!mDialog.Visible) {
				foreach (OverlayMarker aMarker in mMarkerList) {
					if (aMarker.Second != null) {
						IDisposable aDisposable = ( aMarker.Second.First as IDisposable );
						if (aDisposable != null) {
							aDisposable.Dispose();
						}
						aMarker.Second = null;
					}
				}
			}
		}

	}
}
