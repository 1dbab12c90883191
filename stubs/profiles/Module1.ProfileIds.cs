// Stands in for the native activity profile manager's list of profile ids (beside
// stubs/profiles/Module1.Profiles.cs): the stand-in's manager holds no profiles.

using System.Collections.Generic;

unsafe internal partial class Module1
{
    /// <summary>
    /// The ids of the profiles the manager holds, in its order: none here.
    /// </summary>
    internal static List<int> GetProfileIds(pro.ProfileManager_t* aManager)
    {
        return new List<int>();
    }
}
