// Stands in for the building of the elevation profile of the profile page by the plot library:
// the stored route or track of the input (the database stand-in's, Module1.FindRoute/FindTrack) is
// handed to both profile views (SetProfile), which make their plotters through the plot stand-ins
// of Module1.ProfileViews.cs: a track's elevations against the distance along it. The plot
// stand-in makes no plotter of several routes or tracks, so no profile of them is made.

namespace bc
{
    internal partial class ProfileController_t
    {
        /// <summary>
        /// Rebuilds the profile of the input when a rebuild is needed and the page is shown; tells
        /// ProfileCreated when one was made.
        /// </summary>
        private unsafe void CreateProfile()
        {
            if (!mRebuildNeeded || mProfilePage == null || !mProfilePage.Visible)
                return;
            mRebuildNeeded = false;

            NativeStd.NativeString lName;
            Module1.InitEmptyNativeString(&lName);
            bool lCreated = false;
            if (mProfileType == ProfileInputType_t.eRoute && mRoute != null)
            {
                gdb.Route_t* lRoute = Module1.FindRoute(mRoute.Id);
                if (lCreated = lRoute != null)
                {
                    Module1.AssignManagedString(&lName, mRoute.Name);
                    mUpperProfile.SetProfile(&lName, lRoute);
                    mLowerProfile.SetProfile(&lName, lRoute);
                }
            }
            else if (mProfileType == ProfileInputType_t.eTrack && mTrack != null)
            {
                gdb.Track_t* lTrack = Module1.FindTrack(mTrack.Id);
                if (lCreated = lTrack != null)
                {
                    Module1.AssignManagedString(&lName, mTrack.Name);
                    mUpperProfile.SetProfile(&lName, lTrack);
                    mLowerProfile.SetProfile(&lName, lTrack);
                }
            }
            Module1.TidyNativeString(&lName);

            if (lCreated)
            {
                RaiseProfileCreated(this, System.EventArgs.Empty);
                InvalidateProfile();
            }
        }
    }
}
