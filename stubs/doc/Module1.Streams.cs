// Stands in for the native C++ streams (std::istream, std::fstream) the document input reads
// from, and the document format version, which these sources don't hold. The stand-in streams
// have no data: a read leaves the target as it is, closing releases nothing, and no version text
// is known.

unsafe internal partial class Module1
{
    internal static void ReadFromStream(bin.istream* aStream, NativeStd.NativeString* aValue)
    {
    }

    internal static void ReadFromStream(bin.istream* aStream, int* aValue)
    {
    }

    internal static void DestroyFstreamBase(bin.fstream* aStream)
    {
    }

    internal static void DestroyIosBase(bin.ios* aStream)
    {
    }

    internal static doc.ApplicationDataVersion_t* GetVersionData(doc.ApplicationDataVersion_t* aVersion) => aVersion;

    /// <summary>The version as text: none is known, so an empty string.</summary>
    internal static ushort* FormatVersion(doc.ApplicationDataVersion_t* aVersion)
    {
        if (sEmptyVersion == null)
        {
            sEmptyVersion = (ushort*)NewZeroedBlock(2u);
        }
        return sEmptyVersion;
    }

    static ushort* sEmptyVersion;
}
