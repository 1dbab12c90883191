/*
 * Fixed-size dialog for a software update, laid out as an icon, a label, a web browser pane and
 * OK/Cancel buttons. When the form closes with OK, it passes mSoftwareUpdateManager to Module1 to
 * start either a download or an install, chosen by mSoftwareUpdateDialogType. Disposal releases
 * resources, then the base form, then mObserver, in that order.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Security;
using System.Windows.Forms;
using bc;
using Native;
using upd;

namespace bc
{
	internal partial class SoftwareUpdateDialog_t : BaseAppForm_t
	{
		private unsafe SoftwareUpdateManager_t* mSoftwareUpdateManager;
		private SoftwareUpdateDialogType_t mSoftwareUpdateDialogType;
		private readonly UpdateObserverHandle mObserver;
		private TableLayoutPanel mMainTable;
		private PictureBox mIcon;
		private Label mLabel;
		private WebBrowser mChangeLog;
		private TableLayoutPanel mButtonsTable;
		private Button mOkButton;
		private Button mCancelButton;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public enum SoftwareUpdateDialogType_t
		{
			eSoftwareDownloadAvailableForceUpdate = 3,
			eSoftwareUpdateDownloading = 2,
			eSoftwareDownloadAvailable = 1,
			eSoftwareUpdateAvailable = 0
		}

		private void InitializeComponent()
		{
			this.mMainTable = new System.Windows.Forms.TableLayoutPanel();
			this.mIcon = new System.Windows.Forms.PictureBox();
			this.mLabel = new System.Windows.Forms.Label();
			this.mButtonsTable = new System.Windows.Forms.TableLayoutPanel();
			this.mOkButton = new System.Windows.Forms.Button();
			this.mCancelButton = new System.Windows.Forms.Button();
			this.mChangeLog = new System.Windows.Forms.WebBrowser();
			this.mMainTable.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mIcon)).BeginInit();
			this.mButtonsTable.SuspendLayout();
			this.SuspendLayout();
			// 
			// mMainTable
			// 
			this.mMainTable.AutoSize = true;
			this.mMainTable.ColumnCount = 2;
			this.mMainTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
			this.mMainTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.mMainTable.Controls.Add(this.mIcon, 0, 0);
			this.mMainTable.Controls.Add(this.mLabel, 1, 0);
			this.mMainTable.Controls.Add(this.mButtonsTable, 1, 2);
			this.mMainTable.Controls.Add(this.mChangeLog, 1, 1);
			this.mMainTable.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mMainTable.Location = new System.Drawing.Point(6, 6);
			this.mMainTable.Name = "mMainTable";
			this.mMainTable.RowCount = 3;
			this.mMainTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
			this.mMainTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.mMainTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
			this.mMainTable.Size = new System.Drawing.Size(461, 213);
			this.mMainTable.TabIndex = 0;
			// 
			// mIcon
			// 
			this.mIcon.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.mIcon.Location = new System.Drawing.Point(3, 3);
			this.mIcon.Name = "mIcon";
			this.mIcon.Size = new System.Drawing.Size(44, 44);
			this.mIcon.TabIndex = 0;
			this.mIcon.TabStop = false;
			// 
			// mLabel
			// 
			this.mLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.mLabel.AutoSize = true;
			this.mLabel.Location = new System.Drawing.Point(53, 37);
			this.mLabel.Name = "mLabel";
			this.mLabel.Size = new System.Drawing.Size(0, 13);
			this.mLabel.TabIndex = 1;
			// 
			// mButtonsTable
			// 
			this.mButtonsTable.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.mButtonsTable.AutoSize = true;
			this.mButtonsTable.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.mButtonsTable.ColumnCount = 2;
			this.mButtonsTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.mButtonsTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.mButtonsTable.Controls.Add(this.mOkButton, 0, 0);
			this.mButtonsTable.Controls.Add(this.mCancelButton, 1, 0);
			this.mButtonsTable.Location = new System.Drawing.Point(299, 181);
			this.mButtonsTable.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
			this.mButtonsTable.Name = "mButtonsTable";
			this.mButtonsTable.RowCount = 1;
			this.mButtonsTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.mButtonsTable.Size = new System.Drawing.Size(162, 29);
			this.mButtonsTable.TabIndex = 2;
			// 
			// mOkButton
			// 
			this.mOkButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.mOkButton.AutoSize = true;
			this.mOkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.mOkButton.Location = new System.Drawing.Point(3, 3);
			this.mOkButton.MinimumSize = new System.Drawing.Size(75, 23);
			this.mOkButton.Name = "mOkButton";
			this.mOkButton.Size = new System.Drawing.Size(75, 23);
			this.mOkButton.TabIndex = 0;
			this.mOkButton.UseVisualStyleBackColor = true;
			// 
			// mCancelButton
			// 
			this.mCancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.mCancelButton.AutoSize = true;
			this.mCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.mCancelButton.Location = new System.Drawing.Point(84, 3);
			this.mCancelButton.MinimumSize = new System.Drawing.Size(75, 23);
			this.mCancelButton.Name = "mCancelButton";
			this.mCancelButton.Size = new System.Drawing.Size(75, 23);
			this.mCancelButton.TabIndex = 1;
			this.mCancelButton.UseVisualStyleBackColor = true;
			// 
			// mChangeLog
			// 
			this.mChangeLog.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mChangeLog.Location = new System.Drawing.Point(53, 53);
			this.mChangeLog.MinimumSize = new System.Drawing.Size(20, 20);
			this.mChangeLog.Name = "mChangeLog";
			this.mChangeLog.Size = new System.Drawing.Size(405, 122);
			this.mChangeLog.TabIndex = 3;
			// 
			// SoftwareUpdateDialog_t
			// 
			this.AcceptButton = this.mOkButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.ClientSize = new System.Drawing.Size(473, 225);
			this.Controls.Add(this.mMainTable);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "SoftwareUpdateDialog_t";
			this.Padding = new System.Windows.Forms.Padding(6);
			this.Load += new System.EventHandler(this.HandleLoad);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.HandleFormClosing);
			this.mMainTable.ResumeLayout(false);
			this.mMainTable.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.mIcon)).EndInit();
			this.mButtonsTable.ResumeLayout(false);
			this.mButtonsTable.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		private void HandleLoad(object aSender, EventArgs aEventArgs)
		{
		}

		private unsafe void HandleFormClosing(object aSender, FormClosingEventArgs aEventArgs)
		{
			// Only an OK result acts; any other result leaves the update untouched. Type 0 starts
			// a download, type 2 does nothing, and types 1 and 3 both install.
			if (DialogResult == DialogResult.OK)
			{
				if (mSoftwareUpdateDialogType == SoftwareUpdateDialogType_t.eSoftwareUpdateAvailable)
				{
					Module1.DownloadSoftwareUpdate(mSoftwareUpdateManager);
				}
				else if (mSoftwareUpdateDialogType != SoftwareUpdateDialogType_t.eSoftwareUpdateDownloading)
				{
					Module1.InstallSoftwareUpdate(mSoftwareUpdateManager);
				}
			}
		}

		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool aDisposing)
		{
			if (aDisposing) {
				// Nested finally blocks make sure base disposal and then mObserver's disposal
				// still run if an earlier step throws.
				try {
					ReleaseResources();
				} finally {
					try {
						base.Dispose( true );
					} finally {
						((IDisposable)mObserver).Dispose();
					}
				}
			} else {
				base.Dispose (false);
			}
		}


	}


}
