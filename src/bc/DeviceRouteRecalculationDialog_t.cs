/*
 * Dialog with a route list, a product drop-down, and Yes, No and Cancel buttons that close it with
 * the matching DialogResult; Yes is the accept button and Cancel the cancel button. The More/Less
 * Info button shows or hides the route list, product label and product selection, and mShowingMore
 * records which state is current.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace bc
{
internal partial class DeviceRouteRecalculationDialog_t : BaseAppForm_t
{
  private IContainer components;
  private TableLayoutPanel mInnerLayout;
  private PictureBox mInfoImage;
  private Label mCouldNotVerifyLabel;
  private ListView mRouteList;
  private Label mProductLabel;
  private ComboBox mProductSelection;
  private Label mRecalcQuestionLabel;
  private Button mMoreLessInfoButton;
  private bool mShowingMore;

  private void InitializeComponent()
  {
    ComponentResourceManager resourceManager = new ComponentResourceManager(typeof (DeviceRouteRecalculationDialog_t));
    this.mInnerLayout = new TableLayoutPanel();
    this.mRecalcQuestionLabel = new Label();
    this.mInfoImage = new PictureBox();
    this.mProductSelection = new ComboBox();
    this.mCouldNotVerifyLabel = new Label();
    this.mRouteList = new ListView();
    this.mProductLabel = new Label();
    this.mMoreLessInfoButton = new Button();
    ColumnHeader theRouteName = (ColumnHeader) null;
    TableLayoutPanel theMainLayout = (TableLayoutPanel) null;
    TableLayoutPanel theButtonLayout = (TableLayoutPanel) null;
    Button theNoButton = (Button) null;
    Button theCancelButton = (Button) null;
    Button theYesButton = (Button) null;
    ColumnHeader[] columnHeaderArray = (ColumnHeader[]) null;
    theRouteName = new ColumnHeader();
    theMainLayout = new TableLayoutPanel();
    theButtonLayout = new TableLayoutPanel();
    theNoButton = new Button();
    theCancelButton = new Button();
    theYesButton = new Button();
    theMainLayout.SuspendLayout();
    this.mInnerLayout.SuspendLayout();
    ((ISupportInitialize) this.mInfoImage).BeginInit();
    theButtonLayout.SuspendLayout();
    this.SuspendLayout();
    resourceManager.ApplyResources((object) theRouteName, "theRouteName");
    resourceManager.ApplyResources((object) theMainLayout, "theMainLayout");
    theMainLayout.Controls.Add((Control) this.mInnerLayout, 0, 0);
    theMainLayout.Controls.Add((Control) theButtonLayout, 0, 1);
    theMainLayout.Name = "theMainLayout";
    resourceManager.ApplyResources((object) this.mInnerLayout, "mInnerLayout");
    this.mInnerLayout.Controls.Add((Control) this.mRecalcQuestionLabel, 1, 4);
    this.mInnerLayout.Controls.Add((Control) this.mInfoImage, 0, 0);
    this.mInnerLayout.Controls.Add((Control) this.mProductSelection, 1, 3);
    this.mInnerLayout.Controls.Add((Control) this.mCouldNotVerifyLabel, 1, 0);
    this.mInnerLayout.Controls.Add((Control) this.mRouteList, 1, 1);
    this.mInnerLayout.Controls.Add((Control) this.mProductLabel, 1, 2);
    this.mInnerLayout.Name = "mInnerLayout";
    resourceManager.ApplyResources((object) this.mRecalcQuestionLabel, "mRecalcQuestionLabel");
    this.mRecalcQuestionLabel.MaximumSize = new Size(450, 0);
    this.mRecalcQuestionLabel.Name = "mRecalcQuestionLabel";
    resourceManager.ApplyResources((object) this.mInfoImage, "mInfoImage");
    this.mInfoImage.Name = "mInfoImage";
    this.mInnerLayout.SetRowSpan((Control) this.mInfoImage, 2);
    this.mInfoImage.TabStop = false;
    resourceManager.ApplyResources((object) this.mProductSelection, "mProductSelection");
    this.mProductSelection.DropDownStyle = ComboBoxStyle.DropDownList;
    this.mProductSelection.FormattingEnabled = true;
    this.mProductSelection.Name = "mProductSelection";
    resourceManager.ApplyResources((object) this.mCouldNotVerifyLabel, "mCouldNotVerifyLabel");
    this.mCouldNotVerifyLabel.MaximumSize = new Size(450, 0);
    this.mCouldNotVerifyLabel.Name = "mCouldNotVerifyLabel";
    resourceManager.ApplyResources((object) this.mRouteList, "mRouteList");
    columnHeaderArray = new ColumnHeader[1]
    {
      theRouteName
    };
    this.mRouteList.Columns.AddRange(columnHeaderArray);
    this.mRouteList.HeaderStyle = ColumnHeaderStyle.None;
    this.mRouteList.MultiSelect = false;
    this.mRouteList.Name = "mRouteList";
    this.mRouteList.ShowGroups = false;
    this.mRouteList.UseCompatibleStateImageBehavior = false;
    this.mRouteList.View = View.Details;
    resourceManager.ApplyResources((object) this.mProductLabel, "mProductLabel");
    this.mProductLabel.Name = "mProductLabel";
    resourceManager.ApplyResources((object) theButtonLayout, "theButtonLayout");
    theButtonLayout.Controls.Add((Control) theNoButton, 2, 0);
    theButtonLayout.Controls.Add((Control) theCancelButton, 3, 0);
    theButtonLayout.Controls.Add((Control) theYesButton, 1, 0);
    theButtonLayout.Controls.Add((Control) this.mMoreLessInfoButton, 0, 0);
    theButtonLayout.Name = "theButtonLayout";
    resourceManager.ApplyResources((object) theNoButton, "theNoButton");
    theNoButton.DialogResult = DialogResult.No;
    theNoButton.Name = "theNoButton";
    theNoButton.UseVisualStyleBackColor = true;
    resourceManager.ApplyResources((object) theCancelButton, "theCancelButton");
    theCancelButton.DialogResult = DialogResult.Cancel;
    theCancelButton.Name = "theCancelButton";
    theCancelButton.UseVisualStyleBackColor = true;
    resourceManager.ApplyResources((object) theYesButton, "theYesButton");
    theYesButton.DialogResult = DialogResult.Yes;
    theYesButton.Name = "theYesButton";
    theYesButton.UseVisualStyleBackColor = true;
    resourceManager.ApplyResources((object) this.mMoreLessInfoButton, "mMoreLessInfoButton");
    this.mMoreLessInfoButton.Name = "mMoreLessInfoButton";
    this.mMoreLessInfoButton.UseVisualStyleBackColor = true;
    this.mMoreLessInfoButton.Click += new EventHandler(this.HandleMoreLessClick);
    this.AcceptButton = (IButtonControl) theYesButton;
    resourceManager.ApplyResources((object) this, "$this");
    this.AutoScaleMode = AutoScaleMode.Font;
    this.CancelButton = (IButtonControl) theCancelButton;
    this.Controls.Add((Control) theMainLayout);
    this.Name = "DeviceRouteRecalculationDialog_t";
    this.SizeGripStyle = SizeGripStyle.Hide;
    theMainLayout.ResumeLayout(false);
    theMainLayout.PerformLayout();
    this.mInnerLayout.ResumeLayout(false);
    this.mInnerLayout.PerformLayout();
    ((ISupportInitialize) this.mInfoImage).EndInit();
    theButtonLayout.ResumeLayout(false);
    theButtonLayout.PerformLayout();
    this.ResumeLayout(false);
    this.PerformLayout();
  }

  private void ShowLess()
  {
    this.mMoreLessInfoButton.Text = Module1.GetResManager2().GetString("More Info");
    // Layout is suspended while the three controls change visibility, so the table lays out once
    // at ResumeLayout.
    this.mInnerLayout.SuspendLayout();
    this.mRouteList.Visible = false;
    this.mProductLabel.Visible = false;
    this.mProductSelection.Visible = false;
    this.mInnerLayout.ResumeLayout();
    this.mShowingMore = false;
  }

  private void ShowMore()
  {
    this.mMoreLessInfoButton.Text = Module1.GetResManager2().GetString("Less Info");
    this.mInnerLayout.SuspendLayout();
    this.mRouteList.Visible = true;
    this.mProductLabel.Visible = true;
    this.mProductSelection.Visible = true;
    this.mInnerLayout.ResumeLayout();
    this.mShowingMore = true;
  }

  private void HandleMoreLessClick(object aSender, EventArgs aArgs)
  {
    // mShowingMore starts false, so the first click calls ShowMore unless ShowLess ran earlier.
    if (this.mShowingMore)
      this.ShowLess();
    else
      this.ShowMore();
  }

  private void DisposeComponents()
  {
    if (this.components != null)
      this.components.Dispose();
  }

  protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
  {
    if (disposing)
      try
      {
        this.DisposeComponents();
      }
      finally
      {
        base.Dispose(true);
      }
    else
      base.Dispose(false);
  }
}
}
