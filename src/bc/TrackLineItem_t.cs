/*
 * Captures one track point as display strings, read from a native track through Module1 accessors
 * when the item is built. The leg values describe the step from this point to the next, so they
 * exist only when a next point does.
 */
namespace bc {
    class TrackLineItem_t {
        public unsafe TrackLineItem_t( Database.Track_t* aTrack, uint aIndex ) {
            Database.Trackpoint_t* trackpoint = Module1.GetTrackPoint( aTrack, aIndex );
            mTime = Module1.GetTrackPointTime( trackpoint );
            mAltitude = Module1.GetTrackPointAltitude( trackpoint );
            mDepth = Module1.GetTrackPointDepth( trackpoint );
            mTemperature = Module1.GetTrackPointTemperature( trackpoint );
            // The leg is computed only when nextIndex is below the value Module1.GetTrackFlags
            // returns for the track; otherwise the four leg fields keep their empty initial
            // strings.
            uint nextIndex = aIndex + 1;
            if ( nextIndex < Module1.GetTrackFlags( aTrack ) ) {
                Module1.GetTrackPointLeg( trackpoint, Module1.GetTrackPoint( aTrack, nextIndex ), ref mLegLength, ref mLegTime, ref mLegSpeed, ref mLegCourse );
            }
            mPosition = Module1.GetTrackPointPosition( trackpoint );
            mHeartRate = Module1.GetTrackPointValueA( trackpoint );
            mCadence = Module1.GetTrackPointValueB( trackpoint );
            mAmbientPressure = Module1.GetTrackPointAmbientPressure( trackpoint );
            mBarometricPressure = Module1.GetTrackPointBarometricPressure( trackpoint );
        }

        public string Time {
            get { return mTime; }
        }

        public string Altitude {
            get { return mAltitude; }
        }

        public string Depth {
            get { return mDepth; }
        }

        public string Temperature {
            get { return mTemperature; }
        }

        public string LegLength {
            get { return mLegLength; }
        }

        public string LegTime {
            get { return mLegTime; }
        }

        public string LegSpeed {
            get { return mLegSpeed; }
        }

        public string LegCourse {
            get { return mLegCourse; }
        }

        public string Position {
            get { return mPosition; }
        }

        public string HeartRate {
            get { return mHeartRate; }
        }

        public string Cadence {
            get { return mCadence; }
        }

        public string AmbientPressure {
            get { return mAmbientPressure; }
        }

        public string BarometricPressure {
            get { return mBarometricPressure; }
        }

        /// <summary>
        /// Every field starts empty, so a leg value that is never filled in reads as an empty
        /// string.
        /// </summary>
        string mTime = string.Empty;
        string mAltitude = string.Empty;
        string mDepth = string.Empty;
        string mTemperature = string.Empty;
        string mLegLength = string.Empty;
        string mLegTime = string.Empty;
        string mLegSpeed = string.Empty;
        string mLegCourse = string.Empty;
        string mPosition = string.Empty;
        string mHeartRate = string.Empty;
        string mCadence = string.Empty;
        string mAmbientPressure = string.Empty;
        string mBarometricPressure = string.Empty;
    }
}
