using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace bc
{
    /// <summary>
    /// The photos the wizard geotags and the tracks it reads their positions from: the selected
    /// tracks and photo waypoints it was opened with, and the photos (JPEG files) of the chosen
    /// folder. A photo's time is the time it was taken (its EXIF DateTimeOriginal, else the file's
    /// time), moved by the time shift of the options page; its position is the tracks' position
    /// at that time.
    /// </summary>
    internal partial class GeoTagDialog_t
    {
        /// <summary>
        /// One photo: its file, its waypoint (null for a file of the folder), its time, whether the
        /// tracks were there then (and the position), and whether it was geotagged.
        /// </summary>
        public sealed class PhotoMatch_t
        {
            public string mPath;
            public WaypointTag_t mWaypoint;
            public DateTime mTime;
            public bool mMatched;
            public bool mTagged;
            public geo.Position_t mPosition;

            public override string ToString() { return Path.GetFileName(mPath); }
        }

        private List<long> mTracks = new List<long>();
        private List<WaypointTag_t> mSelectedPhotos = new List<WaypointTag_t>();
        private List<PhotoMatch_t> mMatches = new List<PhotoMatch_t>();
        private TimeSpan mPhotoTimeShift;

        /// <summary>The stored ids of the tracks the photos are matched against.</summary>
        public List<long> Tracks
        {
            get { return mTracks; }
            set { mTracks = value; }
        }

        /// <summary>The selected photo waypoints, matched beside the folder's photos.</summary>
        public List<WaypointTag_t> SelectedPhotos
        {
            get { return mSelectedPhotos; }
            set { mSelectedPhotos = value; }
        }

        /// <summary>The photos of the last match, with their times and positions.</summary>
        public List<PhotoMatch_t> Matches
        {
            get { return mMatches; }
        }

        /// <summary>What the options page says to add to the photos' times.</summary>
        public TimeSpan PhotoTimeShift
        {
            get { return mPhotoTimeShift; }
            set { mPhotoTimeShift = value; }
        }

        /// <summary>
        /// Matches the selected photo waypoints and the chosen folder's photos against the tracks.
        /// </summary>
        public unsafe void MatchPhotos()
        {
            mMatches = new List<PhotoMatch_t>();
            foreach (WaypointTag_t lPhoto in mSelectedPhotos)
            {
                if (lPhoto.PhotoWaypoint != null)
                    mMatches.Add(new PhotoMatch_t { mPath = lPhoto.PhotoWaypoint.FilePath, mWaypoint = lPhoto });
            }
            string lFolder = mOptions.GeoTagDirectory;
            if (!string.IsNullOrEmpty(lFolder) && Directory.Exists(lFolder))
            {
                List<string> lFiles = new List<string>(Directory.GetFiles(lFolder));
                lFiles.Sort(StringComparer.OrdinalIgnoreCase);
                foreach (string lFile in lFiles)
                {
                    string lExtension = Path.GetExtension(lFile).ToLowerInvariant();
                    if ((lExtension == ".jpg" || lExtension == ".jpeg") && !mMatches.Exists(m => string.Equals(m.mPath, lFile, StringComparison.OrdinalIgnoreCase)))
                        mMatches.Add(new PhotoMatch_t { mPath = lFile });
                }
            }
            foreach (PhotoMatch_t lMatch in mMatches)
            {
                lMatch.mTime = PhotoTakenTime(lMatch.mPath) + mPhotoTimeShift;
                lMatch.mMatched = Module1.StoredTrackPositionAt(mTracks, lMatch.mTime, out lMatch.mPosition);
            }
        }

        /// <summary>
        /// When the photo was taken: its EXIF DateTimeOriginal (the camera's clock, read as UTC),
        /// else the time the file was last written.
        /// </summary>
        public static DateTime PhotoTakenTime(string aPath)
        {
            string lText = ReadExifDateTimeOriginal(aPath);
            DateTime lTime;
            if (lText != null && DateTime.TryParseExact(lText.TrimEnd('\0', ' '), "yyyy:MM:dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture,
                System.Globalization.DateTimeStyles.AssumeUniversal | System.Globalization.DateTimeStyles.AdjustToUniversal, out lTime))
            {
                return lTime;
            }
            return File.GetLastWriteTimeUtc(aPath);
        }

        /// <summary>
        /// The text of the EXIF DateTimeOriginal tag (0x9003, in the EXIF directory that IFD0's tag
        /// 0x8769 points to) of a JPEG file's APP1 segment; null when it has none.
        /// </summary>
        private static string ReadExifDateTimeOriginal(string aPath)
        {
            try
            {
                byte[] lData = File.ReadAllBytes(aPath);
                int lAt = 2;
                if (lData.Length < 4 || lData[0] != 0xFF || lData[1] != 0xD8)
                    return null;
                while (lAt + 4 <= lData.Length && lData[lAt] == 0xFF)
                {
                    int lMarker = lData[lAt + 1];
                    int lLength = (lData[lAt + 2] << 8) | lData[lAt + 3];
                    if (lMarker == 0xE1 && lAt + 10 <= lData.Length && Encoding.ASCII.GetString(lData, lAt + 4, 4) == "Exif")
                        return ReadTiffDateTimeOriginal(lData, lAt + 10);
                    if (lMarker == 0xDA)
                        break;
                    lAt += 2 + lLength;
                }
            }
            catch (IOException)
            {
            }
            catch (IndexOutOfRangeException)
            {
            }
            return null;
        }

        private static string ReadTiffDateTimeOriginal(byte[] aData, int aTiff)
        {
            bool lLittle = aData[aTiff] == (byte)'I';
            Func<int, int> lU16 = o => lLittle ? aData[aTiff + o] | (aData[aTiff + o + 1] << 8) : (aData[aTiff + o] << 8) | aData[aTiff + o + 1];
            Func<int, int> lU32 = o => lLittle ? lU16(o) | (lU16(o + 2) << 16) : (lU16(o) << 16) | lU16(o + 2);
            int lExif = FindIfdEntry(lU16, lU32, lU32(4), 0x8769);
            int lEntry = lExif < 0 ? -1 : FindIfdEntry(lU16, lU32, lU32(lExif + 8), 0x9003);
            if (lEntry < 0)
                return null;
            int lCount = lU32(lEntry + 4);
            int lOffset = lCount > 4 ? lU32(lEntry + 8) : lEntry + 8;
            return Encoding.ASCII.GetString(aData, aTiff + lOffset, lCount);
        }

        /// <summary>The offset (from the TIFF header) of the IFD entry of the tag; -1 for none.</summary>
        private static int FindIfdEntry(Func<int, int> aU16, Func<int, int> aU32, int aIfd, int aTag)
        {
            int lCount = aU16(aIfd);
            for (int i = 0; i < lCount; i++)
            {
                int lEntry = aIfd + 2 + 12 * i;
                if (aU16(lEntry) == aTag)
                    return lEntry;
            }
            return -1;
        }
    }
}
