// Module1.TimeSettings.cs: the program's time settings (win.Registry_t, 340 bytes) that
// bc.UserSettingsBase_t reads and writes: the use-the-local-time-zone flag, an option at +0 (the
// header), the UTC offset option at +104 (the entries) and the custom time zone id, an option
// at +240 (node A). Each option keeps its registry key at +4 (the key's path at +36 of it), its
// value name at +68 and the value set by the user behind the slot at +96; the flag's default is
// the byte at +100 (see Module1.Options.cs).

using Microsoft.Win32;

unsafe internal partial class Module1
{
    const uint TimeSettingsSize = 340u;
    const int TimeSettingsFlagOption = 0;
    const int TimeSettingsZoneOption = 240;

    static win.Registry_t* sTimeSettings;

    /// <summary>
    /// The time settings, made and loaded from the registry on first use.
    /// </summary>
    internal static win.Registry_t* GetRegistry()
    {
        if (sTimeSettings == null)
        {
            byte* lSettings = (byte*)@new(TimeSettingsSize);
            for (uint i = 0; i < TimeSettingsSize; i++)
            {
                lSettings[i] = 0;
            }
            InitTimeSettingsOption(lSettings + TimeSettingsFlagOption, "UseLocalTimeZone");
            InitTimeSettingsOption(lSettings + TimeSettingsZoneOption, "TimeZone");
            // by default the program shows times in the computer's own time zone.
            lSettings[TimeSettingsFlagOption + 100] = 1;

            using (RegistryKey lKey = Registry.CurrentUser.OpenSubKey(RegistryKeyPath(lSettings + TimeSettingsFlagOption + 4)))
            {
                if (lKey?.GetValue("UseLocalTimeZone") is int lFlag)
                {
                    StoreTimeSettingsFlag(lSettings + TimeSettingsFlagOption, lFlag != 0);
                }
                if (lKey?.GetValue("TimeZone") is string lZone)
                {
                    NativeStd.NativeString* lValue = (NativeStd.NativeString*)@new(28u);
                    AssignManagedString(InitEmptyNativeString(lValue), lZone);
                    *(uint*)(lSettings + TimeSettingsZoneOption + 96) = (uint)lValue;
                }
            }
            sTimeSettings = (win.Registry_t*)lSettings;
        }
        return sTimeSettings;
    }

    static void InitTimeSettingsOption(byte* aOption, string aName)
    {
        InitEmptyNativeString((NativeStd.NativeString*)(aOption + 4 + 36));
        AssignManagedString(InitEmptyNativeString((NativeStd.NativeString*)(aOption + 68)), aName);
    }

    static void StoreTimeSettingsFlag(byte* aOption, bool aValue)
    {
        if (*(uint*)(aOption + 96) == 0)
        {
            byte* lValue = (byte*)@new(4u);
            *(uint*)lValue = 0;
            *(uint*)(aOption + 96) = (uint)lValue;
        }
        *(byte*)*(uint*)(aOption + 96) = aValue ? (byte)1 : (byte)0;
    }

    /// <summary>
    /// The value of a string option; the option must hold one (IsOffset96Set).
    /// </summary>
    internal static NativeStd.NativeString* GetSessionStateValue(Windows2.SessionState* aOption)
    {
        return AccessPointerSlotString((Globals.PointerSlot*)((byte*)aOption + 96));
    }

    /// <summary>
    /// Sets the use-the-local-time-zone flag of the time settings and writes it to the registry.
    /// </summary>
    internal static void SetUseLocalTimeZone(win.Registry_t* aSettings, bool aValue)
    {
        byte* lOption = (byte*)GetRegistryHeader(aSettings);
        StoreTimeSettingsFlag(lOption, aValue);
        int lDword = aValue ? 1 : 0;
        WriteRegistryValue((Windows2.RegKey_t*)(lOption + 4), (NativeStd.NativeString*)(lOption + 68), 4u, &lDword, 4u);
    }

    /// <summary>
    /// Sets the id of the custom time zone of the time settings and writes it to the registry.
    /// </summary>
    internal static void SetCustomTimeZoneId(win.Registry_t* aSettings, string aId)
    {
        NativeStd.NativeString* lValue = stackalloc NativeStd.NativeString[1];
        AssignManagedString(InitEmptyNativeString(lValue), aId);
        SetAndApplyRegistryValue(GetRegistryNodeA(aSettings), lValue);
        TidyNativeString(lValue);
    }
}
