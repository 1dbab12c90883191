/*
 * A picture box that acts as a close button. It swaps between three resource images according to
 * mouse state: the normal image when the pointer leaves, the hover image on enter and on release,
 * and the pressed image on mouse down. The images are loaded once in the constructor, are owned by
 * this control, and are disposed when it is disposed with bDisposing true.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace bc
{
    class CloseButton_t : PictureBox
    {
		#region Private Fields

		private Image mImage;
		private Image mMouseDownImage;
		private Image mMouseHoverImage;

		#endregion Private Fields

		#region Public Methods

		public CloseButton_t()
		{
			mImage = null;
			mMouseDownImage = null;
			mMouseHoverImage = null;

            // The resource manager is disposed only if it implements IDisposable, and the
            // reference is cleared either way.
            ComponentResourceManager resources = null;
			bool bCreated = false;

			try
			{
				resources = new ComponentResourceManager(typeof(CloseButton_t));
				mImage = (Image)resources.GetObject("CloseButton");
				mMouseDownImage = (Image)resources.GetObject("CloseButtonDown");
				mMouseHoverImage = (Image)resources.GetObject("CloseButtonHover");
				if(resources as IDisposable != null)
					(resources as IDisposable).Dispose();
				resources = null;

				Image = mImage;
				// AutoSize makes the control take the size of the normal image.
				this.SizeMode = PictureBoxSizeMode.AutoSize;
				bCreated = true;
			}
			finally
			{
				// If loading any image throws, the base control is disposed before the exception
				// leaves the constructor.
				if(!bCreated)
					base.Dispose(true);
			}
		}

		#endregion Public Methods

		#region Private Methods

		/// <summary>
		/// Each image is disposed and set to null, so a second call finds nothing left to release.
		/// </summary>
		private void InternalDestroy()
		{
			if(mImage != null)
			{
				if(mImage as IDisposable != null)
					(mImage as IDisposable).Dispose();
				mImage = null;
			}

			if(mMouseDownImage != null)
			{
				if(mMouseDownImage as IDisposable != null)
					(mMouseDownImage as IDisposable).Dispose();
				mMouseDownImage = null;
			}

			if(mMouseHoverImage != null)
			{
				if(mMouseHoverImage as IDisposable != null)
					(mMouseHoverImage as IDisposable).Dispose();
				mMouseHoverImage = null;
			}
		}

		#endregion Private Methods

		#region EventHandlers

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
			// The pointer is still over the control on release, so the hover image replaces the
			// pressed one.
			Image = mMouseHoverImage;
			base.OnMouseUp(e);
		}
		#endregion EventHandlers
		#region Protected Methods

		/// <summary>
		/// The images are released only on the bDisposing path, and base.Dispose runs even if that
		/// release throws.
		/// </summary>
		protected override void Dispose(bool bDisposing)
		{
			if(bDisposing)
			{
				try
				{
					InternalDestroy();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
				base.Dispose(false);
		}

		#endregion Protected Methods
    }
}
