using System.Collections.Generic;
using Native;

namespace bc
{
    /// <summary>
    /// The feature switches of this build of the program (Module1.GetApplicationFeatures). The
    /// map, route and print features are on. Features that live on the maker's online services
    /// (adventures, business search, the trip planner, software updates from the web site and
    /// the web pages of the intro dialog) are off and have no addresses, since those services
    /// are no part of this program.
    /// </summary>
    internal class ApplicationFeatures_t : Singleton_t<ApplicationFeatures_t>
    {
        private ApplicationFeatures_t()
        {
        }

        public bool DisplayAnnotatedRubberBandForTracks() { return true; }
        public bool DisplayAnnotatedRubberBandForRoutes() { return true; }
        public bool DisplayAnnotatedRubberBandForBirdsEye() { return true; }
        public bool DisplayAutoRouteTool() { return true; }
        public bool DisplayMarineRouteTool() { return true; }
        public bool AllowRouteRecalc() { return true; }
        public bool PrintMarineRouteDirections() { return true; }

        public bool DisplayDeviceSoftwareUpdateMenuItem() { return false; }
        public bool UpdateViaWebsite() { return false; }
        public bool SupportDorlerenAdventures() { return false; }
        public bool SupportYelp() { return false; }
        public bool SupportTripPlanner() { return false; }
        public bool SupportOpenCaching() { return false; }

        public string AdventuresUrl() { return string.Empty; }
        public string TutorialVideosUrl() { return string.Empty; }
        public string HelpUrl() { return string.Empty; }
        public string GettingStartedVideoUrl() { return string.Empty; }

        /// <summary>
        /// The trip planner is an online service (SupportTripPlanner is false), so there is
        /// nothing to open.
        /// </summary>
        public void OpenTripPlanner( ListFolderTag_t aList )
        {
        }

        /// <summary>
        /// The searches a new find runs until the user picks others: points of interest,
        /// addresses and the user's own data.
        /// </summary>
        public List<SearchType_t> DefaultSearchTypes()
        {
            return new List<SearchType_t> { SearchType_t.ePoint, SearchType_t.eAddress, SearchType_t.eUserData };
        }
    }
}
