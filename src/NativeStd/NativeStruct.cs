/*
 * Copies the contents of one native structure into another through the native assignment routine.
 */
namespace NativeStd
{
    internal struct NativeStruct
    {
        public static unsafe void Assign(NativeStruct* aTarget, NativeStruct* aSource)
        {
            Module1.AssignFrom(aTarget, aSource);
        }
    };
}
