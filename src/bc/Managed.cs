namespace bc
{
    /// <summary>
    /// The program's shared objects as the find-trails screens name them: the trail search
    /// controller and the string table.
    /// </summary>
    internal static class Managed
    {
        public static FindTrailController_t FindTrailController
        {
            get { return Native.Singleton_t<FindTrailController_t>.Instance; }
        }

        public static Native.ResManagerBase_t StringTable
        {
            get { return Module1.GetResManager2(); }
        }
    }
}
