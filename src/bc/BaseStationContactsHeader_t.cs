/*
 * Defines the eight columns of the base-station contacts list on a PersistentColumnHeader_t tied
 * to a registry key and name. It offers one visibility setter per column. The sc*Index fields give
 * the positions 0 to 7 that match the AddColumn ids and SetVisible indices.
 */
namespace bc
{
    using System.Windows.Forms;
    using Native;

    internal class BaseStationContactsHeader_t : PersistentColumnHeader_t
    {
        /// <summary>
        /// The setters below pass literal indices, not these fields, so the values must stay 0 to 7
        /// to agree with them.
        /// </summary>
        public static int scNameIndex       = 0;
        public static int scStatusIndex     = 1;
        public static int scDistanceIndex   = 2;
        public static int scTraveledIndex   = 3;
        public static int scSpeedIndex      = 4;
        public static int scBatteryIndex    = 5;
        public static int scGpsSignalIndex  = 6;
        public static int scCommSignalIndex = 7;

        public unsafe BaseStationContactsHeader_t(Windows2.RegKey_t* aSuperKey, string aName)
            :   base(aSuperKey, aName, 8u)
        {
            // Columns 0 to 4 are right-aligned; columns 5 to 7 use the overload without an
            // alignment argument.
            AddColumn(0u, 4593u, HorizontalAlignment.Right);
            AddColumn(1u, 9616u, HorizontalAlignment.Right);
            AddColumn(2u, 5442u, HorizontalAlignment.Right);
            AddColumn(3u, 11635u, HorizontalAlignment.Right);
            AddColumn(4u, 4534u, HorizontalAlignment.Right);
            AddColumn(5u, 11632u);
            AddColumn(6u, 11633u);
            AddColumn(7u, 11634u);
        }

        public void NameColumnVisible(bool aIsVisible)
        {
            // Index 0 is the same position as scNameIndex; each setter below matches its sc*Index
            // value in the same way.
            SetVisible(0, aIsVisible);
        }

        public void StatusColumnVisible(bool aIsVisible)
        {
            SetVisible(1, aIsVisible);
        }

        public void DistanceColumnVisible(bool aIsVisible)
        {
            SetVisible(2, aIsVisible);
        }

        public void TraveledColumnVisible(bool aIsVisible)
        {
            SetVisible(3, aIsVisible);
        }

        public void SpeedColumnVisible(bool aIsVisible)
        {
            SetVisible(4, aIsVisible);
        }

        public void BatteryColumnVisible(bool aIsVisible)
        {
            SetVisible(5, aIsVisible);
        }

        public void GpsSignalColumnVisible(bool aIsVisible)
        {
            SetVisible(6, aIsVisible);
        }

        public void CommSignalColumnVisible(bool aIsVisible)
        {
            SetVisible(7, aIsVisible);
        }
    }
}
