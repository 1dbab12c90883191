using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using Native;
using cc;

namespace bc
{
    internal partial class GpiFileManagerDialog_t : BaseAppForm_t
    {
        unsafe private void HandleGpiFileSelectionChanged(object sender, EventArgs e)
        {
            // Only one row can be selected because MultiSelect is false, so this tracks whether
            // that row exists.
            mCopyright.Enabled = mGpiFileList.SelectedItems.Count > 0;
        }

        unsafe private void HandleCopyrightClicked(object sender, EventArgs e)
        {
            TextWindow_t copyrightWindow = null;
            GpiFileTag_t gpiFile = null;
            ListViewItem selection = null;

            if (mGpiFileList.SelectedItems.Count > 0)
            {
                selection = mGpiFileList.SelectedItems[0];
                gpiFile = (GpiFileTag_t)selection.Tag;

                // The using block disposes the window once ShowDialog returns.
                using (TextWindow_t aTextWindow = new TextWindow_t(Module1.GetResManager2().GetString("Copyright"), Module1.GetResManager().Icon("Application")))
                {
                    copyrightWindow = aTextWindow;
                    copyrightWindow.DisplayText = Module1.ToManagedString(Module1.GetCopyrightText(Module1.GetGpiFileInfo(gpiFile.GpiFileItem())));
                    copyrightWindow.StartPosition = FormStartPosition.CenterParent;
                    copyrightWindow.ShowDialog(this);
                }
            }
        }


        public GpiFileManagerDialog_t(Form aOwner)
            : base(aOwner)
        {
            InitializeComponent();
            // Rows are filled on Load instead of here, after the designer has built the list.
            Load += HandleLoad;
        }

        /// <summary>
        /// Lists the manager's GPI files, one row each tagged with its GpiFileTag_t, ticked when
        /// the manager keeps the file enabled; a tick or untick then enables or disables it.
        /// </summary>
        unsafe private void HandleLoad(object sender, EventArgs e)
        {
            NativeStd.GpiFileItemList* lItems = GpiFileManager_t.Instance.GpiFileItems();
            // The count is asked of the native list on every pass.
            for (int i = 0; i < Module1.GpiFileItemCount(lItems); i++)
            {
                GpiFileTag_t lTag = new GpiFileTag_t(Module1.GpiFileItemAt(lItems, i));
                GpiFileManagerItem_t* lItem = lTag.GpiFileItem();
                // The first cell is left empty because the first column shows the checkbox; the
                // other cells fill the name, size, modified and source columns.
                ListViewItem lRow = new ListViewItem(new string[] { string.Empty,
                    Module1.ToManagedString(Module1.GetGpiFileName(lItem)),
                    Module1.GetGpiFileSize(lItem).ToString(),
                    Module1.GetGpiFileModified(lItem).ToString(),
                    Module1.ToManagedString(Module1.GetGpiFileSource(lItem)) });
                lRow.Tag = lTag;
                // Setting Checked here happens before the ItemChecked handler is attached, so the
                // initial ticks do not call Enable or Disable on the manager.
                lRow.Checked = Module1.IsGpiFileEnabled(lItem);
                mGpiFileList.Items.Add(lRow);
            }
            mGpiFileList.ItemChecked += HandleGpiFileChecked;
        }

        unsafe private void HandleGpiFileChecked(object sender, ItemCheckedEventArgs e)
        {
            // The id comes from the row's own tag, so the call reaches the file that row was built
            // for.
            NativeStd.NativeString* lId = Module1.GetGpiFileId(((GpiFileTag_t)e.Item.Tag).GpiFileItem());
            if (e.Item.Checked)
            {
                GpiFileManager_t.Instance.EnableGpiFile(lId);
            }
            else
            {
                GpiFileManager_t.Instance.DisableGpiFile(lId);
            }
        }

        /// <summary>
        /// Each row whose tick changes raises ItemChecked, so ticking the box enables every listed
        /// file and unticking it disables every one through the manager.
        /// </summary>
        private void SelectAll(object sender, System.EventArgs e)
        {
            mGpiFileList.MultiSelect = true;
            if (mSelectAll.Checked == true)
            {
                foreach (ListViewItem item in mGpiFileList.Items)
                {
                    item.Checked = true;
                }
            }
            else
            {
                foreach (ListViewItem item in mGpiFileList.Items)
                {
                    item.Checked = false;
                }
            }
            // Returns MultiSelect to false, the value the designer sets.
            mGpiFileList.MultiSelect = false;

        }

        /// <summary>
        /// Disposes the components the designer made.
        /// </summary>
        private void ReleaseDialogResources()
        {
            if ( components != null )
            {
                components.Dispose();
            }
        }

        /// <summary>
        /// The designer container is disposed first, and the finally block makes sure the base
        /// dialog is still disposed if that throws.
        /// </summary>
        protected override void Dispose(bool aBoolean)
        {
            if (aBoolean)
            {
                try
                {
                    ReleaseDialogResources();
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GpiFileManagerDialog_t));
            System.Windows.Forms.TableLayoutPanel theTableLayout;
            System.Windows.Forms.TableLayoutPanel theMainLayout;
            this.mGpiFileList = new System.Windows.Forms.ListView();
            this.mStatusColumn = new System.Windows.Forms.ColumnHeader();
            this.mNameColumn = new System.Windows.Forms.ColumnHeader();
            this.mSizeColumn = new System.Windows.Forms.ColumnHeader();
            this.mDateModifiedColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.mSourceColumn = new System.Windows.Forms.ColumnHeader();
            this.mCopyright = new System.Windows.Forms.Button();
            this.mClose = new System.Windows.Forms.Button();
            this.mSelectAll = new System.Windows.Forms.CheckBox();
            this.mToolTip = new System.Windows.Forms.ToolTip(this.components);
            theTableLayout = new System.Windows.Forms.TableLayoutPanel();
            theMainLayout = new System.Windows.Forms.TableLayoutPanel();
            theTableLayout.SuspendLayout();
            theMainLayout.SuspendLayout();
            this.SuspendLayout();

            resources.ApplyResources(theTableLayout, "theTableLayout");
            theMainLayout.SetColumnSpan(theTableLayout, 2);
            theTableLayout.Controls.Add(this.mGpiFileList, 0, 0);
            theTableLayout.Controls.Add(this.mCopyright, 1, 0);
            theTableLayout.Name = "theTableLayout";

            resources.ApplyResources(this.mGpiFileList, "mGpiFileList");
            this.mGpiFileList.CheckBoxes = true;
            this.mGpiFileList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                this.mStatusColumn,
                this.mNameColumn,
                this.mSizeColumn,
                this.mDateModifiedColumnHeader,
                this.mSourceColumn});
            this.mGpiFileList.FullRowSelect = true;
            this.mGpiFileList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.mGpiFileList.HideSelection = false;
            this.mGpiFileList.MultiSelect = false;
            this.mGpiFileList.Name = "mGpiFileList";
            theTableLayout.SetRowSpan(this.mGpiFileList, 4);
            this.mGpiFileList.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.mGpiFileList.UseCompatibleStateImageBehavior = false;
            this.mGpiFileList.View = System.Windows.Forms.View.Details;
            this.mGpiFileList.SelectedIndexChanged += new System.EventHandler(this.HandleGpiFileSelectionChanged);

            resources.ApplyResources(this.mStatusColumn, "mStatusColumn");
            resources.ApplyResources(this.mNameColumn, "mNameColumn");
            resources.ApplyResources(this.mSizeColumn, "mSizeColumn");
            resources.ApplyResources(this.mDateModifiedColumnHeader, "mDateModifiedColumnHeader");
            resources.ApplyResources(this.mSourceColumn, "mSourceColumn");

            resources.ApplyResources(this.mCopyright, "mCopyright");
            this.mCopyright.Name = "mCopyright";
            this.mToolTip.SetToolTip(this.mCopyright, resources.GetString("mCopyright.ToolTip"));
            this.mCopyright.UseVisualStyleBackColor = true;
            this.mCopyright.Click += new System.EventHandler(this.HandleCopyrightClicked);

            resources.ApplyResources(theMainLayout, "theMainLayout");
            theMainLayout.Controls.Add(theTableLayout, 0, 0);
            theMainLayout.Controls.Add(this.mClose, 1, 1);
            theMainLayout.Controls.Add(this.mSelectAll, 0, 1);
            theMainLayout.Name = "theMainLayout";

            resources.ApplyResources(this.mClose, "mClose");
            this.mClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.mClose.Name = "mClose";
            this.mClose.UseVisualStyleBackColor = true;

            resources.ApplyResources(this.mSelectAll, "mSelectAll");
            this.mSelectAll.Name = "mSelectAll";
            this.mSelectAll.UseVisualStyleBackColor = true;
            this.mSelectAll.CheckedChanged += new System.EventHandler(this.SelectAll);

            this.AcceptButton = this.mClose;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.mClose;
            this.Controls.Add(theMainLayout);
            this.Name = "GpiFileManagerDialog_t";
            theTableLayout.ResumeLayout(false);
            theTableLayout.PerformLayout();
            theMainLayout.ResumeLayout(false);
            theMainLayout.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button mClose;
        private System.Windows.Forms.Button mCopyright;
        private System.Windows.Forms.ListView mGpiFileList;
        private System.Windows.Forms.ColumnHeader mStatusColumn;
        private System.Windows.Forms.ColumnHeader mNameColumn;
        private System.Windows.Forms.ColumnHeader mSizeColumn;
        private System.Windows.Forms.ColumnHeader mDateModifiedColumnHeader;
        private System.Windows.Forms.ColumnHeader mSourceColumn;
        private System.Windows.Forms.CheckBox mSelectAll;
        private System.Windows.Forms.ToolTip mToolTip;
    }
}
