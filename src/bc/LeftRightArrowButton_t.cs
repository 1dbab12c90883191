/*
 * A PictureBox that acts as a left or right arrow button by switching among three images loaded
 * from this class's resources: normal, pressed and hovered. The constructor picks the image set by
 * direction and sizes the control to fit the image. The mouse overrides swap images as the pointer
 * enters, presses, releases and leaves. Dispose frees all three images before disposing the base
 * control.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace bc
{
   class LeftRightArrowButton_t : PictureBox
   {
      public enum ArrowDirection_t
      {
         eLeft,
         eRight
      }

      private Image mImage = null;
      private Image mMouseDownImage = null;
      private Image mMouseHoverImage = null;

      public LeftRightArrowButton_t(ArrowDirection_t aDirection)
      {
         try
         {
            ComponentResourceManager lResources = new ComponentResourceManager(typeof(LeftRightArrowButton_t));

            if (aDirection == ArrowDirection_t.eLeft)
            {
               mImage = (Image)lResources.GetObject("Left");
               mMouseDownImage = (Image)lResources.GetObject("LeftDown");
               mMouseHoverImage = (Image)lResources.GetObject("LeftHover");
            }
            else
            {
               mImage = (Image)lResources.GetObject("Right");
               mMouseDownImage = (Image)lResources.GetObject("RightDown");
               mMouseHoverImage = (Image)lResources.GetObject("RightHover");
            }
            // The resource manager is needed only to load the images, so it is released as soon as
            // they are read, and only if it implements IDisposable.
            if (lResources is IDisposable) (lResources as IDisposable).Dispose();
            lResources = null;

            Image = mImage;
            // AutoSize makes the control take the size of its current image, so no size needs to
            // be set here.
            SizeMode = PictureBoxSizeMode.AutoSize;
         }
         catch
         {
            // If any image fails to load, the base control's resources are released before the
            // exception goes on to the caller.
            base.Dispose(true);

            throw;
         }
      }
      protected override void OnMouseDown(MouseEventArgs e)
      {
         Image = mMouseDownImage;

         base.OnMouseDown(e);
      }
      protected override void OnMouseEnter(EventArgs e)
      {
         Image = mMouseHoverImage;

         base.OnMouseEnter(e);
      }
      protected override void OnMouseLeave(EventArgs e)
      {
         Image = mImage;

         base.OnMouseLeave(e);
      }
      protected override void OnMouseUp(MouseEventArgs e)
      {
         // After a release the hover image is shown; the normal image comes back only on
         // MouseLeave.
         Image = mMouseHoverImage;

         base.OnMouseUp(e);
      }
      protected override void Dispose(bool aDisposing)
      {
         if (aDisposing)
         {
            try
            {
               // The images are freed first, and the finally block makes sure the base control is
               // disposed even if freeing them throws.
               destructor();
            }
            finally
            {
               base.Dispose(true);         //AutomaticallyGenerated
            }
         }
         else
         {
            base.Dispose(false);            //AutomaticallyGenerated
         }
      }
      /// <summary>
      /// Each image is disposed and its field set to null, so a second call has nothing left to
      /// free.
      /// </summary>
      private void destructor()
      {
         if (mImage != null)
         {
            if (mImage != null) mImage.Dispose();
            mImage = null;
         }
         if (mMouseDownImage != null)
         {
            if (mMouseDownImage != null) mMouseDownImage.Dispose();
            mMouseDownImage = null;
         }
         if (mMouseHoverImage != null)
         {
            if (mMouseHoverImage != null) mMouseHoverImage.Dispose();
            mMouseHoverImage = null;
         }
      }
   }
}
