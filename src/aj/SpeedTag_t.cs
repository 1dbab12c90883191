/*
 * Holds a fixed speed multiplier and shows it as text by filling a localized format string with
 * that multiplier.
 */
namespace aj
{
	internal class SpeedTag_t
	{
		public SpeedTag_t(double aMultiplier)
		{
			mMultiplier = aMultiplier;
		}

		public double Multiplier {
			get { return mMultiplier; }
		}

		public override string ToString()
		{
			string result = string.Format(Module1.GetResourceManager().GetString("x Multiplier"), mMultiplier);

			return result;
		}

		private double mMultiplier;
	}
}
