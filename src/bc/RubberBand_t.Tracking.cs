namespace bc
{
	unsafe internal partial class RubberBand_t
	{
		/// <summary>
		/// Whether the loose end follows the mouse over the control (it stops once the end is
		/// anchored or the drawing is over).
		/// </summary>
		public virtual void TrackMouseMovement(bool aTrackMouseMovement)
		{
			mTrackMouseMovement = aTrackMouseMovement;
		}
	}
}
