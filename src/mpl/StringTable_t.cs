namespace mpl
{
    /// <summary>
    /// Texts of the find toolbar, in English; the program shows a string's own text where no
    /// translation holds it.
    /// </summary>
    internal static class StringTable_t
    {
        public static string findCommand => "Find";

        public static string findNamed => "Named";

        public static string findNear => "Near";

        /// <summary>Takes the name of the place: "Center of map".</summary>
        public static string centerOf_Map => "Center of {0}";

        public static string mapLowercase => "map";

        public static string findCenterSelect => "Selected item";

        public static string findCloseBar => "Close the find toolbar";

        /// <summary>Takes the name of the map product that is still loading.</summary>
        public static string findWait => "Waiting for {0} to load...";

        public static string goButtonToolTip => "Find";

        public static string toolStripItemTypeText => "Type";

        public static string toolStripItemTypeTooltip => "Choose what kind of item to find";

        public static string toolStripItemNearTooltip => "Choose the place to search near";

        public static string toolStripItemTextTooltip => "Type the name to find";
    }
}
