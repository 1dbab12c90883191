/*
 * A resizable dialog lists named trails as the trail controller finds them. The list control
 * follows ResultsChanged itself, while the dialog follows the start and completion of each search:
 * it disables OK and shows a wait cursor while a search runs, then shows the result count and
 * restores the cursor. OK is enabled only while exactly one trail is selected. When the dialog is
 * hidden, it cancels the search and drops the results. Disposing it unsubscribes from the
 * controller.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Globals;
using fnd;
using clr;

namespace bc {
	internal partial class FindTrailsDialog_t : BaseAppForm_t {
		public FindTrailsDialog_t(Form aOwner)
			: base(aOwner) {
			// If any constructor step throws, the base form is disposed before the exception
			// leaves, so a half-built dialog does not keep its resources.
			bool lPostConstructorStatus = false;
			try {
				InitializeComponent();
				// Nothing is selected yet, so OK starts disabled.
				mOkButton.Enabled = HasSelectedTrail;
				MaximizeBox = true;
				FormBorderStyle = FormBorderStyle.Sizable;
				SizeGripStyle = SizeGripStyle.Auto;
				Text = Managed.StringTable.GetString("Find Named Trails");
				Managed.FindTrailController.NewSearchStarting += HandleSearchStarting;
				Managed.FindTrailController.NewSearchCompleted += HandleSearchComplete;
				lPostConstructorStatus = true;
			} finally {
				if (!lPostConstructorStatus) {
					base.Dispose(true);
				}
			}
		}

		public bool HasSelectedTrail {
			[return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			get {
				// Exactly one selection is required, not one or more; the list is set to
				// single-select, so in practice this means any selection.
				bool lHas = (mTrailListList.SelectedIndices.Count == 1);
				return lHas;
			}
		}

		protected override void OnVisibleChanged(EventArgs e) {
			base.OnVisibleChanged(e);
			// Whenever the dialog becomes hidden, the finder is reset and the results are
			// disposed, so a later showing starts with an empty list.
			if (!Visible) {
				Managed.FindTrailController.CancelSearch();
				Managed.FindTrailController.ClearResults();
			}
		}

		private void InitializeComponent() {
			System.Windows.Forms.TableLayoutPanel mInnerTableLayout;
			System.Windows.Forms.TableLayoutPanel mOuterTableLayout;
			System.Windows.Forms.TableLayoutPanel mTopLayout;
			System.ComponentModel.ComponentResourceManager resources = null;
			mOuterTableLayout = null;
			mInnerTableLayout = null;
			mTopLayout = null;
			resources = new System.ComponentModel.ComponentResourceManager(typeof(FindTrailsDialog_t));
			this.mTrailListList = new bc.FindTrailsList_t();
			this.mOkButton = new System.Windows.Forms.Button();
			this.mCancelButton = new System.Windows.Forms.Button();
			this.mProgressLabel = new System.Windows.Forms.Label();
			mOuterTableLayout = new System.Windows.Forms.TableLayoutPanel();
			mInnerTableLayout = new System.Windows.Forms.TableLayoutPanel();
			mTopLayout = new System.Windows.Forms.TableLayoutPanel();
			mOuterTableLayout.SuspendLayout();
			mInnerTableLayout.SuspendLayout();
			mTopLayout.SuspendLayout();
			this.SuspendLayout();
			// 
			// mOuterTableLayout
			// 
			resources.ApplyResources(mOuterTableLayout, "theOuterTableLayout");
			mOuterTableLayout.Controls.Add(mInnerTableLayout, 0, 1);
			mOuterTableLayout.Controls.Add(mTopLayout, 0, 0);
			mOuterTableLayout.Name = "theOuterTableLayout";
			// 
			// mTrailListList
			// 
			resources.ApplyResources(this.mTrailListList, "mTrailListList");
			this.mTrailListList.Name = "mTrailListList";
			this.mTrailListList.UseCompatibleStateImageBehavior = false;
			this.mTrailListList.SelectedIndexChanged += new System.EventHandler(this.HandleSelectedIndexChanged);
			// 
			// mInnerTableLayout
			// 
			resources.ApplyResources(mInnerTableLayout, "theInnerTableLayout");
			mInnerTableLayout.Controls.Add(this.mOkButton, 0, 0);
			mInnerTableLayout.Controls.Add(this.mCancelButton, 1, 0);
			mInnerTableLayout.Name = "theInnerTableLayout";
			// 
			// mOkButton
			// 
			resources.ApplyResources(this.mOkButton, "mOkButton");
			this.mOkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.mOkButton.Name = "mOkButton";
			this.mOkButton.UseVisualStyleBackColor = true;
			this.mOkButton.Click += new System.EventHandler(this.HandleOkClicked);
			// 
			// mCancelButton
			// 
			this.mCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.mCancelButton, "mCancelButton");
			this.mCancelButton.Name = "mCancelButton";
			this.mCancelButton.UseVisualStyleBackColor = true;
			this.mCancelButton.Click += new System.EventHandler(this.HandleCancelClicked);
			// 
			// mProgressLabel
			// 
			resources.ApplyResources(this.mProgressLabel, "mProgressLabel");
			this.mProgressLabel.BackColor = System.Drawing.SystemColors.Window;
			this.mProgressLabel.MinimumSize = new System.Drawing.Size(0, 30);
			this.mProgressLabel.Name = "mProgressLabel";
			// 
			// mTopLayout
			// 
			mTopLayout.BackColor = System.Drawing.SystemColors.Window;
			resources.ApplyResources(mTopLayout, "theTopLayout");
			mTopLayout.Controls.Add(this.mTrailListList, 0, 1);
			mTopLayout.Controls.Add(this.mProgressLabel, 0, 0);
			mTopLayout.Name = "theTopLayout";
			// 
			// $this
			// 
			this.AcceptButton = this.mOkButton;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.mCancelButton;
			this.Controls.Add(mOuterTableLayout);
			this.Name = "FindTrailsDialog_t";
			mOuterTableLayout.ResumeLayout(false);
			mOuterTableLayout.PerformLayout();
			mInnerTableLayout.ResumeLayout(false);
			mInnerTableLayout.PerformLayout();
			mTopLayout.ResumeLayout(false);
			mTopLayout.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		void HandleSearchComplete() {
			// The count is read from the controller's live list at completion, and the message is
			// looked up in the string table before it is formatted.
			mProgressLabel.Text = String.Format(Managed.StringTable.GetString("{0} Named Trail(s) found"), Managed.FindTrailController.Results.Count);
			Cursor = Cursors.Default;
		}

		void HandleSearchStarting() {
			// OK stays disabled even if a trail was selected before, until the next selection
			// change enables it again.
			mOkButton.Enabled = false;
			Cursor = Cursors.WaitCursor;
		}

		void HandleCancelClicked(object sender, EventArgs e) {
			DialogResult = DialogResult.Cancel;
			Close();
		}

		/// <summary>
		/// OK is offered only while exactly one trail is selected.
		/// </summary>
		void HandleSelectedIndexChanged(object sender, EventArgs e) {
			mOkButton.Enabled = HasSelectedTrail;
		}

		/// <summary>
		/// Stops following the trail search, once.
		/// </summary>
		void OnDispose() {
			if (!mHasShutdown) {
				Managed.FindTrailController.NewSearchStarting -= HandleSearchStarting;
				Managed.FindTrailController.NewSearchCompleted -= HandleSearchComplete;
				mHasShutdown = true;
			}
		}

		void HandleOkClicked(object sender, EventArgs e) {
			DialogResult = DialogResult.OK;
			Close();
		}

		protected override void Dispose([MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing) {
			if (disposing) {
				try {
					// Handlers are dropped before the base form is released, and the base release
					// still runs if that step throws.
					OnDispose();
				} finally {
					base.Dispose(true);
				}
			} else {
				base.Dispose(false);
			}
		}

		bool mHasShutdown = false;

		FindTrailsList_t mTrailListList;
		Button mOkButton;
		Button mCancelButton;
		Label mProgressLabel;

	} // End of FindTrailsDialog_t (class)
} // End of bc (namespace)
