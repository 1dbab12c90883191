// Module1.DisplaySettings.cs: the setters of the map display settings that the Display
// options panel (bc.DisplayOptionPanel_t) writes back, the counterparts of the getters of
// Module1.ListTrees.cs (the option wrappers at the same offsets of the settings block).

unsafe internal partial class Module1
{
    /// <summary>
    /// Stores the user's value of a settings option: the slot at +96 points at the user's value
    /// (Module1.Options.cs reads it so); an option the user never set gets its value block
    /// here, from operator new, and keeps it.
    /// </summary>
    static void SetUserOptionValue<T>(void* aOption, T aValue) where T : unmanaged
    {
        uint lSet = *(uint*)((byte*)aOption + 96);
        if (lSet == 0)
        {
            lSet = (uint)@new((uint)sizeof(T));
            *(uint*)((byte*)aOption + 96) = lSet;
        }
        *(T*)lSet = aValue;
    }

    internal static void SetRenderingQuality(map.DisplaySettings_t* aSettings, map.DisplaySettings_t.RenderingQuality_t aQuality)
    {
        SetUserOptionValue<int>((byte*)aSettings + 312, (int)aQuality);
    }

    internal static void SetLabelQuantity(map.DisplaySettings_t* aSettings, map.DisplaySettings_t.LabelQuantity_t aQuantity)
    {
        SetUserOptionValue<int>((byte*)aSettings + 416, (int)aQuantity);
    }

    internal static void SetIconSize(map.DisplaySettings_t* aSettings, map.DisplaySettings_t.IconSize_t aSize)
    {
        SetUserOptionValue<int>((byte*)aSettings + 520, (int)aSize);
    }

    internal static void SetLabelScale(map.DisplaySettings_t* aSettings, float aScale)
    {
        SetUserOptionValue<float>((byte*)aSettings + 1176, aScale);
    }

    internal static void SetSymbolScale(map.DisplaySettings_t* aSettings, float aScale)
    {
        SetUserOptionValue<float>((byte*)aSettings + 1288, aScale);
    }
}
