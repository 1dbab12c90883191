// Stands in for the native unlock engine's record of what a map product unlock covers. No unlock
// is ever granted here, so the engine makes no such record; a copy is the value's bytes and
// destroying one releases nothing.

unsafe internal partial class Module1
{
    internal static void UnlockedInfoCopy(unl.Node_t.UnlockedInfo_t* aTarget, unl.Node_t.UnlockedInfo_t* aSource)
    {
        CopyBlock(aTarget, aSource, (uint)sizeof(unl.Node_t.UnlockedInfo_t));
    }

    internal static void UnlockedInfoDestroy(unl.Node_t.UnlockedInfo_t* aInfo)
    {
    }
}
