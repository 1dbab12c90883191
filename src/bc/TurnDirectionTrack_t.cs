/*
 * Snapshot of one turn point of a track, stored as a display number plus preformatted strings for
 * time, altitude, depth, temperature, position and the leg's length, time, speed and course.
 */
namespace bc
{
	internal class TurnDirectionTrack_t
	{
		#region Public Methods

		/// <summary>
		/// Every value is read through Module1 while the pointers are valid, and the results are
		/// kept as strings. The object therefore holds no pointer once construction ends. The leg
		/// values also take the whole track, while point values need only aItr.
		/// </summary>
		public unsafe TurnDirectionTrack_t (int aNumber, gdb.Track_t.jf* aItr, gdb.Track_t* aTrack)
		{
			mNumber			= aNumber;

			mTime				= Module1.GetTurnPointTime (aItr);
			mAltitude		= Module1.GetTurnPointAltitude (aItr);
			mDepth			= Module1.GetTurnPointDepth (aItr);
			mTemperature	= Module1.GetTurnPointTemperature (aItr);
			mLegLength		= Module1.GetTurnPointLegLength (aItr, aTrack);
			mLegTime			= Module1.GetTurnPointLegTime (aItr, aTrack);
			mLegSpeed		= Module1.GetTurnPointLegSpeed (aItr, aTrack);
			mLegCourse		= Module1.GetTurnPointLegCourse (aItr, aTrack);
			mPosition		= Module1.GetTurnPointPosition (aItr);
		}

		#endregion Public Methods
		
		#region Public Properties

		/// <summary>
		/// This returns the number exactly as the caller passed it; the constructor neither derives
		/// nor checks it.
		/// </summary>
		public int Number
		{
			get { int lNumber = mNumber; return lNumber; }
		}
		
		public string Time
		{
			get { string lTime = mTime; return lTime; }
		}
		
		public string Altitude
		{
			get { string lAltitude = mAltitude; return lAltitude; }
		}

		public string Depth
		{
			get { string lDepth = mDepth; return lDepth; }
		}

		public string Temperature
		{
			get { string lTemperature = mTemperature; return lTemperature; }
		}

		public string LegLength
		{
			get { string lLegLength = mLegLength; return lLegLength; }
		}

		public string LegTime
		{
			get { string lLegTime = mLegTime; return lLegTime; }
		}

		public string LegSpeed
		{
			get { string lLegSpeed = mLegSpeed; return lLegSpeed; }
		}

		public string LegCourse
		{
			get { string lLegCourse = mLegCourse; return lLegCourse; }
		}

		public string Position
		{
			get { string lPosition = mPosition; return lPosition; }
		}

		#endregion Public Properties
		
		#region Data Members
		
		private int mNumber;
		private string mTime;
		private string mAltitude;
		private string mDepth;
		private string mTemperature;
		private string mLegLength;
		private string mLegTime;
		private string mLegSpeed;
		private string mLegCourse;
		private string mPosition;

		#endregion Data Members
	}
}
