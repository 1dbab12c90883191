/*
 * A collapsible section header built on a CheckBox: an arrow picture, a caption label and a
 * separator line sit in one table row, and a click anywhere on them flips Checked. UpdateIcon
 * chooses one of four arrow images from two inputs, Checked and whether the pointer is over the
 * row or it has tab focus. The mouse, focus and check handlers only update mMouseOver,
 * mHasTabFocus or Checked and then call UpdateIcon, so the arrow always matches the latest state.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

namespace bc
{
	internal partial class CollapsibleControl_t : CheckBox
	{
		public CollapsibleControl_t()
		{
			mUnselectedImage = Module1.GetResManager2().Image("ArrowUnselected");
			mUnselectedHoverImage = Module1.GetResManager2().Image("ArrowUnselectedHover");
			mSelectedImage = Module1.GetResManager2().Image("ArrowSelected");
			mSelectedHoverImage = Module1.GetResManager2().Image("ArrowSelectedHover");
			
			// If building the child controls throws, the partly built control is disposed before
			// the exception is rethrown.
			try
			{
				InitializeComponent();
				
				// HandleClick is what flips Checked; with AutoCheck on, the CheckBox's own click
				// handling would also flip it.
				AutoCheck = false;
				
				UpdateIcon();
			}
			catch
			{
				base.Dispose(true);
				throw;
			}
		}
		
		/// <summary>
		/// The caption is shown by mLabel, so Text reads and writes the label rather than the
		/// CheckBox's own text.
		/// </summary>
		public override string Text
		{
			get
			{
				return (mLabel.Text);
			}
			set
			{
				mLabel.Text = value;
			}
		}
		
		protected override Cursor DefaultCursor
		{
			get
			{
				return (Cursors.Hand);
			}
		}
		
		protected override void OnEnter(EventArgs e)
		{
			base.OnEnter(e);
			
			mHasTabFocus = true;
			
			UpdateIcon();
		}
		protected override void OnLeave(EventArgs e)
		{
			base.OnLeave(e);
			
			mHasTabFocus = false;
			
			UpdateIcon();
		}
		
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
		}
		
		protected override void OnCheckedChanged(EventArgs e)
		{
			base.OnCheckedChanged(e);
		
			UpdateIcon();
		}

		private void InitializeComponent()
		{
			this.mTableLayout = new System.Windows.Forms.TableLayoutPanel();
			this.mPictureBox = new System.Windows.Forms.PictureBox();
			this.mLabel = new System.Windows.Forms.Label();
			this.mLinePanel = new bc.LineSeparator_t();
			this.mTableLayout.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mPictureBox)).BeginInit();
			this.SuspendLayout();
			// 
			// mTableLayout
			// 
			this.mTableLayout.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.mTableLayout.AutoSize = true;
			this.mTableLayout.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.mTableLayout.ColumnCount = 3;
			this.mTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.mTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.mTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.mTableLayout.Controls.Add(this.mPictureBox, 0, 0);
			this.mTableLayout.Controls.Add(this.mLabel, 1, 0);
			this.mTableLayout.Controls.Add(this.mLinePanel, 2, 0);
			this.mTableLayout.Location = new System.Drawing.Point(0, 0);
			this.mTableLayout.Margin = new System.Windows.Forms.Padding(0);
			this.mTableLayout.MinimumSize = new System.Drawing.Size(0, 24);
			this.mTableLayout.Name = "mTableLayout";
			this.mTableLayout.RowCount = 1;
			this.mTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
			this.mTableLayout.Size = new System.Drawing.Size(216, 24);
			this.mTableLayout.TabIndex = 1;
			this.mTableLayout.TabStop = true;
			this.mTableLayout.MouseLeave += new System.EventHandler(this.HandleMouseLeave);
			this.mTableLayout.Click += new System.EventHandler(this.HandleClick);
			this.mTableLayout.MouseEnter += new System.EventHandler(this.HandleMouseEnter);
			// 
			// mPictureBox
			// 
			this.mPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.mPictureBox.Location = new System.Drawing.Point(3, 7);
			this.mPictureBox.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
			this.mPictureBox.MaximumSize = new System.Drawing.Size(10, 10);
			this.mPictureBox.MinimumSize = new System.Drawing.Size(10, 10);
			this.mPictureBox.Name = "mPictureBox";
			this.mPictureBox.Size = new System.Drawing.Size(10, 10);
			this.mPictureBox.TabIndex = 0;
			this.mPictureBox.TabStop = false;
			this.mPictureBox.MouseLeave += new System.EventHandler(this.HandleMouseLeave);
			this.mPictureBox.Click += new System.EventHandler(this.HandleClick);
			this.mPictureBox.MouseEnter += new System.EventHandler(this.HandleMouseEnter);
			// 
			// mLabel
			// 
			this.mLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.mLabel.AutoSize = true;
			this.mLabel.Location = new System.Drawing.Point(13, 5);
			this.mLabel.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
			this.mLabel.Name = "mLabel";
			this.mLabel.Size = new System.Drawing.Size(136, 13);
			this.mLabel.TabIndex = 1;
			this.mLabel.Text = "Your Label Text Goes Here";
			this.mLabel.MouseLeave += new System.EventHandler(this.HandleMouseLeave);
			this.mLabel.Click += new System.EventHandler(this.HandleClick);
			this.mLabel.MouseEnter += new System.EventHandler(this.HandleMouseEnter);
			// 
			// mLinePanel
			// 
			this.mLinePanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.mLinePanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mLinePanel.Location = new System.Drawing.Point(152, 0);
			this.mLinePanel.Margin = new System.Windows.Forms.Padding(0);
			this.mLinePanel.Name = "mLinePanel";
			this.mLinePanel.Size = new System.Drawing.Size(64, 24);
			this.mLinePanel.TabIndex = 3;
			this.mLinePanel.MouseLeave += new System.EventHandler(this.HandleMouseLeave);
			this.mLinePanel.Click += new System.EventHandler(this.HandleClick);
			this.mLinePanel.MouseEnter += new System.EventHandler(this.HandleMouseEnter);
			// 
			// CollapsibleControl_t
			// 
			this.Controls.Add(this.mTableLayout);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.MinimumSize = new System.Drawing.Size(24, 24);
			this.Name = "CollapsibleControl_t";
			this.Size = new System.Drawing.Size(216, 24);
			this.Click += new System.EventHandler(this.HandleClick);
			this.mTableLayout.ResumeLayout(false);
			this.mTableLayout.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.mPictureBox)).EndInit();
			this.ResumeLayout(false);
		}
		
		/// <summary>
		/// For example, Checked with the pointer over the row gives mSelectedHoverImage, and
		/// unchecked with neither hover nor focus gives mUnselectedImage.
		/// </summary>
		private void UpdateIcon()
		{
			if	(Checked)
			{
				if	(mMouseOver || mHasTabFocus)
				{
					mPictureBox.Image = mSelectedHoverImage;
				}
				else
				{
					mPictureBox.Image = mSelectedImage;
				}
			}
			else
			{
				if	(mMouseOver || mHasTabFocus)
				{
					mPictureBox.Image = mUnselectedHoverImage;
				}
				else
				{
					mPictureBox.Image = mUnselectedImage;
				}
			}
		}
		
		/// <summary>
		/// Every child control is wired to this handler and to HandleMouseLeave, so hovering over
		/// any part of the row changes the arrow.
		/// </summary>
		private void HandleMouseEnter(object sender, EventArgs e)
		{
			mMouseOver = true;
			UpdateIcon();
		}
		
		private void HandleMouseLeave(object sender, EventArgs e)
		{
			mMouseOver = false;
			UpdateIcon();
		}
		
		private void HandleClick(object sender, EventArgs e)
		{
			Checked = !Checked;
			
			UpdateIcon();
		}
		
		/// <summary>
		/// Releases the designer's components; the arrow images belong to the resource manager.
		/// </summary>
		private void OnDispose()
		{
			if (components != null)
			{
				components.Dispose();
			}
		}

		/// <summary>
		/// Disposing frees the designer's components first; base.Dispose runs in finally, so it
		/// still runs if that step throws.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if	(disposing)
			{
				try
				{
					OnDispose();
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
		
		private System.ComponentModel.Container components;
		private System.Windows.Forms.TableLayoutPanel mTableLayout;
		private System.Windows.Forms.PictureBox mPictureBox;
		private System.Windows.Forms.Label mLabel;
		private LineSeparator_t mLinePanel;

		private bool			mMouseOver;		
		private bool			mHasTabFocus;
		private Image			mUnselectedImage;
		private Image			mUnselectedHoverImage;
		private Image			mSelectedImage;
		private Image			mSelectedHoverImage;
	}
}
