/*
 * Builds an about dialog: InitializeComponent sets up a picture beside five resource-driven
 * labels, a two-column driver list and a row of three buttons, with text and layout taken from the
 * form's resources. The close button serves as both accept and cancel button and returns OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace bc
{
    partial class AboutBox_t : BaseAppForm_t
    {
        private System.Windows.Forms.PictureBox mPictureBox;
        private System.Windows.Forms.TableLayoutPanel mLayout;
        private System.Windows.Forms.Label mAppName;
        private System.Windows.Forms.Label mVersion;
        private System.Windows.Forms.Label mCopyright;
        private System.Windows.Forms.Label mBuildInfo;
        private System.Windows.Forms.Label mBuildRev;
        private System.Windows.Forms.ListView mDriverList;
        private System.Windows.Forms.ToolTip mToolTip;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Only the container that owns the tooltip is disposed here, and only on explicit
        /// disposal; the base form then disposes its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutBox_t));
            this.mLayout = new System.Windows.Forms.TableLayoutPanel();
            this.mPictureBox = new System.Windows.Forms.PictureBox();
            this.mAppName = new System.Windows.Forms.Label();
            this.mVersion = new System.Windows.Forms.Label();
            this.mCopyright = new System.Windows.Forms.Label();
            this.mBuildInfo = new System.Windows.Forms.Label();
            this.mBuildRev = new System.Windows.Forms.Label();
            this.mDriverList = new System.Windows.Forms.ListView();
            this.mToolTip = new System.Windows.Forms.ToolTip(this.components);
            System.Windows.Forms.Button mClose = new System.Windows.Forms.Button();
            System.Windows.Forms.Label DriversTitleLabel = new System.Windows.Forms.Label();
            System.Windows.Forms.Button SystemInfo = new System.Windows.Forms.Button();
            System.Windows.Forms.ColumnHeader mNameHeader = new System.Windows.Forms.ColumnHeader();
            System.Windows.Forms.ColumnHeader mVersionHeader = new System.Windows.Forms.ColumnHeader();
            System.Windows.Forms.Button CopyrightInfo = new System.Windows.Forms.Button();
            System.Windows.Forms.FlowLayoutPanel mButtonFlow;
            System.Windows.Forms.TableLayoutPanel mMainLayout;
            mButtonFlow = new System.Windows.Forms.FlowLayoutPanel();
            mMainLayout = new System.Windows.Forms.TableLayoutPanel();
            mButtonFlow.SuspendLayout();
            mMainLayout.SuspendLayout();
            this.mLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mPictureBox)).BeginInit();
            this.SuspendLayout();
            // mClose
            resources.ApplyResources(mClose, "theClose");
            mClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            mClose.Name = "theClose";
            mClose.UseVisualStyleBackColor = true;
            // DriversTitleLabel
            resources.ApplyResources(DriversTitleLabel, "theDriversLabel");
            DriversTitleLabel.Name = "theDriversLabel";
            // SystemInfo
            resources.ApplyResources(SystemInfo, "theSystemInfo");
            SystemInfo.Name = "theSystemInfo";
            this.mToolTip.SetToolTip(SystemInfo, resources.GetString("theSystemInfo.ToolTip"));
            SystemInfo.UseVisualStyleBackColor = true;
            SystemInfo.Click += new System.EventHandler(this.HandleSystemInfo);
            // mNameHeader
            resources.ApplyResources(mNameHeader, "theDriverName");
            // mVersionHeader
            resources.ApplyResources(mVersionHeader, "theDriverVersion");
            // CopyrightInfo
            resources.ApplyResources(CopyrightInfo, "theCopyrightInfo");
            CopyrightInfo.Name = "theCopyrightInfo";
            this.mToolTip.SetToolTip(CopyrightInfo, resources.GetString("theCopyrightInfo.ToolTip"));
            CopyrightInfo.UseVisualStyleBackColor = true;
            CopyrightInfo.Click += new System.EventHandler(this.HandleCopyrightInfo);
            // mButtonFlow
            resources.ApplyResources(mButtonFlow, "theFlowLayoutPanel");
            mButtonFlow.Controls.Add(CopyrightInfo);
            mButtonFlow.Controls.Add(SystemInfo);
            mButtonFlow.Controls.Add(mClose);
            mButtonFlow.Name = "theFlowLayoutPanel";
            // mMainLayout
            resources.ApplyResources(mMainLayout, "theTableLayoutPanel");
            mMainLayout.Controls.Add(this.mLayout, 0, 0);
            mMainLayout.Controls.Add(mButtonFlow, 0, 3);
            mMainLayout.Controls.Add(DriversTitleLabel, 0, 1);
            mMainLayout.Controls.Add(this.mDriverList, 0, 2);
            mMainLayout.Name = "theTableLayoutPanel";
            // mLayout
            resources.ApplyResources(this.mLayout, "mLayout");
            this.mLayout.Controls.Add(this.mPictureBox, 0, 0);
            this.mLayout.Controls.Add(this.mAppName, 1, 0);
            this.mLayout.Controls.Add(this.mVersion, 1, 1);
            this.mLayout.Controls.Add(this.mCopyright, 1, 2);
            this.mLayout.Controls.Add(this.mBuildInfo, 1, 3);
            this.mLayout.Controls.Add(this.mBuildRev, 1, 4);
            this.mLayout.Name = "mLayout";
            // mPictureBox
            resources.ApplyResources(this.mPictureBox, "mPictureBox");
            this.mPictureBox.Name = "mPictureBox";
            this.mLayout.SetRowSpan(this.mPictureBox, 5);
            this.mPictureBox.TabStop = false;
            // mAppName
            resources.ApplyResources(this.mAppName, "mAppName");
            this.mAppName.Name = "mAppName";
            // mVersion
            resources.ApplyResources(this.mVersion, "mVersion");
            this.mVersion.Name = "mVersion";
            // mCopyright
            resources.ApplyResources(this.mCopyright, "mCopyright");
            this.mCopyright.Name = "mCopyright";
            // mBuildInfo
            resources.ApplyResources(this.mBuildInfo, "mBuildInfo");
            this.mBuildInfo.Name = "mBuildInfo";
            // mBuildRev
            resources.ApplyResources(this.mBuildRev, "mBuildRev");
            this.mBuildRev.Name = "mBuildRev";
            // mDriverList
            this.mDriverList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {mNameHeader, mVersionHeader});
            resources.ApplyResources(this.mDriverList, "mDriverList");
            this.mDriverList.FullRowSelect = true;
            this.mDriverList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.mDriverList.MultiSelect = false;
            this.mDriverList.Name = "mDriverList";
            this.mDriverList.ShowGroups = false;
            this.mDriverList.UseCompatibleStateImageBehavior = false;
            this.mDriverList.View = System.Windows.Forms.View.Details;
            // $this
            this.AcceptButton = mClose;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.CancelButton = mClose;
            this.Controls.Add(mMainLayout);
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "AboutBox_t";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            mButtonFlow.ResumeLayout(false);
            mButtonFlow.PerformLayout();
            mMainLayout.ResumeLayout(false);
            mMainLayout.PerformLayout();
            this.mLayout.ResumeLayout(false);
            this.mLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void HandleCopyrightInfo(object sender, EventArgs e)
        {
            using(CopyrightDialog_t lDlg = new CopyrightDialog_t(this))
            {
                lDlg.ShowDialog();
            }
        }
    }
}
