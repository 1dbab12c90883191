// Module1.SonarAnimator.cs: the animator checks of the sonar playback controls and tools,
// on the managed animator (bc.SonarImageAnimatorControl_t) the playback controller hands out.

unsafe internal partial class Module1
{
    internal static bool IsAnimatorRunning(bc.SonarImageAnimatorControl_t aAnimator)
    {
        return aAnimator.IsRunning();
    }

    /// <summary>The length of the recording, in milliseconds.</summary>
    internal static uint GetAnimatorWidth(bc.SonarImageAnimatorControl_t aAnimator)
    {
        return aAnimator.Length();
    }

    /// <summary>The time played, in milliseconds.</summary>
    internal static uint GetAnimatorHeight(bc.SonarImageAnimatorControl_t aAnimator)
    {
        return aAnimator.Time();
    }
}
