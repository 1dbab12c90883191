// Module1.F3.Owned.cs: deleting an object its owner held (the requests' buffers and the cloud
// proxies of src/0x00400000+0x5b18d0.exe.cs hand the object itself).

unsafe internal partial class Module1
{
    /// <summary>operator delete of an object the caller owned.</summary>
    internal static void DeleteOwnedObject(void* aObject) => @delete(aObject);
}
