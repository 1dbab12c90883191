/*
 * Draws a bulls-eye picture of a geocache's four ratings (terrain, difficulty, size and
 * awesomeness) into the picture box. Init loads all four from a cache tag and draws once, and each
 * property setter redraws only when its value really changes. Display frees the image currently
 * shown, has a new one built at the box's current width and height, and hands it to the box.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace bc
{
    internal class BullsEyePictureBox_t : PictureBox
    {
        private float mAwesomeness;
        private float mSize;
        private float mDifficulty;
        private float mTerrain;

        #region Constructors

        public BullsEyePictureBox_t()
        {
        }

        #endregion Constructors

        #region User Methods

        public void Init(GeoCacheTag_t aGeocache)
        {
            // aGeocache must not be null; all four fields are set before the single redraw, so a
            // full load draws once rather than four times.
            mAwesomeness = aGeocache.Awesomeness;
            mSize = aGeocache.Size;
            mDifficulty = aGeocache.Difficulty;
            mTerrain = aGeocache.Terrain;

            Display();
        }

        #endregion User Methods

        #region User Properties

        public float Awesomeness
        {
            get
            {
                return mAwesomeness;
            }

            set
            {
                // Setting the same value again skips the redraw, since every redraw builds a new
                // image.
                if (value != mAwesomeness)
                {
                    mAwesomeness = value;
                    Display();
                }
            }
        }

        public float ContainerSize
        {
            get
            {
                return mSize;
            }

            set
            {
                if (value != mSize)
                {
                    mSize = value;
                    Display();
                }
            }
        }

        public float Difficulty
        {
            get
            {
                return mDifficulty;
            }

            set
            {
                if (value != mDifficulty)
                {
                    mDifficulty = value;
                    Display();
                }
            }
        }

        public float Terrain
        {
            get
            {
                return mTerrain;
            }

            set
            {
                if (value != mTerrain)
                {
                    mTerrain = value;
                    Display();
                }
            }
        }

        #endregion User Properties

        #region Events Handlers

        #endregion Events Handlers

        private void Display()
        {
            Native.ImageHolder ad = default(Native.ImageHolder);

            // The old image is disposed before its replacement is built, so old bitmaps do not
            // pile up until collection.
            IDisposable localImage = this.Image;
            if (localImage != null)
            {
                localImage.Dispose();
            }

            Module1.CreateBullsEyeImage(ref ad, mTerrain, mDifficulty, mSize, mAwesomeness, this.Width, this.Height);
            try
            {
                // Release hands the built image over to the box; if that assignment throws, the
                // holder is disposed and the error passes on.
                this.Image = ad.Release();
            }
            catch (Exception)
            {
                ad.Dispose();
                throw;
            }
            // On success the holder is disposed as well, so it is released on both paths.
            ad.Dispose();
        }

        #region Dispose

        private void ReleaseResources()
        {
        }

        #region Protected Methods

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    ReleaseResources();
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

        #endregion Protected Methods

        #endregion Dispose
    }
}
