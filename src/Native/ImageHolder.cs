using System;
using System.Drawing;

namespace Native
{
    /// <summary>
    /// Owns one System.Drawing image and disposes it, in the manner of an auto pointer: copying
    /// from another holder (the constructor or op_Assign) takes the image over and leaves the
    /// other holder empty, and Release hands the image to the caller, who then owns it.
    /// </summary>
    internal class ImageHolder : IDisposable
    {
        public ImageHolder()
        {
        }

        public ImageHolder( Image aImage )
        {
            mImage = aImage;
        }

        public ImageHolder( ImageHolder rhs )
        {
            mImage = rhs.Release();
        }

        public ImageHolder( SafeBitmapHandle rhs )
        {
            mImage = rhs.Release();
        }

        ~ImageHolder()
        {
            Dispose( false );
        }

        public Image Get()
        {
            return mImage;
        }

        public Image op_MemberSelection()
        {
            return mImage;
        }

        public Image op_Implicit()
        {
            return mImage;
        }

        /// <summary>
        /// True while the holder is empty.
        /// </summary>
        public bool op_LogicalNot()
        {
            return mImage == null;
        }

        public Image Release()
        {
            Image lImage = mImage;
            mImage = null;
            return lImage;
        }

        /// <summary>
        /// Disposes the held image unless it is aImage itself, then holds aImage.
        /// </summary>
        public void Reset( Image aImage )
        {
            if ( mImage != null && !ReferenceEquals( mImage, aImage ) )
            {
                mImage.Dispose();
            }
            mImage = aImage;
        }

        public void Reset()
        {
            Reset( null );
        }

        public void op_Assign( ImageHolder rhs )
        {
            if ( !ReferenceEquals( rhs, this ) )
            {
                Reset( rhs.Release() );
            }
        }

        public void op_Assign( SafeBitmapHandle rhs )
        {
            Reset( rhs.Release() );
        }

        /// <summary>
        /// The finalizer only drops the reference: the image has its own finalizer.
        /// </summary>
        protected virtual void Dispose( bool disposing )
        {
            if ( disposing )
            {
                Reset();
            }
            else
            {
                mImage = null;
            }
        }

        public void Dispose()
        {
            Dispose( true );
            GC.SuppressFinalize( this );
        }

        private Image mImage;
    }
}
