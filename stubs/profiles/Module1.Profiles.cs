// Stands in for the native engine's activity profile manager (the routing profiles: car,
// motorcycle, hiking, ... with their names, icons and routing preferences), which these sources
// don't hold. The stand-in's manager holds no profiles: every look-up answers "nothing there".
//
// Layout the stand-in gives a profile record (Module1.GetProfileId reads the id at +64): name
// (NativeString) at +0, image name (NativeString) at +28, hidden flag at +56, id at +64.

unsafe internal partial class Module1
{
    static pro.ProfileManager_t* sProfileManager;

    /// <summary>
    /// The profile manager: one zeroed native block (no profiles, value 0), made on first use.
    /// </summary>
    internal static pro.ProfileManager_t* GetProfileManager()
    {
        if (sProfileManager == null)
        {
            byte* lManager = (byte*)@new(16u);
            for (int i = 0; i < 16; i++)
            {
                lManager[i] = 0;
            }
            sProfileManager = (pro.ProfileManager_t*)lManager;
        }
        return sProfileManager;
    }

    /// <summary>
    /// The manager's value word at +0.
    /// </summary>
    internal static int* ProfileManagerBaseValue(Windows2.ProfileManagerBase* aManager)
    {
        return (int*)aManager;
    }

    /// <summary>
    /// The stand-in manager holds no profiles.
    /// </summary>
    internal static bool ProfileExists(pro.ProfileManager_t* aManager, int aProfileId)
    {
        return false;
    }

    /// <summary>
    /// No profile is held, so there is none to hand back.
    /// </summary>
    internal static pro.Profile_t* GetProfile(pro.ProfileManager_t* aManager, int aProfileId)
    {
        return null;
    }

    internal static NativeStd.NativeString* GetProfileName(pro.Profile_t* aProfile)
    {
        return (NativeStd.NativeString*)aProfile;
    }

    internal static NativeStd.NativeString* GetProfileImageName(pro.Profile_t* aProfile)
    {
        return (NativeStd.NativeString*)((byte*)aProfile + 28);
    }

    internal static bool IsProfileHidden(pro.Profile_t* aProfile)
    {
        return *((byte*)aProfile + 56) != 0;
    }
}
