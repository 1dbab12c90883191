/*
 * Pairs a detail level number with a name that is converted from a native string at construction.
 * ToString returns that name, so the tag shows as its name.
 */
using System;

namespace ai
{
	class DetailLevelTag_t
	{
		private int mDetailLevel;
		private String mName;

		unsafe public DetailLevelTag_t(int aDetailLevel, std.ce* aName)
		{
			mDetailLevel = aDetailLevel;
			mName = Module1.ToManagedString((NativeStd.NativeString*)aName);
		}

		public int DetailLevel
		{
			get
			{
				int lAnonymous = mDetailLevel;
				return lAnonymous;
			}
		}

		public override String ToString()
		{
			String lAnonymous = this.mName;
			return lAnonymous;
		}
	}
}
