/*
 * Shows a strip in the system info colour that hosts one caller-supplied notification control in
 * its stretching left column, with a small-font info label and a close button in an auto-sized
 * right column. Display replaces any earlier notification, subscribes to the new one's Closing
 * event and makes the bar visible. Close hides the bar and detaches the notification. The close
 * button and the hosted notification's Closing both go through one handler that raises this bar's
 * own Closing, so the owner decides when to call Close. DisplayInProgress reports the flag that
 * Display sets and Close clears.
 */
namespace bc {

	internal partial class NotificationBar_t
		: System.Windows.Forms.TableLayoutPanel {
		public NotificationBar_t() {
			mControlsLayout	= new System.Windows.Forms.TableLayoutPanel();
			mInfoLabel		= new System.Windows.Forms.Label();
			mCloseButton	= new CloseButton_t();

			// If any setup step throws, the half-built panel is disposed before the exception is
			// rethrown, so its children and handle are released before the caller sees the error.
			try {
				// Layout is suspended on both panels while children and styles are added, then
				// resumed and performed once at the end.
				this.SuspendLayout();
				this.mControlsLayout.SuspendLayout();
				// The label font keeps the label's current face and style but drops to 6.75
				// points.
				using ( Native.FontHandle minInfoFont = new Native.FontHandle( new System.Drawing.Font( mInfoLabel.Font.Name, 6.75F, mInfoLabel.Font.Style ) ) ) {
					// 
					// mInfoLabel
					// 
					this.mInfoLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
					this.mInfoLabel.AutoSize = true;
					this.mInfoLabel.Font = minInfoFont.Get();
					this.mInfoLabel.Margin = new System.Windows.Forms.Padding( 0 );
					this.mInfoLabel.Text = string.Empty;
					// 
					// mCloseButton
					// 
					this.mCloseButton.Anchor = System.Windows.Forms.AnchorStyles.Left;
					this.mCloseButton.TabIndex = 3;
					this.mCloseButton.Click += new System.EventHandler( this.HandleCloseClick );
					// 
					// mControlsLayout
					// 
					this.mControlsLayout.AutoSize = true;
					this.mControlsLayout.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
					this.mControlsLayout.ColumnCount = 2;
					this.mControlsLayout.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.AutoSize ) );
					this.mControlsLayout.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.AutoSize ) );
					this.mControlsLayout.Controls.Add( mInfoLabel, 0, 0 );
					this.mControlsLayout.Controls.Add( mCloseButton, 1, 0 );
					this.mControlsLayout.Margin = new System.Windows.Forms.Padding( 0 );
					this.mControlsLayout.RowCount = 1;
					this.mControlsLayout.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.AutoSize ) );
					this.mControlsLayout.TabIndex = 2;
					// 
					// NotificationBar_t
					// 
					this.AutoSize = true;
					this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
					this.BackColor = System.Drawing.SystemColors.Info;
					this.ColumnCount = 2;
					// Column 0 takes 100 percent of the spare width and receives the notification
					// added by Display; column 1 auto-sizes to the label and button block, which
					// keeps that block against the right edge.
					this.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Percent, 100F ) );
					this.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.AutoSize ) );
					this.Controls.Add( this.mControlsLayout, 1, 0 );
					this.Margin = new System.Windows.Forms.Padding( 0 );
					// The height stays at least 24 pixels even when the grow-and-shrink content is
					// shorter.
					this.MinimumSize = new System.Drawing.Size( 0, 24 );
					this.Name = "NotificationBar_t";
					this.RowCount = 1;
					this.RowStyles.Add( new System.Windows.Forms.RowStyle() );
					this.Size = new System.Drawing.Size( 232, 24 );
					this.TabIndex = 1;
					// The bar starts hidden, and only Display makes it visible.
					this.Visible = false;
					// The inner panel is resumed before the outer one, so the outer layout sees
					// the child's final size.
					this.mControlsLayout.ResumeLayout( false );
					this.mControlsLayout.PerformLayout();
					this.ResumeLayout( false );
					this.PerformLayout();
				}
			}
			catch {
				base.Dispose( true );
				throw;
			}
		}

		public void Close() {
			// The flag is cleared and the bar hidden before the notification is unhooked and
			// removed.
			mDisplayInProgress = false;

			this.Visible = false;
			Cleanup();
		}

		public void Display( Notification_t aNotification, string aInfo ) {
			mDisplayInProgress = true;

			this.SuspendLayout();
			// Cleanup runs first, so a second Display replaces the control in cell 0,0 instead of
			// stacking another one, and the old notification's Closing no longer reaches this bar.
			Cleanup();

			mNotification = aNotification;
			// The notification's own Closing is forwarded through HandleCloseClick and surfaces as
			// this bar's Closing, with the bar as sender.
			mNotification.Closing += new System.EventHandler( this.HandleCloseClick );
			Controls.Add( mNotification, 0, 0 );
			this.Info = aInfo;

			this.Visible = true;
			// One layout pass covers the swap, the new label text and the visibility change
			// together.
			this.ResumeLayout( false );
			this.PerformLayout();
		}

		public bool DisplayInProgress {
			get {
				return mDisplayInProgress;
			}
		}

		public string Info {
			set {
				mInfoLabel.Text = value;
			}
		}

		public event System.EventHandler Closing;

		private void Cleanup() {
			// The handler is removed with a fresh delegate for the same method on the same
			// instance, which delegate equality matches to the one added in Display.
			if ( mNotification != null ) {
				mNotification.Closing -= new System.EventHandler( this.HandleCloseClick );
				Controls.Remove( mNotification );
			}
		}

		private void HandleCloseClick( System.Object sender, System.EventArgs e ) {
			// The event is copied to a local before the null check, so an unsubscribe between the
			// check and the call cannot leave a null to invoke. The sender becomes this bar and
			// the arguments Empty, so subscribers cannot tell a button click from a notification
			// closing.
			System.EventHandler lHandler = Closing;
			if ( lHandler != null ) {
				lHandler( this, System.EventArgs.Empty );
			}
		}

		/// <summary>
		/// Takes the shown notification out; the child controls go with the panel.
		/// </summary>
		private void ReleaseResources() {
			Cleanup();
		}

		protected override void Dispose( bool disposing ) {
			// When disposing, Cleanup runs first and base disposal still happens in finally if it
			// throws; the finalizer path skips Cleanup because other managed objects must not be
			// touched then.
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

		private bool mDisplayInProgress;
		private Notification_t mNotification;
		private System.Windows.Forms.TableLayoutPanel mControlsLayout;
		private System.Windows.Forms.Label mInfoLabel;
		private CloseButton_t mCloseButton;
	}
}
