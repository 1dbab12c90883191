using System;

namespace bc
{
    /// <summary>
    /// The sonar image animator as the playback controls and the sonar tools see it: its events
    /// (SonarImageAnimatorEvents_t) and play, pause, speed and seek over the native animator that
    /// the playback controller owns (its state at +12: 1 running, 2 paused; the length of the
    /// recording in milliseconds at +4 and the time played at +8, as GetAnimatorWidth and
    /// GetAnimatorHeight read them).
    /// </summary>
    internal unsafe class SonarImageAnimatorControl_t : SonarImageAnimatorEvents_t
    {
        /// <summary>
        /// The speed goes by doubling or halving, from a quarter to sixteen times real time.
        /// </summary>
        private const double mcMinSpeedMultiplier = 0.25;
        private const double mcMaxSpeedMultiplier = 16.0;

        public SonarImageAnimatorControl_t(Native.SonarImageAnimatorWrapper aAnimator)
        {
            mAnimator = aAnimator;
            mSpeedMultiplier = 1.0;
        }

        /// <summary>
        /// The native animator (null when none is attached).
        /// </summary>
        public snr.SonarImageAnimator_t* Animator()
        {
            return (snr.SonarImageAnimator_t*)mAnimator.Get();
        }

        public bool IsRunning()
        {
            return Animator() != null && Module1.IsAnimatorRunning(Animator());
        }

        /// <summary>
        /// The length of the recording, in milliseconds.
        /// </summary>
        public uint Length()
        {
            return Animator() != null ? Module1.GetAnimatorWidth(Animator()) : 0u;
        }

        /// <summary>
        /// The time played, in milliseconds.
        /// </summary>
        public uint Time()
        {
            return Animator() != null ? Module1.GetAnimatorHeight(Animator()) : 0u;
        }

        public void Play()
        {
            if (Animator() == null)
            {
                return;
            }
            Module1.PlayAnimator(Animator());
            OnSonarImageAnimatorStarted();
        }

        public void Pause()
        {
            if (Animator() == null)
            {
                return;
            }
            Module1.PauseAnimator(Animator());
            OnSonarImageAnimatorPaused();
        }

        public double SpeedMultiplier()
        {
            return mSpeedMultiplier;
        }

        public void IncreaseSpeed()
        {
            if (mSpeedMultiplier < mcMaxSpeedMultiplier)
            {
                mSpeedMultiplier *= 2.0;
                OnSonarImageAnimatorSpeedMultiplierChanged(mSpeedMultiplier);
            }
        }

        public void DecreaseSpeed()
        {
            if (mSpeedMultiplier > mcMinSpeedMultiplier)
            {
                mSpeedMultiplier /= 2.0;
                OnSonarImageAnimatorSpeedMultiplierChanged(mSpeedMultiplier);
            }
        }

        /// <summary>
        /// Moves the playback to aTime milliseconds from the start (at most the length).
        /// </summary>
        public void SeekAbsolute(uint aTime)
        {
            if (Animator() == null)
            {
                return;
            }
            uint lTime = Math.Min(aTime, Length());
            *(int*)((byte*)Animator() + 8) = (int)lTime;
            OnSonarImageAnimatorTimeUpdated(lTime);
        }

        private readonly Native.SonarImageAnimatorWrapper mAnimator;
        private double mSpeedMultiplier;
    }
}
