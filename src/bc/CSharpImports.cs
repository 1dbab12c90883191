using System;
using System.Collections.Generic;

namespace bc
{
	/// <summary>
	/// The helpers the named trail search calls on its native side: the result list's clean-up and
	/// the copy of a found trail. The finder's own reset stands in stubs/find/.
	/// </summary>
	internal static partial class CSharpImports
	{
		/// <summary>
		/// Disposes every result of the list (their native results and markers go with them); the
		/// caller empties the list.
		/// </summary>
		public static void ClearFindResults(List<FindResult_t> aResults)
		{
			foreach (FindResult_t lResult in aResults)
			{
				if (lResult != null)
				{
					lResult.Dispose();
				}
			}
		}

		/// <summary>
		/// A copy of the trail result the finder hands over, which is valid only during its call;
		/// the copy comes from Module1.@new and the TrailResult_t that takes it frees it.
		/// </summary>
		public static unsafe fnd.TrailResult_t* new_TrailResult_t(glo.TrailResult_t* aTrailResult)
		{
			uint lSize = (uint)sizeof(fnd.TrailResult_t);
			fnd.TrailResult_t* lCopy = (fnd.TrailResult_t*)Module1.@new(lSize);
			Buffer.MemoryCopy(aTrailResult, lCopy, lSize, Math.Min(lSize, (uint)sizeof(glo.TrailResult_t)));
			return lCopy;
		}
	}
}
