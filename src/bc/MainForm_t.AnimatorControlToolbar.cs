namespace bc
{
	/// <summary>
	/// The animator toolbars: play, pause and seek of the animator, and beside them the distance,
	/// speed, heading and time of the playback, shown while the control toolbar is.
	/// </summary>
	internal partial class MainForm_t
	{
		private AnimatorControlToolbar_t mAnimatorControlToolbar;
		private AnimatorStatsToolbar_t mAnimatorStatsToolbar;

		partial void InitializeAnimatorControlToolbar()
		{
			mAnimatorControlToolbar = new AnimatorControlToolbar_t();
			mAnimatorControlToolbar.Name = "mAnimatorControlToolbar";
			AddToolbar( mAnimatorControlToolbar );
			mAnimatorStatsToolbar = new AnimatorStatsToolbar_t();
			mAnimatorStatsToolbar.Name = "mAnimatorStatsToolbar";
			AddToolbar( mAnimatorStatsToolbar );
			mAnimatorControlToolbar.VisibleChanged += ( aSender, aArgs ) => mAnimatorStatsToolbar.Visible = mAnimatorControlToolbar.Visible;
		}
	}
}
