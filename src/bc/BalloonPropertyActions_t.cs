/*
 * Gives read-only access to each of the ten action buttons that InitializeComponent creates and
 * adds to this FlowLayoutPanel. Text, size and tooltip come from the resource file through
 * ApplyResources, not from this code.
 */
using System.Windows.Forms;

namespace bc
{
    internal partial class BalloonPropertyActions_t : FlowLayoutPanel
    {
        /// <summary>
        /// Returns the field as InitializeComponent set it; before that call it is null.
        /// </summary>
        public Button CreateWaypointButton
        {
            get
            {
                return mCreateWaypointButton;
            }
        }

        public Button CreateRouteFromNamedTrailButton
        {
            get
            {
                return mCreateRouteFromNamedTrailButton;
            }
        }

        public Button AddNamedTrailToSelectedRouteButton
        {
            get
            {
                return mAddNamedTrailToSelectedRouteButton;
            }
        }

        public Button CreateRouteFromResultButton
        {
            get
            {
                return mCreateRouteFromResultButton;
            }
        }

        public Button AddToSelectedRouteButton
        {
            get
            {
                return mAddToSelectedRouteButton;
            }
        }

        public Button MoreInfoButton
        {
            get
            {
                return mMoreInfoButton;
            }
        }

        public Button PrintButton
        {
            get
            {
                return mPrintButton;
            }
        }

        /// <summary>
        /// Added to Controls second, right after the waypoint button, so the flow layout shows it
        /// there despite its later declaration.
        /// </summary>
        public Button AddToTripButton
        {
            get
            {
                return mAddToTripButton;
            }
        }

        /// <summary>
        /// This button, MoveMarkerButton and AddToTripButton get no tooltip in InitializeComponent,
        /// unlike the other seven.
        /// </summary>
        public Button DeleteMarkerButton
        {
            get
            {
                return mDeleteMarkerButton;
            }
        }

        public Button MoveMarkerButton
        {
            get
            {
                return mMoveMarkerButton;
            }
        }
    }
}
