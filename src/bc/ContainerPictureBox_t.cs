/*
 * A PictureBox shows the image looked up for a container size string, resizes itself to that
 * image, and shows the size string as its tool tip. The constructor displays the image for the
 * empty size. Init attaches a tool tip owned elsewhere, and each new ContainerSize refreshes the
 * hint and then the image.
 */
using System.Windows.Forms;

namespace bc
{
	partial class ContainerPictureBox_t : PictureBox
	{
		public ContainerPictureBox_t()
		{
			mResources			= new System.ComponentModel.ComponentResourceManager(typeof(ContainerPictureBox_t));
			mContainerSize		= string.Empty;
			mToolTip			= null;

			// If Display throws, the base control is disposed before the exception leaves the
			// constructor.
			bool	rc = false;
			try
			{
				Display();
				rc = true;
			}
			finally
			{
				if (!rc) { base.Dispose(true); }
			}
		}

		public void Init(ToolTip aToolTip)
		{
			mToolTip = aToolTip;
			SetToolTip();
		}

		public string ContainerSize
		{
			get
			{
				return mContainerSize;
			}
			set
			{
				// Null or unchanged sizes are ignored, which avoids a repeated lookup.
				if ((value != null) && (value != mContainerSize))
				{
					mContainerSize = value;
					SetToolTip();
					Display();
				}
			}
		}

		private void Display()
		{
			this.SuspendLayout();

			// Release takes the image out of the holder, so disposing the holder leaves the
			// picture owned by this control.
			using (Native.ImageHolder imageHolder = Module1.LookUp_Container_Layout_Size(mContainerSize))
				Image = imageHolder.Release();

			this.Size = new System.Drawing.Size(Image.Width, Image.Height);

			this.ResumeLayout();
		}

		private void SetToolTip()
		{
			if (mToolTip != null)
			{
				mToolTip.SetToolTip(this, mContainerSize);
			}
		}


		/// <summary>
		/// The picture is this control's own (released from its holder by Display); the tool tip
		/// belongs to the owner and only loses this control's hint.
		/// </summary>
		private void ReleaseResources()
		{
			if (mToolTip != null)
			{
				mToolTip.SetToolTip(this, null);
				mToolTip = null;
			}
			if (Image != null)
			{
				// Image is cleared before disposal so the control never shows a disposed picture.
				System.Drawing.Image lImage = Image;
				Image = null;
				lImage.Dispose();
			}
		}

		protected override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				// The finally block makes base disposal run even if releasing throws.
				try	{ ReleaseResources(); }
				finally	{ base.Dispose(true); }
			}
			else
			{ base.Dispose(false); }
		}

		private System.ComponentModel.ComponentResourceManager	mResources;
		private string											mContainerSize;
		private ToolTip											mToolTip;
	}
}
