namespace bc
{
	using System.Globalization;

	/// <summary>
	/// The user's magnetic variation as typed in the heading box: a hemisphere letter (E or W)
	/// followed by degrees from 0 to 180, e.g. "E12.4"; west is kept negative in
	/// mMagneticVariation.
	/// </summary>
	internal partial class UnitsOptionPanel_t
	{
		/// <summary>
		/// Reads the heading box into mMagneticVariation; false, with a warning for a value out of
		/// range, when the text is no valid variation.
		/// </summary>
		private bool ValidateUserMagneticVariation()
		{
			string lText = mHeadingBox.Text.Trim().ToUpperInvariant();
			if (lText.Length < 2 || (lText[0] != 'E' && lText[0] != 'W'))
			{
				return false;
			}

			double lDegrees;
			if (!double.TryParse(lText.Substring(1), NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out lDegrees))
			{
				return false;
			}
			if (lDegrees < 0.0 || lDegrees > 180.0)
			{
				OutOfRangeWarning();
				return false;
			}

			mMagneticVariation = lText[0] == 'W' ? -lDegrees : lDegrees;
			return true;
		}
	}
}
