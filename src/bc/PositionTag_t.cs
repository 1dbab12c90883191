/*
 * Stores a latitude and a longitude as ints read from a native position's semicircle values,
 * together with a validity flag. The pointer constructor reads the values in, and the indexer
 * writes them back into a caller's position. The parameterless constructor gives an invalid tag
 * whose coordinates are 0 and 0.
 */
namespace bc
{
    internal class PositionTag_t
	{
		public unsafe PositionTag_t(geo.Position_t* aPosition)
		{
			mLatitude = *Module1.GetSemicircleValuePointer(Module1.GetLatitudeSemicircle(aPosition));
			mLongitude = *Module1.GetSemicircleValuePointer(Module1.GetLongitudeSemicircle(aPosition));
			mValid = true;
		}

		/// <summary>
		/// The position as a native position: the coordinates are written into aPosition, which
		/// is returned (the form in which callers read a tag's position).
		/// </summary>
		public unsafe geo.Position_t* this[geo.Position_t* aPosition]
		{
			// Overwrites both coordinates of aPosition and returns that same pointer, so a caller
			// can fill and use a position in one expression.
			get
			{
				*Module1.GetSemicircleValuePointer(Module1.GetLatitudeSemicircle(aPosition)) = mLatitude;
				*Module1.GetSemicircleValuePointer(Module1.GetLongitudeSemicircle(aPosition)) = mLongitude;
				return aPosition;
			}
		}

		public PositionTag_t()
		{
		    mValid = false;
		}

		public bool IsValid
		{
		    get
		    {
		        return mValid;
		    }
		}

		public int Latitude
		{
		    get
		    {
		        return mLatitude;
		    }
		}

		public int Longitude
		{
		    get
		    {
		        return mLongitude;
		    }
		}

		/// <summary>
		/// Only the two coordinates are compared; mValid does not take part.
		/// </summary>
		public override bool Equals(object aObject)
		{
		    PositionTag_t lhs = aObject as PositionTag_t;
		    return (lhs != null &&
					mLatitude == lhs.mLatitude &&
					mLongitude == lhs.mLongitude);
		}

		/// <summary>
		/// XOR of the two ints, e.g. 5 and 3 give 6; tags that Equals finds equal get equal hashes.
		/// </summary>
		public override int GetHashCode()
		{
            return mLatitude.GetHashCode() ^
                   mLongitude.GetHashCode();
		}

		/// <summary>
		/// Reads rhs.mValid, so a null rhs throws NullReferenceException.
		/// </summary>
		public static implicit operator string(PositionTag_t rhs)
		{
		    return rhs.mValid ? msclr._detail_class._safe_true : msclr._detail_class._safe_false;
		}

        private int mLatitude;
        private int mLongitude;
        private bool mValid;
	}
}
