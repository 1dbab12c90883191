/*
 * Builds a find toolbar strip and switches it between two states. In the wait state it shows only
 * the close button and a formatted wait message. In the normal state it shows the find label, type
 * drop-down, named label, text combo and go button, plus the near label and location combo when
 * the caller enables them. The constructor leaves every search item hidden, so callers must call
 * RestoreNormalToolbar before searching. Outside code reaches the combos, drop-down and buttons
 * through read-only properties, and hears of state switches through WaitMessageVisibleChanged.
 */
using Native;
using clr;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Resources;
using System.Windows.Forms;
using unsafe_nint = mpl.IntPointer_t;

namespace bc
{
  internal partial class FindToolbar_t : ClickThroughToolStrip_t
  {
	/// <summary>
	/// Re-raised from the wait label's VisibleChanged with the label as sender, so it fires
	/// whenever ShowWaitMessage or RestoreNormalToolbar actually changes that label's visibility.
	/// </summary>
	public event EventHandler WaitMessageVisibleChanged;
	
  private ToolStripButton mCloseButton;
  private ToolStripButton mGoButton;
  private HistoryToolStripComboBox_t mFindCenterCombo;
  private HistoryToolStripComboBox_t mFindTextCombo;
  private POITypeDropDown_t mTypeDropDown;
  private ToolStripLabel mFindLabel;
  private ToolStripLabel mFindNamedLabel;
  private ToolStripLabel mFindNearLabel;
  private ToolStripLabel mWaitMessage;
	
	public FindToolbar_t()
	{
		// Layout stays suspended while the strip and all nine items are set up, then resumes
		// without an immediate layout and is followed by one explicit layout pass.
		this.SuspendLayout();
		this.AllowItemReorder = false;
		this.AllowDrop = false;
		this.AllowMerge = false;
		this.Dock = DockStyle.None;
		this.Location = new Point(0, 50);
		this.Name = "mFindToolStripV2";
		this.Size = new Size(244, 25);
		this.TabIndex = 4;
		this.Stretch = true;
		this.Text = mpl.StringTable_t.findCommand;
		// The close and go button images are read from the resources tied to this type, under the
		// keys given in the GetObject calls below.
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FindToolbar_t));
		this.mWaitMessage = new ToolStripLabel();
		this.mCloseButton = new ToolStripButton();
		this.mFindLabel = new ToolStripLabel();
		this.mTypeDropDown = new POITypeDropDown_t();
		this.mFindNearLabel = new ToolStripLabel();
		// The location combo gets two fixed entries that stay above its history. The first is
		// built from the same format and argument that ResetSearchLocation searches for, so the
		// two places must change together.
		string[] centerItems = { String.Format(mpl.StringTable_t.centerOf_Map, mpl.StringTable_t.mapLowercase),
					 mpl.StringTable_t.findCenterSelect
				       };
		this.mFindCenterCombo = new HistoryToolStripComboBox_t(centerItems);
		this.mFindNamedLabel = new ToolStripLabel();
		this.mFindTextCombo = new HistoryToolStripComboBox_t();
		this.mGoButton = new ToolStripButton();
		
		// Insertion order is display order, left to right; in the wait state the wait label
		// appears right after the close button.
		this.Items.AddRange(new ToolStripItem[] {this.mCloseButton,
							 this.mWaitMessage,
							 this.mFindLabel,
							 this.mTypeDropDown,
							 this.mFindNearLabel,
							 this.mFindCenterCombo,
							 this.mFindNamedLabel,
							 this.mFindTextCombo,
							 this.mGoButton
					});

		this.mCloseButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		this.mCloseButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom;
		this.mCloseButton.Image = ((System.Drawing.Image)(resources.GetObject("mCloseButton.Image")));
		this.mCloseButton.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
		this.mCloseButton.Name = "mCloseButton";
		this.mCloseButton.Size = new System.Drawing.Size(21, 21);
		this.mCloseButton.ToolTipText = mpl.StringTable_t.findCloseBar;
		this.mCloseButton.Click += new EventHandler(this.HandleCloseButtonClick);
		this.mCloseButton.MouseEnter += new EventHandler(this.HandleButtonMouseEnter);
		
		this.mWaitMessage.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom;
		this.mWaitMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this.mWaitMessage.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
		this.mWaitMessage.Name = "mWaitMessage";
		this.mWaitMessage.Size = new System.Drawing.Size(30, 25);
		// Not hidden here, unlike the search items, so until a state method runs the strip shows
		// the close button and an empty wait label.
		this.mWaitMessage.VisibleChanged += new EventHandler(this.HandleWaitMessageVisibleChange);
		
		// The find label's font is rebuilt two units larger, keeping its family, style and unit;
		// the near and named labels then share this same Font object.
		this.mFindLabel.Font = new System.Drawing.Font(this.mFindLabel.Font.Name,
							       this.mFindLabel.Font.Size + 2,
							       this.mFindLabel.Font.Style,
							       this.mFindLabel.Font.Unit);
		this.mFindLabel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom;
		this.mFindLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this.mFindLabel.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
		this.mFindLabel.Name = "mFindLabel";
		this.mFindLabel.Size = new System.Drawing.Size(30, 25);
		this.mFindLabel.Text = mpl.StringTable_t.findCommand;
		this.mFindLabel.Visible = false;
		
		this.mTypeDropDown.BackColor = System.Drawing.SystemColors.Window;
		this.mTypeDropDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
		this.mTypeDropDown.Name = "mTypeDropDown";
		this.mTypeDropDown.Padding = new System.Windows.Forms.Padding(2, 2, 2, 2);
		this.mTypeDropDown.Size = new System.Drawing.Size(51, 22);
		this.mTypeDropDown.Text = mpl.StringTable_t.toolStripItemTypeText;
		this.mTypeDropDown.ToolTipText = mpl.StringTable_t.toolStripItemTypeTooltip;
		this.mTypeDropDown.Visible = false;
		
		this.mFindNearLabel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom;
		this.mFindNearLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this.mFindNearLabel.Font = this.mFindLabel.Font;
		this.mFindNearLabel.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
		this.mFindNearLabel.Name = "mFindNearLabel";
		this.mFindNearLabel.Size = new System.Drawing.Size(30, 25);
		this.mFindNearLabel.Text = mpl.StringTable_t.findNear;
		this.mFindNearLabel.Visible = false;
		
		// Location suggestions come from AutoCompleteCustomSource, which
		// AttachAutoCompleteCustomSource fills from a caller's list. The text combo instead
		// suggests from its own item list, which holds its history.
		this.mFindCenterCombo.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
		this.mFindCenterCombo.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
		this.mFindCenterCombo.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
		this.mFindCenterCombo.Name = "mFindCenterCombo";
		this.mFindCenterCombo.Size = new System.Drawing.Size(200, 23);
		this.mFindCenterCombo.MaxHistoryItems = 10;
		this.mFindCenterCombo.ToolTipText = mpl.StringTable_t.toolStripItemNearTooltip;
		this.mFindCenterCombo.Visible = false;
		
		this.mFindNamedLabel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom;
		this.mFindNearLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this.mFindNamedLabel.Font = this.mFindLabel.Font;
		this.mFindNamedLabel.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
		this.mFindNamedLabel.Name = "mFindNamedLabel";
		this.mFindNamedLabel.Size = new System.Drawing.Size(64, 25);
		this.mFindNamedLabel.Text = mpl.StringTable_t.findNamed;
		this.mFindNamedLabel.Visible = false;
		
		this.mFindTextCombo.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
		this.mFindTextCombo.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
		this.mFindTextCombo.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
		this.mFindTextCombo.Name = "mFindTextCombo";
		this.mFindTextCombo.Size = new System.Drawing.Size(180, 23);
		this.mFindTextCombo.MaxHistoryItems = 10;
		this.mFindTextCombo.ToolTipText = mpl.StringTable_t.toolStripItemTextTooltip;
		this.mFindTextCombo.ComboBox.HandleCreated += new EventHandler(this.HandleComboBoxHandleCreated);
		this.mFindTextCombo.Visible = false;
		
		this.mGoButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		this.mGoButton.Image = ((System.Drawing.Image)(resources.GetObject("mGoButton.Image")));
		this.mGoButton.ImageTransparentColor = System.Drawing.Color.Magenta;
		this.mGoButton.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
		this.mGoButton.Name = "mGoButton";
		this.mGoButton.Size = new System.Drawing.Size(42, 23);
		this.mGoButton.ToolTipText = mpl.StringTable_t.goButtonToolTip;
		this.mGoButton.MouseEnter += new EventHandler(this.HandleButtonMouseEnter);
		this.mGoButton.Visible = false;

		this.ResumeLayout(false);
		this.PerformLayout();
		
		this.mFindTextCombo.Focus();
	}
	
	/// <summary>
	/// Every search item is hidden here, including the near controls, whatever location flag was
	/// last passed to RestoreNormalToolbar. Suspending layout makes all these changes cause a
	/// single relayout.
	/// </summary>
	public void ShowWaitMessage(string aProductName)
	{
		this.SuspendLayout();
		this.mWaitMessage.Text = String.Format(mpl.StringTable_t.findWait, aProductName);
		this.mWaitMessage.Visible = true;
		this.mGoButton.Visible = false;
		this.mFindCenterCombo.Visible = false;
		this.mFindTextCombo.Visible = false;
		this.mTypeDropDown.Visible = false;
		this.mFindLabel.Visible = false;
		this.mFindNamedLabel.Visible = false;
		this.mFindNearLabel.Visible = false;
		this.ResumeLayout();
	}
	
	/// <summary>
	/// With isLocationFieldEnabled false, the near controls are hidden and the location combo goes
	/// back to its center-of-map entry, so an earlier location does not stay selected out of sight.
	/// The wait label is hidden last, so WaitMessageVisibleChanged listeners see the search items
	/// already marked visible.
	/// </summary>
	public void RestoreNormalToolbar(bool isLocationFieldEnabled)
	{
		this.SuspendLayout();
		this.mGoButton.Visible = true;
		this.mFindTextCombo.Visible = true;
		this.mTypeDropDown.Visible = true;
		this.mFindLabel.Visible = true;
		this.mFindNamedLabel.Visible = true;
		
		if (isLocationFieldEnabled)
		{
			this.mFindNearLabel.Visible = true;
			this.mFindCenterCombo.Visible = true;
		}
		else
		{
			this.mFindNearLabel.Visible = false;
			this.mFindCenterCombo.Visible = false;
			ResetSearchLocation();
		}
		
		this.mWaitMessage.Visible = false;
		this.ResumeLayout();
	}
	
	public bool WaitMessageVisible
	{
	get { return this.mWaitMessage.Visible; }
	}

	public HistoryToolStripComboBox_t FindTextCombo
	{
	get { return this.mFindTextCombo; }
	}
	
	public ToolStripButton GoButton
	{
	get { return this.mGoButton; }
	}
	
	public HistoryToolStripComboBox_t LocationCombo
	{
	get { return this.mFindCenterCombo; }
	}
	
	public POITypeDropDown_t TypeDropDown
	{
	get { return this.mTypeDropDown; }
	}
	
	public ToolStripButton CloseButton
	{
	get { return this.mCloseButton; }
	}
	
	/// <summary>
	/// Escape first puts the location combo back to center-of-map if it has focus, then hides the
	/// whole strip. In every case the key still goes to the base class and its result is returned.
	/// </summary>
	protected override bool ProcessCmdKey(ref Message m, Keys keyData)
	{
		if (keyData == Keys.Escape)
		{
			if (this.mFindCenterCombo.Focused)
				ResetSearchLocation();
			this.Visible = false;
		}
		return base.ProcessCmdKey(ref m, keyData);
	}
	
	private void ResetSearchLocation()
	{
		// FindString returns the first item that starts with the center-of-map text, ignoring
		// case. The fixed entry at index 0 matches itself, so 0 is selected; a result of -1 would
		// clear the selection.
		this.mFindCenterCombo.SelectedIndex = this.mFindCenterCombo.FindString(String.Format(mpl.StringTable_t.centerOf_Map,
												  mpl.StringTable_t.mapLowercase));
	}
	
	/// <summary>
	/// Need to re-raise business class event to external clients
	/// </summary>
	private void HandleWaitMessageVisibleChange(object aSender, EventArgs aArgs)
	{
		// The null check avoids invoking an event that has no subscribers; the label, not this
		// strip, is passed on as sender.
		if (this.WaitMessageVisibleChanged != null)
			this.WaitMessageVisibleChanged(aSender, aArgs);
	}
	
	/// <summary>
	/// The focus that the constructor asks for takes only once the text combo has its window.
	/// </summary>
	private void HandleComboBoxHandleCreated(object aSender, EventArgs aArgs)
	{
		this.mFindTextCombo.Focus();
	}

	private void HandleCloseButtonClick(object aSender, EventArgs aArgs)
	{
		// Hiding goes through the current PoiManager_t's ToolbarVisible rather than through this
		// strip's own Visible, which is what the Escape key sets.
		PoiManager_t.CurrentPoiManager().ToolbarVisible = false;
	}
	
	/// <summary>
	/// Wired to the close and go buttons. Only while the location or text combo has keyboard focus
	/// does hovering a button make it the strip's selected item; otherwise nothing happens.
	/// </summary>
	private void HandleButtonMouseEnter(object aSender, EventArgs aArgs)
	{
	ToolStripButton button = null;
		if (mFindCenterCombo.Focused || mFindTextCombo.Focused)
		{
			button = aSender as ToolStripButton;
			if (button != null)
				button.Select();
		}
	}
  }
}
