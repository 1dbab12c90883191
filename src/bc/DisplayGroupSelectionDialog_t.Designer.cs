using System;
using System.Windows.Forms;

namespace bc
{
	internal partial class DisplayGroupSelectionDialog_t : BaseAppForm_t
	{
		public enum Mode_t
		{
			eMoveGroupToGroup,
			eSendGroupToGroup,
			eSendDataToGroup,
		};

		public DisplayGroupSelectionDialog_t(Mode_t aMode)
		{
			mMode = aMode;
			mController = null;

			try
			{
				InitializeComponent();

				FormBorderStyle = FormBorderStyle.Sizable;
				SizeGripStyle = SizeGripStyle.Auto;

				mController = new cd.DisplayGroupSelectionListController_t(mSelectLocationList, mMode);

				HandleSelectedIndexChanged(this, EventArgs.Empty);
			}
			catch
			{
				base.Dispose(true);
				throw;
			}
		}

		#region Windows Form Designer generated code

		//Required method for Designer support - do not modify
		//the contents of this method with the code editor.
		private void InitializeComponent()
		{
			System.Windows.Forms.TableLayoutPanel theTableLayoutPanel2 = null;
			System.Windows.Forms.TableLayoutPanel theMainLayout = null;
			System.Windows.Forms.Button theCancel = null;
			theMainLayout = new System.Windows.Forms.TableLayoutPanel();
			theTableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			theCancel = new System.Windows.Forms.Button();
			this.mOkButton = new Button();
			this.mSelectLocationList = new DisplayGroupSelectionList_t();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DisplayGroupSelectionDialog_t));
			theMainLayout.SuspendLayout();
			theTableLayoutPanel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// theMainLayout
			// 
			resources.ApplyResources(theMainLayout, "theMainLayout");
			theMainLayout.Controls.Add(theTableLayoutPanel2, 0, 1);
			theMainLayout.Controls.Add(this.mSelectLocationList, 0, 0);
			theMainLayout.Name = "theMainLayout";
			// 
			// theTableLayoutPanel2
			// 
			resources.ApplyResources(theTableLayoutPanel2, "theTableLayoutPanel2");
			theTableLayoutPanel2.Controls.Add(theCancel, 1, 0);
			theTableLayoutPanel2.Controls.Add(this.mOkButton, 0, 0);
			theTableLayoutPanel2.Name = "theTableLayoutPanel2";
			// 
			// theCancel
			// 
			resources.ApplyResources(theCancel, "theCancel");
			theCancel.DialogResult = DialogResult.Cancel;
			theCancel.Name = "theCancel";
			theCancel.UseVisualStyleBackColor = true;
			theCancel.Click += new System.EventHandler(this.HandleCancelClicked);
			// 
			// mOkButton
			// 
			resources.ApplyResources(this.mOkButton, "mOkButton");
			this.mOkButton.Name = "mOkButton";
			this.mOkButton.UseVisualStyleBackColor = true;
			this.mOkButton.Click += new System.EventHandler(this.HandleOkClicked);
			// 
			// mSelectLocationList
			// 
			resources.ApplyResources(this.mSelectLocationList, "mSelectLocationList");
			this.mSelectLocationList.Name = "mSelectLocationList";
			this.mSelectLocationList.UseCompatibleStateImageBehavior = false;
			this.mSelectLocationList.SelectedIndexChanged += new System.EventHandler(this.HandleSelectedIndexChanged);
			// 
			// DisplayGroupSelectionDialog_t
			// 
			this.AcceptButton = this.mOkButton;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = theCancel;
			this.Controls.Add(theMainLayout);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DisplayGroupSelectionDialog_t";
			this.ShowInTaskbar = false;
			theMainLayout.ResumeLayout(false);
			theMainLayout.PerformLayout();
			theTableLayoutPanel2.ResumeLayout(false);
			theTableLayoutPanel2.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private void HandleCancelClicked(object sender, EventArgs e)
		{
			Close();
		}
		/// <summary>
		/// Carries out the dialog's job with the chosen group: the selected group moves under it,
		/// a copy of the selected group's data goes into it, or the selected data goes into it.
		/// </summary>
		private void HandleOkClicked(object sender, EventArgs e)
		{
			ListViewItem lItem = mSelectLocationList.SelectedItem();
			if (lItem == null)
			{
				return;
			}
			DisplayGroup_t lTarget = (DisplayGroup_t)lItem.Tag;
			DisplayGroup_t lSelected = Module1.GetSelection().SelectedDisplayGroup();
			switch (mMode)
			{
				case Mode_t.eMoveGroupToGroup:
					Module1.GetUserDataEditor().MoveGroup(lSelected, lTarget);
					break;
				case Mode_t.eSendGroupToGroup:
					Module1.GetUserDataEditor().SendGroup(lSelected, lTarget);
					break;
				case Mode_t.eSendDataToGroup:
					Module1.GetUserDataEditor().SendSelectionToGroup(lTarget);
					break;
			}
			DialogResult = DialogResult.OK;
			Close();
		}
		private void HandleSelectedIndexChanged(object sender, EventArgs e)
		{ 
			mOkButton.Enabled = (mSelectLocationList.SelectedItem() != null);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				try
				{
					if (mController != null)
					{
						mController.Dispose();
						mController = null;
					}
				}
				finally
				{
					base.Dispose( disposing );
				}
			}
			else
			{
				base.Dispose( disposing );
			}
		}

		private DisplayGroupSelectionList_t mSelectLocationList;
		private Button mOkButton;
		private Mode_t mMode;
		private DisplayGroupSelectionListControllerBase_t mController;
	}
}
