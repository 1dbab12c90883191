using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using bc;
using Native;

namespace bc
{
	internal partial class SplashScreen_t : SimpleLayeredForm_t
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Timer mTimer;

		private Label mCopyright;

		public SplashScreen_t( Form aOwner ) : base( aOwner )
		{
			unsafe {
				// If setup fails, the half-built form is disposed before the exception is
				// rethrown.
				try {
					InitializeComponent();

					mCopyright.Text = Module1.ToManagedString( Module1.GetCopyright( Module1.GetAppMetaData( ) ) );
					BackgroundImage = Module1.GetResManager().Image( "SplashScreen" );
					FollowParentMove = false;
					StartPosition = FormStartPosition.Manual;
					Screen aScreen = Module1.DialogScreen();
					Bounds = Module1.CenterOnScreen(aScreen, Size);
				}
				catch {
					base.Dispose( true );
					throw;
				}
			}
		}

		public new void CustomClose() {
			// Non-NT platforms and NT versions below 6 close at once; newer Windows versions fade
			// out first through the 10 ms timer.
			if (( Environment.OSVersion.Platform != PlatformID.Win32NT ) || ( Environment.OSVersion.Version.Major < 6 )) {
				Close();
			} else {
				mTimer.Enabled = true;
			}
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SplashScreen_t));
			this.components = new System.ComponentModel.Container();
			this.mTimer = new System.Windows.Forms.Timer(this.components);
			this.mCopyright = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// mTimer
			// 
			this.mTimer.Interval = 10;
			this.mTimer.Tick += new System.EventHandler(this.HandleTimerTick);
			// 
			// mCopyright
			// 
			this.mCopyright.BackColor = System.Drawing.Color.Black;
			this.mCopyright.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.mCopyright.Location = new System.Drawing.Point(100, 321);
			this.mCopyright.Name = "mCopyright";
			this.mCopyright.Size = new System.Drawing.Size(280, 16);
			this.mCopyright.TabIndex = 0;
			this.mCopyright.Text = "##Copyright##";
			// 
			// SplashScreen_t
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6.0F, 13.0F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = ( (System.Drawing.Image)( resources.GetObject("$this.BackgroundImage") ) );
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.ClientSize = new System.Drawing.Size(420, 365);
			this.ControlBox = false;
			this.Controls.Add(this.mCopyright);
			this.ForeColor = System.Drawing.Color.DarkGray;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SplashScreen_t";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.ResumeLayout( false );
			this.PerformLayout();

		}

		private void HandleTimerTick(object aSender, EventArgs aEventArgs)
		{
			// Each tick lowers Alpha by 4 until it is 8 or less, then stops the timer and closes;
			// starting from 20, the ticks give 16, 12 and 8, and the next tick closes.
			if ( Alpha > 8 ) {
				Alpha -= 4;
			} else {
				mTimer.Enabled = false;
				Close();
			}
		}

		private void ReleaseResources() {
			if ( components != null ) {
				components.Dispose();
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool aDisposing) {
			if ( aDisposing ) {
				try {
					ReleaseResources();
				} finally {
					base.Dispose( true );
				}
			} else {
				{
					base.Dispose( false );
				}
			}
		}
	}
}
