/*
 * A read-only rich text viewer form that receives formatted text and labeled name/value pairs
 * through its interface methods and hands the formatting to Module1 helpers. It scrolls back to
 * the start when it loads, and clicked links go to Module1.OpenUrl.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace bc
{
  internal partial class ChartInfoViewerForm_t : BaseAppForm_t, PropertiesTextBoxIntf_t
  {
    private System.Windows.Forms.TableLayoutPanel theMainLayout;
    private RichTextBox mChartInfoTextBox;
    private System.Windows.Forms.Label mName;
    private System.ComponentModel.Container components;

    /// <summary>
    /// Two line breaks leave one blank line between appended blocks.
    /// </summary>
    public void AppendSeparation() => this.mChartInfoTextBox.AppendText("\r\n\r\n");

    /// <summary>
    /// Empty here, so Begin/End calls do nothing unless overridden.
    /// </summary>
    public virtual void BeginUpdate()
    {
    }

    public virtual void EndUpdate()
    {
    }

    public virtual void AppendText(string aText, mpl.TextEntity_t.Type_t aType) => Module1.ApplyTextEntityFormat(this.mChartInfoTextBox, aText, aType);

    public virtual void AppendNameValuePairs(string aName, string aValue) => Module1.AppendLabeledValue(this.mChartInfoTextBox, aName, aValue);

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      // Text appended before loading is shown from its start, not from where appending left the
      // caret.
      this.ScrollToTop();
    }

    private void InitializeComponent()
    {
      ToolStripContainer toolStripContainer2 = (ToolStripContainer) null;
      System.Windows.Forms.StatusStrip statusStrip = (System.Windows.Forms.StatusStrip) null;
      ComponentResourceManager resourceManager = new ComponentResourceManager(typeof (ChartInfoViewerForm_t));
      this.theMainLayout = new System.Windows.Forms.TableLayoutPanel();
      this.mChartInfoTextBox = new RichTextBox();
      this.mName = new System.Windows.Forms.Label();
      toolStripContainer2 = new ToolStripContainer();
      statusStrip = new System.Windows.Forms.StatusStrip();
      toolStripContainer2.BottomToolStripPanel.SuspendLayout();
      toolStripContainer2.ContentPanel.SuspendLayout();
      toolStripContainer2.SuspendLayout();
      this.theMainLayout.SuspendLayout();
      this.SuspendLayout();
      toolStripContainer2.BottomToolStripPanel.Controls.Add((System.Windows.Forms.Control) statusStrip);
      toolStripContainer2.ContentPanel.Controls.Add((System.Windows.Forms.Control) this.theMainLayout);
      resourceManager.ApplyResources((object) toolStripContainer2.ContentPanel, "theToolStripContainer.ContentPanel");
      resourceManager.ApplyResources((object) toolStripContainer2, "theToolStripContainer");
      toolStripContainer2.LeftToolStripPanelVisible = false;
      toolStripContainer2.Name = "theToolStripContainer";
      toolStripContainer2.RightToolStripPanelVisible = false;
      toolStripContainer2.TopToolStripPanelVisible = false;
      resourceManager.ApplyResources((object) statusStrip, "theStatusStrip");
      statusStrip.GripStyle = ToolStripGripStyle.Visible;
      statusStrip.Name = "theStatusStrip";
      resourceManager.ApplyResources((object) this.theMainLayout, "theMainLayout");
      this.theMainLayout.Controls.Add((System.Windows.Forms.Control) this.mChartInfoTextBox, 0, 1);
      this.theMainLayout.Controls.Add((System.Windows.Forms.Control) this.mName, 0, 0);
      this.theMainLayout.Name = "theMainLayout";
      Color window = SystemColors.Window;
      this.mChartInfoTextBox.BackColor = window;
      resourceManager.ApplyResources((object) this.mChartInfoTextBox, "mChartInfoTextBox");
      this.mChartInfoTextBox.Name = "mChartInfoTextBox";
      this.mChartInfoTextBox.ReadOnly = true;
      this.mChartInfoTextBox.LinkClicked += new LinkClickedEventHandler(this.HandleLinkClicked);
      resourceManager.ApplyResources((object) this.mName, "mName");
      this.mName.Name = "mName";
      resourceManager.ApplyResources((object) this, "$this");
      this.Controls.Add((System.Windows.Forms.Control) toolStripContainer2);
      this.Name = nameof (ChartInfoViewerForm_t);
      this.SizeGripStyle = SizeGripStyle.Show;
      toolStripContainer2.BottomToolStripPanel.ResumeLayout(false);
      toolStripContainer2.BottomToolStripPanel.PerformLayout();
      toolStripContainer2.ContentPanel.ResumeLayout(false);
      toolStripContainer2.ResumeLayout(false);
      toolStripContainer2.PerformLayout();
      this.theMainLayout.ResumeLayout(false);
      this.theMainLayout.PerformLayout();
      this.ResumeLayout(false);
    }

    private void HandleLinkClicked(object sender, LinkClickedEventArgs e) => Module1.OpenUrl(e.LinkText);

    private void ScrollToTop()
    {
      // An empty selection at offset zero puts the caret at the start for ScrollToCaret.
      this.mChartInfoTextBox.Select(0, 0);
      this.mChartInfoTextBox.ScrollToCaret();
    }

    private void DisposeComponents()
    {
      if (this.components != null)
        this.components.Dispose();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        try
        {
          this.DisposeComponents();
        }
        finally
        {
          // Runs even if DisposeComponents throws.
          base.Dispose(true);
        }
      }
      else
        base.Dispose(false);
    }
  }
}
