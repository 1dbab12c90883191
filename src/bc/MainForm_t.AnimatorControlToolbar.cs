namespace bc
{
	/// <summary>
	/// The animator toolbar: play, pause and seek of the animator.
	/// </summary>
	internal partial class MainForm_t
	{
		private AnimatorControlToolbar_t mAnimatorControlToolbar;

		partial void InitializeAnimatorControlToolbar()
		{
			mAnimatorControlToolbar = new AnimatorControlToolbar_t();
			mAnimatorControlToolbar.Name = "mAnimatorControlToolbar";
			AddToolbar( mAnimatorControlToolbar );
		}
	}
}
