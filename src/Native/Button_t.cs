/*
 * A PictureBox that works as an image button. Images gives it a normal, a pressed and a hover
 * image, shows the normal one and sizes the control to it. The mouse overrides then swap the shown
 * image: pressed on mouse down, hover on enter and on release, normal on leave. The control owns
 * the three images, so giving a new set, or disposing the control, disposes the old set. A null
 * image leaves whatever is shown unchanged for that state.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Native
{
  class Button_t : PictureBox
  {
    public Button_t()
      : base()
    {
      mImage = null;
      mMouseDownImage = null;
      mMouseHoverImage = null;
    }

    /// <summary>
    /// The previous images are disposed before the new ones are stored, so an Image passed in
    /// earlier must not be used by the caller afterwards.
    /// </summary>
    public void Images(Image aImage, Image aMouseDownImage, Image aMouseHoverImage)
    {
      DeleteImages();
      mImage = aImage;
      mMouseDownImage = aMouseDownImage;
      mMouseHoverImage = aMouseHoverImage;

      this.Image = mImage;
      // AutoSize makes the control take the normal image's size.
      this.SizeMode = PictureBoxSizeMode.AutoSize;
    }

    void DeleteImages()
    {
      if (mImage != null) {
        mImage.Dispose();
        mImage = null;
      }

      if (mMouseDownImage != null) {
        mMouseDownImage.Dispose();
        mMouseDownImage = null;
      }

      if (mMouseHoverImage != null) {
        mMouseHoverImage.Dispose();
        mMouseHoverImage = null;
      }
    }

    protected override void OnMouseDown(MouseEventArgs e)
    {
      if (mMouseDownImage != null) {
        this.Image = mMouseDownImage;
      }

      base.OnMouseDown(e);
    }

    protected override void OnMouseEnter(EventArgs e)
    {
      if (mMouseHoverImage != null) {
        this.Image = mMouseHoverImage;
      }

      base.OnMouseEnter(e);
    }

    protected override void OnMouseLeave(EventArgs e)
    {
      if (mImage != null) {
        this.Image = mImage;
      }

      base.OnMouseLeave(e);
    }

    protected override void OnMouseUp(MouseEventArgs e)
    {
      // After a release the hover image returns, not the normal one; OnMouseLeave restores the
      // normal image.
      if (mMouseHoverImage != null) {
        this.Image = mMouseHoverImage;
      }

      base.OnMouseUp(e);
    }

    /// <summary>
    /// Null in any of these fields means the matching mouse state keeps the image already shown.
    /// </summary>
    Image mImage;
    Image mMouseDownImage;
    Image mMouseHoverImage;
    #region IDisposable Members
    /// <summary>
    /// Only the disposing path frees the images; the finalizer path must not touch other managed
    /// objects.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing == true) {
        try {
          DeleteImages();
        }
        finally {
          base.Dispose(true);
        }
      }
      else {
        base.Dispose(false);
      }
    }
    #endregion
  }
}
