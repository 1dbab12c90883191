/*
 * Provides a toolbar with two image buttons that start a map feature search. Each button first
 * closes the tide viewer, then passes its own pair of codes to Module1.FindMapFeatures. Both
 * buttons start disabled. Once Initialize subscribes to the find controller's
 * SupportedTypesChanged, each raise of that event enables each button according to whether its
 * folder type is supported. Dispose removes that subscription.
 */
namespace bc {

	internal partial class TideCurrentToolbar_t
		: System.Windows.Forms.ToolStrip {
		public TideCurrentToolbar_t() {
			try {
				InitializeComponent();
			}
			catch {
				base.Dispose( true );
				throw;
			}
		}

		public void Initialize() {
			// Initialize only subscribes; the buttons stay disabled until the controller first
			// raises the event, since nothing here reads the current state.
			Module1.GetFindControllerInstance().SupportedTypesChanged += new System.EventHandler( this.HandleSupportedTypesChanged );
		}

		private void InitializeComponent() {
			System.Windows.Forms.ToolStripItem[] lItems = null;
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TideCurrentToolbar_t));
			this.mTidePredictionButton = new System.Windows.Forms.ToolStripButton();
			this.mCurrentPredictionButton = new System.Windows.Forms.ToolStripButton();
			this.SuspendLayout();
			// 
			// mTidePredictionButton
			// 
			this.mTidePredictionButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources( this.mTidePredictionButton, "mTidePredictionButton" );
			this.mTidePredictionButton.Enabled = false;
			this.mTidePredictionButton.Name = "mTidePredictionButton";
			this.mTidePredictionButton.Click += new System.EventHandler( this.HandleTidePredictionClicked );
			// 
			// mCurrentPredictionButton
			// 
			this.mCurrentPredictionButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources( this.mCurrentPredictionButton, "mCurrentPredictionButton" );
			this.mCurrentPredictionButton.Enabled = false;
			this.mCurrentPredictionButton.Name = "mCurrentPredictionButton";
			this.mCurrentPredictionButton.Click += new System.EventHandler( this.HandleCurrentPredictionClicked );
			// 
			// $this
			// 
			resources.ApplyResources( this, "$this" );
			this.ImageScalingSize = new System.Drawing.Size( 19, 19 );
			lItems = new System.Windows.Forms.ToolStripItem[] {
				this.mTidePredictionButton,
				this.mCurrentPredictionButton
			};
			this.Items.AddRange( lItems );
			this.Name = "mTideToolStrip";
			this.ResumeLayout( false );
		}

		private void HandleTidePredictionClicked( System.Object sender, System.EventArgs e ) {
			// The viewer is closed before searching; the second code is the only difference from
			// the current-prediction handler.
			Module1.GetTideViewerInstance().Close();
			Module1.FindMapFeatures( 0xE2, 0x14B );
		}

		private void HandleCurrentPredictionClicked( System.Object sender, System.EventArgs e ) {
			Module1.GetTideViewerInstance().Close();
			Module1.FindMapFeatures( 0xE2, 0x17C );
		}

		private void HandleSupportedTypesChanged( System.Object sender, System.EventArgs e ) {
			bool lTideSupported = Module1.GetFindControllerInstance().TypeIsSupported( mpl.Items_t.TideFolder_t );
			bool lCurrentSupported = Module1.GetFindControllerInstance().TypeIsSupported( mpl.Items_t.CurrentFolder_t );
			mTidePredictionButton.Enabled = lTideSupported;
			mCurrentPredictionButton.Enabled = lCurrentSupported;
			// When neither type is supported, both buttons are disabled and an open tide viewer is
			// closed as well.
			if ( lTideSupported == false && lCurrentSupported == false ) {
				Module1.GetTideViewerInstance().Close();
			}
		}

		/// <summary>
		/// Unhooks what Initialize hooked.
		/// </summary>
		private void ReleaseResources() {
			Module1.GetFindControllerInstance().SupportedTypesChanged -= new System.EventHandler( this.HandleSupportedTypesChanged );
		}

		protected override void Dispose( bool disposing ) {
			// Unhooking happens before base disposal, and finally guarantees base disposal even if
			// unhooking throws.
			if ( disposing ) {
				try {
					ReleaseResources();
				} finally {
					base.Dispose( true );
				}
			}
			else {
				base.Dispose( false );
			}
		}

		private System.Windows.Forms.ToolStripButton mTidePredictionButton;
		private System.Windows.Forms.ToolStripButton mCurrentPredictionButton;
	}
}
