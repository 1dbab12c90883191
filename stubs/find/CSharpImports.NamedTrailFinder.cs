// Stands in for the native named trail finder's reset (the search it runs in the find engine).
// The engine runs no search here, so there is no search to stop and nothing to reset.

namespace bc
{
	internal static partial class CSharpImports
	{
		public static unsafe void NamedTrailFinder_Reset(NamedTrailFinderClient_t* aFinder)
		{
		}
	}
}
