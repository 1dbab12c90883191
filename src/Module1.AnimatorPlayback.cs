// Module1.AnimatorPlayback.cs: playing and pausing the sonar image animator: its state at offset 12
// (1 running, 2 paused) and its callback timer at offset 52.

unsafe internal partial class Module1
{
    const int AnimatorRunning = 1, AnimatorPaused = 2;

    internal static void PlayAnimator(snr.SonarImageAnimator_t* aAnimator)
    {
        *(int*)((byte*)aAnimator + 12) = AnimatorRunning;
        bc.CallbackTimer_t* lTimer = (bc.CallbackTimer_t*)((byte*)aAnimator + 52);
        if (*(int*)((byte*)lTimer + 12) != 0)
        {
            GetCallbackFrameworkTimer((msclr.TimerSynchronizer*)((byte*)lTimer + 12)).Start();
        }
    }

    internal static void PauseAnimator(snr.SonarImageAnimator_t* aAnimator)
    {
        StopCallbackTimer((bc.CallbackTimer_t*)((byte*)aAnimator + 52));
        *(int*)((byte*)aAnimator + 12) = AnimatorPaused;
    }
}
