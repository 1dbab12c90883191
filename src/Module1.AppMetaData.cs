// Module1.AppMetaData.cs: the program's own metadata (name, version, copyright, build facts),
// kept as a product record like the map products: the name at offset 168, the version at 232.
// The values come from this assembly.

using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

unsafe internal partial class Module1
{
    static tdb.Product_t* sAppMetaData;
    static readonly Dictionary<string, IntPtr> sAppMetaDataStrings = new Dictionary<string, IntPtr>();

    internal static tdb.Product_t* GetAppMetaData()
    {
        if (sAppMetaData == null)
        {
            tdb.Product_t* lData = (tdb.Product_t*)NewZeroedBlock((uint)Math.Max(sizeof(tdb.Product_t), 236));
            InitEmptyNativeString(GetProductString(lData));
            AssignManagedString(GetProductString(lData), typeof(Module1).Assembly.GetName().Name);
            Version lVersion = typeof(Module1).Assembly.GetName().Version;
            // The version: major, minor, build and revision as 16-bit numbers.
            ushort* lParts = (ushort*)GetVersion(lData);
            lParts[0] = (ushort)lVersion.Major;
            lParts[1] = (ushort)lVersion.Minor;
            lParts[2] = (ushort)Math.Max(lVersion.Build, 0);
            lParts[3] = (ushort)Math.Max(lVersion.Revision, 0);
            sAppMetaData = lData;
        }
        return sAppMetaData;
    }

    /// <summary>
    /// A metadata string, made once and kept for the life of the program.
    /// </summary>
    static NativeStd.NativeString* AppMetaDataString(string aKey, string aValue)
    {
        lock (sAppMetaDataStrings)
        {
            IntPtr lString;
            if (!sAppMetaDataStrings.TryGetValue(aKey, out lString))
            {
                NativeStd.NativeString* lNew = null;
                NewManagedNativeString(ref lNew, aValue ?? string.Empty);
                lString = (IntPtr)lNew;
                sAppMetaDataStrings.Add(aKey, lString);
            }
            return (NativeStd.NativeString*)lString;
        }
    }

    static T AppAttribute<T>() where T : Attribute
    {
        return (T)Attribute.GetCustomAttribute(typeof(Module1).Assembly, typeof(T));
    }

    static DateTime AppBuildTime()
    {
        return File.GetLastWriteTime(typeof(Module1).Assembly.Location);
    }

    /// <summary>
    /// A product's name (the program's own or a map product's) is its product string.
    /// </summary>
    internal static NativeStd.NativeString* GetProductName(tdb.Product_t* a) => GetProductString(a);

    /// <summary>
    /// The program's internal name is its assembly's name.
    /// </summary>
    internal static NativeStd.NativeString* GetInternalName(tdb.Product_t* a) => AppMetaDataString("InternalName", typeof(Module1).Assembly.GetName().Name);

    internal static NativeStd.NativeString* GetCopyright(tdb.Product_t* a)
    {
        AssemblyCopyrightAttribute lCopyright = AppAttribute<AssemblyCopyrightAttribute>();
        return AppMetaDataString("Copyright", lCopyright != null ? lCopyright.Copyright : string.Empty);
    }

    /// <summary>
    /// This build carries no part number, beta address or builder id.
    /// </summary>
    internal static NativeStd.NativeString* GetPartNumber(tdb.Product_t* a) => AppMetaDataString("PartNumber", string.Empty);

    internal static NativeStd.NativeString* GetBetaEmail(tdb.Product_t* a) => AppMetaDataString("BetaEmail", string.Empty);

    internal static NativeStd.NativeString* GetBuildUserId(tdb.Product_t* a) => AppMetaDataString("BuildUserId", string.Empty);

    internal static NativeStd.NativeString* GetBuildDate(tdb.Product_t* a) => AppMetaDataString("BuildDate", AppBuildTime().ToString("yyyy-MM-dd"));

    internal static NativeStd.NativeString* GetBuildTime(tdb.Product_t* a) => AppMetaDataString("BuildTime", AppBuildTime().ToString("HH:mm:ss"));

    internal static NativeStd.NativeString* GetClassNameGuid(tdb.Product_t* a)
    {
        System.Runtime.InteropServices.GuidAttribute lGuid = AppAttribute<System.Runtime.InteropServices.GuidAttribute>();
        return AppMetaDataString("ClassNameGuid", lGuid != null ? lGuid.Value : string.Empty);
    }

    internal static NativeStd.NativeString* GetBuildType(tdb.Product_t* a) => AppMetaDataString("BuildType", IsReleaseBuild(a) ? "Release" : "Debug");

    internal static bool IsReleaseBuild(tdb.Product_t* a)
    {
#if DEBUG
        return false;
#else
        return true;
#endif
    }

    internal static bool IsBetaBuild(tdb.Product_t* a) => false;

    internal static bool HasLocalModifications(tdb.Product_t* a) => false;
}
