/*
 * Builds a persisted column header for track points with fourteen columns, in the same order as
 * the sub-items of a TrackPointsListCache_t row. The constructor adds the columns in sequence and
 * stores each one's position in a field. Each visibility method then addresses its column through
 * that stored position. If adding any column fails, the partly built header is disposed before the
 * exception leaves the constructor.
 */
using System.Windows.Forms;
using Native;

namespace bc
{
	[System.Reflection.DefaultMember("Item")]
	class TrackPointsHeader_t : PersistentColumnHeader_t
	{
		public unsafe TrackPointsHeader_t(Windows2.RegKey_t* aSuperKey, string aName)
			: base(aSuperKey, aName, 12)
		{
			// This flag stays false if any AddColumn call throws, and that is what makes the
			// finally block dispose the header.
			bool wasSuccessful = false;

			try
			{
				// The index starts at -1 and is incremented before each AddColumn, so the first
				// column gets position 0. Depth gets 1, elevation 2, and barometric pressure 13.
				int index = -1;

				index++;
				// This first column keeps AddColumn's default alignment, while every later column
				// is right-aligned.
				AddColumn((uint)index, 0x1226);
				mIndexIndex = index;

				index++;
				AddColumn((uint)index, 0x119a, HorizontalAlignment.Right);
				mDepthIndex = index;

				index++;
				AddColumn((uint)index, 0x11b8, HorizontalAlignment.Right);
				mElevationIndex = index;

				index++;
				AddColumn((uint)index, 0x1227, HorizontalAlignment.Right);
				mLegLengthIndex = index;

				index++;
				AddColumn((uint)index, 0x1228, HorizontalAlignment.Right);
				mLegTimeIndex = index;

				index++;
				AddColumn((uint)index, 0x1229, HorizontalAlignment.Right);
				mLegSpeedIndex = index;

				index++;
				AddColumn((uint)index, 0x122a, HorizontalAlignment.Right);
				mLegCourseIndex = index;

				index++;
				AddColumn((uint)index, 0x1221, HorizontalAlignment.Right);
				mTimeIndex = index;

				index++;
				AddColumn((uint)index, 0x119c, HorizontalAlignment.Right);
				mPositionIndex = index;

				index++;
				AddColumn((uint)index, 0x1169, HorizontalAlignment.Right);
				mTemperatureIndex = index;

				index++;
				AddColumn((uint)index, 0x126f, HorizontalAlignment.Right);
				mHeartRateIndex = index;

				index++;
				AddColumn((uint)index, 0x1270, HorizontalAlignment.Right);
				mCadenceIndex = index;

				index++;
				AddColumn((uint)index, 0x12b0, HorizontalAlignment.Right);
				mAmbientPressureIndex = index;

				index++;
				AddColumn((uint)index, 0x12af, HorizontalAlignment.Right);
				mBarometricPressureIndex = index;

				wasSuccessful = true;
			}
			finally
			{
				if (!wasSuccessful)
				{
					Dispose(true);
				}
			}
		}

		/// <summary>
		/// Each visibility method passes its stored column position and the flag to SetVisible.
		/// </summary>
		public void IndexColumnVisible(bool aIsVisible)
		{
			SetVisible(mIndexIndex, aIsVisible);
		}

		public void DepthColumnVisible(bool aIsVisible)
		{
			// Depth is the only setter that skips SetVisible when its stored position is -1.
			if (-1 != mDepthIndex)
			{
				SetVisible(mDepthIndex, aIsVisible);
			}
		}

		public void ElevationColumnVisible(bool aIsVisible)
		{
			SetVisible(mElevationIndex, aIsVisible);
		}

		public void LegLengthColumnVisible(bool aIsVisible)
		{
			SetVisible(mLegLengthIndex, aIsVisible);
		}

		public void LegTimeColumnVisible(bool aIsVisible)
		{
			SetVisible(mLegTimeIndex, aIsVisible);
		}

		public void LegSpeedColumnVisible(bool aIsVisible)
		{
			SetVisible(mLegSpeedIndex, aIsVisible);
		}

		public void LegCourseColumnVisible(bool aIsVisible)
		{
			SetVisible(mLegCourseIndex, aIsVisible);
		}

		public void TimeColumnVisible(bool aIsVisible)
		{
			SetVisible(mTimeIndex, aIsVisible);
		}

		public void PositionColumnVisible(bool aIsVisible)
		{
			SetVisible(mPositionIndex, aIsVisible);
		}

		public void TemperatureColumnVisible(bool aIsVisible)
		{
			SetVisible(mTemperatureIndex, aIsVisible);
		}

		public void HeartRateColumnVisible(bool aIsVisible)
		{
			SetVisible(mHeartRateIndex, aIsVisible);
		}

		public void CadenceColumnVisible(bool aIsVisible)
		{
			SetVisible(mCadenceIndex, aIsVisible);
		}

		public void AmbientPressureColumnVisible(bool aIsVisible)
		{
			SetVisible(mAmbientPressureIndex, aIsVisible);
		}

		public void BarometricPressureColumnVisible(bool aIsVisible)
		{
			SetVisible(mBarometricPressureIndex, aIsVisible);
		}

		/// <summary>
		/// These start at 0, and the constructor overwrites each one with its column's position.
		/// </summary>
		int mIndexIndex = 0;
		int mDepthIndex = 0;
		int mElevationIndex = 0;
		int mLegLengthIndex = 0;
		int mLegTimeIndex = 0;
		int mLegSpeedIndex = 0;
		int mLegCourseIndex = 0;
		int mTimeIndex = 0;
		int mPositionIndex = 0;
		int mTemperatureIndex = 0;
		int mHeartRateIndex = 0;
		int mCadenceIndex = 0;
		int mAmbientPressureIndex = 0;
		int mBarometricPressureIndex = 0;
	}
}
