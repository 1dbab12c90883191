/*
 * Collects a signed time shift and the waypoint-import choice. Next saves the choice to the user
 * settings, turns the sign button's text and the three fields into a shift, and gives it to the
 * dialog. It then asks the dialog to match photos and shows the preview. Back returns to the
 * location page. Each numeric field selects all of its text on entry.
 */
using System;
using System.Windows.Forms;
using Native;

namespace bc
{
	internal partial class GeoTagOptionsPage_t : global::bc.WizardPage_t
	{
		private global::System.ComponentModel.Container components;

		private global::System.Windows.Forms.NumericUpDown mHours;

		private global::System.Windows.Forms.NumericUpDown mMinutes;

		private global::System.Windows.Forms.NumericUpDown mSeconds;

		private global::System.Windows.Forms.Button mSignButton;

		private global::System.Windows.Forms.CheckBox mCreateWaypointsOption;

		private global::System.Windows.Forms.Label mStatusLabel;

		private global::bc.GeoTagDialog_t mParentDialog;

		/// <summary>
		/// The flag stays false if any step throws, and the finally then disposes the half-built
		/// control.
		/// </summary>
		public GeoTagOptionsPage_t(GeoTagDialog_t aParentDialog)
		{
			mParentDialog = aParentDialog;
			global::System.Boolean flag = false;
			try
			{
				InitializeComponent();
				// Starts from the saved setting. The default comes from GeoTagOptions_t.
				mCreateWaypointsOption.Checked = mParentDialog.Options.CreateWaypoints;
				mCreateWaypointsOption.Text = string.Format(Module1.GetResManager2().GetString("Import photos into {0} after geotagging."), AppMetaData_t.ProductName());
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

		public override void SetDefaultState()
		{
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

		public override void HandleBackClicked(object sender, EventArgs e)
		{
			mParentDialog.ShowPage(mParentDialog.LocationPage);
		}

		/// <summary>
		/// Keeps the choice for the next run and matches the photos, their times moved by the
		/// shift, to the times of the tracks; the preview lists them.
		/// </summary>
		public override void HandleNextClicked(object sender, EventArgs e)
		{
			mParentDialog.Options.CreateWaypoints = mCreateWaypointsOption.Checked;
			mParentDialog.Options.Save();
			// Decimal values are cast to int, which drops any fraction. Minutes and seconds are
			// capped at 59 in InitializeComponent. For example, 2, 30 and 0 give 02:30:00.
			TimeSpan lShift = new TimeSpan((int)mHours.Value, (int)mMinutes.Value, (int)mSeconds.Value);
			// The sign is read from the button's text. Any text without "-" counts as positive, so
			// "-" with 02:30:00 gives -02:30:00.
			mParentDialog.PhotoTimeShift = mSignButton.Text.Contains("-") ? -lShift : lShift;
			mParentDialog.MatchPhotos();
			mParentDialog.ShowPage(mParentDialog.PreviewPage);
		}

		private void InitializeComponent()
		{
			System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
			System.ComponentModel.ComponentResourceManager resources = null;
			tableLayoutPanel = null;
			System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
			global::System.Windows.Forms.GroupBox groupBox;
			global::System.Windows.Forms.GroupBox groupBox2;
			global::System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
			resources = new global::System.ComponentModel.ComponentResourceManager(typeof(GeoTagOptionsPage_t));
			mHours = new global::System.Windows.Forms.NumericUpDown();
			mMinutes = new global::System.Windows.Forms.NumericUpDown();
			mSeconds = new global::System.Windows.Forms.NumericUpDown();
			mSignButton = new global::System.Windows.Forms.Button();
			mCreateWaypointsOption = new global::System.Windows.Forms.CheckBox();
			global::System.Windows.Forms.Label label = new global::System.Windows.Forms.Label();
			global::System.Windows.Forms.Label label2 = new global::System.Windows.Forms.Label();
			global::System.Windows.Forms.Label label3 = new global::System.Windows.Forms.Label();
			global::System.Windows.Forms.Label label4 = new global::System.Windows.Forms.Label();
			tableLayoutPanel = new global::System.Windows.Forms.TableLayoutPanel();
			tableLayoutPanel2 = new global::System.Windows.Forms.TableLayoutPanel();
			groupBox = new global::System.Windows.Forms.GroupBox();
			groupBox2 = new global::System.Windows.Forms.GroupBox();
			tableLayoutPanel3 = new global::System.Windows.Forms.TableLayoutPanel();
			tableLayoutPanel.SuspendLayout();
			mHours.BeginInit();
			mMinutes.BeginInit();
			mSeconds.BeginInit();
			tableLayoutPanel2.SuspendLayout();
			groupBox.SuspendLayout();
			groupBox2.SuspendLayout();
			tableLayoutPanel3.SuspendLayout();
			SuspendLayout();
			resources.ApplyResources(label, "theTimeShiftLabel");
			global::System.Drawing.Size size = new global::System.Drawing.Size(400, 0);
			label.MaximumSize = size;
			label.Name = "theTimeShiftLabel";
			resources.ApplyResources(label2, "theHours");
			label2.Name = "theHours";
			resources.ApplyResources(label3, "theMinutes");
			label3.Name = "theMinutes";
			resources.ApplyResources(label4, "theSeconds");
			label4.Name = "theSeconds";
			resources.ApplyResources(tableLayoutPanel, "theTimeShiftInputLayout");
			tableLayoutPanel.Controls.Add(mHours, 1, 0);
			tableLayoutPanel.Controls.Add(label2, 1, 1);
			tableLayoutPanel.Controls.Add(mMinutes, 2, 0);
			tableLayoutPanel.Controls.Add(mSeconds, 3, 0);
			tableLayoutPanel.Controls.Add(label3, 2, 1);
			tableLayoutPanel.Controls.Add(label4, 3, 1);
			tableLayoutPanel.Controls.Add(mSignButton, 0, 0);
			tableLayoutPanel.Name = "theTimeShiftInputLayout";
			resources.ApplyResources(mHours, "mHours");
			mHours.Name = "mHours";
			mHours.Enter += new EventHandler(HandleOffsetEnter);
			resources.ApplyResources(mMinutes, "mMinutes");
			decimal value4 = new decimal(new int[] { 59, 0, 0, 0 });
			mMinutes.Maximum = value4;
			mMinutes.Name = "mMinutes";
			mMinutes.Enter += new EventHandler(HandleOffsetEnter);
			resources.ApplyResources(mSeconds, "mSeconds");
			decimal value8 = new decimal(new int[] { 59, 0, 0, 0 });
			mSeconds.Maximum = value8;
			mSeconds.Name = "mSeconds";
			mSeconds.Enter += new EventHandler(HandleOffsetEnter);
			resources.ApplyResources(mSignButton, "mSignButton");
			global::System.Drawing.Color menuHighlight = global::System.Drawing.SystemColors.MenuHighlight;
			mSignButton.FlatAppearance.BorderColor = menuHighlight;
			mSignButton.Name = "mSignButton";
			mSignButton.UseVisualStyleBackColor = true;
			mSignButton.Click += new EventHandler(HandleSignButtonClicked);
			resources.ApplyResources(tableLayoutPanel2, "theTimeShiftLayout");
			tableLayoutPanel2.Controls.Add(label, 0, 0);
			tableLayoutPanel2.Controls.Add(tableLayoutPanel, 0, 1);
			tableLayoutPanel2.Name = "theTimeShiftLayout";
			resources.ApplyResources(groupBox, "theTimeShiftGroupBox");
			groupBox.Controls.Add(tableLayoutPanel2);
			groupBox.Name = "theTimeShiftGroupBox";
			groupBox.TabStop = false;
			resources.ApplyResources(groupBox2, "theWaypointCreateGroupBox");
			groupBox2.Controls.Add(mCreateWaypointsOption);
			groupBox2.Name = "theWaypointCreateGroupBox";
			groupBox2.TabStop = false;
			resources.ApplyResources(mCreateWaypointsOption, "mCreateWaypointsOption");
			mCreateWaypointsOption.Name = "mCreateWaypointsOption";
			mCreateWaypointsOption.UseVisualStyleBackColor = true;
			resources.ApplyResources(tableLayoutPanel3, "theWaypointCreateLayout");
			tableLayoutPanel3.Controls.Add(groupBox, 0, 1);
			tableLayoutPanel3.Controls.Add(groupBox2, 0, 0);
			tableLayoutPanel3.Name = "theWaypointCreateLayout";
			resources.ApplyResources(this, "$this");
			AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
			Controls.Add(tableLayoutPanel3);
			Name = "GeoTagOptionsPage_t";
			tableLayoutPanel.ResumeLayout(false);
			tableLayoutPanel.PerformLayout();
			mHours.EndInit();
			mMinutes.EndInit();
			mSeconds.EndInit();
			tableLayoutPanel2.ResumeLayout(false);
			tableLayoutPanel2.PerformLayout();
			groupBox.ResumeLayout(false);
			groupBox.PerformLayout();
			groupBox2.ResumeLayout(false);
			groupBox2.PerformLayout();
			tableLayoutPanel3.ResumeLayout(false);
			tableLayoutPanel3.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}

		/// <summary>
		/// Flips the text between "+" and "-". Text holding neither symbol is left unchanged.
		/// </summary>
		private void HandleSignButtonClicked(object sender, EventArgs e)
		{
			if (mSignButton.Text.Contains("+"))
			{
				mSignButton.Text = "-";
			}
			else if (mSignButton.Text.Contains("-"))
			{
				mSignButton.Text = "+";
			}
		}

		private void HandleOffsetEnter(object sender, EventArgs e)
		{
			NumericUpDown numericUpDown = null;
			numericUpDown = (NumericUpDown)sender;
			object[] array = new object[1];
			array[0] = numericUpDown;
			// Posts the selection through BeginInvoke so it runs after the Enter event has
			// finished, rather than inside the focus change.
			BeginInvoke(new bv.SelectTextDelegate_t(SelectText), array);
		}

		private void SelectText(NumericUpDown aUpDown)
		{
			aUpDown.Select(0, aUpDown.Text.Length);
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
