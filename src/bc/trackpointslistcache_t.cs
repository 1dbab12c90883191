/*
 * Keeps one lazily built list row per point of the active track, together with flags that say
 * which columns hold any data. Fill raises BeforeDisplayCacheChanged, clears the cache and finds
 * the active track. It then adds an unbuilt element per point and sets each column flag if any
 * point has text for that column. Last it raises DisplayCacheChanged. GetItem builds a row the
 * first time it is asked for and keeps it until the next Fill. Every row holds a sub-item for each
 * column, empty when the column is hidden, so values stay in line with the header columns.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Native;
using bc;

namespace bc
{
	class TrackPointsListCache_t : IDisposable
	{
		public event TrackPointsCacheChangedHandler DisplayCacheChanged;
		public event TrackPointsCacheChangedHandler BeforeDisplayCacheChanged;

		protected void onDisplayCacheChanged()
		{
			// The handler is copied to a local first, so an unsubscribe between the null check and
			// the call cannot leave a null delegate to invoke.
			TrackPointsCacheChangedHandler onDisplayCacheChanged = DisplayCacheChanged;

			if (null != onDisplayCacheChanged)
			{
				onDisplayCacheChanged();
			}
		}

		protected void onBeforeDisplayCacheChanged()
		{
			TrackPointsCacheChangedHandler onBeforeDisplayCacheChanged = BeforeDisplayCacheChanged;

			if (null != onBeforeDisplayCacheChanged)
			{
				onBeforeDisplayCacheChanged();
			}
		}

		/// <summary>
		/// Builds the row for point aIndex of aTrack. The row's text is the 1-based line number
		/// (index 0 gives "1"), followed by thirteen sub-items in the header's column order.
		/// </summary>
		unsafe ListViewItem CreateListViewItem(Database.Track_t* aTrack, uint aIndex)
		{
			ListViewItem ret = null;

			TrackLineItem_t line = new TrackLineItem_t(aTrack, aIndex);

			uint lineNumber = (aIndex + 1);
			string num = lineNumber.ToString();
			ret = new ListViewItem(num);

			// A hidden column still gets an empty sub-item, which keeps every later value in its
			// own column position.
			string depth = string.Empty;
			if (mShowDepthColumn)
			{
				depth = line.Depth;
			}

			ret.SubItems.Add(depth);

			string elevation = string.Empty;
			if (mShowElevationColumn)
			{
				elevation = line.Altitude;
			}

			ret.SubItems.Add(elevation);

			string legDistance = string.Empty;
			if (mShowLegLengthColumn)
			{
				legDistance = line.LegLength;
			}

			ret.SubItems.Add(legDistance);

			string legTime = string.Empty;
			if (mShowLegTimeColumn)
			{
				legTime = line.LegTime;
			}

			ret.SubItems.Add(legTime);

			string legSpeed = string.Empty;
			if (mShowLegSpeedColumn)
			{
				legSpeed = line.LegSpeed;
			}

			ret.SubItems.Add(legSpeed);

			string legCourse = string.Empty;
			if (mShowLegCourseColumn)
			{
				legCourse = line.LegCourse;
			}

			ret.SubItems.Add(legCourse);

			string time = string.Empty;
			if (mShowTimeColumn)
			{
				time = line.Time;
			}

			ret.SubItems.Add(time);

			string position = string.Empty;
			if (mShowPositionColumn)
			{
				position = line.Position;
			}

			ret.SubItems.Add(position);

			string temperature = string.Empty;
			if (mShowTemperatureColumn)
			{
				temperature = line.Temperature;
			}

			ret.SubItems.Add(temperature);

			string heartRate = string.Empty;
			if (mShowHeartRateColumn)
			{
				heartRate = line.HeartRate;
			}

			ret.SubItems.Add(heartRate);

			string cadence = string.Empty;
			if (mShowCadenceColumn)
			{
				cadence = line.Cadence;
			}

			ret.SubItems.Add(cadence);

			string ambientPressure = string.Empty;
			if (mShowAmbientPressureColumn)
			{
				ambientPressure = line.AmbientPressure;
			}

			ret.SubItems.Add(ambientPressure);

			string barometricPressure = string.Empty;
			if (mShowBarometricPressureColumn)
			{
				barometricPressure = line.BarometricPressure;
			}

			ret.SubItems.Add(barometricPressure);

			return (ret);
		}

		/// <summary>
		/// Element i describes point i, and its position matches the list row index used by
		/// GetItem.
		/// </summary>
		List<CacheElement_t> mPointCache = new List<CacheElement_t>();

		/// <summary>
		/// The track the cache was filled from.
		/// </summary>
		unsafe Database.Track_t* mTrack = null;

		/// <summary>
		/// Makes one (not yet built) element per point of the active track and shows each column
		/// that some point has a value for; the index column always shows.
		/// </summary>
		public unsafe void Fill()
		{
			// The before-event is raised while the old elements still exist, so listeners see the
			// old cache.
			onBeforeDisplayCacheChanged();

			mPointCache.Clear();
			mTrack = Module1.FindTrack(Module1.GetActiveDataInstance().ActiveTrackId());
			// The index column always shows. Every other flag is reset here and then set again by
			// the loop below.
			mShowIndexColumn = true;
			mShowDepthColumn = mShowElevationColumn = mShowLegLengthColumn = mShowLegTimeColumn = false;
			mShowLegSpeedColumn = mShowLegCourseColumn = mShowTimeColumn = mShowPositionColumn = false;
			mShowTemperatureColumn = mShowHeartRateColumn = mShowCadenceColumn = false;
			mShowAmbientPressureColumn = mShowBarometricPressureColumn = false;

			// With no active track the count is 0, so the cache stays empty and every data column
			// stays hidden.
			uint lCount = mTrack != null ? Module1.GetTrackFlags(mTrack) : 0u;
			for (uint i = 0; i < lCount; ++i)
			{
				mPointCache.Add(new CacheElement_t(i));

				TrackLineItem_t lLine = new TrackLineItem_t(mTrack, i);
				// Because of the OR, a column shows once any point has text for it. If only point
				// 3 of 10 has a depth, the depth column shows and the other nine rows leave it
				// empty.
				mShowDepthColumn |= lLine.Depth.Length > 0;
				mShowElevationColumn |= lLine.Altitude.Length > 0;
				mShowLegLengthColumn |= lLine.LegLength.Length > 0;
				mShowLegTimeColumn |= lLine.LegTime.Length > 0;
				mShowLegSpeedColumn |= lLine.LegSpeed.Length > 0;
				mShowLegCourseColumn |= lLine.LegCourse.Length > 0;
				mShowTimeColumn |= lLine.Time.Length > 0;
				mShowPositionColumn |= lLine.Position.Length > 0;
				mShowTemperatureColumn |= lLine.Temperature.Length > 0;
				mShowHeartRateColumn |= lLine.HeartRate.Length > 0;
				mShowCadenceColumn |= lLine.Cadence.Length > 0;
				mShowAmbientPressureColumn |= lLine.AmbientPressure.Length > 0;
				mShowBarometricPressureColumn |= lLine.BarometricPressure.Length > 0;
			}

			onDisplayCacheChanged();
		}

		/// <summary>
		/// The row of point aIndex, built on first request.
		/// </summary>
		public unsafe ListViewItem GetItem(int aIndex)
		{
			// aIndex must lie from 0 to Count - 1, otherwise the List indexer throws
			// ArgumentOutOfRangeException.
			CacheElement_t lElement = mPointCache[aIndex];
			if (lElement.Item == null)
			{
				// The row is built with the column flags in force at this moment and stored, so
				// later requests reuse it until Fill replaces the elements.
				lElement.Item = CreateListViewItem(mTrack, lElement.Index);
			}
			return lElement.Item;
		}

		public int Count
		{
			get
			{
				return mPointCache.Count;
			}
		}

		public bool ShowIndexColumn
		{
			get
			{
				return mShowIndexColumn;
			}
		}

		public bool ShowDepthColumn
		{
			get
			{
				return mShowDepthColumn;
			}
		}

		public bool ShowElevationColumn
		{
			get
			{
				return mShowElevationColumn;
			}
		}

		public bool ShowLegLengthColumn
		{
			get
			{
				return mShowLegLengthColumn;
			}
		}

		public bool ShowLegTimeColumn
		{
			get
			{
				return mShowLegTimeColumn;
			}
		}

		public bool ShowLegSpeedColumn
		{
			get
			{
				return mShowLegSpeedColumn;
			}
		}

		public bool ShowLegCourseColumn
		{
			get
			{
				return mShowLegCourseColumn;
			}
		}

		public bool ShowTimeColumn
		{
			get
			{
				return mShowTimeColumn;
			}
		}

		public bool ShowPositionColumn
		{
			get
			{
				return mShowPositionColumn;
			}
		}

		public bool ShowTemperatureColumn
		{
			get
			{
				return mShowTemperatureColumn;
			}
		}

		public bool ShowHeartRateColumn
		{
			get
			{
				return mShowHeartRateColumn;
			}
		}

		public bool ShowCadenceColumn
		{
			get
			{
				return mShowCadenceColumn;
			}
		}

		public bool ShowBarometricPressureColumn
		{
			get
			{
				return mShowBarometricPressureColumn;
			}
		}

		public bool ShowAmbientPressureColumn
		{
			get
			{
				return mShowAmbientPressureColumn;
			}
		}

		bool mShowIndexColumn = false;
		bool mShowDepthColumn = false;
		bool mShowElevationColumn = false;
		bool mShowLegLengthColumn = false;
		bool mShowLegTimeColumn = false;
		bool mShowLegSpeedColumn = false;
		bool mShowLegCourseColumn = false;
		bool mShowTimeColumn = false;
		bool mShowPositionColumn = false;
		bool mShowTemperatureColumn = false;
		bool mShowHeartRateColumn = false;
		bool mShowCadenceColumn = false;
		bool mShowAmbientPressureColumn = false;
		bool mShowBarometricPressureColumn = false;

		#region IDisposable Members

		/// <summary>
		/// This method is empty, and Dispose(true) is its only caller.
		/// </summary>
		void disposeUnmanagedResources()
		{
		}

		protected virtual void Dispose(bool isDisposing)
		{
			// With isDisposing false, nothing is done.
			if (isDisposing)
			{
				disposeUnmanagedResources();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion

		#region --- CacheElement_t ---

		/// <summary>
		/// Pairs a point index with its built row, and Item stays null until GetItem builds it.
		/// </summary>
		class CacheElement_t
		{
			public CacheElement_t(uint aIndex)
			{
				mIndex = aIndex;
			}

			public uint Index
			{
				get
				{
					return mIndex;
				}
			}

			public ListViewItem Item
			{
				get
				{
					return mItem;
				}

				set
				{
					mItem = value;
				}
			}

			uint mIndex;
			ListViewItem mItem;
		}

		#endregion
	}
}
