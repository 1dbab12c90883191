using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace bc
{
	/// <summary>
	/// Shows the pages the paging manager would print, one at a time, drawn in the proportions
	/// of the selected paper. Print prints them and closes the form with OK, which
	/// PrintController_t.PrintPreview reports to its caller; Close returns Cancel. The form owns the paging manager and disposes
	/// it.
	/// </summary>
	internal class PrintPreviewForm_t : BaseAppForm_t
	{
		/// <summary>Space around the page inside the preview area.</summary>
		private const int mcPageMargin = 12;

		private readonly PrintController_t mController;
		private readonly PrintPagingManager_t mPagingManager;

		private Panel mPagePanel;
		private Button mPreviousButton;
		private Button mNextButton;
		private Button mPrintButton;
		private Button mCloseButton;

		public PrintPreviewForm_t(PrintController_t aController, PrintPagingManager_t aPagingManager)
		{
			mController = aController;
			mPagingManager = aPagingManager;
			bool lSucceeded = false;
			try
			{
				InitializeComponent();
				mPagingManager.NextPreviousPageStatusChanged += HandleNextPreviousPageStatusChanged;
				mPagingManager.MoveToPage(PrintPagingSectionIntf_t.Selector_t.eFirst);
				lSucceeded = true;
			}
			finally
			{
				if (!lSucceeded) base.Dispose(true);
			}
		}

		/// <summary>
		/// The largest rectangle of the paper's proportions that fits the preview area. The paper
		/// is turned for landscape, and its size comes from the page settings after the current
		/// page has adjusted them.
		/// </summary>
		private Rectangle PageRectangle()
		{
			Rectangle area = mPagePanel.ClientRectangle;
			area.Inflate(-mcPageMargin, -mcPageMargin);

			PageSettings settings = (PageSettings)mController.PrintProperties.PageSettings.Clone();
			mPagingManager.AdjustPageSettingsForPage(settings);
			Rectangle paper = Module1.PaperBounds(settings);
			if (paper.Width <= 0 || paper.Height <= 0 || area.Width <= 0 || area.Height <= 0)
				return area;

			double scale = Math.Min((double)area.Width / paper.Width, (double)area.Height / paper.Height);
			Size size = new Size((int)(paper.Width * scale), (int)(paper.Height * scale));
			return new Rectangle(area.Left + (area.Width - size.Width) / 2, area.Top + (area.Height - size.Height) / 2, size.Width, size.Height);
		}

		private void HandlePagePaint(object sender, PaintEventArgs e)
		{
			e.Graphics.Clear(SystemColors.AppWorkspace);
			Rectangle page = PageRectangle();

			Rectangle shadow = page;
			shadow.Offset(3, 3);
			e.Graphics.FillRectangle(SystemBrushes.ControlDarkDark, shadow);
			e.Graphics.FillRectangle(Brushes.White, page);

			// The sections draw the page from the corner of the rectangle they are given (in the
			// units they choose), so the page is drawn on an image of its own and put in place.
			if (page.Width > 0 && page.Height > 0)
			{
				using (Bitmap image = new Bitmap(page.Width, page.Height))
				{
					image.SetResolution(e.Graphics.DpiX, e.Graphics.DpiY);
					using (Graphics graphics = Graphics.FromImage(image))
					{
						graphics.Clear(Color.White);
						mPagingManager.DisplayPage(graphics, new Rectangle(Point.Empty, page.Size));
					}
					e.Graphics.DrawImageUnscaled(image, page.Location);
				}
			}
			e.Graphics.DrawRectangle(Pens.Black, page);
		}

		private void HandleNextPreviousPageStatusChanged(bool aPreviousPagePresent, bool aNextPagePresent)
		{
			mPreviousButton.Enabled = aPreviousPagePresent;
			mNextButton.Enabled = aNextPagePresent;
		}

		private void HandlePreviousClicked(object sender, EventArgs e)
		{
			mPagingManager.MoveToPage(PrintPagingSectionIntf_t.Selector_t.ePrevious);
			mPagePanel.Invalidate();
		}

		private void HandleNextClicked(object sender, EventArgs e)
		{
			mPagingManager.MoveToPage(PrintPagingSectionIntf_t.Selector_t.eNext);
			mPagePanel.Invalidate();
		}

		/// <summary>
		/// Prints the previewed document; the form then closes with OK.
		/// </summary>
		private void HandlePrintClicked(object sender, EventArgs e)
		{
			mController.Print();
		}

		private static Button NewButton(string aName, string aText, EventHandler aHandler)
		{
			Button button = new Button();
			button.Name = aName;
			button.Text = Module1.GetResManager2().GetString(aText);
			button.MinimumSize = new Size(80, 24);
			button.AutoSize = true;
			button.UseVisualStyleBackColor = true;
			if (aHandler != null)
				button.Click += aHandler;
			return button;
		}

		private void InitializeComponent()
		{
			TableLayoutPanel theLayout = new TableLayoutPanel();
			FlowLayoutPanel thePageButtons = new FlowLayoutPanel();
			FlowLayoutPanel theDialogButtons = new FlowLayoutPanel();
			mPagePanel = new DoubleBufferedPanel_t();
			mPreviousButton = NewButton("mPreviousButton", "Previous Page", HandlePreviousClicked);
			mNextButton = NewButton("mNextButton", "Next Page", HandleNextClicked);
			mPrintButton = NewButton("mPrintButton", "Print", HandlePrintClicked);
			mPrintButton.DialogResult = DialogResult.OK;
			mCloseButton = NewButton("mCloseButton", "Close", null);
			mCloseButton.DialogResult = DialogResult.Cancel;
			theLayout.SuspendLayout();
			SuspendLayout();

			mPagePanel.Name = "mPagePanel";
			mPagePanel.Dock = DockStyle.Fill;
			mPagePanel.Paint += HandlePagePaint;
			mPagePanel.Resize += (s, e) => mPagePanel.Invalidate();

			thePageButtons.AutoSize = true;
			thePageButtons.Dock = DockStyle.Fill;
			thePageButtons.Controls.Add(mPreviousButton);
			thePageButtons.Controls.Add(mNextButton);
			theDialogButtons.AutoSize = true;
			theDialogButtons.Dock = DockStyle.Fill;
			theDialogButtons.FlowDirection = FlowDirection.RightToLeft;
			theDialogButtons.Controls.Add(mCloseButton);
			theDialogButtons.Controls.Add(mPrintButton);

			theLayout.ColumnCount = 2;
			theLayout.RowCount = 2;
			theLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			theLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			theLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			theLayout.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			theLayout.Dock = DockStyle.Fill;
			theLayout.Controls.Add(mPagePanel, 0, 0);
			theLayout.SetColumnSpan(mPagePanel, 2);
			theLayout.Controls.Add(thePageButtons, 0, 1);
			theLayout.Controls.Add(theDialogButtons, 1, 1);

			AcceptButton = mPrintButton;
			CancelButton = mCloseButton;
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(640, 720);
			MinimumSize = new Size(320, 360);
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = Module1.GetResManager2().GetString("Print Preview");
			Name = "PrintPreviewForm_t";
			Controls.Add(theLayout);

			theLayout.ResumeLayout(false);
			theLayout.PerformLayout();
			ResumeLayout(false);
		}

		protected override void Dispose(bool aDisposing)
		{
			if (aDisposing)
			{
				try
				{
					mPagingManager.NextPreviousPageStatusChanged -= HandleNextPreviousPageStatusChanged;
					mPagingManager.Dispose();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
				base.Dispose(false);
		}

		/// <summary>A panel that paints without flicker.</summary>
		private class DoubleBufferedPanel_t : Panel
		{
			public DoubleBufferedPanel_t()
			{
				SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
			}
		}
	}
}
