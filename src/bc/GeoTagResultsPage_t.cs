/*
 * Shows the outcome of geotagging in a results list with a confirmation label. Finish is always
 * enabled and closes the dialog. Back is enabled only when the matched-photo collection is empty,
 * and it returns to the location page rather than the preview.
 */
using System;
using System.Windows.Forms;
using NativeStd;

namespace bc
{
	internal partial class GeoTagResultsPage_t : global::bc.WizardPage_t
	{
		private global::System.ComponentModel.IContainer components;

		private global::System.Windows.Forms.ListView mGeoTagResults;

		private global::System.Windows.Forms.Label mConfirmation;

		private global::System.Windows.Forms.ImageList mImageList;

		private global::bc.GeoTagDialog_t mParentDialog;

		public GeoTagResultsPage_t(GeoTagDialog_t aParentDialog)
		{
			mParentDialog = aParentDialog;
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

		/// <summary>
		/// Reads the dialog's matched-photo collection through a view pointer. With zero matches
		/// this returns true and Back shows as enabled; with any match it is disabled.
		/// </summary>
		public override unsafe bool EnableBack()
		{
			bool flag = Module1.IsEmpty((NativeCollectionView*)mParentDialog.PhotoMatches);
			return flag;
		}

		public override bool EnableFinish()
		{
			bool flag = true;
			return flag;
		}

		public override void HandleBackClicked(object sender, EventArgs e)
		{
			mParentDialog.ShowPage(mParentDialog.LocationPage);
		}

		private void InitializeComponent()
		{
			System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
			System.ComponentModel.ComponentResourceManager resources = null;
			System.Windows.Forms.ColumnHeader[] columns;
			System.Windows.Forms.ColumnHeader columnHeader2 = null;
			columns = null;
			components = new global::System.ComponentModel.Container();
			resources = new global::System.ComponentModel.ComponentResourceManager(typeof(GeoTagResultsPage_t));
			mGeoTagResults = new global::System.Windows.Forms.ListView();
			mConfirmation = new global::System.Windows.Forms.Label();
			mImageList = new global::System.Windows.Forms.ImageList(components);
			tableLayoutPanel = new global::System.Windows.Forms.TableLayoutPanel();
			columnHeader2 = new global::System.Windows.Forms.ColumnHeader();
			tableLayoutPanel.SuspendLayout();
			SuspendLayout();
			resources.ApplyResources(tableLayoutPanel, "theMainLayout");
			tableLayoutPanel.Controls.Add(mGeoTagResults, 0, 1);
			tableLayoutPanel.Controls.Add(mConfirmation, 0, 0);
			tableLayoutPanel.Name = "theMainLayout";
			columns = new global::System.Windows.Forms.ColumnHeader[1];
			columns[0] = columnHeader2;
			mGeoTagResults.Columns.AddRange(columns);
			mGeoTagResults.GridLines = true;
			resources.ApplyResources(mGeoTagResults, "mGeoTagResults");
			global::System.Drawing.Size size2 = new System.Drawing.Size(413, 135);
			mGeoTagResults.MinimumSize = size2;
			mGeoTagResults.Name = "mGeoTagResults";
			mGeoTagResults.UseCompatibleStateImageBehavior = false;
			mGeoTagResults.View = global::System.Windows.Forms.View.Details;
			resources.ApplyResources(columnHeader2, "thePhotosHeader");
			resources.ApplyResources(mConfirmation, "mConfirmation");
			mConfirmation.Name = "mConfirmation";
			mImageList.ImageStream = (global::System.Windows.Forms.ImageListStreamer)resources.GetObject("mImageList.ImageStream");
			global::System.Drawing.Color color2 = global::System.Drawing.Color.Transparent;
			mImageList.TransparentColor = color2;
			mImageList.Images.SetKeyName(0, "warning_24.png");
			resources.ApplyResources(this, "$this");
			AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
			Controls.Add(tableLayoutPanel);
			Name = "GeoTagResultsPage_t";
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

		/// <summary>
		/// The designer components are released first; the base dispose runs in the finally even if
		/// that throws.
		/// </summary>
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
