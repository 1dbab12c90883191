/*
 * Lists matched photos in a checkable details view. Next gathers the checked items' tags and
 * geotags them with the saved waypoint choice, then shows the results page. Back returns to the
 * options page, and the Next button's text is the localized "Geotag Photos".
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace bc
{
	internal partial class GeoTagPreviewPage_t : global::bc.WizardPage_t
	{
		private global::bc.GeoTagDialog_t mParentDialog;

		private global::System.Windows.Forms.ImageList mImageList;

		private global::System.ComponentModel.IContainer components;

		private global::System.Windows.Forms.ListView mPhotoListView;

		public GeoTagPreviewPage_t(GeoTagDialog_t aParentDialog)
		{
			mParentDialog = aParentDialog;
			mImageList = new global::System.Windows.Forms.ImageList();
			global::System.Boolean flag = false;
			try
			{
				InitializeComponent();
				flag = true;
			}
			finally
			{
				if (!flag)
				{
					base.Dispose(true);
				}
			}
		}

		public override bool EnableNext()
		{
			bool flag = true;
			return flag;
		}

		public override bool EnableBack()
		{
			bool flag = true;
			return flag;
		}

		public override bool EnableCancel()
		{
			bool flag = true;
			return flag;
		}

		public override string NextText()
		{
			string text = Module1.GetResManager2().GetString("Geotag Photos");
			return text;
		}

		public override void HandleBackClicked(object sender, EventArgs e)
		{
			mParentDialog.ShowPage(mParentDialog.OptionsPage);
		}

		/// <summary>
		/// Gives the checked photos that were matched the tracks' positions at their times; the
		/// results page tells which.
		/// </summary>
		public override void HandleNextClicked(object sender, EventArgs e)
		{
			List<GeoTagDialog_t.PhotoMatch_t> lChecked = new List<GeoTagDialog_t.PhotoMatch_t>();
			// Every item's Tag must hold a GeoTagDialog_t.PhotoMatch_t, or the cast throws.
			// Unchecked items are skipped. If none are checked, an empty list is still passed on.
			foreach (ListViewItem lItem in mPhotoListView.Items)
			{
				if (lItem.Checked)
					lChecked.Add((GeoTagDialog_t.PhotoMatch_t)lItem.Tag);
			}
			// The waypoint choice was saved by the options page before matching, so it is read
			// back from Options here.
			Module1.GeoTagPhotos(lChecked, mParentDialog.Options.CreateWaypoints);
			mParentDialog.ShowPage(mParentDialog.ResultsPage);
		}

		private void InitializeComponent()
		{
			System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
			tableLayoutPanel = null;
			global::System.Windows.Forms.Label label;
			System.Windows.Forms.ColumnHeader[] columns;
			System.Windows.Forms.ColumnHeader columnHeader2 = null;
			label = null;
			columns = null;
			components = new global::System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(GeoTagPreviewPage_t));
			mPhotoListView = new global::System.Windows.Forms.ListView();
			mImageList = new global::System.Windows.Forms.ImageList(components);
			tableLayoutPanel = new global::System.Windows.Forms.TableLayoutPanel();
			columnHeader2 = new global::System.Windows.Forms.ColumnHeader();
			label = new global::System.Windows.Forms.Label();
			tableLayoutPanel.SuspendLayout();
			SuspendLayout();
			resources.ApplyResources(tableLayoutPanel, "theListViewLayout");
			tableLayoutPanel.Controls.Add(mPhotoListView, 0, 1);
			tableLayoutPanel.Controls.Add(label, 0, 0);
			tableLayoutPanel.Name = "theListViewLayout";
			mPhotoListView.CheckBoxes = true;
			columns = new global::System.Windows.Forms.ColumnHeader[1];
			columns[0] = columnHeader2;
			mPhotoListView.Columns.AddRange(columns);
			mPhotoListView.GridLines = true;
			resources.ApplyResources(mPhotoListView, "mPhotoListView");
			global::System.Drawing.Size size2 = new System.Drawing.Size(413, 135);
			mPhotoListView.MinimumSize = size2;
			mPhotoListView.Name = "mPhotoListView";
			mPhotoListView.UseCompatibleStateImageBehavior = false;
			mPhotoListView.View = global::System.Windows.Forms.View.Details;
			resources.ApplyResources(columnHeader2, "thePhotosHeader");
			resources.ApplyResources(label, "theListViewLabel");
			label.Name = "theListViewLabel";
			mImageList.ImageStream = (global::System.Windows.Forms.ImageListStreamer)resources.GetObject("mImageList.ImageStream");
			global::System.Drawing.Color color2 = global::System.Drawing.Color.Transparent;
			mImageList.TransparentColor = color2;
			mImageList.Images.SetKeyName(0, "warning_24.png");
			resources.ApplyResources(this, "$this");
			AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
			Controls.Add(tableLayoutPanel);
			Name = "GeoTagPreviewPage_t";
			tableLayoutPanel.ResumeLayout(false);
			tableLayoutPanel.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}

		/// <summary>
		/// Disposes the components the designer made.
		/// </summary>
		private void ReleaseResources()
		{
			if ( components != null )
			{
				components.Dispose();
			}
		}

		protected override void Dispose(global::System.Boolean A_0)
		{
			if (A_0)
			{
				try
				{
					ReleaseResources();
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
	}
}
