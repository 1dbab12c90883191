/*
 * A header control for a folder data list: the top row shows the selected display group's name
 * beside a menu strip, and the bottom row holds a stats label and a star rating that every
 * selection refresh hides. The sort handlers do nothing until Initialize supplies the list.
 * AddEventListeners subscribes to four Module1 events: selection, completed transaction, rename
 * and ready state. Disposing removes the same four handlers before the base control is disposed.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace bc {
	internal partial class FolderDataListHeaderBar_t : UserControl {
		private TableLayoutPanel mTableLayoutPanel;
		private Label mLabel;
		private MenuStrip mMenuStrip;
		private ToolStripMenuItem mInfoButton;
		private ToolStripMenuItem mStripMenuItem;
		private ToolStripMenuItem mSortByToolStripMenuItem;
		private Label mAdventureStatsLabel;
		private RatingPictureBox_t mStarPictureBox;

		/// <summary>
		/// Null until Initialize is called, and each sort handler checks it first.
		/// </summary>
		private FolderDataList_t mFolderDataList;

		public void Initialize(FolderDataList_t aFolderDataList) {
			mFolderDataList = aFolderDataList;
		}

		protected void InitializeComponent()
		{
			global::System.ComponentModel.ComponentResourceManager lcomponentresourcemanager_ = new global::System.ComponentModel.ComponentResourceManager(typeof(global::bc.FolderDataListHeaderBar_t));
			global::System.Windows.Forms.TableLayoutPanel theBottomLayout;
			this.mStarPictureBox = new global::bc.RatingPictureBox_t();
			this.mAdventureStatsLabel = new global::System.Windows.Forms.Label();
			this.mLabel = new global::System.Windows.Forms.Label();
			this.mMenuStrip = new global::System.Windows.Forms.MenuStrip();
			this.mInfoButton = new global::System.Windows.Forms.ToolStripMenuItem();
			this.mStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
			this.mSortByToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
			this.mTableLayoutPanel = new global::System.Windows.Forms.TableLayoutPanel();
			global::System.Windows.Forms.TableLayoutPanel theTopLayout;
			theBottomLayout = new global::System.Windows.Forms.TableLayoutPanel();
			theTopLayout = new global::System.Windows.Forms.TableLayoutPanel();
			theBottomLayout.SuspendLayout();
			((global::System.ComponentModel.ISupportInitialize)(this.mStarPictureBox)).BeginInit();
			theTopLayout.SuspendLayout();
			this.mMenuStrip.SuspendLayout();
			this.mTableLayoutPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// theBottomLayout
			// 
			theBottomLayout.AutoSize = true;
			theBottomLayout.BackColor = global::System.Drawing.Color.Transparent;
			theBottomLayout.ColumnCount = 2;
			theBottomLayout.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 100F));
			theBottomLayout.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle());
			theBottomLayout.Controls.Add(this.mStarPictureBox, 1, 0);
			theBottomLayout.Controls.Add(this.mAdventureStatsLabel, 0, 0);
			theBottomLayout.Dock = global::System.Windows.Forms.DockStyle.Top;
			theBottomLayout.Location = new global::System.Drawing.Point(0, 20);
			theBottomLayout.Margin = new global::System.Windows.Forms.Padding(0);
			theBottomLayout.Name = "theBottomLayout";
			theBottomLayout.RowCount = 1;
			theBottomLayout.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Percent, 100F));
			theBottomLayout.Size = new global::System.Drawing.Size(281, 13);
			theBottomLayout.TabIndex = 1;
			// 
			// mStarPictureBox
			// 
			this.mStarPictureBox.Anchor = global::System.Windows.Forms.AnchorStyles.Right;
			this.mStarPictureBox.BackColor = global::System.Drawing.Color.Transparent;
			this.mStarPictureBox.Location = new global::System.Drawing.Point(204, 0);
			this.mStarPictureBox.Margin = new global::System.Windows.Forms.Padding(3, 0, 8, 0);
			this.mStarPictureBox.MaximumSize = new global::System.Drawing.Size(100, 24);
			this.mStarPictureBox.Name = "mStarPictureBox";
			this.mStarPictureBox.Size = new global::System.Drawing.Size(69, 13);
			this.mStarPictureBox.SizeMode = global::System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.mStarPictureBox.TabIndex = 4;
			this.mStarPictureBox.TabStop = false;
			// 
			// mAdventureStatsLabel
			// 
			this.mAdventureStatsLabel.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Left | global::System.Windows.Forms.AnchorStyles.Right)));
			this.mAdventureStatsLabel.AutoEllipsis = true;
			this.mAdventureStatsLabel.BackColor = global::System.Drawing.Color.Transparent;
			this.mAdventureStatsLabel.ForeColor = global::System.Drawing.SystemColors.GrayText;
			this.mAdventureStatsLabel.Location = new global::System.Drawing.Point(3, 0);
      	this.mAdventureStatsLabel.Margin = new global::System.Windows.Forms.Padding(3, 0, 0, 0);
			this.mAdventureStatsLabel.Name = "mAdventureStatsLabel";
			this.mAdventureStatsLabel.Size = new System.Drawing.Size(198, 13);
			this.mAdventureStatsLabel.TabIndex = 0;
			this.mAdventureStatsLabel.Text = "##hiking, advanced##";
			// 
			// theTopLayout
			// 
			theTopLayout.AutoSize = true;
			theTopLayout.BackColor = global::System.Drawing.Color.Transparent;
			theTopLayout.ColumnCount = 2;
			theTopLayout.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 100F));
			theTopLayout.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle());
			theTopLayout.Controls.Add(this.mLabel, 0, 0);
			theTopLayout.Controls.Add(this.mMenuStrip, 1, 0);
			theTopLayout.Dock = global::System.Windows.Forms.DockStyle.Top;
			theTopLayout.Location = new global::System.Drawing.Point(0, 0);
			theTopLayout.Margin = new global::System.Windows.Forms.Padding(0);
			theTopLayout.Name = "theTopLayout";
			theTopLayout.RowCount = 1;
			theTopLayout.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Percent, 100F));
			theTopLayout.Size = new global::System.Drawing.Size(281, 20);
			theTopLayout.TabIndex = 0;
			// 
			// mLabel
			// 
			this.mLabel.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Left | global::System.Windows.Forms.AnchorStyles.Right)));
			this.mLabel.AutoEllipsis = true;
			this.mLabel.BackColor = global::System.Drawing.Color.Transparent;
			this.mLabel.Location = new global::System.Drawing.Point(3, 3);
    		this.mLabel.Margin = new global::System.Windows.Forms.Padding(3, 0, 0, 0);
			this.mLabel.Name = "mLabel";
			this.mLabel.Size = new System.Drawing.Size(227, 13);
			this.mLabel.TabIndex = 0;
			this.mLabel.Text = "##Bell Rock Hike##";
			// 
			// mMenuStrip
			// 
			this.mMenuStrip.Anchor = global::System.Windows.Forms.AnchorStyles.Right;
			this.mMenuStrip.BackColor = global::System.Drawing.Color.Transparent;
			this.mMenuStrip.Dock = global::System.Windows.Forms.DockStyle.None;
			this.mMenuStrip.GripMargin = new global::System.Windows.Forms.Padding(0);
			this.mMenuStrip.Items.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.mInfoButton,
            this.mStripMenuItem});
			this.mMenuStrip.LayoutStyle = global::System.Windows.Forms.ToolStripLayoutStyle.Flow;
			this.mMenuStrip.Location = new global::System.Drawing.Point(230, 0);
			this.mMenuStrip.Name = "mMenuStrip";
			this.mMenuStrip.Padding = new global::System.Windows.Forms.Padding(0);
			this.mMenuStrip.RenderMode = global::System.Windows.Forms.ToolStripRenderMode.Professional;
			this.mMenuStrip.ShowItemToolTips = true;
			this.mMenuStrip.Size = new System.Drawing.Size(51, 20);
			this.mMenuStrip.Stretch = false;
			this.mMenuStrip.TabIndex = 1;
			// 
			// mInfoButton
			// 
			this.mInfoButton.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.mInfoButton.Image = ((global::System.Drawing.Image)(lcomponentresourcemanager_.GetObject("mInfoButton.Image")));
			this.mInfoButton.Name = "mInfoButton";
			this.mInfoButton.Padding = new global::System.Windows.Forms.Padding(2, 0, 2, 0);
			this.mInfoButton.Size = new global::System.Drawing.Size(24, 20);
			this.mInfoButton.Click += new System.EventHandler(this.HandleInfoButtonClicked);
			// 
			// mStripMenuItem
			// 
			this.mStripMenuItem.Alignment = global::System.Windows.Forms.ToolStripItemAlignment.Right;
			this.mStripMenuItem.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.mStripMenuItem.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.mSortByToolStripMenuItem});
			this.mStripMenuItem.Image = ((global::System.Drawing.Image)(lcomponentresourcemanager_.GetObject("mStripMenuItem.Image")));
			this.mStripMenuItem.ImageAlign = global::System.Drawing.ContentAlignment.TopCenter;
			this.mStripMenuItem.ImageScaling = global::System.Windows.Forms.ToolStripItemImageScaling.None;
			this.mStripMenuItem.ImageTransparentColor = global::System.Drawing.Color.White;
			this.mStripMenuItem.Margin = new global::System.Windows.Forms.Padding(0, 0, 3, 0);
			this.mStripMenuItem.Name = "mStripMenuItem";
			this.mStripMenuItem.Padding = new global::System.Windows.Forms.Padding(2, 0, 2, 0);
			this.mStripMenuItem.Size = new global::System.Drawing.Size(24, 20);
			this.mStripMenuItem.Text = "toolStripMenuItem1";
			this.mStripMenuItem.TextAlign = global::System.Drawing.ContentAlignment.TopCenter;
			this.mStripMenuItem.TextDirection = global::System.Windows.Forms.ToolStripTextDirection.Horizontal;
			this.mStripMenuItem.DropDownOpening += new global::System.EventHandler(this.HandleMenuDropDownOpening);
			// 
			// mSortByToolStripMenuItem
			// 
			this.mSortByToolStripMenuItem.Image = ((global::System.Drawing.Image)(lcomponentresourcemanager_.GetObject("mSortByToolStripMenuItem.Image")));
			this.mSortByToolStripMenuItem.Name = "mSortByToolStripMenuItem";
			this.mSortByToolStripMenuItem.Size = new global::System.Drawing.Size(111, 22);
			this.mSortByToolStripMenuItem.Text = "Sort By";
			this.mSortByToolStripMenuItem.DropDownOpening += new global::System.EventHandler(this.HandleSortMenuOpening);
			// 
			// mTableLayoutPanel
			// 
			this.mTableLayoutPanel.AutoSize = true;
			this.mTableLayoutPanel.AutoSizeMode = global::System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.mTableLayoutPanel.BackgroundImage = ((global::System.Drawing.Image)(lcomponentresourcemanager_.GetObject("mTableLayoutPanel.BackgroundImage")));
			this.mTableLayoutPanel.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.Stretch;
			this.mTableLayoutPanel.ColumnCount = 1;
			this.mTableLayoutPanel.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 100F));
			this.mTableLayoutPanel.Controls.Add(theBottomLayout, 0, 1);
			this.mTableLayoutPanel.Controls.Add(theTopLayout, 0, 0);
			this.mTableLayoutPanel.Dock = global::System.Windows.Forms.DockStyle.Top;
			this.mTableLayoutPanel.Location = new global::System.Drawing.Point(0, 0);
			this.mTableLayoutPanel.Margin = new global::System.Windows.Forms.Padding(0);
			this.mTableLayoutPanel.Name = "mTableLayoutPanel";
			this.mTableLayoutPanel.Padding = new global::System.Windows.Forms.Padding(0, 0, 0, 7);
			this.mTableLayoutPanel.RowCount = 2;
			this.mTableLayoutPanel.RowStyles.Add(new global::System.Windows.Forms.RowStyle());
			this.mTableLayoutPanel.RowStyles.Add(new global::System.Windows.Forms.RowStyle());
			this.mTableLayoutPanel.Size = new global::System.Drawing.Size(281, 40);
			this.mTableLayoutPanel.TabIndex = 0;
			// 
			// FolderDataListHeaderBar_t
			// 
			this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSizeMode = global::System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.Controls.Add(this.mTableLayoutPanel);
			this.Name = "FolderDataListHeaderBar_t";
			this.Size = new global::System.Drawing.Size(281, 73);
			theBottomLayout.ResumeLayout(false);
			((global::System.ComponentModel.ISupportInitialize)(this.mStarPictureBox)).EndInit();
			theTopLayout.ResumeLayout(false);
			theTopLayout.PerformLayout();
			this.mMenuStrip.ResumeLayout(false);
			this.mMenuStrip.PerformLayout();
			this.mTableLayoutPanel.ResumeLayout(false);
			this.mTableLayoutPanel.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		private unsafe void AddEventListeners() {
			Module1.GetSelection().Events().DisplayGroupSelectionChanged += HandleSelectionChanged;
			Module1.GetSelection().DatabaseEvents().TransactionComplete += HandleSelectionDataUpdate;
			Module1.GetDisplayGroupManager().DisplayGroupRenamed += HandleTextRenamed;

			Module1.GetDisplayGroupManager().DisplayGroupReadyStateChanged += HandleDisplayGroupReadyStateChanged;
		}

		/// <summary>
		/// Ready-state changes come for any group, but the header refreshes only for the currently
		/// selected one.
		/// </summary>
		private void HandleDisplayGroupReadyStateChanged(DisplayGroup_t aGroup){
			if (Module1.GetSelection().SelectedDisplayGroup() == aGroup) HandleSelectionChanged(aGroup);
		}

		private void HandleSortMenuOpening(object sender, EventArgs e) {
			if (mFolderDataList != null) {
				Module1.BuildSortMenu(mFolderDataList, mSortByToolStripMenuItem, HandleSortByItemClicked, HandleSortOrderClicked);
			}
		}

		/// <summary>
		/// A click on an already checked column does nothing; otherwise the ColumnHeader stored in
		/// the item's Tag becomes the cache's sort column.
		/// </summary>
		private void HandleSortByItemClicked(object sender, EventArgs e) {
			ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;
		
			if (!menuItem.Checked) {
				if (mFolderDataList != null) {
					mFolderDataList.DataCache.SortByColumn = (ColumnHeader)menuItem.Tag;
				}
			}
		}

		private void HandleSortOrderClicked(object sender, EventArgs e) {
			ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;

			// An unchecked item assigns DataCache.SortByColumn its own current value; a checked
			// item does nothing.
			if (!menuItem.Checked) {
				if (mFolderDataList != null) {
					mFolderDataList.DataCache.SortByColumn = mFolderDataList.DataCache.SortByColumn;
				}
			}
		}



		private void HandleTextRenamed(DisplayGroup_t aDisplayGroup) {
			mLabel.Text = Module1.GetSelection().GroupName();
		}

		/// <summary>
		/// Each refresh shows only the group name and hides the stats label, stars and info button.
		/// </summary>
		private void HandleSelectionChanged(DisplayGroup_t aDisplayGroup) {
			mLabel.Text = aDisplayGroup.Name;
			mAdventureStatsLabel.Visible = false;
			mStarPictureBox.Visible = false;
			mInfoButton.Visible = false;

		}

		/// <summary>
		/// Any completed transaction refreshes the header from the selected group, whatever tables
		/// the change set lists.
		/// </summary>
		private unsafe void HandleSelectionDataUpdate(NativeStd.TableChangeSet* aTableChanges) {
			HandleSelectionChanged(Module1.GetSelection().SelectedDisplayGroup());
		}

		private void HandleMenuDropDownOpening(object sender, EventArgs e) {
			// The separator is added only while Sort By is empty, so repeated openings add at most
			// one.
			if (mSortByToolStripMenuItem.DropDownItems.Count == 0) {
				mSortByToolStripMenuItem.DropDownItems.Add(new ToolStripSeparator());
			}
		}
 
       private void HandleInfoButtonClicked(object sender, EventArgs e)
       {
        }

		/// <summary>
		/// Stops following the selection and the display groups.
		/// </summary>
		private unsafe void DisposeComponents() {
			Module1.GetSelection().Events().DisplayGroupSelectionChanged -= HandleSelectionChanged;
			Module1.GetSelection().DatabaseEvents().TransactionComplete -= HandleSelectionDataUpdate;
			Module1.GetDisplayGroupManager().DisplayGroupRenamed -= HandleTextRenamed;
			Module1.GetDisplayGroupManager().DisplayGroupReadyStateChanged -= HandleDisplayGroupReadyStateChanged;
		}

		/// <summary>
		/// The finally block disposes the base control even if unsubscribing throws; finalization
		/// skips unsubscribing.
		/// </summary>
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool aDisposing) {
			if (aDisposing) {
				try {
					this.DisposeComponents();
				} finally {
					base.Dispose(true);
				}
			} else {
				base.Dispose(false);
			}
		}

	}
}
