/*
 * Shows a borderless, topmost modal form that steps through a list of image files, one about every
 * two seconds (timer interval 2000 ms), and closes itself by setting DialogResult. Loading the
 * form either cancels at once when no logos exist or shows the first image and starts the timer.
 * Each tick advances to the next image or ends the show after the last one, and a click ends it
 * early only when mAboutBox is set.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace bc
{
  /// <summary>
  /// Summary description for SlideShow.
  /// </summary>
  internal partial class SlideShow_t : Form
  {

    #region Member Fields

    private IList<string> mBitmaps;
    private IContainer components;
    private PictureBox mPictureBox;
    private Timer mTimer;
    private bool mAboutBox;
    private bool mLogosExist;
    private int mCurrentBitmap;

    #endregion Member Fields

    #region Methods

    #region Event Handler Methods

    #region Windows Forms generated methods

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1061:DoNotHideBaseClassMethods")]
    protected override void Dispose(Boolean disposing)
    {
      if (disposing)
      {
        try
        {
          if (components != null)
          {
            // components owns the timer, so disposing it releases the timer as well.
            components.Dispose();
          }
        }
        finally
        {
          base.Dispose(disposing);
        }
      }
      else
      {
        base.Dispose(disposing);
      }
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.mPictureBox = new System.Windows.Forms.PictureBox();
      this.mTimer = new System.Windows.Forms.Timer(this.components);
      ((System.ComponentModel.ISupportInitialize)(this.mPictureBox)).BeginInit();
      this.SuspendLayout();
      // 
      // mPictureBox
      // 
      this.mPictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
      this.mPictureBox.Location = new System.Drawing.Point(0, 0);
      this.mPictureBox.Margin = new System.Windows.Forms.Padding(0);
      this.mPictureBox.Name = "mPictureBox";
      this.mPictureBox.Size = new System.Drawing.Size(125, 66);
      this.mPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
      this.mPictureBox.TabIndex = 0;
      this.mPictureBox.TabStop = false;
      this.mPictureBox.WaitOnLoad = true;
      this.mPictureBox.MouseClick += new System.Windows.Forms.MouseEventHandler(this.HandleMouseClick);
      // 
      // mTimer
      // 
      this.mTimer.Interval = 2000;
      this.mTimer.Tick += new System.EventHandler(this.HandleTimerTick);
      // 
      // SlideShow
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoSize = true;
      this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.ClientSize = new System.Drawing.Size(125, 66);
      this.ControlBox = false;
      this.Controls.Add(this.mPictureBox);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "SlideShow";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "SlideShow";
      this.TopMost = true;
      this.Load += new System.EventHandler(this.HandleFormLoad);
      this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.HandleMouseClick);
      ((System.ComponentModel.ISupportInitialize)(this.mPictureBox)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private void HandleFormLoad(Object aSender, EventArgs aArgs)
    {
      if (!mLogosExist)
      {
        this.DialogResult = DialogResult.Cancel;
      }
      else
      {
        Activate();
        SetCurrent();
        mTimer.Start();
      }
    }
    private void HandleMouseClick(Object aSender, MouseEventArgs aArgs)
    {
      if (mAboutBox)
      {
        mTimer.Stop();
        this.DialogResult = DialogResult.OK;
      }
    }
    private void HandleTimerTick(Object aSender, EventArgs aArgs)
    {
      // The timer is stopped before the next image loads so no tick fires during the load; with
      // three paths, the show ends on the third tick, when the index reaches 3.
      mTimer.Stop();
      ++mCurrentBitmap;
      if (mCurrentBitmap >= mBitmaps.Count)
      {
        this.DialogResult = DialogResult.OK;
      }
      else
      {
        SetCurrent();
        mTimer.Start();
      }
    }
    #endregion Event Handler Methods

    /// <summary>
    /// Shows the image file at mCurrentBitmap; the one shown before is let go.
    /// </summary>
    private void SetCurrent()
    {
      // The old image is disposed only after the new one is assigned, so the picture box never
      // displays a disposed image.
      Image lPrevious = mPictureBox.Image;
      mPictureBox.Image = Image.FromFile(mBitmaps[mCurrentBitmap]);
      if (lPrevious != null)
      {
        lPrevious.Dispose();
      }
    }

    #endregion Methods

  }
}
