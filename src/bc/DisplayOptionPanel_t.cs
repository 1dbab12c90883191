/*
 * Edits the map display settings through five sliders and a font button, and writes the choices
 * back when the options are applied. The constructor reads each setting into a slider, and
 * UpdateAppOptions casts each slider value back to the same setting. The chosen label font lives
 * as a GDI font handle in mHfont. The font button first builds that handle from the stored
 * LOGFONT, then replaces it with the dialog's choice. UpdateAppOptions turns the handle back into
 * a LOGFONT, and disposal deletes it.
 */
#pragma warning disable 1591

namespace bc
{
	using System;
	using System.Windows.Forms;
	using System.Drawing;
	using System.ComponentModel;
	using System.Runtime.InteropServices;

	internal partial class DisplayOptionPanel_t : OptionPanel_t
	{
		private System.Windows.Forms.TrackBar mQuality;

		private System.Windows.Forms.TrackBar mLabelQuantity;

		private System.Windows.Forms.TrackBar mIconSize;

		private System.Windows.Forms.Button mFontButton;

		/// <summary>
		/// Stays zero until the font button builds or picks a font; ReleaseResources deletes it.
		/// </summary>
		private nint mHfont;

		private System.Windows.Forms.ToolTip mToolTip;

		private System.Windows.Forms.TrackBar mRouteWidth;

		private System.Windows.Forms.TrackBar mTrackWidth;

		private System.ComponentModel.IContainer components;

		public unsafe DisplayOptionPanel_t()
		{
			mHfont = IntPtr.Zero;
			mToolTip = new ToolTip();
			// If InitializeComponent or any slider assignment throws, the finally block disposes
			// the half-built control before the exception propagates.
			bool constructed = false;
			try
			{
				InitializeComponent();
				// Minimum and Maximum are set before Value because TrackBar throws
				// ArgumentOutOfRangeException for a Value outside its range, so a stored setting
				// outside -1..1 fails construction.
				mQuality.Maximum = 1;
				mQuality.Minimum = -1;
				mQuality.Value = (int)Module1.GetRenderingQuality(Module1.GetDisplaySettings());
				mLabelQuantity.Maximum = 1;
				mLabelQuantity.Minimum = -1;
				mLabelQuantity.Value = (int)Module1.GetLabelQuantity(Module1.GetDisplaySettings());
				mIconSize.Maximum = 3;
				mIconSize.Minimum = -1;
				mIconSize.Value = (int)Module1.GetIconSize(Module1.GetDisplaySettings());
				mTrackWidth.Maximum = 8;
				mTrackWidth.Minimum = 2;
				// The scale is truncated toward zero, so a stored 2.7 shows as 2 and writes back
				// as 2.0.
				mTrackWidth.Value = (int)(double)Module1.GetSymbolScale(Module1.GetDisplaySettings());
				mRouteWidth.Maximum = 8;
				mRouteWidth.Minimum = 2;
				mRouteWidth.Value = (int)(double)Module1.GetLabelScale(Module1.GetDisplaySettings());
				constructed = true;
			}
			finally
			{
				if (!constructed)
				{
					base.Dispose(true);
				}
			}
		}

		/// <summary>
		/// Writes the sliders back to the map display settings they were read from (the track
		/// width slider from the symbol scale, the route width slider from the label scale, as the
		/// constructor reads them), and the chosen font to the map label font.
		/// </summary>
		public override unsafe void UpdateAppOptions(ApplicationOptions_t aOptions, CancelEventArgs e)
		{
			Module1.SetRenderingQuality(Module1.GetDisplaySettings(), (map.DisplaySettings_t.RenderingQuality_t)mQuality.Value);
			Module1.SetLabelQuantity(Module1.GetDisplaySettings(), (map.DisplaySettings_t.LabelQuantity_t)mLabelQuantity.Value);
			Module1.SetIconSize(Module1.GetDisplaySettings(), (map.DisplaySettings_t.IconSize_t)mIconSize.Value);
			Module1.SetSymbolScale(Module1.GetDisplaySettings(), (float)mTrackWidth.Value);
			Module1.SetLabelScale(Module1.GetDisplaySettings(), (float)mRouteWidth.Value);
			// A zero handle means the font button was never used, so the stored label font is left
			// as it was.
			if (mHfont != IntPtr.Zero)
			{
				try
				{
					using (Font font = Font.FromHfont(mHfont))
					{
						LogFont_t logFont = new LogFont_t();
						font.ToLogFont(logFont);
						// The fields are copied over the LOGFONT held in the font settings; false
						// tells the marshaller not to free the old contents first.
						Marshal.StructureToPtr(logFont, (IntPtr)Module1.GetLogFont(Module1.GetFontSettings()), false);
					}
				}
				catch (System.ArgumentException)
				{
					// A handle that Font cannot read leaves the stored font as it was, as the font
					// button does.
				}
			}
		}

		/// <summary>
		/// The Win32 LOGFONTW (92 bytes) that the map label font settings hold.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		private class LogFont_t
		{
			public int lfHeight;
			public int lfWidth;
			public int lfEscapement;
			public int lfOrientation;
			public int lfWeight;
			public byte lfItalic;
			public byte lfUnderline;
			public byte lfStrikeOut;
			public byte lfCharSet;
			public byte lfOutPrecision;
			public byte lfClipPrecision;
			public byte lfQuality;
			public byte lfPitchAndFamily;
			/// <summary>
			/// The face name is marshalled inline as 32 UTF-16 characters, including the
			/// terminating null.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
			public string lfFaceName;
		}

		public override string Description
		{
			get
			{
				return Module1.GetResManager2().GetString("Adjust the display appearance");
			}
		}

		public override Image Icon
		{
			get
			{
				return Module1.GetResManager().Image("DisplayOptionPanelIcon");
			}
		}

		public override string Text
		{
			get
			{
				return Module1.GetResManager2().GetString("Display");
			}
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = null;
			resources = new System.ComponentModel.ComponentResourceManager(typeof(DisplayOptionPanel_t));
			System.Windows.Forms.TableLayoutPanel theMainTable;
			this.mQuality = new System.Windows.Forms.TrackBar();
			this.mLabelQuantity = new System.Windows.Forms.TrackBar();
			this.mIconSize = new System.Windows.Forms.TrackBar();
			this.mFontButton = new System.Windows.Forms.Button();
			this.mTrackWidth = new System.Windows.Forms.TrackBar();
			this.mRouteWidth = new System.Windows.Forms.TrackBar();
			System.Windows.Forms.GroupBox theTrackWidthGroup;
			System.Windows.Forms.GroupBox theIconSizeGroup;
			System.Windows.Forms.GroupBox theFontGroup;
			System.Windows.Forms.GroupBox theRouteWidthGroup;
			System.Windows.Forms.GroupBox theQualityGroup = null;
			System.Windows.Forms.Label theLowQuality;
			theQualityGroup = new System.Windows.Forms.GroupBox();
			theLowQuality = new System.Windows.Forms.Label();
			System.Windows.Forms.Label theHighQuality = null;
			theHighQuality = new System.Windows.Forms.Label();
			System.Windows.Forms.GroupBox theLabelQuantityGroup = null;
			theLabelQuantityGroup = new System.Windows.Forms.GroupBox();
			System.Windows.Forms.Label theFewerLabel = null;
			theFewerLabel = new System.Windows.Forms.Label();
			System.Windows.Forms.Label theMoreLabel = null;
			theMoreLabel = new System.Windows.Forms.Label();
			System.Windows.Forms.Label theSmallLabel = null;
			theSmallLabel = new System.Windows.Forms.Label();
			System.Windows.Forms.Label theLargeLabel = null;
			theLargeLabel = new System.Windows.Forms.Label();
			System.Windows.Forms.Label theFontLabel = null;
			theFontGroup = new System.Windows.Forms.GroupBox();
			theFontLabel = new System.Windows.Forms.Label();
			theMainTable = new System.Windows.Forms.TableLayoutPanel();
			theTrackWidthGroup = new System.Windows.Forms.GroupBox();
			System.Windows.Forms.Label theThickLabel = null;
			theThickLabel = new System.Windows.Forms.Label();
			System.Windows.Forms.Label theThinLabel = null;
			theThinLabel = new System.Windows.Forms.Label();
			theIconSizeGroup = new System.Windows.Forms.GroupBox();
			theRouteWidthGroup = new System.Windows.Forms.GroupBox();
			System.Windows.Forms.Label theThinLabel2 = null;
			theThinLabel2 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label theThickLabel2 = null;
			theThickLabel2 = new System.Windows.Forms.Label();
			theQualityGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mQuality)).BeginInit();
			theLabelQuantityGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mLabelQuantity)).BeginInit();
			theIconSizeGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mIconSize)).BeginInit();
			theFontGroup.SuspendLayout();
			theMainTable.SuspendLayout();
			theTrackWidthGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mTrackWidth)).BeginInit();
			theRouteWidthGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mRouteWidth)).BeginInit();
			this.SuspendLayout();
			// 
			// theQualityGroup
			// 
			resources.ApplyResources(theQualityGroup, "theQualityGroup");
			theQualityGroup.Controls.Add(theLowQuality);
			theQualityGroup.Controls.Add(theHighQuality);
			theQualityGroup.Controls.Add(this.mQuality);
			theQualityGroup.Name = "theQualityGroup";
			theQualityGroup.TabStop = false;
			// 
			// theLowQuality
			// 
			resources.ApplyResources(theLowQuality, "theLowQuality");
			theLowQuality.Name = "theLowQuality";
			// 
			// theHighQuality
			// 
			resources.ApplyResources(theHighQuality, "theHighQuality");
			theHighQuality.Name = "theHighQuality";
			// 
			// mQuality
			// 
			resources.ApplyResources(this.mQuality, "mQuality");
			this.mQuality.LargeChange = 1;
			this.mQuality.Name = "mQuality";
			this.mQuality.TickStyle = System.Windows.Forms.TickStyle.Both;
			// 
			// theLabelQuantityGroup
			// 
			resources.ApplyResources(theLabelQuantityGroup, "theLabelQuantityGroup");
			theLabelQuantityGroup.Controls.Add(theFewerLabel);
			theLabelQuantityGroup.Controls.Add(theMoreLabel);
			theLabelQuantityGroup.Controls.Add(this.mLabelQuantity);
			theLabelQuantityGroup.Name = "theLabelQuantityGroup";
			theLabelQuantityGroup.TabStop = false;
			// 
			// theFewerLabel
			// 
			resources.ApplyResources(theFewerLabel, "theFewerLabel");
			theFewerLabel.Name = "theFewerLabel";
			// 
			// theMoreLabel
			// 
			resources.ApplyResources(theMoreLabel, "theMoreLabel");
			theMoreLabel.Name = "theMoreLabel";
			// 
			// mLabelQuantity
			// 
			this.mLabelQuantity.LargeChange = 1;
			resources.ApplyResources(this.mLabelQuantity, "mLabelQuantity");
			this.mLabelQuantity.Name = "mLabelQuantity";
			this.mLabelQuantity.TickStyle = System.Windows.Forms.TickStyle.Both;
			// 
			// theIconSizeGroup
			// 
			resources.ApplyResources(theIconSizeGroup, "theIconSizeGroup");
			theIconSizeGroup.Controls.Add(theSmallLabel);
			theIconSizeGroup.Controls.Add(theLargeLabel);
			theIconSizeGroup.Controls.Add(this.mIconSize);
			theIconSizeGroup.Name = "theIconSizeGroup";
			theIconSizeGroup.TabStop = false;
			// 
			// theSmallLabel
			// 
			resources.ApplyResources(theSmallLabel, "theSmallLabel");
			theSmallLabel.Name = "theSmallLabel";
			// 
			// theLargeLabel
			// 
			resources.ApplyResources(theLargeLabel, "theLargeLabel");
			theLargeLabel.Name = "theLargeLabel";
			// 
			// mIconSize
			// 
			this.mIconSize.LargeChange = 1;
			resources.ApplyResources(this.mIconSize, "mIconSize");
			this.mIconSize.Name = "mIconSize";
			this.mIconSize.TickStyle = System.Windows.Forms.TickStyle.Both;
			// 
			// theFontGroup
			// 
			resources.ApplyResources(theFontGroup, "theFontGroup");
			theFontGroup.Controls.Add(theFontLabel);
			theFontGroup.Controls.Add(this.mFontButton);
			theFontGroup.Name = "theFontGroup";
			theFontGroup.TabStop = false;
			// 
			// theFontLabel
			// 
			resources.ApplyResources(theFontLabel, "theFontLabel");
			theFontLabel.Name = "theFontLabel";
			// 
			// mFontButton
			// 
			resources.ApplyResources(this.mFontButton, "mFontButton");
			this.mFontButton.Name = "mFontButton";
			this.mFontButton.UseVisualStyleBackColor = true;
			this.mFontButton.Click += new System.EventHandler(this.HandleSelectFontClick);
			// 
			// theMainTable
			// 
			resources.ApplyResources(theMainTable, "theMainTable");
			theMainTable.Controls.Add(theQualityGroup, 0, 0);
			theMainTable.Controls.Add(theLabelQuantityGroup, 0, 1);
			theMainTable.Controls.Add(theIconSizeGroup, 0, 2);
			theMainTable.Controls.Add(theFontGroup, 0, 5);
			theMainTable.Controls.Add(theTrackWidthGroup, 0, 3);
			theMainTable.Controls.Add(theRouteWidthGroup, 0, 4);
			theMainTable.Name = "theMainTable";
			// 
			// theTrackWidthGroup
			// 
			resources.ApplyResources(theTrackWidthGroup, "theTrackWidthGroup");
			theTrackWidthGroup.Controls.Add(this.mTrackWidth);
			theTrackWidthGroup.Controls.Add(theThickLabel);
			theTrackWidthGroup.Controls.Add(theThinLabel);
			theTrackWidthGroup.Name = "theTrackWidthGroup";
			theTrackWidthGroup.TabStop = false;
			// 
			// mTrackWidth
			// 
			this.mTrackWidth.LargeChange = 1;
			resources.ApplyResources(this.mTrackWidth, "mTrackWidth");
			this.mTrackWidth.Name = "mTrackWidth";
			this.mTrackWidth.TickStyle = System.Windows.Forms.TickStyle.Both;
			// 
			// theThickLabel
			// 
			resources.ApplyResources(theThickLabel, "theThickLabel");
			theThickLabel.Name = "theThickLabel";
			// 
			// theThinLabel
			// 
			resources.ApplyResources(theThinLabel, "theThinLabel");
			theThinLabel.Name = "theThinLabel";
			// 
			// theRouteWidthGroup
			// 
			resources.ApplyResources(theRouteWidthGroup, "theRouteWidthGroup");
			theRouteWidthGroup.Controls.Add(this.mRouteWidth);
			theRouteWidthGroup.Controls.Add(theThinLabel2);
			theRouteWidthGroup.Controls.Add(theThickLabel2);
			theRouteWidthGroup.Name = "theRouteWidthGroup";
			theRouteWidthGroup.TabStop = false;
			// 
			// mRouteWidth
			// 
			this.mRouteWidth.LargeChange = 1;
			resources.ApplyResources(this.mRouteWidth, "mRouteWidth");
			this.mRouteWidth.Name = "mRouteWidth";
			this.mRouteWidth.TickStyle = System.Windows.Forms.TickStyle.Both;
			// 
			// theThinLabel2
			// 
			resources.ApplyResources(theThinLabel2, "theThinLabel2");
			theThinLabel2.Name = "theThinLabel2";
			// 
			// theThickLabel2
			// 
			resources.ApplyResources(theThickLabel2, "theThickLabel2");
			theThickLabel2.Name = "theThickLabel2";
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(theMainTable);
			this.Name = "DisplayOptionPanel_t";
			theQualityGroup.ResumeLayout(false);
			theQualityGroup.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.mQuality)).EndInit();
			theLabelQuantityGroup.ResumeLayout(false);
			theLabelQuantityGroup.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.mLabelQuantity)).EndInit();
			theIconSizeGroup.ResumeLayout(false);
			theIconSizeGroup.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.mIconSize)).EndInit();
			theFontGroup.ResumeLayout(false);
			theFontGroup.PerformLayout();
			theMainTable.ResumeLayout(false);
			theMainTable.PerformLayout();
			theTrackWidthGroup.ResumeLayout(false);
			theTrackWidthGroup.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.mTrackWidth)).EndInit();
			theRouteWidthGroup.ResumeLayout(false);
			theRouteWidthGroup.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.mRouteWidth)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void HandleSelectFontClick(object sender, System.EventArgs e)
		{
			unsafe
			{
				// The first click builds a handle from the stored LOGFONT; if CreateFontIndirectW
				// returns null, the dialog opens with its default font.
				if (mHfont == IntPtr.Zero)
				{
					HFONT__ * mFont = Module1.CreateFontIndirectW(Module1.GetLogFont(Module1.GetFontSettings()));
					if (mFont != null)
					{
						mHfont = (IntPtr)(void *)mFont;
					}
				}
				using (FontDialog fontDialog = new FontDialog())
				{
					fontDialog.FontMustExist = true;
					fontDialog.ShowEffects = false;
					fontDialog.AllowScriptChange = false;
					if (mHfont != IntPtr.Zero)
					{
						// Font.FromHfont throws ArgumentException for fonts it cannot represent,
						// and the dialog then keeps its default font.
						try
						{
							fontDialog.Font = Font.FromHfont(mHfont);
						}
						catch (System.ArgumentException)
						{
						}
					}
					if (fontDialog.ShowDialog() == DialogResult.OK)
					{
						// ToHfont creates a new GDI handle on each call, so the previous handle is
						// deleted before the new one replaces it.
						IntPtr fontData = fontDialog.Font.ToHfont();
						if (mHfont != fontData)
						{
							HFONT__ * tmp1;
							tmp1 = (HFONT__ *)((IntPtr)mHfont).ToPointer();
							Module1.DeleteObject(tmp1);
							IntPtr tmp2;
							tmp2 = fontData;
							mHfont = (IntPtr)tmp2;
						}
					}
				}
			}
		}

		/// <summary>
		/// Deletes the font handle picked or built by the font button, and the tool tip and
		/// designer components.
		/// </summary>
		private unsafe void ReleaseResources()
		{
			if (mHfont != IntPtr.Zero)
			{
				Module1.DeleteObject((HFONT__*)((IntPtr)mHfont).ToPointer());
				// Zeroing the handle makes a second call skip the delete.
				mHfont = IntPtr.Zero;
			}
			mToolTip.Dispose();
			if (components != null)
			{
				components.Dispose();
			}
		}

		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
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
				// Without disposing, ReleaseResources is skipped, so the font handle is freed only
				// by an explicit Dispose.
				base.Dispose(false);
			}
		}
	}
}
