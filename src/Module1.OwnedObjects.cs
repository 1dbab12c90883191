// Module1.OwnedObjects.cs: deleting an object its owner held (the requests' buffers and the cloud
// proxies of src/Module1.SyncRequests.cs hand the object itself).

unsafe internal partial class Module1
{
    /// <summary>operator delete of an object the caller owned.</summary>
    internal static void DeleteOwnedObject(void* aObject) => @delete(aObject);
}
