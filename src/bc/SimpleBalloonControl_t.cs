/*
 * A small clickable balloon that shows an image and a name in a one-row table; a click on the
 * image, the label or the panel opens the properties page. The label follows the name source's
 * NameChanged. Screen-size, scale and map-drawing events from the main form set Position from the
 * virtual CalculateBalloonPosition. The setter raises PositionChanged only on a real change.
 * Initialize adds these subscriptions, and Dispose(true) must remove them, because the source and
 * the main form would otherwise keep the control alive.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Native;

namespace bc
{
	partial class SimpleBalloonControl_t : TableLayoutPanel, PositionableIntf_t
	{
		public virtual event EventHandler PositionChanged;
		protected virtual void raise_PositionChanged(object value0, EventArgs value1)
		{
			EventHandler value;
			value = PositionChanged;
			if (value != null)
				value(value0, value1);
		}

		protected PositionTag_t mPosition;

		PictureBox mImageBox;
		Label mName;
		NamedIntf_t mNameSource;

		public SimpleBalloonControl_t(Image aImage, NamedIntf_t aNameSource)
		{
			mNameSource = aNameSource;

			// Make sure that we clean-up ourselves if exceptions occur during construction
			bool complete = false;

			try
			{
				Initialize(aImage);
				complete = true;
			}
			finally
			{
				// If Initialize throws, the partly built control is disposed and the exception
				// still propagates.
				if (!complete)
					base.Dispose(true);
			}
		}

		public virtual PositionTag_t Position
		{
			get { return mPosition; }
			set
			{
				// The value is stored, and the event raised, only when
				// Module1.PositionTagNotEquals returns true for both (value, null) and (mPosition,
				// value). Otherwise the call does nothing.
				if (Module1.PositionTagNotEquals(value, null) && Module1.PositionTagNotEquals(mPosition, value))
				{
					mPosition = value;
					raise_PositionChanged(this, EventArgs.Empty);
				}
			}
		}

		protected virtual PositionTag_t CalculateBalloonPosition()
		{
			// Here this returns the current Position. In this class the map handlers therefore
			// assign Position its own value, the setter sees no change and no event fires;
			// subclasses override this method to move the balloon.
			PositionTag_t point = Position;
			return point;
		}

		protected void HandlePropertiesClick(object sender, EventArgs e)
		{
			Singleton_t<PageManager_t>.Instance.ShowPropertiesPage();
		}

		private void Initialize(Image aImage)
		{
			this.SuspendLayout();

			// mImageBox
			mImageBox = new PictureBox();
			((System.ComponentModel.ISupportInitialize)(mImageBox)).BeginInit();
			mImageBox.Anchor = System.Windows.Forms.AnchorStyles.Left;
			mImageBox.Image = aImage;
			mImageBox.Margin = new Padding(0);
			mImageBox.Name = "mImageBox";
			mImageBox.Size = new System.Drawing.Size(18, 18);
			mImageBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			mImageBox.TabIndex = 0;
			mImageBox.TabStop = false;
			mImageBox.Click += HandlePropertiesClick;
			((System.ComponentModel.ISupportInitialize)(mImageBox)).EndInit();

			// mName Label
			mName = new Label();
			mName.Anchor = System.Windows.Forms.AnchorStyles.Left;
			// With AutoSize on, the label sizes itself to its text, so the Size below is only a
			// starting value.
			mName.AutoSize = true;
			mName.Name = "mName";
			mName.Size = new System.Drawing.Size(162, 14);
			mName.TabIndex = 1;
			mName.Text = mNameSource.Name;
			mName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// With UseMnemonic off, an '&' in the name shows as written instead of marking an
			// access key.
			mName.UseMnemonic = false;
			mName.Click += HandlePropertiesClick;
			mName.MouseEnter += HandleMouseEnter;
			mName.MouseLeave += HandleMouseLeave;
			
			// Setup Table Layout
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.None;
			this.ColumnCount = 3;
			this.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());		
			this.Cursor = System.Windows.Forms.Cursors.Hand;
			this.RowCount = 1;
			this.RowStyles.Add(new System.Windows.Forms.RowStyle());

			// Popoluate Table Layout
			this.Controls.Add(mImageBox, 0, 0);
			this.Controls.Add(mName, 1, 0);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "SimpleBalloonControl_t";
			this.Padding = new System.Windows.Forms.Padding(0);
			this.TabIndex = 0;
			this.Click += HandlePropertiesClick;
			// Layout stays suspended while the children are added and then runs once in
			// PerformLayout.
			this.ResumeLayout(false);
			this.PerformLayout();

			mNameSource.NameChanged += HandleNameChanged;
			Module1.GetMainForm().Events().ScreenSizeChanged += HandleScreenSizeChanged;
			Module1.GetMainForm().Events().ScaleUpdated += HandleScaleUpdated;
			Module1.GetMainForm().Events().MapFinishedDrawing += HandleMapFinishedDrawing;
		}

		private void HandleNameChanged(object aSender, EventArgs aEvent)
		{
			mName.Text = mNameSource.Name;
		}

		private void HandleScreenSizeChanged()
		{
			Position = CalculateBalloonPosition();
		}
		
		private void HandleScaleUpdated()
		{
			Position = CalculateBalloonPosition();
		}

		private void HandleMapFinishedDrawing()
		{
			Position = CalculateBalloonPosition();
		}

		#region Mouse Handlers
		private void HandleMouseEnter(object aSender, EventArgs aArgs)
		{
			// Underlining on hover, together with the hand cursor, makes the name look like a
			// link.
			mName.Font = new System.Drawing.Font(mName.Font, System.Drawing.FontStyle.Underline);
		}

		private void HandleMouseLeave(object aSender, EventArgs aArgs)
		{
			mName.Font = new System.Drawing.Font(mName.Font, System.Drawing.FontStyle.Regular);
		}
		#endregion

		/// <summary>
		/// Drops the subscriptions that let the name source and the main form's events hold this
		/// control.
		/// </summary>
		private void ReleaseResources()
		{
			mNameSource.NameChanged -= HandleNameChanged;
			Module1.GetMainForm().Events().ScreenSizeChanged -= HandleScreenSizeChanged;
			Module1.GetMainForm().Events().ScaleUpdated -= HandleScaleUpdated;
			Module1.GetMainForm().Events().MapFinishedDrawing -= HandleMapFinishedDrawing;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The finally block makes the base disposal run even if unsubscribing throws.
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
