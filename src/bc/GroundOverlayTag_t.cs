/*
 * Keeps one read-only display tag per ground overlay id in a static map shared by every instance,
 * keyed by the id's raw bytes in hexadecimal. GroundOverlay returns the cached tag or builds one,
 * and the constructor reads the name and image path from the stored overlay. When the image file
 * exists, the constructor also reads the format, pixel size, file size and a ground resolution.
 * The erase and update handlers drop and dispose the one tag for an id, while Flush and the
 * cleared handler dispose them all. The next look-up after any of these builds a fresh tag from
 * the current stored data.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using gdb;

#endregion
namespace bc {
    internal class GroundOverlayTag_t : IDisposable {
        /// <summary>
        /// Owns the tag's private copy of the id. GroundOverlayId points into it, and Dispose
        /// releases it.
        /// </summary>
        readonly Native.OverlayIdHandle mId;
        string mName;
        int mDrawOrder;
        string mFileSizeString;
        uint mFileSize;
        string mResolutionString;
        string mFormat;
        string mDimensions;
        int mWidth;
        int mHeight;
        string mImagePath;
        string mImageUrl;
        bool mHasValidImage;
        bool mHasDownloadableContent;
        bool mVisible;
        KmlGroundOverlay_t.DownloadState_t mDownloadState;
        bool mHasChanged;
        bool mReceivingUpdate;

        /// <summary>
        /// Shared by all tags. The map owns its entries, which is why every path that removes a tag
        /// also disposes it.
        /// </summary>
        static Dictionary<string, GroundOverlayTag_t> mTagMap = new Dictionary<string, GroundOverlayTag_t> ();
        static string mUnknownStr;

        static GroundOverlayTag_t ()
        {
         // Resource text shown for every value that could not be read, such as a URL for a file on
         // disk.
         mUnknownStr = Module1.GetResManager2 ().GetString ("???");
        }

        /// <summary>
        /// The cached tag of the ground overlay id, made and cached on its first request.
        /// </summary>
        public static unsafe GroundOverlayTag_t GroundOverlay (Database.KmlGroundOverlayId_t* aId)
        {
            // The key is built from the raw bytes, so two ids that are equal byte for byte share
            // one tag.
            string key = IdToKey (aId);
            GroundOverlayTag_t result;
            if (!mTagMap.TryGetValue (key, out result)) {
                // The tag is added only after its constructor returns. If reading the image
                // throws, nothing is cached and the next call tries again.
                result = new GroundOverlayTag_t (aId);
                mTagMap.Add (key, result);
            }
            return result;
        }

        /// <summary>
        /// A tag for the stored ground overlay of the id, with its own copy of the id: the name,
        /// and the size, format and pixels of its image file, over which its box gives the
        /// resolution. What has no value (the URL of a file on disk, a missing image) shows "???".
        /// </summary>
        unsafe GroundOverlayTag_t (Database.KmlGroundOverlayId_t* aId)
        {
            // A zeroed native block of the id's size becomes a buffer that receives a copy of the
            // caller's id. The tag therefore does not depend on how long the caller's pointer
            // lives.
            Database.KmlGroundOverlayId_t* lId = (Database.KmlGroundOverlayId_t*)Module1.NewZeroedBlock ((uint)sizeof (Database.KmlGroundOverlayId_t));
            Module1.CopyIlBufferValue (Module1.ConstructIlBuffer ((NativeStd.IlBuffer*)lId), (NativeStd.IlBuffer*)aId);
            mId = new Native.OverlayIdHandle (lId);
            Module1.KmlGroundOverlay_t lStored = Module1.FindKmlGroundOverlay (aId);
            mName = lStored.mName;
            // -1 marks "no draw order", which the DrawOrder property shows as an empty string.
            // Nothing in this class sets another value.
            mDrawOrder = -1;
            mImagePath = lStored.mImagePath;
            mImageUrl = mImagePath.Contains ("://") ? mImagePath : mUnknownStr;
            mFileSizeString = mFormat = mDimensions = mResolutionString = mUnknownStr;
            // The download state starts, and stays, failed here.
            mDownloadState = KmlGroundOverlay_t.DownloadState_t.DOWNLOAD_FAILED;
            if (System.IO.File.Exists (mImagePath)) {
                // The using block disposes the image, which frees the handle that Image.FromFile
                // holds on the file.
                using (System.Drawing.Image lImage = System.Drawing.Image.FromFile (mImagePath)) {
                    mFormat = new System.Drawing.ImageFormatConverter ().ConvertToString (lImage.RawFormat);
                    mWidth = lImage.Width;
                    mHeight = lImage.Height;
                }
                mFileSize = (uint)new System.IO.FileInfo (mImagePath).Length;
                mFileSizeString = Module1.ToManagedString (Module1.FormatByteSize (mFileSize));
                mDimensions = string.Format ("{0} x {1}", mWidth, mHeight);
                // Only the north-south span is used. Degrees times the circumference over 360
                // gives a length, and dividing by the row count gives the length per pixel. For
                // example, 0.5° over 1000 rows gives 0.5 × C / 360 / 1000, or C / 720000, where C
                // is Module1.EarthCircumference.
                mResolutionString = Module1.FormatDistance ((lStored.mNorth - lStored.mSouth) * Module1.EarthCircumference / 360.0 / mHeight);
                // The flag is set only once the file has opened as an image. Otherwise the width
                // and height stay 0 and the strings stay unknown.
                mHasValidImage = true;
            }
        }

        static public void Flush ()
        {
            // The map is handed to Module1.DisposeAll before it is emptied, so the tags it owns
            // are released rather than just forgotten.
            Module1.DisposeAll (mTagMap);
            mTagMap.Clear ();
        }
        
        void Cleanup ()
        {

        }

        static public void HandleKmlGroundOverlaysCleared ()
        {
            Flush ();
        }
        
        /// <summary>
        /// A ground overlay that is erased takes its cached tag with it.
        /// </summary>
        static public unsafe void HandleKmlGroundOverlayErase (Database.KmlGroundOverlayId_t* aId)
        {
            DropTag (IdToKey (aId));
        }

        /// <summary>
        /// A ground overlay whose data changed drops its cached tag, so the next look-up reads the
        /// new data.
        /// </summary>
        static public unsafe void HandleKmlGroundOverlayUpdate (Database.KmlGroundOverlayId_t* aId, Database.KmlGroundOverlay_t* aValue)
        {
            // The new value is not read here. The next GroundOverlay call rebuilds the tag from
            // the store.
            DropTag (IdToKey (aId));
        }

        static void DropTag (string aKey)
        {
            GroundOverlayTag_t lTag;
            // An id that was never looked up has no entry, so erasing or updating it does nothing.
            // The entry is removed before Dispose, so the map never holds a disposed tag.
            if (mTagMap.TryGetValue (aKey, out lTag)) {
                mTagMap.Remove (aKey);
                if (lTag != null) {
                    lTag.Dispose ();
                }
            }
        }

        /// <summary>
        /// The cache key of an id: its bytes in hexadecimal.
        /// </summary>
        static unsafe string IdToKey (Database.KmlGroundOverlayId_t* aId)
        {
            // Every byte of the id, padding included, becomes two lowercase hex digits in memory
            // order. For example, bytes 0x01 and 0xAB give "01ab", and the key is always twice the
            // struct size long.
            byte* lBytes = (byte*)aId;
            System.Text.StringBuilder lKey = new System.Text.StringBuilder (2 * sizeof (Database.KmlGroundOverlayId_t));
            for (int i = 0; i < sizeof (Database.KmlGroundOverlayId_t); i++) {
                lKey.Append (lBytes[i].ToString ("x2"));
            }
            return lKey.ToString ();
        }

        #region Properties
        public unsafe Database.KmlGroundOverlayId_t* GroundOverlayId {
            get {
                // The pointer is into the tag's own copy and is valid only until the tag is
                // disposed.
                return Native.OverlayIdHandle.op_PointerDereference (this.mId);
            }
        }
        
        public string Name {
            get {
                return mName;
            }
        }
        
        public string DrawOrder {
            get {
                string result;
                // For example, -1 gives "" and 3 gives "3".
                if (mDrawOrder == -1) {
                    result = string.Empty;
                } else {
                    result = Convert.ToString (mDrawOrder);
                }
                return result;
            }
        }
        
        public string FileSizeString {
            get {
                return mFileSizeString;
            }
        }
        
        public uint FileSize {
            get {
                return mFileSize;
            }
        }
        
        public string ResolutionString {
            get {
                return mResolutionString;
            }
        }
        
        public string Format {
            get {
                return mFormat;
            }
        }
        
        public string Dimensions {
            get {
                return mDimensions;
            }
        }
        
        public int Width {
            get {
                return mWidth;
            }
        }
        
        public int Height {
            get {
                return mHeight;
            }
        }
        
        public string ImagePath {
            get {
                return mImagePath;
            }
        }
        
        public string ImageUrl {
            get {
                return mImageUrl;
            }
        }
        
        public bool HasValidImage {
			// The bool is marshalled as one byte.
			[return: MarshalAs(UnmanagedType.U1)]
            get {
                return mHasValidImage;
            }
        }
        
        public bool HasDownloadableContent {
			[return: MarshalAs(UnmanagedType.U1)]
            get {
                return mHasDownloadableContent;
            }
        }
        
        public bool Visible {
			[return: MarshalAs(UnmanagedType.U1)]
            get {
                return mVisible;
            }
        }
        
        public KmlGroundOverlay_t.DownloadState_t DownloadState {
        
            get {
                return mDownloadState;
            }
        }
        #endregion
        
        #region IDisposable Members
        
        /// <summary>
        /// A call with disposing false does nothing. The finally block releases the id handle even
        /// if Cleanup throws.
        /// </summary>
        protected virtual void Dispose ([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing) {
                try {
                    Cleanup ();
                } finally {
                    mId.Dispose();
                }
            }
        }
        
        public void Dispose ()
        {
            Dispose (true);
            // Dispose has already released the handle, so finalization is suppressed.
            GC.SuppressFinalize (this);
        }
        #endregion
        }
}
