using BaseCampMobile;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using fnd;
using clr;

namespace bc {
	internal partial class FindTrailsList_t : FindListBase_t {
		System.ComponentModel.IContainer components;

		public FindTrailsList_t() {
			bool lStatus = false;
			try {
				InitializeComponent();
				// Subscribing to the shared controller outlives this control unless detached when
				// it is disposed.
				Managed.FindTrailController.ResultsChanged += HandleResultsChanged;
				lStatus = true;
			} finally {
				// On a failed construction the base is disposed so a half-built control does not
				// linger.
				if (!lStatus) {
					base.Dispose(true);	
				}
			}
		}

		void HandleResultsChanged() {
			// Rebinds the whole list on every change, since inserts renumber ranks across the
			// list.
			base.SetList(Managed.FindTrailController.Results, 0);
		}

		/// <summary>
		/// Puts the balloon of each selected trail up on the map.
		/// </summary>
		protected override void ShowOnMap() {
			foreach (ListViewItem lItem in SelectedItems) {
				FindResult_t lResult = (FindResult_t)lItem.Tag;
				lResult.CreateMarker();
				lResult.Marker.ShowPopup();
			}
		}

		/// <summary>
		/// Shows the properties of the one selected trail.
		/// </summary>
		protected override void ShowProperties() {
			if (SelectedItems.Count == 1) {
				((FindResult_t)SelectedItems[0].Tag).DisplayProperties();
			}
		}

		void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.SuspendLayout();
			this.MultiSelect = false;
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Stops following the trail search and disposes the components the designer made.
		/// </summary>
		private void OnDispose()
		{
			Managed.FindTrailController.ResultsChanged -= HandleResultsChanged;
			if ( components != null )
			{
				components.Dispose();
			}
		}

		protected override void Dispose([MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing) {
			if (disposing) {
				try {
					OnDispose();
				} finally {
					base.Dispose(true);
				}
			} else {
				base.Dispose(false);
			}
		}
	}
}
