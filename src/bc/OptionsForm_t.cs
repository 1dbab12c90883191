/*
 * Shows a column of category buttons beside a container of option panels, with each button and its
 * panel keyed by the panel's Text. AddPanel registers both, and SwitchPanel moves the highlight
 * and visibility from the current key to a new one. The static last-clicked key reopens the same
 * category in the next dialog. Closing with OK lets each panel write into the shared options in
 * turn, and a panel that cancels keeps the dialog open and is shown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace bc
{
  internal partial class OptionsForm_t : BaseAppForm_t
  {
    /// <summary>
    /// Options object shared with the panels; HandleFormClosing passes it to each panel's
    /// UpdateAppOptions.
    /// </summary>
    private ApplicationOptions_t mOptions;
    /// <summary>
    /// Both dictionaries use the panel's Text as key, so adding a second panel with the same Text
    /// throws at the first Dictionary.Add in AddPanel.
    /// </summary>
    private Dictionary<string, Button> mOptionButtons;
    private Dictionary<string, OptionPanel_t> mOptionPanels;
    /// <summary>
    /// Key of the shown panel; it stays null until the first AddPanel selects a panel.
    /// </summary>
    private string mSelectedKey;
    /// <summary>
    /// Static, so the category last clicked survives into the next dialog; only button clicks set
    /// it.
    /// </summary>
    private static string mPreviousSelectedKey;
    private TableLayoutPanel mMainTable;
    private TableLayoutPanel mButtonsTable;
    private Button mOKButton;
    private Button mCancelButton;
    private FlowLayoutPanel mCategoriesLayout;
    private TableLayoutPanel mPanelLayout;
    private TableLayoutPanel mBannerLayout;
    private TableLayoutPanel mPanelDescriptionLayout;
    private Label mPanelDescription;
    private PictureBox mBannerLogo;
    private Panel mOptionsContainerPanel;
    private Container components;

    /// <summary>
    /// The options dialog over the user's application options; the panels are added after.
    /// </summary>
    public OptionsForm_t()
    {
      this.mOptions = Module1.GetUserSettings().ApplicationOptions;
      this.mOptionButtons = new Dictionary<string, Button>();
      this.mOptionPanels = new Dictionary<string, OptionPanel_t>();
      this.InitializeComponent();
    }

    public string AddPanel(OptionPanel_t aOptionPanel)
    {
      string name;
      Button button1 = (Button) null;
      IEnumerator enumerator1 = (IEnumerator) null;
      IEnumerator enumerator2 = (IEnumerator) null;
      this.mOptionPanels.Add(aOptionPanel.Text, aOptionPanel);
      this.mOptionsContainerPanel.Controls.Add((Control) aOptionPanel);
      aOptionPanel.Visible = false;
      button1 = new Button();
      button1.AutoSize = true;
      button1.FlatAppearance.BorderSize = 0;
      button1.FlatStyle = FlatStyle.Flat;
      button1.Font = new Font(this.Font.Name, 9f, this.Font.Style);
      button1.Image = aOptionPanel.Icon;
      button1.Location = new Point(3, 3);
      button1.Name = "theButton";
      button1.Size = new Size(127, 55);
      button1.TabIndex = 0;
      button1.Text = aOptionPanel.Text;
      button1.TextImageRelation = TextImageRelation.ImageAboveText;
      button1.UseVisualStyleBackColor = true;
      button1.Click += new EventHandler(this.HandleSelectionChange);
      button1.MouseEnter += new EventHandler(this.HandleButtonMouseEnter);
      button1.MouseLeave += new EventHandler(this.HandleButtonMouseLeave);
      this.mOptionButtons.Add(aOptionPanel.Text, button1);
      this.mCategoriesLayout.Controls.Add((Control) button1);
      // Two passes: the first finds the widest category button, and the second gives every button
      // that width so the column lines up.
      int maxWidth = 0;
      enumerator1 = this.mCategoriesLayout.Controls.GetEnumerator();
      try
      {
        while (enumerator1.MoveNext())
        {
          Button button2 = (Button) enumerator1.Current;
          maxWidth = Math.Max(maxWidth, button2.Width);
        }
      }
      finally
      {
        IDisposable disposable = enumerator1 as IDisposable;
        if (disposable != null)
          disposable.Dispose();
      }
      enumerator2 = this.mCategoriesLayout.Controls.GetEnumerator();
      try
      {
        while (enumerator2.MoveNext())
        {
          Button button2 = (Button) enumerator2.Current;
          Size size = button2.Size;
          size.Width = maxWidth;
          button2.Size = size;
        }
      }
      finally
      {
        IDisposable disposable = enumerator2 as IDisposable;
        if (disposable != null)
          disposable.Dispose();
      }
      // The first panel added becomes the shown one; SwitchPanel with equal old and new keys just
      // highlights and shows it.
      if (string.IsNullOrEmpty(this.mSelectedKey))
      {
        this.mSelectedKey = button1.Text;
        this.SwitchPanel(this.mSelectedKey, this.mSelectedKey);
      }
      // When the panel matching the previous dialog's choice arrives, it replaces the current one;
      // panels added after it leave the selection alone.
      if (button1.Text.Equals(OptionsForm_t.mPreviousSelectedKey))
        this.SwitchPanel(this.mSelectedKey, OptionsForm_t.mPreviousSelectedKey);
      name = aOptionPanel.Text;
      return name;
    }

    /// <summary>
    /// Shows the panel of that Text, as its category button does, without keeping it as the
    /// user's choice for the next dialog.
    /// </summary>
    public void SelectPanel(string aPanelText)
    {
      this.SwitchPanel(this.mSelectedKey, aPanelText);
    }

    public Image BannerImage
    {
      set
      {
        this.mPanelDescriptionLayout.BackgroundImage = value;
      }
    }

    public Image LogoImage
    {
      set
      {
        this.mBannerLogo.Image = value;
      }
    }

    private void DisposeComponents()
    {
      if (this.components == null)
        return;
      IDisposable disposable = (IDisposable) this.components;
      if (disposable == null)
        return;
      disposable.Dispose();
    }

    private void InitializeComponent()
    {
      ComponentResourceManager resourceManager = new ComponentResourceManager(typeof (OptionsForm_t));
      this.mMainTable = new TableLayoutPanel();
      this.mPanelLayout = new TableLayoutPanel();
      this.mBannerLayout = new TableLayoutPanel();
      this.mPanelDescriptionLayout = new TableLayoutPanel();
      this.mPanelDescription = new Label();
      this.mBannerLogo = new PictureBox();
      this.mOptionsContainerPanel = new Panel();
      this.mButtonsTable = new TableLayoutPanel();
      this.mOKButton = new Button();
      this.mCancelButton = new Button();
      this.mCategoriesLayout = new FlowLayoutPanel();
      this.mMainTable.SuspendLayout();
      this.mPanelLayout.SuspendLayout();
      this.mBannerLayout.SuspendLayout();
      this.mPanelDescriptionLayout.SuspendLayout();
      ((ISupportInitialize) this.mBannerLogo).BeginInit();
      this.mButtonsTable.SuspendLayout();
      this.SuspendLayout();
      resourceManager.ApplyResources((object) this.mMainTable, "mMainTable");
      this.mMainTable.Controls.Add((Control) this.mPanelLayout, 1, 0);
      this.mMainTable.Controls.Add((Control) this.mButtonsTable, 1, 1);
      this.mMainTable.Controls.Add((Control) this.mCategoriesLayout, 0, 0);
      this.mMainTable.Name = "mMainTable";
      this.mPanelLayout.BackColor = SystemColors.Window;
      resourceManager.ApplyResources((object) this.mPanelLayout, "mPanelLayout");
      this.mPanelLayout.Controls.Add((Control) this.mBannerLayout, 0, 0);
      this.mPanelLayout.Controls.Add((Control) this.mOptionsContainerPanel, 0, 1);
      this.mPanelLayout.Name = "mPanelLayout";
      resourceManager.ApplyResources((object) this.mBannerLayout, "mBannerLayout");
      this.mBannerLayout.Controls.Add((Control) this.mPanelDescriptionLayout, 0, 0);
      this.mBannerLayout.Controls.Add((Control) this.mBannerLogo, 1, 0);
      this.mBannerLayout.Name = "mBannerLayout";
      resourceManager.ApplyResources((object) this.mPanelDescriptionLayout, "mPanelDescriptionLayout");
      this.mPanelDescriptionLayout.Controls.Add((Control) this.mPanelDescription, 0, 0);
      this.mPanelDescriptionLayout.Name = "mPanelDescriptionLayout";
      resourceManager.ApplyResources((object) this.mPanelDescription, "mPanelDescription");
      this.mPanelDescription.BackColor = Color.Transparent;
      this.mPanelDescription.ForeColor = Color.DarkRed;
      this.mPanelDescription.Name = "mPanelDescription";
      resourceManager.ApplyResources((object) this.mBannerLogo, "mBannerLogo");
      this.mBannerLogo.Name = "mBannerLogo";
      this.mBannerLogo.TabStop = false;
      resourceManager.ApplyResources((object) this.mOptionsContainerPanel, "mOptionsContainerPanel");
      this.mOptionsContainerPanel.BackColor = SystemColors.Window;
      this.mOptionsContainerPanel.Name = "mOptionsContainerPanel";
      resourceManager.ApplyResources((object) this.mButtonsTable, "mButtonsTable");
      this.mButtonsTable.CausesValidation = false;
      this.mButtonsTable.Controls.Add((Control) this.mOKButton, 0, 0);
      this.mButtonsTable.Controls.Add((Control) this.mCancelButton, 1, 0);
      this.mButtonsTable.Name = "mButtonsTable";
      resourceManager.ApplyResources((object) this.mOKButton, "mOKButton");
      this.mOKButton.DialogResult = DialogResult.OK;
      this.mOKButton.MinimumSize = new Size(75, 23);
      this.mOKButton.Name = "mOKButton";
      this.mOKButton.UseVisualStyleBackColor = true;
      resourceManager.ApplyResources((object) this.mCancelButton, "mCancelButton");
      this.mCancelButton.CausesValidation = false;
      this.mCancelButton.DialogResult = DialogResult.Cancel;
      this.mCancelButton.MinimumSize = new Size(75, 23);
      this.mCancelButton.Name = "mCancelButton";
      this.mCancelButton.UseVisualStyleBackColor = true;
      resourceManager.ApplyResources((object) this.mCategoriesLayout, "mCategoriesLayout");
      this.mCategoriesLayout.BackColor = SystemColors.Window;
      this.mCategoriesLayout.BorderStyle = BorderStyle.FixedSingle;
      this.mCategoriesLayout.Name = "mCategoriesLayout";
      this.AcceptButton = (IButtonControl) this.mOKButton;
      resourceManager.ApplyResources((object) this, "$this");
      this.AutoScaleMode = AutoScaleMode.Font;
      this.CancelButton = (IButtonControl) this.mCancelButton;
      this.Controls.Add((Control) this.mMainTable);
      this.Name = "OptionsForm_t";
      this.FormClosing += new FormClosingEventHandler(this.HandleFormClosing);
      this.mMainTable.ResumeLayout(false);
      this.mMainTable.PerformLayout();
      this.mPanelLayout.ResumeLayout(false);
      this.mBannerLayout.ResumeLayout(false);
      this.mPanelDescriptionLayout.ResumeLayout(false);
      this.mPanelDescriptionLayout.PerformLayout();
      ((ISupportInitialize) this.mBannerLogo).EndInit();
      this.mButtonsTable.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    /// <summary>
    /// Closing with OK hands the options to every panel; a panel that finds a value it cannot take
    /// cancels the close and is shown.
    /// </summary>
    private void HandleFormClosing(object sender, FormClosingEventArgs e)
    {
      // Cancel and any other result close without touching the options.
      if (this.DialogResult != DialogResult.OK)
        return;
      foreach (KeyValuePair<string, OptionPanel_t> panel in this.mOptionPanels)
      {
        // The loop stops at the first panel that sets Cancel; panels visited before it have
        // already written their values, and later ones have not.
        panel.Value.UpdateAppOptions(this.mOptions, (CancelEventArgs) e);
        if (e.Cancel)
        {
          this.SwitchPanel(this.mSelectedKey, panel.Key);
          return;
        }
      }
    }

    private void HandleButtonMouseEnter(object sender, EventArgs e)
    {
      Button button = (Button) sender;
      // The selected button keeps its flat highlight; other buttons get the standard raised look
      // while hovered.
      if (button == null || button == this.mOptionButtons[this.mSelectedKey])
        return;
      button.FlatStyle = FlatStyle.Standard;
      button.UseVisualStyleBackColor = true;
    }

    private void HandleButtonMouseLeave(object sender, EventArgs e)
    {
      Button button;
      button = (Button) sender;
      if (button == null)
        return;
      button.FlatStyle = FlatStyle.Flat;
      button.UseVisualStyleBackColor = false;
    }

    private void HandleSelectionChange(object sender, EventArgs e)
    {
      string str = (string) null;
      Button button = (Button) sender;
      if (button == null)
        return;
      str = button.Text;
      if (this.mSelectedKey.Equals(str))
        return;
      this.SwitchPanel(this.mSelectedKey, str);
      // Only user clicks are remembered here, unlike SelectPanel and switches made by the closing
      // check.
      OptionsForm_t.mPreviousSelectedKey = str;
    }

    private void SwitchPanel(string aOldIndex, string aNewIndex)
    {
      Color color1 = Color.White;
      this.mOptionButtons[aOldIndex].BackColor = color1;
      Color color3 = Color.Black;
      this.mOptionButtons[aOldIndex].ForeColor = color3;
      // Resets the new button to flat style with the visual-style background off, undoing any
      // hover look, so the BackColor set next is what shows.
      this.HandleButtonMouseLeave((object) this.mOptionButtons[aNewIndex], new EventArgs());
      Color color4 = SystemColors.MenuHighlight;
      this.mOptionButtons[aNewIndex].BackColor = color4;
      Color color2 = Color.White;
      this.mOptionButtons[aNewIndex].ForeColor = color2;
      // With equal keys, as on the first AddPanel, the new colours and Visible = true are applied
      // after the old ones, so the panel ends up highlighted and shown.
      this.mOptionPanels[aOldIndex].Visible = false;
      this.mOptionPanels[aNewIndex].Visible = true;
      this.mPanelDescription.Text = this.mOptionPanels[aNewIndex].Description;
      this.mSelectedKey = aNewIndex;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        try
        {
          // Disposes the designer container before the base class disposes the form and its
          // controls.
          this.DisposeComponents();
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
