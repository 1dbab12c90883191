/*
 * Shows the image for a cache-type string and uses the same string as its tooltip text. Setting
 * the type reloads the image and resizes the control to fit it, or to zero when no image comes
 * back; the tooltip is applied only after Init supplies one.
 */
using System.Windows.Forms;

namespace bc {
  class GeoCacheTypePictureBox_t : PictureBox {

    private string mGeoCacheType;
    private ToolTip  mToolTip;

    public GeoCacheTypePictureBox_t() {

      mGeoCacheType = "";
      mToolTip = null;

      Display();
    }

    public void Init(ToolTip aToolTip) {
      
      mToolTip = aToolTip;
      SetToolTip();
    }

    public string GeoCacheType
    {
      get { return mGeoCacheType; }
      set
      {
        // Null and unchanged values are ignored, so a repeated assignment causes no reload.
        if (value != null && value != mGeoCacheType)
        {
          mGeoCacheType = value;
          SetToolTip();
          Display();
        }
      }
    }



    private void Display()
    {
      this.SuspendLayout();
      {
      System.Drawing.Image image;
      Native.ImageHolder icon = null;
      Module1.LoadCacheTypeImage(ref icon, mGeoCacheType);
      // The image is taken from the holder inside this block, before the holder is disposed.
      using (icon)
      {
        image = icon.Release();
      }
        if (image == null)
        {
          // The previous Image stays assigned but is hidden by the zero size.
          this.Size = new System.Drawing.Size(0, 0);
        }
        else
        {
          Image = image;
          this.Size = new System.Drawing.Size(Image.Width, Image.Height);
        }
      this.ResumeLayout();
      }
    }

    private void SetToolTip()
    {
      if (mToolTip != null)
        mToolTip.SetToolTip((System.Windows.Forms.Control)this, mGeoCacheType);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        try
        {
          // Only the reference is dropped; the tooltip passed to Init is not disposed here.
          mToolTip = null;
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
