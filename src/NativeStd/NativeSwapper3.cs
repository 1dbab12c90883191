namespace NativeStd 
{
	struct NativeSwapper3
	{
		/// <summary>
		/// Exchanges the two pointed-to values. Both pointers must be valid.
		/// </summary>
		public static unsafe void Swap(NativeSwapper3* a, NativeSwapper3* b)
		{
			Module1.SwapNative(a, b);
		}
	}
}
