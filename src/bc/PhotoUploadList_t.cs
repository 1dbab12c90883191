/*
 * Shows upload results as owner-drawn tiles. FillPhotos reloads the image list's base images and
 * then adds one item per photo. A photo's own thumbnail is appended to the image list and indexed;
 * a photo without one uses index 0. OnDrawItem paints each tile itself: the image at the left, the
 * name in bold and the status in gray below it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace bc
{
    /// <summary>
    /// The outcome of an upload, one row per photo: the thumbnail (or the "NoImage" placeholder
    /// of this list's resources), the photo's name in bold and what the upload reported for it.
    /// </summary>
    internal class PhotoUploadList_t : ListView
    {
        public PhotoUploadList_t()
        {
            mImages = new ImageList();
            mImages.ColorDepth = ColorDepth.Depth32Bit;
            mImages.ImageSize = new Size( 48, 48 );
            View = View.Tile;
            TileSize = new Size( 320, 56 );
            MultiSelect = false;
            FullRowSelect = true;
            OwnerDraw = true;
            LargeImageList = mImages;
            Columns.Add( string.Empty );
            Columns.Add( string.Empty );
        }

        public void FillPhotos( List<PhotoUpload_t> aPhotos )
        {
            BeginUpdate();
            try
            {
                Items.Clear();
                // Whatever this load puts at index 0 is the image used for every photo that has no
                // thumbnail.
                Module1.LoadPhotoUploadImages( mImages );
                foreach ( PhotoUpload_t lPhoto in aPhotos )
                {
                    int lImageIndex = 0;
                    if ( lPhoto.Thumbnail != null )
                    {
                        mImages.Images.Add( lPhoto.Thumbnail );
                        // The appended thumbnail is the last image, so its index is Count - 1. If
                        // the load left 1 image, the first thumbnail gets 1 and the second gets 2.
                        lImageIndex = mImages.Images.Count - 1;
                    }
                    // Subitem 0 holds the name and subitem 1 the status, which is what OnDrawItem
                    // reads. The tag keeps the PhotoUpload_t.
                    ListViewItem lItem = new ListViewItem( new string[] { lPhoto.Name, lPhoto.Status }, lImageIndex );
                    lItem.Tag = lPhoto;
                    Items.Add( lItem );
                }
            }
            finally
            {
                EndUpdate();
            }
        }

        protected override void OnDrawItem( DrawListViewItemEventArgs e )
        {
            e.DrawBackground();
            // An index outside the image list leaves the tile with text only and no picture.
            Image lImage = e.Item.ImageIndex >= 0 && e.Item.ImageIndex < mImages.Images.Count ? mImages.Images[ e.Item.ImageIndex ] : null;
            if ( lImage != null )
            {
                e.Graphics.DrawImage( lImage, e.Bounds.Left + 4, e.Bounds.Top + 4, mImages.ImageSize.Width, mImages.ImageSize.Height );
            }
            // The image runs from 4 to 52 px, so text starting at 58 px leaves a 6 px gap.
            int lTextLeft = e.Bounds.Left + mImages.ImageSize.Width + 10;
            Native.FontHandle lBold = null;
            Native.FontHandle lRegular = null;
            // Both fonts are made again for each tile and released when the using blocks end.
            Module1.ApplyBoldHeaderFont( ref lBold, this );
            Module1.ApplyRegularListFont( ref lRegular, this );
            using ( lBold )
            using ( lRegular )
            {
                TextRenderer.DrawText( e.Graphics, e.Item.SubItems[ 0 ].Text, lBold.Get(), new Point( lTextLeft, e.Bounds.Top + 6 ), SystemColors.WindowText );
                // The name sits at 6 px and the status at 28 px, both inside the 56 px tile
                // height.
                if ( e.Item.SubItems.Count > 1 )
                {
                    TextRenderer.DrawText( e.Graphics, e.Item.SubItems[ 1 ].Text, lRegular.Get(), new Point( lTextLeft, e.Bounds.Top + 28 ), SystemColors.GrayText );
                }
            }
        }

        protected override void Dispose( bool disposing )
        {
            if ( disposing )
            {
                // The image list, and the thumbnails added to it, are released only on the
                // disposing path.
                mImages.Dispose();
            }
            base.Dispose( disposing );
        }

        private readonly ImageList mImages;
    }
}
