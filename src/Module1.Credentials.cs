// Module1.Credentials.cs: the credentials record and the owning pointers of the web service's
// credential storer and login controller.

unsafe internal partial class Module1
{
    // gcs.Credentials_t (196 bytes) is seven native strings: login name and password at 0 and 28,
    // token and secret at 56 and 84, one at 112 and the marine POI pair at 140 and 168.
    const uint CredentialsSize = 196u;

    /// <summary>
    /// The credentials' destructor: their strings, last first.
    /// </summary>
    internal static void DestructCredentials(gcs.Credentials_t* aCredentials)
    {
        for (int lOffset = 168; lOffset >= 0; lOffset -= 28)
        {
            TidyNativeString((NativeStd.NativeString*)((byte*)aCredentials + lOffset));
        }
    }

    /// <summary>
    /// Assigns credentials to the holder: copied into the record it owns, or into a new record when
    /// it owns none yet.
    /// </summary>
    internal static void AssignCredentialsToHolder(Globals.CredentialsHolder* aHolder, gcs.Credentials_t* aCredentials)
    {
        gcs.Credentials_t* lOwned = *(gcs.Credentials_t**)aHolder;
        if (lOwned == aCredentials)
        {
            return;
        }
        if (lOwned == null)
        {
            lOwned = (gcs.Credentials_t*)@new(CredentialsSize);
            for (int lOffset = 0; lOffset < (int)CredentialsSize; lOffset += 28)
            {
                InitEmptyNativeString((NativeStd.NativeString*)((byte*)lOwned + lOffset));
            }
            *(gcs.Credentials_t**)aHolder = lOwned;
        }
        AssignCredentialsCopy(lOwned, aCredentials);
    }

    /// <summary>
    /// The storer interface's own destructor: the interface holds no members.
    /// </summary>
    internal static void DestructCredentialsStorerIntf(gcs.CredentialsStorerIntf_t* aStorer)
    {
    }

    /// <summary>
    /// The owning pointer's destructor: deletes the storer it holds.
    /// </summary>
    internal static void DestructStorerPointer(NativeStd.StorerPointer* aPointer)
    {
        @delete(*(void**)aPointer);
    }

    /// <summary>
    /// Makes the owning pointer hold aStorer, deleting the one held before unless it is the same.
    /// </summary>
    internal static void ReplaceCredentialsStorerPointer(NativeStd.StorerPointer* aPointer, gcs.CredentialsStorerIntf_t* aStorer)
    {
        if (*(gcs.CredentialsStorerIntf_t**)aPointer != aStorer)
        {
            @delete(*(void**)aPointer);
        }
        *(gcs.CredentialsStorerIntf_t**)aPointer = aStorer;
    }

    internal static void DestructLoginGuiPointer(NativeStd.LoginGuiPointer* aPointer)
    {
        @delete(*(void**)aPointer);
    }

    internal static void ReplaceLoginGuiControllerPointer(NativeStd.LoginGuiPointer* aPointer, gcs.LoginGuiControllerIntf_t* aController)
    {
        if (*(gcs.LoginGuiControllerIntf_t**)aPointer != aController)
        {
            @delete(*(void**)aPointer);
        }
        *(gcs.LoginGuiControllerIntf_t**)aPointer = aController;
    }
}
