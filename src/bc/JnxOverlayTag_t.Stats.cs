using System;

namespace bc {
internal partial class JnxOverlayTag_t
{
	/// <summary>
	/// Mean radius of the earth in metres, for the area of the bounding box.
	/// </summary>
	private const double cEarthRadiusMeters = 6371008.8;

	/// <summary>
	/// The area the overlay covers, its bounding box on the sphere (from the begin corner at +4 to
	/// the end corner at +12 of the box), in the user's area units; empty without a box.
	/// </summary>
	public unsafe string AreaString()
	{
		geo.Box_t* lBox = BoundingBox;
		if (lBox == null || Module1.IsBoxEmpty(lBox))
		{
			return string.Empty;
		}
		geo.Position_t* lBegin = Module1.BoxBegin(lBox);
		geo.Position_t* lEnd = Module1.BoxEnd(lBox);
		double lSouth = Module1.ReadLatitudeDegrees(lBegin) * Math.PI / 180.0;
		double lNorth = Module1.ReadLatitudeDegrees(lEnd) * Math.PI / 180.0;
		double lWidth = Math.Abs(Module1.ReadLongitudeDegrees(lEnd) - Module1.ReadLongitudeDegrees(lBegin));
		if (lWidth > 360.0)
		{
			lWidth = 360.0;
		}
		double lArea = cEarthRadiusMeters * cEarthRadiusMeters * (lWidth * Math.PI / 180.0) * Math.Abs(Math.Sin(lNorth) - Math.Sin(lSouth));
		return Module1.FormatArea(lArea);
	}

	/// <summary>
	/// Whether the overlay was bought a la carte, which the stored overlay data says.
	/// </summary>
	public unsafe bool IsALaCarte()
	{
		return Module1.IsJnxOverlayALaCarte(Id);
	}

	/// <summary>
	/// The download's progress in percent: the tiles done (downloaded or failed) of all tiles; 0
	/// for an overlay without tiles.
	/// </summary>
	public int Progress
	{
		get
		{
			if (mTileCount <= 0)
			{
				return 0;
			}
			int lDone = mCompletedTileCount + mFailedTileCount;
			return Math.Max(0, Math.Min(100, (int)((long)lDone * 100 / mTileCount)));
		}
	}
}
}
