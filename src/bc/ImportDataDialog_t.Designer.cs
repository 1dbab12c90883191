using NativeStd;
using cli;

namespace bc
{
	partial class ImportDataDialog_t
	{
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( ImportDataDialog_t ) );
			mProgressBar = new System.Windows.Forms.ProgressBar();
			System.Windows.Forms.TableLayoutPanel theMainPanel = new System.Windows.Forms.TableLayoutPanel();
			System.Windows.Forms.Label theMessageLabel = new System.Windows.Forms.Label();
			theMainPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// theMainPanel
			// 
			resources.ApplyResources( theMainPanel, "theMainLayout" );
			theMainPanel.Controls.Add( theMessageLabel, 0, 0 );
			theMainPanel.Controls.Add( mProgressBar, 0, 1 );
			theMainPanel.Name = "theMainLayout";
			// 
			// theMessageLabel
			// 
			resources.ApplyResources( theMessageLabel, "theMessageLabel" );
			theMessageLabel.Name = "theMessageLabel";
			// 
			// mProgressBar
			// 
			resources.ApplyResources( mProgressBar, "mProgressBar" );
			mProgressBar.Name = "mProgressBar";
			mProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
			// 
			// ImportDataDialog_t
			// 
			resources.ApplyResources( this, "$this" );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ControlBox = false;
			this.Controls.Add( theMainPanel );
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ImportDataDialog_t";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			theMainPanel.ResumeLayout( false );
			theMainPanel.PerformLayout();
			this.ResumeLayout( false );
		}
		
		/// <summary>
		/// Releases the import worker.
		/// </summary>
		private void ReleaseResources()
		{
			if ( mImportWorker != null )
			{
				mImportWorker.DoWork -= HandleImportFileStart;
				mImportWorker.RunWorkerCompleted -= HandleImportFileComplete;
				mImportWorker.Dispose();
			}
		}

		protected override void Dispose( bool aDisposing )
		{
			if (aDisposing)
			{
				try
				{
					ReleaseResources();
				}
				finally
				{
					base.Dispose (true);
				}
			}
			else
			{
				base.Dispose (false);
			}
		}
	}
}
