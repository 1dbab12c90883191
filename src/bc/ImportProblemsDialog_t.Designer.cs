using NativeStd;
using cli;

using System.Windows.Forms;

namespace bc
{
	partial class ImportProblemsDialog_t
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
	
		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( ImportProblemsDialog_t ) );
			this.mHideWarningsCheckbox = new System.Windows.Forms.CheckBox();
			this.mNeverShowWarningsCheckBox = new System.Windows.Forms.CheckBox();
			this.mOkButton = new System.Windows.Forms.Button();
			this.mProblemsList = new System.Windows.Forms.DataGridView();
			this.mFileColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.mStatusColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.mDetailsColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			System.Windows.Forms.TableLayoutPanel theMainTable = new System.Windows.Forms.TableLayoutPanel();
			System.Windows.Forms.Label theTitle = new System.Windows.Forms.Label();
			System.Windows.Forms.TableLayoutPanel theBottomPanel = new System.Windows.Forms.TableLayoutPanel();
			theMainTable.SuspendLayout();
			theBottomPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mProblemsList)).BeginInit();
			this.SuspendLayout();
			// 
			// theMainTable
			// 
			resources.ApplyResources( theMainTable, "theMainTablePanel" );
			theMainTable.Controls.Add( theTitle, 0, 0 );
			theMainTable.Controls.Add( theBottomPanel, 0, 2 );
			theMainTable.Controls.Add( this.mProblemsList, 0, 1 );
			theMainTable.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
			theMainTable.Name = "theMainTablePanel";
			// 
			// theTitle
			// 
			resources.ApplyResources( theTitle, "theTitle" );
			theTitle.Name = "theTitle";
			// 
			// theBottomPanel
			// 
			resources.ApplyResources( theBottomPanel, "theBottomPanel" );
			theBottomPanel.Controls.Add( this.mHideWarningsCheckbox, 0, 0 );
			theBottomPanel.Controls.Add( this.mNeverShowWarningsCheckBox, 0, 1 );
			theBottomPanel.Controls.Add( this.mOkButton, 1, 1 );
			theBottomPanel.Name = "theBottomPanel";
			// 
			// mHideWarningsCheckbox
			// 
			resources.ApplyResources( this.mHideWarningsCheckbox, "mHideWarningsCheckbox" );
			this.mHideWarningsCheckbox.Name = "mHideWarningsCheckbox";
			this.mHideWarningsCheckbox.UseVisualStyleBackColor = true;
			this.mHideWarningsCheckbox.CheckedChanged += new System.EventHandler( this.HandleHideWarningsCheckBoxChecked );
			// 
			// mNeverShowWarningsCheckBox
			// 
			resources.ApplyResources( this.mNeverShowWarningsCheckBox, "mNeverShowWarningsCheckBox" );
			this.mNeverShowWarningsCheckBox.Name = "mNeverShowWarningsCheckBox";
			this.mNeverShowWarningsCheckBox.UseVisualStyleBackColor = true;
			this.mNeverShowWarningsCheckBox.CheckedChanged += new System.EventHandler( this.HandleNeverShowWarningsCheckBoxClicked );
			// 
			// mOkButton
			// 
			this.mOkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources( this.mOkButton, "mOkButton" );
			this.mOkButton.Name = "mOkButton";
			this.mOkButton.UseVisualStyleBackColor = true;
			// 
			// mProblemsList
			// 
			this.mProblemsList.AllowUserToAddRows = false;
			this.mProblemsList.AllowUserToDeleteRows = false;
			this.mProblemsList.AllowUserToResizeRows = false;
			System.Drawing.Color color = System.Drawing.SystemColors.Window;
			this.mProblemsList.BackgroundColor = color;
			this.mProblemsList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.mProblemsList.Columns.AddRange( new System.Windows.Forms.DataGridViewColumn[] {
            this.mFileColumn,
            this.mStatusColumn,
            this.mDetailsColumn} );
			resources.ApplyResources( this.mProblemsList, "mProblemsList" );
			this.mProblemsList.Name = "mProblemsList";
			this.mProblemsList.ReadOnly = true;
			this.mProblemsList.RowHeadersVisible = false;
			// 
			// mFileColumn
			// 
			resources.ApplyResources( this.mFileColumn, "mFileColumn" );
			this.mFileColumn.Name = "mFileColumn";
			this.mFileColumn.ReadOnly = true;
			this.mFileColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// mStatusColumn
			// 
			resources.ApplyResources( this.mStatusColumn, "mStatusColumn" );
			this.mStatusColumn.Name = "mStatusColumn";
			this.mStatusColumn.ReadOnly = true;
			this.mStatusColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// mDetailsColumn
			// 
			this.mDetailsColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			resources.ApplyResources( this.mDetailsColumn, "mDetailsColumn" );
			this.mDetailsColumn.Name = "mDetailsColumn";
			this.mDetailsColumn.ReadOnly = true;
			this.mDetailsColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// ImportProblemsDialog_t
			// 
			resources.ApplyResources( this, "$this" );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add( theMainTable );
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ImportProblemsDialog_t";
			theMainTable.ResumeLayout( false );
			theMainTable.PerformLayout();
			theBottomPanel.ResumeLayout( false );
			theBottomPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.mProblemsList)).EndInit();
			this.ResumeLayout( false )
			;
		}
		#endregion

		private System.Windows.Forms.DataGridView mProblemsList;
		private System.Windows.Forms.DataGridViewTextBoxColumn mFileColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn mStatusColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn mDetailsColumn;
		private System.Windows.Forms.CheckBox mHideWarningsCheckbox;
		private System.Windows.Forms.CheckBox mNeverShowWarningsCheckBox;
		private System.Windows.Forms.Button mOkButton;

		private void ReleaseResources()
		{
			if ( components != null )
			{
				components.Dispose();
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
