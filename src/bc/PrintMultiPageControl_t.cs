/*
 * Shows a grid of page cells sized by Module1.mks, plus two numeric boxes for the number of pages
 * down and across, and keeps both in step with the selected layout held in mSize. Hovering a cell
 * or setting CurrentSize writes mSize and pushes it into the boxes; a change to a box's value then
 * recolors the grid and raises PageLayoutChanged. InitializeComponent must run before
 * SetupAllControls, because the setup works on the controls it creates.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace bc {
	// Represents the thumbnailing controls in the printing window
	public class PrintMultiPageControl_t : UserControl {

		public delegate void EventHandler_t();

		EventHandler_t mEventHandler;

		#region generated stuff Section
		// Required designer variable.
		System.ComponentModel.Container components = null;

		System.Windows.Forms.TableLayoutPanel mControlPanel;
		System.Windows.Forms.NumericUpDown mRowCount;
		System.Windows.Forms.NumericUpDown mColumnCount;
		System.Windows.Forms.TableLayoutPanel mPageMatrixPanel;

		public PrintMultiPageControl_t() {
			InitializeComponent();
			SetupAllControls();
		}

		void DisposeManaged() {
			if (components != null) {
				components.Dispose();
			}
		}

		protected override void Dispose(bool aDisposeManagedAlso) {
			if (aDisposeManagedAlso) {
				// DisposeManaged runs inside try so that base.Dispose(true) still runs if it
				// throws.
				try {
					DisposeManaged();
				} finally {
					base.Dispose(true);
				}
			} else {
				base.Dispose(false);
			}
		}

		private void InitializeComponent() {
			System.Windows.Forms.TableLayoutPanel thePageColumnsPanel = null;
			System.ComponentModel.ComponentResourceManager resources = null;
			System.Windows.Forms.Label thePagesDownLabel = null;
			System.Windows.Forms.Label thePagesAcrossLabel = null;

			thePageColumnsPanel = new System.Windows.Forms.TableLayoutPanel();
			resources = new System.ComponentModel.ComponentResourceManager(typeof(PrintMultiPageControl_t));
			mRowCount = new System.Windows.Forms.NumericUpDown();
			mColumnCount = new System.Windows.Forms.NumericUpDown();
			mControlPanel = new System.Windows.Forms.TableLayoutPanel();
			mPageMatrixPanel = new System.Windows.Forms.TableLayoutPanel();
			thePagesDownLabel = new System.Windows.Forms.Label();
			thePagesAcrossLabel = new System.Windows.Forms.Label();
			thePageColumnsPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(mRowCount)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(mColumnCount)).BeginInit();
			mControlPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// thePageColumnsPanel
			// 
			resources.ApplyResources(thePageColumnsPanel, "thePageColumnsPanel");
			thePageColumnsPanel.Controls.Add(thePagesDownLabel, 0, 0);
			thePageColumnsPanel.Controls.Add(thePagesAcrossLabel, 0, 1);
			thePageColumnsPanel.Controls.Add(mRowCount, 1, 0);
			thePageColumnsPanel.Controls.Add(mColumnCount, 1, 1);
			thePageColumnsPanel.Name = "thePageColumnsPanel";
			// 
			// thePagesDownLabel
			// 
			resources.ApplyResources(thePagesDownLabel, "thePagesDownLabel");
			thePagesDownLabel.Name = "thePagesDownLabel";
			// 
			// thePagesAcrossLabel
			// 
			resources.ApplyResources(thePagesAcrossLabel, "thePagesAcrossLabel");
			thePagesAcrossLabel.Name = "thePagesAcrossLabel";
			// 
			// mRowCount
			// 
			resources.ApplyResources(mRowCount, "mRowCount");
			mRowCount.Name = "mRowCount";
			mRowCount.ValueChanged += new System.EventHandler(this.HandleRowsValueChanged);
			// 
			// mColumnCount
			// 
			resources.ApplyResources(mColumnCount, "mColumnCount");
			mColumnCount.Name = "mColumnCount";
			mColumnCount.ValueChanged += new System.EventHandler(this.HandleColumnsValueChanged);
			// 
			// mControlPanel
			// 
			resources.ApplyResources(mControlPanel, "mControlPanel");
			mControlPanel.Controls.Add(thePageColumnsPanel, 0, 0);
			mControlPanel.Controls.Add(mPageMatrixPanel, 0, 1);
			mControlPanel.Name = "mControlPanel";
			// 
			// mPageMatrixPanel
			// 
			resources.ApplyResources(mPageMatrixPanel, "mPageMatrixPanel");
			mPageMatrixPanel.Name = "mPageMatrixPanel";
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(mControlPanel);
			this.Name = "PrintMultiPageControl_t";
			thePageColumnsPanel.ResumeLayout(false);
			thePageColumnsPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(mRowCount)).EndInit();
			((System.ComponentModel.ISupportInitialize)(mColumnCount)).EndInit();
			mControlPanel.ResumeLayout(false);
			mControlPanel.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		void SetupAllControls() {
			int oneVal = 1;

			// The cells are built before Minimum is set. If a box's value is below 1, raising
			// Minimum moves it up and fires ValueChanged, and RefreshMatrix then needs every cell
			// to exist.
			SetupPageMatrixPanel();

			mRowCount.Minimum = oneVal;
			mRowCount.Maximum = Module1.mks.Height;
			mColumnCount.Minimum = oneVal;
			mColumnCount.Maximum = Module1.mks.Width;
		}

		void SetupPageMatrixPanel() {
			mPageMatrixPanel.SuspendLayout();
			mPageMatrixPanel.Controls.Clear();
			mPageMatrixPanel.ColumnCount = Module1.mks.Width;
			mPageMatrixPanel.RowCount = Module1.mks.Height;
			for (int row = 0; row < Module1.mks.Height; row++) {
				mPageMatrixPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			}
			for (int column = 0; column < Module1.mks.Width; column++) {
				mPageMatrixPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			}
			for (int row = 0; row < Module1.mks.Height; row++) {
				for (int column = 0; column < Module1.mks.Width; column++) {
					// Every cell gets the same size from Module1.mkq.
					SizeF panelSize = Module1.mkq;

					mPageMatrixPanel.Controls.Add(MakePagePanel(row, column, panelSize), column, row);
				}
			}
			mPageMatrixPanel.PerformLayout();
			mPageMatrixPanel.ResumeLayout(true);
		}

		Panel MakePagePanel(int aRow, int aColumn, SizeF aSize) {
			Panel page = null;
			page = new Panel();
			page.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			page.BorderStyle = BorderStyle.FixedSingle;
			page.Margin = new Padding(Module1.mku);
			page.Name = string.Format("panel{0}{1}", aRow, aColumn);
			// The fractional size is cut toward zero, not rounded.
			page.Size = Size.Truncate(aSize);
			page.MouseHover += HandlePagePanelMouseHover;
			return page;
		}
		#endregion
		#region What the others did Section

		Size mSize;

		public event EventHandler_t PageLayoutChanged {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { mEventHandler += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { mEventHandler -= value; }
		}
		protected virtual void OnPageLayoutChanged() {
			if (mEventHandler != null) mEventHandler();
		}

		public Size CurrentSize {
			get { return mSize; }
			set {
				mSize = value;
				RefreshEntryFields();
				RefreshMatrix();
			}
		}
		#endregion
		#region names for non-langwo things Section

		/// <summary>
		/// The cell position becomes a one-based layout, so hovering row 1, column 2 gives Width 3
		/// and Height 2. Only the boxes are set here; their ValueChanged handlers recolor the grid
		/// and raise the event when a value actually changes.
		/// </summary>
		void HandlePagePanelMouseHover(object sender, EventArgs e) {
			TableLayoutPanelCellPosition cellPos = mPageMatrixPanel.GetCellPosition(sender as Control);
			mSize.Width = cellPos.Column + 1;
			mSize.Height = cellPos.Row + 1;
			RefreshEntryFields();
		}

		void HandleRowsValueChanged(object sender, EventArgs e) {
			decimal rows = mRowCount.Value;
			mSize.Height = (int)rows;
			RefreshMatrix();
			OnPageLayoutChanged();
		}

		void HandleColumnsValueChanged(object sender, EventArgs e) {
			decimal columns = mColumnCount.Value;
			mSize.Width = (int)columns;
			RefreshMatrix();
			OnPageLayoutChanged();
		}

		/// <summary>
		/// Cells in the top-left Width by Height block are highlighted; with mSize 2 by 3 that is
		/// six cells.
		/// </summary>
		void RefreshMatrix() {
			for (int row = 0; row < Module1.mks.Height; row++) {
				for (int column = 0; column < Module1.mks.Width; column++) {
					Panel p = null;
					p = mPageMatrixPanel.GetControlFromPosition(column, row) as Panel;
					p.BackColor = ((column < mSize.Width) && (row < mSize.Height)) ? SystemColors.HotTrack : SystemColors.Control;
				}
			}
		}

		/// <summary>
		/// The NumericUpDown Value setter throws if the value lies outside Minimum and Maximum, so
		/// mSize must stay within 1 and Module1.mks.
		/// </summary>
		void RefreshEntryFields() {
			decimal rowV = mSize.Height;
			mRowCount.Value = rowV;
			decimal colV = mSize.Width;
			mColumnCount.Value = colV;
		}
		#endregion
	}
}
