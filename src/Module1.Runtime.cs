// Module1.Runtime.cs: managed bodies for the C runtime and user32 calls that the native parts
// made and that Mono does not serve (their extern declarations stay where they were).

unsafe internal partial class Module1
{
    /// <summary>
    /// memset: sets aCount bytes at aDestination to the low byte of aValue.
    /// </summary>
    internal static void* FillMemory(void* aDestination, int aValue, uint aCount)
    {
        byte* lBytes = (byte*)aDestination;
        for (uint i = 0; i < aCount; i++)
            lBytes[i] = (byte)aValue;
        return aDestination;
    }

    /// <summary>
    /// The callback timer's constructor: its framework timer, stopped, rooted at offset 12 (the
    /// slot that GetCallbackFrameworkTimer reads and DestructCallbackTimer frees).
    /// </summary>
    internal static bc.CallbackTimer_t* ConstructCallbackTimer(bc.CallbackTimer_t* aTimer)
    {
        SetRootedTarget((byte*)aTimer + 12, new System.Timers.Timer());
        return aTimer;
    }
}
