using System;
using System.Text;

namespace IxsaniaBase
{
	/// <summary>
	/// The PitchTag_t class is used by the DesktopMapper user interface forms to get the details on a
	/// pitch level as a string so it can be used with the Windows Forms UI controls without further conversions.
	/// </summary>
	class PitchTag_t
	{
		private int mPitch;

		/// <summary>
		/// The constructor for the PitchTag_t.
		/// </summary>
		/// <param name="aPitch">The 3D pitch level.</param>
		public PitchTag_t( int aPitch )
		{
			mPitch = aPitch;
		}

		/// <summary>
		/// This property is the pitch of the PitchTag_t.
		/// </summary>
		public int Pitch
		{
			get
			{
				return mPitch;
			}
		}

		/// <summary>
		/// This returns the string to display in the combo box.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// The resource key is the format text itself, so its translation must keep {0}; with
			// the text "{0} Degrees", a pitch of 45 shows "45 Degrees". A null result from
			// GetString makes String.Format throw.
			return String.Format( Module1.GetResourceManager().GetString( "{0} Degrees" ), mPitch );
		}
	}
}
