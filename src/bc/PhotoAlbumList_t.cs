/*
 * Shows albums as owner-drawn tiles. FillAlbums rebuilds the rows, adds covers to the shared image
 * list and tags each row with its PhotoAlbum_t. OnDrawItem paints each tile from that image list
 * and the row's two texts, and SelectedAlbumId reads the album back from the selected row's tag.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace bc
{
    /// <summary>
    /// The albums of the photo sharing service, one row each: the cover (or the "NoImage"
    /// placeholder of this list's resources), the title in bold and the summary below it. The
    /// photos go to the selected album.
    /// </summary>
    internal class PhotoAlbumList_t : ListView
    {
        public PhotoAlbumList_t()
        {
            mImages = new ImageList();
            mImages.ColorDepth = ColorDepth.Depth32Bit;
            // Images drawn 4 pixels down fit inside the 56-pixel tile height.
            mImages.ImageSize = new Size( 48, 48 );
            View = View.Tile;
            TileSize = new Size( 320, 56 );
            MultiSelect = false;
            HideSelection = false;
            FullRowSelect = true;
            OwnerDraw = true;
            LargeImageList = mImages;
            Columns.Add( string.Empty );
            Columns.Add( string.Empty );
        }

        /// <summary>
        /// The id of the selected album, or an empty string when none is selected.
        /// </summary>
        public string SelectedAlbumId
        {
            get
            {
                if ( SelectedItems.Count == 0 )
                {
                    return string.Empty;
                }
                // FillAlbums sets every row's Tag to its album, and MultiSelect is off, so the
                // first selected row is the only one.
                PhotoAlbum_t lAlbum = (PhotoAlbum_t)SelectedItems[ 0 ].Tag;
                return lAlbum.Id;
            }
        }

        public void FillAlbums( List<PhotoAlbum_t> aAlbums )
        {
            BeginUpdate();
            try
            {
                Items.Clear();
                // Rows without a cover keep image index 0, so whatever image sits at index 0 after
                // this call serves as their picture.
                Module1.LoadPhotoAlbumImages( mImages );
                foreach ( PhotoAlbum_t lAlbum in aAlbums )
                {
                    int lImageIndex = 0;
                    if ( lAlbum.Cover != null )
                    {
                        mImages.Images.Add( lAlbum.Cover );
                        // Covers are appended, so each one takes the last index. For example, with
                        // one image already in the list, the first cover gets index 1 and the next
                        // gets 2.
                        lImageIndex = mImages.Images.Count - 1;
                    }
                    ListViewItem lItem = new ListViewItem( new string[] { lAlbum.Title, lAlbum.Summary }, lImageIndex );
                    lItem.Tag = lAlbum;
                    Items.Add( lItem );
                }
                // Selecting the first row gives callers an album whenever the list is not empty.
                if ( Items.Count > 0 )
                {
                    Items[ 0 ].Selected = true;
                }
            }
            finally
            {
                // Runs in finally so the list redraws even if filling throws.
                EndUpdate();
            }
        }

        protected override void OnDrawItem( DrawListViewItemEventArgs e )
        {
            e.DrawBackground();
            if ( e.Item.Selected )
            {
                e.Graphics.FillRectangle( SystemBrushes.Highlight, e.Bounds );
            }
            // A row whose index is -1 or past the end of the image list gets no image.
            Image lImage = mImages.Images.Count > e.Item.ImageIndex && e.Item.ImageIndex >= 0 ? mImages.Images[ e.Item.ImageIndex ] : null;
            if ( lImage != null )
            {
                e.Graphics.DrawImage( lImage, e.Bounds.Left + 4, e.Bounds.Top + 4, mImages.ImageSize.Width, mImages.ImageSize.Height );
            }
            Color lColor = e.Item.Selected ? SystemColors.HighlightText : SystemColors.WindowText;
            // The image spans left+4 to left+52, so text starts at left+58, 6 pixels past it.
            int lTextLeft = e.Bounds.Left + mImages.ImageSize.Width + 10;
            Native.FontHandle lBold = null;
            Native.FontHandle lRegular = null;
            Module1.ApplyBoldItemFont( ref lBold, this );
            Module1.ApplyRegularItemFont( ref lRegular, this );
            // Both font handles are disposed when drawing ends, once per tile.
            using ( lBold )
            using ( lRegular )
            {
                TextRenderer.DrawText( e.Graphics, e.Item.SubItems[ 0 ].Text, lBold.Get(), new Point( lTextLeft, e.Bounds.Top + 6 ), lColor );
                if ( e.Item.SubItems.Count > 1 )
                {
                    // The summary is drawn 22 pixels below the bold title.
                    TextRenderer.DrawText( e.Graphics, e.Item.SubItems[ 1 ].Text, lRegular.Get(), new Point( lTextLeft, e.Bounds.Top + 28 ), lColor );
                }
            }
        }

        protected override void Dispose( bool disposing )
        {
            if ( disposing )
            {
                // The list owns the image list that holds the covers, so it disposes it with the
                // control.
                mImages.Dispose();
            }
            base.Dispose( disposing );
        }

        private readonly ImageList mImages;
    }
}
