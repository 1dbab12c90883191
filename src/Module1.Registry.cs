// Module1.Registry.cs: the program's registry keys (RegKey_t) over the framework's registry
// (Microsoft.Win32.Registry, which Mono keeps in the user's profile). A key's path, relative to
// HKEY_CURRENT_USER, is the native string at +36 of the key.

using System;
using Microsoft.Win32;

unsafe internal partial class Module1
{
    static string RegistryKeyPath(void* aKey)
    {
        string lPath = NativeStringText((NativeStd.NativeString*)((byte*)aKey + 36));
        return string.IsNullOrEmpty(lPath) ? "Software\\HomePort" : lPath;
    }

    /// <summary>
    /// Writes a string value under the key.
    /// </summary>
    internal static void SetRegKeyStringValue(win.RegKey_t* aKey, NativeStd.NativeString* aName, NativeStd.NativeString* aString)
    {
        using (RegistryKey lKey = Registry.CurrentUser.CreateSubKey(RegistryKeyPath(aKey)))
        {
            lKey.SetValue(NativeStringText(aName), NativeStringText(aString), RegistryValueKind.String);
        }
    }

    /// <summary>
    /// Writes aSize bytes at aData as a value of the given registry type (REG_BINARY is 3,
    /// REG_DWORD 4).
    /// </summary>
    internal static void WriteRegistryValue(Windows2.RegKey_t* aKey, NativeStd.NativeString* aName, uint aType, void* aData, uint aSize)
    {
        using (RegistryKey lKey = Registry.CurrentUser.CreateSubKey(RegistryKeyPath(aKey)))
        {
            if (aType == 4u && aSize == 4u)
            {
                lKey.SetValue(NativeStringText(aName), *(int*)aData, RegistryValueKind.DWord);
                return;
            }
            byte[] lBytes = new byte[aSize];
            for (int i = 0; i < lBytes.Length; i++)
            {
                lBytes[i] = ((byte*)aData)[i];
            }
            lKey.SetValue(NativeStringText(aName), lBytes, RegistryValueKind.Binary);
        }
    }

    /// <summary>
    /// Reads a value into aSize bytes at aData; a missing value leaves aData as it is.
    /// </summary>
    internal static void QueryRegistryValue(Windows2.RegKey_t* aKey, NativeStd.NativeString* aName, uint aType, void* aData, uint aSize)
    {
        using (RegistryKey lKey = Registry.CurrentUser.OpenSubKey(RegistryKeyPath(aKey)))
        {
            object lValue = lKey?.GetValue(NativeStringText(aName));
            if (lValue is int lNumber && aSize >= 4u)
            {
                *(int*)aData = lNumber;
            }
            else if (lValue is byte[] lBytes)
            {
                for (int i = 0; i < lBytes.Length && i < aSize; i++)
                {
                    ((byte*)aData)[i] = lBytes[i];
                }
            }
        }
    }

    /// <summary>
    /// The key's destructor: the framework's keys are opened per call, so only the path string
    /// is released.
    /// </summary>
    internal static void DestroyRegKeyPath(win.RegKey_t* aKey)
    {
        TidyNativeString((NativeStd.NativeString*)((byte*)aKey + 36));
    }
}
