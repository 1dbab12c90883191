namespace NativeStd
{
	[global::Microsoft.VisualC.DebugInfoInPDB]
	[global::System.Runtime.CompilerServices.NativeCppClass]
	[global::Microsoft.VisualC.MiscellaneousBits(64)]
	internal struct NativeObject2
	{
		/// <summary>
		/// Copies the source object into the target through Module1.AssignNativeObject. Both pointers
		/// must be valid.
		/// </summary>
		[global::System.Runtime.CompilerServices.SpecialName]
		public static unsafe void CopyFrom(NativeObject2* aTarget, NativeObject2* aSource)
		{
			Module1.AssignNativeObject(aTarget, aSource);
		}
	}
}
