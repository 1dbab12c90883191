using System;
using System.Collections.Generic;

namespace bc
{
    /// <summary>
    /// The making of the one playback controller: the native animator it owns (a zeroed
    /// animator: stopped, no recording), the managed animator over it, no views yet.
    /// </summary>
    internal partial class SonarPlaybackController_t
    {
        private unsafe SonarPlaybackController_t()
        {
            mAnimator = new Native.SonarImageAnimatorWrapper((SonarImageAnimator_t*)Module1.NewZeroedBlock((uint)sizeof(SonarImageAnimator_t)));
            Module1.ConstructCallbackTimer((CallbackTimer_t*)((byte*)Native.SonarImageAnimatorWrapper.op_PointerDereference(mAnimator) + 52));
            mImageAnimator = new SonarImageAnimatorControl_t(mAnimator);
            mSonarViews = new List<SonarView_t>();
            mInSonarPlaybackMode = false;
            mSelectedDisplayType = snr.SonarDisplayType_t.eTraditional;
        }

        private readonly SonarImageAnimatorControl_t mImageAnimator;
    }
}
