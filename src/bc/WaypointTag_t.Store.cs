using System;
using System.Collections.Generic;
using System.Text;

namespace bc
{
    /// <summary>
    /// The part of the waypoint tag that ties it to the stored waypoint: one shared tag per id
    /// (made on first request and filled from the stored waypoint), the values taken from an
    /// update, and the user's edits saved back.
    /// </summary>
    internal partial class WaypointTag_t
    {
        /// <summary>
        /// A tag of the waypoint with this id; it keeps its own copy of the id (Module1.StoreWaypointId)
        /// and starts with empty values until the stored waypoint's values arrive.
        /// </summary>
        private unsafe WaypointTag_t(Database.WaypointId_t* aId)
        {
            uint lIdCopy = 0;
            Module1.StoreWaypointId((NativeStd.WaypointIdRef*)&lIdCopy, aId);
            mId = new Native.NativeWaypointIdHandle((Database.WaypointId_t*)lIdCopy);

            mName = string.Empty;
            mDescription = string.Empty;
            mStreet = string.Empty;
            mCity = string.Empty;
            mState = string.Empty;
            mZip = string.Empty;
            mCountry = string.Empty;
            mPhone = string.Empty;
            mDateCreated = string.Empty;
            mDateModified = string.Empty;
            mVideoUrl = string.Empty;
            mLinks = new List<string>();
            mPosition = new PositionTag_t();
        }

        /// <summary>
        /// Makes the shared tag of this id, registers it under aKey and fills it from the stored
        /// waypoint, when there is one.
        /// </summary>
        private static unsafe WaypointTag_t CreateTag(Database.WaypointId_t* aId, string aKey)
        {
            WaypointTag_t lTag = new WaypointTag_t(aId);
            mTagMap[aKey] = lTag;
            Database.Waypoint_t* lWaypoint = Module1.FindWaypoint(aId);
            if (lWaypoint != null)
            {
                lTag.wpt_update(aId, lWaypoint);
            }
            return lTag;
        }

        /// <summary>
        /// The key is the id's content as Module1.StoreWaypointId copies it: the two name strings at
        /// offsets 4 and 32 and the plain fields from offset 60, in hexadecimal; equal ids share
        /// one tag.
        /// </summary>
        private static unsafe string IdToKey(Database.WaypointId_t* aId)
        {
            StringBuilder lKey = new StringBuilder();
            lKey.Append(Module1.ToManagedString((NativeStd.NativeString*)((byte*)aId + 4)));
            lKey.Append('\u0001');
            lKey.Append(Module1.ToManagedString((NativeStd.NativeString*)((byte*)aId + 32)));
            lKey.Append('\u0001');
            int lSize = sizeof(Database.WaypointId_t);
            for (int i = 60; i < lSize; i++)
            {
                lKey.Append(((byte*)aId)[i].ToString("x2"));
            }
            return lKey.ToString();
        }

        /// <summary>
        /// Takes the stored waypoint's name (at +52), position (at +44) and display mode, and the
        /// elevation, depth, description, proximity, temperature, address, phone, time, geocache flag
        /// and photo file kept beside it, and raises the events of those that changed; values taken
        /// here are not saved back and do not mark the tag changed.
        /// </summary>
        private unsafe void wpt_update(Database.WaypointId_t* aId, Database.Waypoint_t* aValue)
        {
            mReceivingUpdate = true;
            try
            {
                Name = Module1.ToManagedString(Module1.GetWaypointNameField(aValue));
                Position = new PositionTag_t(Module1.GetWaypointPosition2(aValue));
                DisplayMode = DisplayModeTag_t.DisplayMode(*Module1.GetDisplayModePtr(aValue));
                Module1.WaypointDetails_t lDetails = Module1.GetWaypointDetails(aValue);
                if (lDetails != null)
                {
                    Altitude = lDetails.mElevation ?? 0;
                    Depth = lDetails.mDepth ?? 0;
                    Description = lDetails.mDescription ?? string.Empty;
                    Proximity = lDetails.mProximity ?? 0;
                    Temperature = lDetails.mTemperature ?? 0;
                    Street = lDetails.mStreet ?? string.Empty;
                    City = lDetails.mCity ?? string.Empty;
                    State = lDetails.mState ?? string.Empty;
                    Zip = lDetails.mZip ?? string.Empty;
                    Country = lDetails.mCountry ?? string.Empty;
                    Phone = lDetails.mPhone ?? string.Empty;
                    mDateCreated = lDetails.mTime.HasValue ? lDetails.mTime.Value.ToLocalTime().ToString() : string.Empty;
                    mHasGeocacheData = lDetails.mGeoCache != null;
                    if (lDetails.mPhotoPath != null && mGeotaggedPhoto == null)
                    {
                        mGeotaggedPhoto = new GeotaggedPhoto_t(lDetails.mPhotoPath);
                        mIsGeotaggedPhoto = true;
                    }
                }
            }
            finally
            {
                mReceivingUpdate = false;
            }
        }

        /// <summary>
        /// Writes the edited values to the stored waypoint. Values that arrive from the database
        /// are not written back.
        /// </summary>
        private unsafe void SaveInternal()
        {
            if (!mReceivingUpdate && Id != null)
            {
                Module1.SaveWaypoint(Id, this);
            }
        }

        /// <summary>
        /// A thumbnail of the waypoint's photo, at most aMaxSize pixels on its longer side, in a
        /// new holder; the holder is empty when the waypoint has no photo file to read.
        /// </summary>
        public void CreateThumbnail(ref Native.ImageHolder aThumbnail, int aMaxSize)
        {
            string lPath = mGeotaggedPhoto != null ? mGeotaggedPhoto.FilePath : null;
            if (string.IsNullOrEmpty(lPath) || !System.IO.File.Exists(lPath) || aMaxSize <= 0)
            {
                aThumbnail = new Native.ImageHolder();
                return;
            }
            using (System.Drawing.Image lImage = System.Drawing.Image.FromFile(lPath))
            {
                double lScale = Math.Min(1.0, (double)aMaxSize / Math.Max(lImage.Width, lImage.Height));
                System.Drawing.Size lSize = new System.Drawing.Size(Math.Max(1, (int)(lImage.Width * lScale)), Math.Max(1, (int)(lImage.Height * lScale)));
                aThumbnail = new Native.ImageHolder(new System.Drawing.Bitmap(lImage, lSize));
            }
        }

        private string GetGeoCacheName()
        {
            GeoCacheTag_t lGeoCache = GeoCache;
            return lGeoCache != null ? lGeoCache.Name : string.Empty;
        }

        protected void OnPositionChanged(EventArgs e)
        {
            SaveInternal();
            if (position != null)
                position(this, e);
        }

        /// <summary>
        /// The geocache made for this waypoint goes with it.
        /// </summary>
        private void DisposeManaged()
        {
            if (mGeoCache != null)
            {
                mGeoCache.Dispose();
                mGeoCache = null;
            }
        }
    }
}
