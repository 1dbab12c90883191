internal partial class Module1
{
    /// <summary>
    /// Returns the waypoint's address plus 164 bytes as a NativeString pointer. Nothing is read or
    /// checked, so a null waypoint gives the pointer value 164 rather than an error.
    /// </summary>
    internal static unsafe NativeStd.NativeString* GetWaypointFieldAt164(gdb.Waypoint_t* waypoint)
    {
        NativeStd.NativeString* field = (NativeStd.NativeString*)((nint)waypoint + 164);
        return field;
    }

    /// <summary>
    /// Same pattern as the +164 accessor, with offset 136. These three accessors differ only in the
    /// offset, and each must match the Waypoint_t layout.
    /// </summary>
    internal static unsafe NativeStd.NativeString* GetWaypointFieldAt136(gdb.Waypoint_t* waypoint)
    {
        NativeStd.NativeString* field = (NativeStd.NativeString*)((nint)waypoint + 136);
        return field;
    }

    internal static unsafe NativeStd.NativeString* GetWaypointFieldAt224(gdb.Waypoint_t* waypoint)
    {
        NativeStd.NativeString* field = (NativeStd.NativeString*)((nint)waypoint + 224);
        return field;
    }

    /// <summary>
    /// Writes the shared field rdo from rdn and rdq, so both must be set before the call, and rdo
    /// is not updated if either changes later. Example: rdn = 10 and rdq = 2 give 10 / 4 = 2.5.
    /// Double division never throws: rdq = 0 gives infinity, or NaN when rdn is also 0.
    /// </summary>
    internal static void ComputeRadiusRatio()
    {
        rdo = rdn / (2d * rdq);
    }

    /// <summary>
    /// Writes rdr as 180 divided by rdq; for example, rdq = 90 gives 2. Like ComputeRadiusRatio, it
    /// reads shared state, so it must run after rdq is set. rdq = 0 gives positive infinity, not an
    /// exception.
    /// </summary>
    internal static void ComputeDegreesPerRadian3()
    {
        rdr = 180d / rdq;
    }

    /// <summary>
    /// Starts the executable whose path GetWebUpdaterPath holds, passing the device's unit id when
    /// there is one. A failure is shown in a modal box owned by the main window instead of being
    /// thrown.
    /// </summary>
    internal static unsafe void LaunchWebUpdater(bc.Device_t aDevice)
    {
        System.Diagnostics.Process process = default;
        string fileName = default;
        // An empty path never reaches Process.Start; the user gets the same "Error launching"
        // message as for a failed start below. The resource text may hold a literal backslash-n
        // pair, which Replace turns into a real line break.
        if (IsNativeStringEmpty(GetWebUpdaterPath()))
        {
            System.Windows.Forms.MessageBox.Show(
                owner: GetApplication().MainWindowHandle,
                text: string.Format(
                    format: GetResManager2().GetString("Error launching {0}.").Replace("\\n", "\n"),
                    arg0: "WebUpdater"),
                caption: GetResManager2().GetString("Error"),
                buttons: System.Windows.Forms.MessageBoxButtons.OK,
                icon: System.Windows.Forms.MessageBoxIcon.Hand);
        }
        else
        {
            try
            {
                process = new();
                // The native characters are copied into a managed string first, because
                // ProcessStartInfo takes a managed path.
                fileName = new(GetNativeStringChars(GetWebUpdaterPath()));
                process.StartInfo.FileName = fileName;
                if (aDevice.HasUnitId)
                {
                    // ProcessStartInfo.Arguments starts as an empty string, so the += yields just
                    // "/unit id=" and the id, e.g. "/unit id=42". Without a unit id the process
                    // starts with no arguments.
                    process.StartInfo.Arguments += ("/unit id=" + aDevice.UnitId());
                }

                process.Start();
            }
            catch (System.ComponentModel.Win32Exception)
            {
                // Only Win32Exception, which Process.Start raises when the file cannot be found or
                // run, becomes this message; any other exception leaves the method.
                System.Windows.Forms.MessageBox.Show(
                    owner: GetApplication().MainWindowHandle,
                    text: string.Format(
                        format: GetResManager2().GetString("Error launching {0}.").Replace("\\n", "\n"),
                        arg0: "WebUpdater"),
                    caption: GetResManager2().GetString("Error"),
                    buttons: System.Windows.Forms.MessageBoxButtons.OK,
                    icon: System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }
    }

    /// <summary>
    /// Decides whether one display group counts as updatable. Removable media are tested first, so
    /// a group that is both kinds is judged by InvalidDorlerenDeviceXML. A device is judged by
    /// HasSoftwareVersion. Null, or any other kind, gives false because both as-casts yield null.
    /// </summary>
    internal static bool HasUpdatableState(bc.DisplayGroup_t aDisplayGroup)
    {
        bool result = default;
        bc.RemovableMedia_t media = default;
        bc.Device_t device = default;
        media = default;
        device = aDisplayGroup as bc.Device_t;
        media = aDisplayGroup as bc.RemovableMedia_t;
        if (media != null)
        {
            result = media.InvalidDorlerenDeviceXML;
        }
        else if (device != null)
        {
            result = device.HasSoftwareVersion;
        }
        else
        {
            result = false;
        }

        return result;
    }

    /// <summary>
    /// Chooses between two update paths by feature flag: the fixed support page through OpenUrl, or
    /// the local updater for one device.
    /// </summary>
    internal static void OpenSoftwareUpdate(bc.Device_t aDevice)
    {
        bc.Device_t device = default;
        string url = default;
        device = default;
        if (GetApplicationFeatures().UpdateViaWebsite())
        {
            // In website mode aDevice is ignored, so the same page opens for every device.
            url = "http://updates.example/support/software/marine.html";
            OpenUrl(url);
        }
        else
        {
            // The as-cast binds before ??, so the selection is used only when aDevice is null. If
            // the selection is not a Device_t either, nothing is launched and no message is shown.
            device = aDevice ?? GetSelection().SelectedDisplayGroup() as bc.Device_t;
            if (device != null)
            {
                LaunchWebUpdater(device);
            }
        }
    }

    /// <summary>
    /// Forwards to IsSoftwareUpdateAvailable, so both always give the same answer for the same
    /// state.
    /// </summary>
    internal static bool CanShowSoftwareUpdate()
    {
        bool available = IsSoftwareUpdateAvailable();
        return available;
    }

    /// <summary>
    /// The checks run in order, and the first one that fails gives false. The feature must allow
    /// the menu item, the selection must descend from the device manager's group, and it must not
    /// be a base station GPS. Only then is the updatable test made.
    /// </summary>
    internal static bool IsSoftwareUpdateAvailable()
    {
        bool found = default;
        bool available = default;
        bc.GroupTag_t groupTag = default;
        bc.DisplayGroup_t child = default;
        bc.BaseStationGps_t baseStationGps = default;
        groupTag = default;
        child = default;
        if (!GetApplicationFeatures().DisplayDeviceSoftwareUpdateMenuItem())
        {
            available = false;
        }
        else if (!GetSelection().SelectedDisplayGroup().DescendsFrom(GetDeviceManager().Group))
        {
            available = false;
        }
        else
        {
            baseStationGps = GetSelection().SelectedDisplayGroup() as bc.BaseStationGps_t;
            if (baseStationGps != null)
            {
                available = false;
            }
            else
            {
                // The selected group itself is tested first; its children are scanned only if it
                // fails.
                found = HasUpdatableState(GetSelection().SelectedDisplayGroup());
                if (!found)
                {
                    // Only direct children of a GroupTag_t are examined, not grandchildren. The
                    // loop stops at the first updatable child, and an empty Children list leaves
                    // found false.
                    groupTag = GetSelection().SelectedDisplayGroup() as bc.GroupTag_t;
                    if (groupTag != null)
                    {
                        System.Collections.Generic.List<bc.DisplayGroup_t>.Enumerator enumerator = default;
                        enumerator = groupTag.Children.GetEnumerator();
                        while (enumerator.MoveNext())
                        {
                            child = enumerator.Current;
                            found = HasUpdatableState(child);
                            if (found)
                            {
                                break;
                            }
                        }
                    }
                }

                available = found;
            }
        }

        return available;
    }

    /// <summary>
    /// Looks up a file under a resource directory named by the resource manager and copies it to
    /// aOutPath, returning whether a copy happened. Each lookup failure returns false instead of
    /// throwing.
    /// </summary>
    internal static bool CopyUpdateFileFromResources(
        string aFileName,
        string aOutPath,
        System.Resources.ResourceManager aResourceManager)
    {
        string resourceDirectory = default;
        string sourcePath = default;
        string sourceDirectory = default;
        bool copied = default;
        string parentDirectory = default;
        sourceDirectory = default;
        sourcePath = default;
        // The as-cast means a missing entry and a non-string value both give null, and so false.
        resourceDirectory = aResourceManager.GetObject("ResourceDirectory") as string;
        if (resourceDirectory == null)
        {
            copied = false;
        }
        else
        {
            // The base is the parent of the current working directory, not of the executable, so
            // the result depends on where the process was started. Path.Combine returns its second
            // part alone when that part is rooted, so an absolute ResourceDirectory ignores this
            // base.
            parentDirectory = System.IO.Path.Combine(
                path1: System.Environment.CurrentDirectory,
                path2: "..\\");
            resourceDirectory = System.IO.Path.Combine(
                path1: parentDirectory,
                path2: resourceDirectory);
            if (System.IO.Directory.Exists(resourceDirectory))
            {
                // Example: if ResourceDirectory is "res", GetHtmlFolderName gives "help" and the
                // file is "a.html", the code tries ..\res\help\a.html first, then
                // ..\res\help\pc\a.html.
                sourceDirectory = System.IO.Path.Combine(
                    path1: resourceDirectory,
                    path2: GetHtmlFolderName(aFileName));
                sourcePath = System.IO.Path.Combine(
                    path1: sourceDirectory,
                    path2: aFileName);
                bool sourceExists = System.IO.File.Exists(sourcePath);
                if (!sourceExists)
                {
                    sourceDirectory = System.IO.Path.Combine(
                        path1: sourceDirectory,
                        path2: "pc");
                    sourcePath = System.IO.Path.Combine(
                        path1: sourceDirectory,
                        path2: aFileName);
                    sourceExists = System.IO.File.Exists(sourcePath);
                }

                if (sourceExists)
                {
                    // overwrite: true replaces any existing output file. Exceptions from
                    // File.Copy, such as one for a missing destination folder, are not caught
                    // here.
                    System.IO.File.Copy(
                        sourceFileName: sourcePath,
                        destFileName: aOutPath,
                        overwrite: true);
                    copied = true;
                }
                else
                {
                    copied = false;
                }
            }
            else
            {
                copied = false;
            }
        }

        return copied;
    }

    /// <summary>
    /// Forwards to DeleteElementPointer, treating the holder's memory as an ElementPointerStore.
    /// </summary>
    internal static unsafe void DisposeElementHolder(Globals.ElementPointerHolder* holder)
    {
        DeleteElementPointer((NativeStd.ElementPointerStore*)holder);
    }

    /// <summary>
    /// Converts each native string entry to a managed string and calls the named script function in
    /// the page shown by the view's browser.
    /// </summary>
    internal static unsafe void InvokeScriptFunction(bc.WebView_t* webView, NativeStd.NativeString* aFunctionName, NativeStd.EntryVector* aParams)
    {
        uint index = default;
        object[] arguments = default;
        // GetEntryCount is called again on each pass of the loop; the array is sized from its first result.
        arguments = new object[GetEntryCount(aParams)];
        for (index = 0; index < GetEntryCount(aParams); ++index)
        {
            arguments[(int)index] = ToManagedString(GetEntry(aParams, index));
        }

        // The browser comes from the GCHandle slot at webView + 12, which AllocateWebBrowserHandle
        // fills, so that call must come first. Every argument reaches the script as a string.
        GetBrowserInstance((BrowserHandle*)((nint)webView + 12)).Document.InvokeScript(ToManagedString(aFunctionName), arguments);
    }

    /// <summary>
    /// Attaches the document-complete callback, prepares scripts when enabled, and starts
    /// navigating to the cached copy of the named file. True means navigation was started, not that
    /// the page has loaded.
    /// </summary>
    internal static unsafe bool LoadHtmlDocument(bc.WebView_t* webView, string aHtmlDocumentFilePath)
    {
        string documentPath = default;
        // The handler is added on each call, before the file check, so it is attached even when
        // false is returned. GetDelegateProxy hands back the proxy cached at webView + 4, so
        // repeated calls add that same proxy's method again.
        GetBrowserInstance((BrowserHandle*)((nint)webView + 12)).DocumentCompleted +=
            new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(
                GetDelegateProxy((msclr.delegate_map.@internal.DelegateMap3*)((nint)webView + 4), webView).HandleDocumentComplete);
        bool loaded = default;
        // A nonzero byte at webView + 28 turns on script preparation: first the fixed
        // "bc.JQuery_t" entry, then the name kept in the string holder at webView + 24.
        bool includeScripts = *(byte*)((nint)webView + 28) != 0;
        if (includeScripts)
        {
            PrepareHtmlScript("bc.JQuery_t");
            PrepareHtmlScript(GetStringValue((msclr.StringHolder*)((nint)webView + 24)));
        }

        // Resolving the path also creates the cache folders, even when the file then turns out to
        // be missing.
        documentPath = GetHtmlDocumentPath(aHtmlDocumentFilePath);
        if (!System.IO.File.Exists(documentPath))
        {
            loaded = false;
        }
        else
        {
            GetBrowserInstance((BrowserHandle*)((nint)webView + 12)).Navigate(documentPath);
            loaded = true;
        }

        return loaded;
    }

    /// <summary>
    /// Copies the observer held in aObserver into the view's own holder at webView + 16.
    /// SetObserverPointer handles the reference counting.
    /// </summary>
    internal static unsafe void SetWebViewObserver(bc.WebView_t* webView, Globals.ObserverPointerHolder* aObserver)
    {
        AssignObserverPointer(
            (Globals.ObserverPointerHolder*)((nint)webView + 16),
            aObserver);
    }

    /// <summary>
    /// Only builds the path; the folder is not created here, GetHtmlOutputDirectory does that.
    /// </summary>
    internal static unsafe string GetHtmlCacheDirectory()
    {
        string directory = System.IO.Path.Combine(ToManagedString(GetAppDataDirectory()), "BC_html");
        return directory;
    }

    /// <summary>
    /// Ensures both the cache root and the per-file subfolder exist, then returns the subfolder
    /// path. Each level is checked before it is created, and an existing folder is left as it is.
    /// </summary>
    internal static string GetHtmlOutputDirectory(string aFilename)
    {
        string directory = default;
        directory = GetHtmlCacheDirectory();
        if (!System.IO.Directory.Exists(directory))
        {
            System.IO.Directory.CreateDirectory(directory);
        }

        directory = System.IO.Path.Combine(
            path1: directory,
            path2: GetHtmlFolderName(aFilename));
        if (!System.IO.Directory.Exists(directory))
        {
            System.IO.Directory.CreateDirectory(directory);
        }

        string result = directory;
        return result;
    }

    /// <summary>
    /// Only the folders are guaranteed to exist afterwards. The file at the returned path may not
    /// exist, and callers check that themselves.
    /// </summary>
    internal static string GetHtmlDocumentPath(string aFilename)
    {
        string path = System.IO.Path.Combine(
            path1: GetHtmlOutputDirectory(aFilename),
            path2: aFilename);
        return path;
    }

    /// <summary>
    /// A normal GCHandle keeps the element reachable until FreeHtmlElementHandle frees it. The
    /// handle value goes into the first 4-byte slot, and the same pointer is returned for chaining.
    /// </summary>
    internal static unsafe ElementHandle* AllocateHtmlElementHandle(ElementHandle* handle, System.Windows.Forms.HtmlElement element)
    {
        System.IntPtr pointer = (nint)System.Runtime.InteropServices.GCHandle.Alloc(element);
        *(int*)handle = (int)pointer.ToPointer();
        return handle;
    }

    /// <summary>
    /// Rebuilds the GCHandle from the value AllocateHtmlElementHandle stored, frees it, and zeroes
    /// the slot so it no longer refers to the freed handle. Each allocation needs exactly one
    /// matching free.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeHtmlElementHandle(ElementHandle* handle)
    {
        nint pointer = new System.IntPtr(*(int*)handle);
        System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)pointer;
        gcHandle.Free();
        *(int*)handle = 0;
    }

    /// <summary>
    /// Returns the proxy held in the GCHandle at delegateMap + 4, creating it with pNativeTarget on
    /// first use. Later calls get the same instance and ignore pNativeTarget. The handle must
    /// already exist; AllocateDelegateHandle creates it with a null target.
    /// </summary>
    internal static unsafe bc.WebView_t.delegate_proxy_type GetDelegateProxy(
        msclr.delegate_map.@internal.DelegateMap3* delegateMap,
        bc.WebView_t* pNativeTarget)
    {
        if (GetDelegateTarget((DelegateHandle4*)((nint)delegateMap + 4)) == null)
        {
            SetDelegateTarget(
                (DelegateHandle4*)((nint)delegateMap + 4),
                new bc.WebView_t.delegate_proxy_type(pNativeTarget));
        }

        bc.WebView_t.delegate_proxy_type proxy = GetDelegateTarget((DelegateHandle4*)((nint)delegateMap + 4));
        return proxy;
    }

    /// <summary>
    /// Same pattern as AllocateHtmlElementHandle, for the browser. This is the slot that
    /// InvokeScriptFunction and LoadHtmlDocument later read at webView + 12.
    /// </summary>
    internal static unsafe BrowserHandle* AllocateWebBrowserHandle(BrowserHandle* handle, System.Windows.Forms.WebBrowser browser)
    {
        System.IntPtr pointer = (nint)System.Runtime.InteropServices.GCHandle.Alloc(browser);
        *(int*)handle = (int)pointer.ToPointer();
        return handle;
    }

    /// <summary>
    /// Copies the raw observer pointer out of rhs (its word at +4) into holder, so both holders
    /// point at the same observer and the count rises once for holder. If both already hold that
    /// pointer, nothing changes. Returns holder, like an assignment operator.
    /// </summary>
    internal static unsafe Globals.ObserverPointerHolder* AssignObserverPointer(Globals.ObserverPointerHolder* holder, Globals.ObserverPointerHolder* rhs)
    {
        SetObserverPointer(
            holder,
            (gui.WebViewObserverIntf_t*)(*(int*)((nint)rhs + 4)));
        Globals.ObserverPointerHolder* result = holder;
        return result;
    }

    /// <summary>
    /// Reads the pointer at +4 without changing its reference count, so the caller must not release
    /// it.
    /// </summary>
    internal static unsafe gui.WebViewObserverIntf_t* GetObserverPointer(Globals.ObserverPointerHolder* holder)
    {
        gui.WebViewObserverIntf_t* observer = (gui.WebViewObserverIntf_t*)(*(int*)((nint)holder + 4));
        return observer;
    }

    /// <summary>
    /// Stores the managed string into the holder's buffer through StoreManagedString and returns
    /// the holder.
    /// </summary>
    internal static unsafe msclr.StringHolder* SetStringValue(msclr.StringHolder* holder, string _ptr)
    {
        StoreManagedString((ByteBuffer*)holder, _ptr);
        return holder;
    }

    /// <summary>
    /// Reads back the string kept by SetStringValue.
    /// </summary>
    internal static unsafe string GetStringValue(msclr.StringHolder* holder)
    {
        string value = LoadManagedString((ByteBuffer*)holder);
        return value;
    }

    /// <summary>
    /// Writes aPtr over the slot; whatever pointer was there before is not deleted here.
    /// </summary>
    internal static unsafe Globals.ElementPointerHolder* AssignElementPointer(Globals.ElementPointerHolder* holder, gui.HtmlElementIntf_t* aPtr)
    {
        StoreElementPointer((NativeStd.ElementPointerStore*)holder, aPtr);
        return holder;
    }

    // Overloads 'AssignElementPointer'
    internal static unsafe Globals.ElementPointerHolder* AssignElementPointer(Globals.ElementPointerHolder* holder, Globals.ElementPointerHolder* aPtr)
    {
        // Ownership moves: TakeElementPointer zeroes aPtr's slot before holder receives the
        // pointer. Example: if aPtr holds p and holder holds q, afterwards holder holds p, aPtr
        // holds null, and q is overwritten. Passing the same holder twice takes p and writes it
        // back, leaving p in place.
        StoreElementPointer((NativeStd.ElementPointerStore*)holder, TakeElementPointer(aPtr));
        return holder;
    }

    /// <summary>
    /// Forwards to ResetElementPointerStore, which decides what happens to the old pointee.
    /// </summary>
    internal static unsafe void ResetElementPointer(Globals.ElementPointerHolder* holder, gui.HtmlElementIntf_t* aPtr)
    {
        ResetElementPointerStore((NativeStd.ElementPointerStore*)holder, aPtr);
    }

    /// <summary>
    /// Creates a GCHandle with no target. GetDelegateProxy later fills it through
    /// SetDelegateTarget, and FreeDelegateHandle releases it.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe DelegateHandle4* AllocateDelegateHandle(DelegateHandle4* handle)
    {
        System.IntPtr pointer = (nint)System.Runtime.InteropServices.GCHandle.Alloc(null);
        *(int*)handle = (int)pointer.ToPointer();
        return handle;
    }

    /// <summary>
    /// Frees the handle and zeroes the slot, in the same way as FreeHtmlElementHandle.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeDelegateHandle(DelegateHandle4* handle)
    {
        nint pointer = new System.IntPtr(*(int*)handle);
        System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)pointer;
        gcHandle.Free();
        *(int*)handle = 0;
    }

    /// <summary>
    /// Replaces the target of the existing handle in place. No new handle is allocated, so the
    /// stored slot value does not change.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe DelegateHandle4* SetDelegateTarget(DelegateHandle4* handle, bc.WebView_t.delegate_proxy_type target)
    {
        DelegateHandle4* result = default;
        nint pointer = new System.IntPtr(*(int*)handle);
        System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)pointer;
        gcHandle.Target = target;
        result = handle;
        return result;
    }

    /// <summary>
    /// A handle whose target is still null yields null, which is how GetDelegateProxy detects first
    /// use.
    /// </summary>
    internal static unsafe bc.WebView_t.delegate_proxy_type GetDelegateTarget(DelegateHandle4* handle)
    {
        bc.WebView_t.delegate_proxy_type target = default;
        nint pointer = new System.IntPtr(*(int*)handle);
        System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)pointer;
        target = (bc.WebView_t.delegate_proxy_type)gcHandle.Target;
        return target;
    }

    /// <summary>
    /// Reads the target exactly as GetDelegateTarget does.
    /// </summary>
    internal static unsafe bc.WebView_t.delegate_proxy_type GetDelegateProxyTarget(DelegateHandle4* handle)
    {
        bc.WebView_t.delegate_proxy_type target = default;
        nint pointer = new System.IntPtr(*(int*)handle);
        System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)pointer;
        target = (bc.WebView_t.delegate_proxy_type)gcHandle.Target;
        return target;
    }

    /// <summary>
    /// Keeps the counted observer reference at holder + 4 consistent when it is replaced.
    /// </summary>
    internal static unsafe void SetObserverPointer(Globals.ObserverPointerHolder* holder, gui.WebViewObserverIntf_t* aPointee)
    {
        // Assigning the pointer already held returns before any count changes, so the current
        // object is never released and then added again.
        if (*(int*)((nint)holder + 4) == (nint)aPointee)
        {
            return;
        }

        if (*(int*)((nint)holder + 4) != 0)
        {
            // The old observer is released through ReleaseCountedReference before the new pointer is stored, and the
            // new one is then passed to AddCountedReference.
            ReleaseCountedReference(*(int*)((nint)holder + 4));
        }

        *(int*)((nint)holder + 4) = (int)aPointee;
        // Reads back the pointer just stored and adds a reference unless it is null, so setting
        // null only releases the old observer.
        AddObserverHolderReference(holder);
    }

    /// <summary>
    /// A null pointer at +4 is skipped, so a holder without an observer takes no reference.
    /// </summary>
    internal static unsafe void AddObserverHolderReference(Globals.ObserverPointerHolder* holder)
    {
        if (*(int*)((nint)holder + 4) == 0)
        {
            return;
        }

        AddCountedReference(*(int*)((nint)holder + 4));
    }

    /// <summary>
    /// Converts the whole stored value to a managed string just to test it for null, so this costs
    /// as much as GetStringValue.
    /// </summary>
    internal static unsafe bool HasStringValue(msclr.StringHolder* holder)
    {
        bool hasValue = LoadManagedString((ByteBuffer*)holder) != null;
        return hasValue;
    }

    /// <summary>
    /// The caller becomes owner of the returned pointer, and the holder is empty afterwards.
    /// </summary>
    internal static unsafe gui.HtmlElementIntf_t* TakeElementPointer(Globals.ElementPointerHolder* holder)
    {
        gui.HtmlElementIntf_t* element = ExtractElementPointer((NativeStd.ElementPointerStore*)holder);
        return element;
    }

    /// <summary>
    /// Writes the pointer into the first 4-byte slot without releasing the previous value, then
    /// returns the store for chaining.
    /// </summary>
    internal static unsafe NativeStd.ElementPointerStore* StoreElementPointer(NativeStd.ElementPointerStore* store, gui.HtmlElementIntf_t* _Ptr)
    {
        *(int*)store = (int)_Ptr;
        return store;
    }

    /// <summary>
    /// Reads, then clears: if the slot holds p, p is returned and the slot becomes 0, so a second
    /// call returns null.
    /// </summary>
    internal static unsafe gui.HtmlElementIntf_t* ExtractElementPointer(NativeStd.ElementPointerStore* store)
    {
        gui.HtmlElementIntf_t* result = default;
        gui.HtmlElementIntf_t* element = (gui.HtmlElementIntf_t*)(*(int*)store);
        *(int*)store = 0;
        result = element;
        return result;
    }

    /// <summary>
    /// Forwards to DeleteCallbackTimer, with the holder reinterpreted as its store.
    /// </summary>
    internal static unsafe void ReleaseTimerHolder(Globals.TimerHolder* holder)
    {
        DeleteCallbackTimer((NativeStd.CallbackTimerStore*)holder);
    }

    /// <summary>
    /// Forwards to DeleteTimerInterface, with the holder reinterpreted as its store.
    /// </summary>
    internal static unsafe void ReleaseTimerInterfaceHolder(Globals.TimerInterfaceHolder* holder)
    {
        DeleteTimerInterface((NativeStd.TimerInterfaceStore*)holder);
    }

    /// <summary>
    /// Writes aPtr into the interface slot; any earlier pointer is overwritten, not deleted.
    /// </summary>
    internal static unsafe Globals.TimerInterfaceHolder* AssignTimerInterface(Globals.TimerInterfaceHolder* holder, win.CallbackTimerIntf_t* aPtr)
    {
        StoreTimerInterface((NativeStd.TimerInterfaceStore*)holder, aPtr);
        return holder;
    }

    /// <summary>
    /// The same raw store as AssignTimerInterface, for a CallbackTimer_t slot.
    /// </summary>
    internal static unsafe Globals.TimerHolder* AssignCallbackTimer(Globals.TimerHolder* holder, bc.CallbackTimer_t* aPtr)
    {
        StoreCallbackTimer((NativeStd.CallbackTimerStore*)holder, aPtr);
        return holder;
    }

    /// <summary>
    /// Transfers ownership to the caller and leaves the holder null. GetCallbackTimer, by contrast,
    /// leaves the pointer in place.
    /// </summary>
    internal static unsafe bc.CallbackTimer_t* TakeCallbackTimer(Globals.TimerHolder* holder)
    {
        bc.CallbackTimer_t* timer = ExtractCallbackTimer((NativeStd.CallbackTimerStore*)holder);
        return timer;
    }

    /// <summary>
    /// The same read-then-clear transfer, for the timer interface slot.
    /// </summary>
    internal static unsafe win.CallbackTimerIntf_t* TakeTimerInterface(Globals.TimerInterfaceHolder* holder)
    {
        win.CallbackTimerIntf_t* timer = ExtractTimerInterface((NativeStd.TimerInterfaceStore*)holder);
        return timer;
    }

    internal static unsafe NativeStd.TimerInterfaceStore* StoreTimerInterface(NativeStd.TimerInterfaceStore* store, win.CallbackTimerIntf_t* _Ptr)
    {
        *(int*)store = (int)_Ptr;
        return store;
    }

    /// <summary>
    /// Reads the timer without clearing the slot, so the holder still owns it.
    /// </summary>
    internal static unsafe bc.CallbackTimer_t* GetCallbackTimer(Globals.TimerHolder* holder)
    {
        bc.CallbackTimer_t* timer = PeekCallbackTimer((NativeStd.CallbackTimerStore*)holder);
        return timer;
    }

    internal static unsafe NativeStd.CallbackTimerStore* StoreCallbackTimer(NativeStd.CallbackTimerStore* store, bc.CallbackTimer_t* _Ptr)
    {
        *(int*)store = (int)_Ptr;
        return store;
    }

    /// <summary>
    /// Example: if the slot holds t, t is returned and the slot becomes 0; the next call returns
    /// null.
    /// </summary>
    internal static unsafe bc.CallbackTimer_t* ExtractCallbackTimer(NativeStd.CallbackTimerStore* store)
    {
        bc.CallbackTimer_t* result = default;
        bc.CallbackTimer_t* timer = (bc.CallbackTimer_t*)(*(int*)store);
        *(int*)store = 0;
        result = timer;
        return result;
    }

    internal static unsafe win.CallbackTimerIntf_t* ExtractTimerInterface(NativeStd.TimerInterfaceStore* store)
    {
        win.CallbackTimerIntf_t* result = default;
        win.CallbackTimerIntf_t* timer = (win.CallbackTimerIntf_t*)(*(int*)store);
        *(int*)store = 0;
        result = timer;
        return result;
    }

    /// <summary>
    /// A read that leaves the slot unchanged, used by GetCallbackTimer.
    /// </summary>
    internal static unsafe bc.CallbackTimer_t* PeekCallbackTimer(NativeStd.CallbackTimerStore* store)
    {
        bc.CallbackTimer_t* timer = (bc.CallbackTimer_t*)(*(int*)store);
        return timer;
    }

    /// <summary>
    /// The arguments reach StoreAutoPointer in reverse order: the address of holder itself, not its
    /// contents, is written into autoPointer, which is then returned.
    /// </summary>
    internal static unsafe Globals.TimerInterfaceHolder.AutoPointerHolder* AssignAutoPointer(Globals.TimerInterfaceHolder* holder, Globals.TimerInterfaceHolder.AutoPointerHolder* autoPointer)
    {
        StoreAutoPointer(autoPointer, holder);
        Globals.TimerInterfaceHolder.AutoPointerHolder* result = autoPointer;
        return result;
    }

    internal static unsafe Globals.TimerInterfaceHolder.AutoPointerHolder* StoreAutoPointer(Globals.TimerInterfaceHolder.AutoPointerHolder* autoPointer, Globals.TimerInterfaceHolder* aAutoPtr)
    {
        *(int*)autoPointer = (int)aAutoPtr;
        return autoPointer;
    }

    /// <summary>
    /// Forwards to ThrowException, with the exception reinterpreted as the base Exception_t layout.
    /// </summary>
    internal static unsafe void ReleaseXsltException(Globals.XsltException_t* exception)
    {
        ThrowException((Globals.Exception_t*)exception);
    }

    internal static unsafe NativeStd.NodeList2.const_iterator* GetBeginNodeListIterator(NativeStd.NodeList2* list, NativeStd.NodeList2.const_iterator* iterator)
    {
        // The begin iterator is built from the node that GetNodeListLeftmost returns, while the end uses the head
        // pointer at +24.
        InitNodeListIterator(
            iterator,
            *(int*)GetNodeListLeftmost(list),
            list);
        NativeStd.NodeList2.const_iterator* result = iterator;
        return result;
    }

    /// <summary>
    /// The end position is the node pointer stored at list + 24, passed unchanged to
    /// InitNodeListIterator.
    /// </summary>
    internal static unsafe NativeStd.NodeList2.const_iterator* GetEndNodeListIterator(NativeStd.NodeList2* list, NativeStd.NodeList2.const_iterator* iterator)
    {
        InitNodeListIterator(
            iterator,
            *(int*)((nint)list + 24),
            list);
        NativeStd.NodeList2.const_iterator* result = iterator;
        return result;
    }

    /// <summary>
    /// Forwards to GetNodeListRecord.
    /// </summary>
    internal static unsafe NativeStd.NodeRecord* GetNodeListIteratorRecord(NativeStd.NodeList2.const_iterator* iterator)
    {
        NativeStd.NodeRecord* record = GetNodeListRecord(iterator);
        return record;
    }

    /// <summary>
    /// Passes through the result of CopyNativeFile unchanged.
    /// </summary>
    internal static unsafe bool CopyFile(NativeStd.NativeString* aSourcePath, NativeStd.NativeString* aDestinationPath)
    {
        bool copied = CopyNativeFile(
            aSourcePath,
            aDestinationPath);
        return copied;
    }

    /// <summary>
    /// Offsets 72, 296 and 324 hold NativeStrings, and 380 holds an int of flags. Each accessor
    /// only adds its offset to the result's address, so all four depend on that layout.
    /// </summary>
    internal static unsafe NativeStd.NativeString* GetResultTitleField(fnd.YelpResult_t* result)
    {
        NativeStd.NativeString* field = (NativeStd.NativeString*)((nint)result + 72);
        return field;
    }

    internal static unsafe NativeStd.NativeString* GetResultUrlField(fnd.YelpResult_t* result)
    {
        NativeStd.NativeString* field = (NativeStd.NativeString*)((nint)result + 296);
        return field;
    }

    internal static unsafe NativeStd.NativeString* GetResultSummaryField(fnd.YelpResult_t* result)
    {
        NativeStd.NativeString* field = (NativeStd.NativeString*)((nint)result + 324);
        return field;
    }

    /// <summary>
    /// The signed int is reinterpreted as uint, keeping every bit, so a stored -1 reads as
    /// 4294967295.
    /// </summary>
    internal static unsafe uint GetResultFlags(fnd.YelpResult_t* result)
    {
        uint flags = (uint)(*(int*)((nint)result + 380));
        return flags;
    }

    /// <summary>
    /// Same address, new type; this holds only if TideStationTime_t sits at offset 0 of
    /// CurrentPoint_t.
    /// </summary>
    internal static unsafe mpl.TideStationTime_t* CastToTideStationTime(mpl.CurrentPoint_t* point)
    {
        mpl.TideStationTime_t* time = (mpl.TideStationTime_t*)point;
        return time;
    }

    /// <summary>
    /// Returns the double at +16 as stored, while the value at +24 below is scaled.
    /// </summary>
    internal static unsafe double GetCurrentPointLatitude(mpl.CurrentPoint_t* point)
    {
        double latitude = *(double*)((nint)point + 16);
        return latitude;
    }

    /// <summary>
    /// The raw double at +24 is multiplied by the shared factor rky, so rky must be set first.
    /// Example: a stored 2 with rky = 0.5 gives 1.
    /// </summary>
    internal static unsafe double GetCurrentPointLongitudeRadians(mpl.CurrentPoint_t* point)
    {
        double longitude = *(double*)((nint)point + 24) * rky;
        return longitude;
    }

    /// <summary>
    /// Returns the address of the stats count field at +20.
    /// </summary>
    internal static unsafe NativeStd.StatsCount* GetCurrentStatsCountField(cel.CurrentStats_t* stats)
    {
        NativeStd.StatsCount* field = (NativeStd.StatsCount*)((nint)stats + 20);
        return field;
    }

    /// <summary>
    /// Computes the Euclidean distance between two points whose x float is at +0 and y float at +4.
    /// Each difference is taken in float before widening to double, so float rounding applies at
    /// that step. Example: (0,0) and (3,4) give sqrt(9 + 16) = 5.
    /// </summary>
    internal static unsafe double ComputeDistance(gdi.Point_t* aPointA, gdi.Point_t* aPointB)
    {
        double distance = default;
        double dySquared = default;
        double dxSquared = (double)(System.Math.Abs(*(float*)aPointA - *(float*)aPointB))
            * (double)(System.Math.Abs(*(float*)aPointA - *(float*)aPointB));
        dySquared = (double)(System.Math.Abs(*(float*)((nint)aPointA + 4) - *(float*)((nint)aPointB + 4)))
            * (double)(System.Math.Abs(*(float*)((nint)aPointA + 4) - *(float*)((nint)aPointB + 4)));
        distance = System.Math.Sqrt(dxSquared + dySquared);
        return distance;
    }

    /// <summary>
    /// Writes a 16-byte Point_t: the value double at +0 and the unknown flag at +8. aValue is
    /// dereferenced, so it must not be null.
    /// </summary>
    internal static unsafe bc.CurrentPredictionPlot_t.CurrentProfileSeries_t.Point_t* SetProfilePoint(
        bc.CurrentPredictionPlot_t.CurrentProfileSeries_t.Point_t* point,
        double* aValue,
        bool aUnknown)
    {
        *(double*)point = *aValue;
        *(bool*)((nint)point + 8) = aUnknown;
        return point;
    }

    /// <summary>
    /// The series accessors only add offsets: values at +24, PlotBuffer at +104, ConverterA at
    /// +256, PlotMarker at +368, and the Time_t view at offset 0.
    /// </summary>
    internal static unsafe double* GetProfileSeriesValuesField(bc.CurrentPredictionPlot_t.CurrentProfileSeries_t* series)
    {
        double* field = (double*)((nint)series + 24);
        return field;
    }

    /// <summary>
    /// Reinterprets the series' own address, so the Time_t must be the series' first member.
    /// </summary>
    internal static unsafe Globals.Time_t* CastToSeriesTime(bc.CurrentPredictionPlot_t.CurrentProfileSeries_t* series)
    {
        Globals.Time_t* time = (Globals.Time_t*)series;
        return time;
    }

    internal static unsafe plt.PlotBuffer* GetSeriesStateField(bc.CurrentPredictionPlot_t.CurrentProfileSeries_t* series)
    {
        plt.PlotBuffer* field = (plt.PlotBuffer*)((nint)series + 104);
        return field;
    }

    internal static unsafe plt.PlotMarker* GetSeriesRangeField(bc.CurrentPredictionPlot_t.CurrentProfileSeries_t* series)
    {
        plt.PlotMarker* field = (plt.PlotMarker*)((nint)series + 368);
        return field;
    }

    internal static unsafe plt.ConverterA* GetSeriesMarkerField(bc.CurrentPredictionPlot_t.CurrentProfileSeries_t* series)
    {
        plt.ConverterA* field = (plt.ConverterA*)((nint)series + 256);
        return field;
    }

    /// <summary>
    /// The begin iterator comes from the leftmost node found by GetNodeHeadPointer; the end
    /// iterator comes from the head node pointer at map + 24.
    /// </summary>
    internal static unsafe NativeStd.MapContainer.const_iterator* GetBeginNodeMapIterator(NativeStd.MapContainer* map, NativeStd.MapContainer.const_iterator* iterator)
    {
        InitCurrentPointIterator(
            iterator,
            *(int*)GetNodeHeadPointer(map),
            map);
        NativeStd.MapContainer.const_iterator* result = iterator;
        return result;
    }

    internal static unsafe NativeStd.MapContainer.const_iterator* GetEndNodeMapIterator(NativeStd.MapContainer* map, NativeStd.MapContainer.const_iterator* iterator)
    {
        InitCurrentPointIterator(
            iterator,
            *(int*)((nint)map + 24),
            map);
        NativeStd.MapContainer.const_iterator* result = iterator;
        return result;
    }

    /// <summary>
    /// The element count is read straight from +28, so it costs nothing, but it relies on the
    /// container keeping that field current.
    /// </summary>
    internal static unsafe uint GetNodeMapCount(NativeStd.MapContainer* map)
    {
        uint count = (uint)(*(int*)((nint)map + 28));
        return count;
    }

    /// <summary>
    /// Point vectors keep three pointers: the first element at +12, one past the last at +16, and
    /// the end of storage at +20. This builds the iterator on the first.
    /// </summary>
    internal static unsafe NativeStd.PointIterator* GetVectorBeginIterator(NativeStd.PointVector* vector, NativeStd.PointIterator* iterator)
    {
        InitPointIterator(
            iterator,
            *(int*)((nint)vector + 12),
            (NativeStd._Container_base_aux*)vector);
        NativeStd.PointIterator* result = iterator;
        return result;
    }

    /// <summary>
    /// Always returns 0; the buffer is not read.
    /// </summary>
    internal static unsafe int GetDefaultIndex(plt.PlotBuffer* buffer)
    {
        int index = 0;
        return index;
    }

    /// <summary>
    /// Series containers use the same three-pointer layout at +12, +16 and +20, with 512-byte
    /// elements. Both overloads build the begin iterator from +12.
    /// </summary>
    internal static unsafe NativeStd.SeriesIterator* GetDequeBeginIterator(NativeStd.SeriesDeque* deque, NativeStd.SeriesIterator* iterator)
    {
        InitSeriesIterator(
            iterator,
            *(int*)((nint)deque + 12),
            (NativeStd._Container_base_aux*)deque);
        NativeStd.SeriesIterator* result = iterator;
        return result;
    }

    // Overloads 'GetDequeBeginIterator'
    internal static unsafe NativeStd.SeriesBlockIterator* GetDequeBeginIterator(NativeStd.SeriesDeque* deque, NativeStd.SeriesBlockIterator* iterator)
    {
        InitSeriesIterator(
            iterator,
            *(int*)((nint)deque + 12),
            (NativeStd._Container_base_aux*)deque);
        NativeStd.SeriesBlockIterator* result = iterator;
        return result;
    }

    /// <summary>
    /// End iterators, in both overloads, use the one-past-last pointer at +16.
    /// </summary>
    internal static unsafe NativeStd.SeriesIterator* GetDequeEndIterator(NativeStd.SeriesDeque* deque, NativeStd.SeriesIterator* iterator)
    {
        InitSeriesIterator(
            iterator,
            *(int*)((nint)deque + 16),
            (NativeStd._Container_base_aux*)deque);
        NativeStd.SeriesIterator* result = iterator;
        return result;
    }

    // Overloads 'GetDequeEndIterator'
    internal static unsafe NativeStd.SeriesBlockIterator* GetDequeEndIterator(NativeStd.SeriesDeque* deque, NativeStd.SeriesBlockIterator* iterator)
    {
        InitSeriesIterator(
            iterator,
            *(int*)((nint)deque + 16),
            (NativeStd._Container_base_aux*)deque);
        NativeStd.SeriesBlockIterator* result = iterator;
        return result;
    }

    /// <summary>
    /// (last - first) &gt;&gt; 9 counts 512-byte elements, so 1536 bytes give 3. Unlike
    /// GetVectorSize there is no null check, but two zero pointers still give 0.
    /// </summary>
    internal static unsafe uint GetDequeSize(NativeStd.SeriesDeque* deque)
    {
        uint size = (uint)((*(int*)((nint)deque + 16) - *(int*)((nint)deque + 12)) >> 9);
        return size;
    }

    internal static unsafe bc.CurrentPredictionPlot_t.CurrentProfileSeries_t* GetSeriesAt(NativeStd.SeriesIterator* iterator)
    {
        bc.CurrentPredictionPlot_t.CurrentProfileSeries_t* series = GetSeriesElement(iterator);
        return series;
    }

    /// <summary>
    /// One step moves one 512-byte series element, done through IncrementIteratorByBlock on the
    /// same memory.
    /// </summary>
    internal static unsafe NativeStd.SeriesIterator* IncrementDequeIterator(NativeStd.SeriesIterator* iterator)
    {
        IncrementIteratorByBlock((NativeStd.SeriesBlockIterator*)iterator);
        NativeStd.SeriesIterator* result = iterator;
        return result;
    }

    internal static unsafe bc.CurrentPredictionPlot_t.CurrentProfileSeries_t* GetIteratorSeries(NativeStd.SeriesBlockIterator* iterator)
    {
        bc.CurrentPredictionPlot_t.CurrentProfileSeries_t* series = GetSeriesElement(iterator);
        return series;
    }

    internal static unsafe NativeStd.SeriesBlockIterator* IncrementIteratorByBlock(NativeStd.SeriesBlockIterator* iterator)
    {
        // An iterator with no container goes to the invalid-parameter handler before the bound
        // check. Each step here is 512 bytes, one series element.
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)iterator))
        {
            _invalid_parameter_noinfo();
        }

        // The block offset at +4 must stay below the limit read at +16 of the container that GetIteratorContainer
        // returns; stepping from or past that point goes to the invalid-parameter handler before
        // any move.
        if ((uint)(*(int*)((nint)iterator + 4)) >= (uint)(*(int*)((nint)GetIteratorContainer((NativeStd._Iterator_base_aux*)iterator) + 16)))
        {
            _invalid_parameter_noinfo();
        }

        *(int*)((nint)iterator + 4) = *(int*)((nint)iterator + 4) + 512;
        NativeStd.SeriesBlockIterator* result = iterator;
        return result;
    }

    /// <summary>
    /// Returns the inverse of SeriesIteratorsEqual as a bool.
    /// </summary>
    internal static unsafe bool IteratorNotEqual(NativeStd.SeriesBlockIterator* iterator, NativeStd.SeriesBlockIterator* _Right)
    {
        int notEqual = default;
        if (!SeriesIteratorsEqual(iterator, _Right))
        {
            notEqual = 1;
        }
        else
        {
            notEqual = 0;
        }

        bool result = notEqual != 0;
        return result;
    }

    internal static unsafe bc.CurrentPredictionPlot_t.CurrentProfileSeries_t.Point_t* GetIteratorPoint(NativeStd.PointIterator* iterator)
    {
        bc.CurrentPredictionPlot_t.CurrentProfileSeries_t.Point_t* point = GetPointElement(iterator);
        return point;
    }

    internal static unsafe bc.CurrentPredictionPlot_t.CurrentProfileSeries_t.Point_t* GetIteratorElement(NativeStd.PointBlockIterator2* iterator)
    {
        bc.CurrentPredictionPlot_t.CurrentProfileSeries_t.Point_t* point = GetPointElement(iterator);
        return point;
    }

    /// <summary>
    /// Same checks as IncrementIteratorByBlock, but each step is 16 bytes, one Point_t. A position
    /// at or past the container's +16 pointer goes to the invalid-parameter handler before any
    /// move.
    /// </summary>
    internal static unsafe NativeStd.PointBlockIterator2* IncrementPointIterator(NativeStd.PointBlockIterator2* iterator)
    {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)iterator))
        {
            _invalid_parameter_noinfo();
        }

        if ((uint)(*(int*)((nint)iterator + 4)) >= (uint)(*(int*)((nint)GetIteratorContainer((NativeStd._Iterator_base_aux*)iterator) + 16)))
        {
            _invalid_parameter_noinfo();
        }

        *(int*)((nint)iterator + 4) = *(int*)((nint)iterator + 4) + 16;
        NativeStd.PointBlockIterator2* result = iterator;
        return result;
    }

    /// <summary>
    /// Returns the inverse of PointIteratorsEqual.
    /// </summary>
    internal static unsafe bool IsPointIteratorDifferent(NativeStd.PointBlockIterator2* iterator, NativeStd.PointBlockIterator2* _Right)
    {
        int different = default;
        if (!PointIteratorsEqual(iterator, _Right))
        {
            different = 1;
        }
        else
        {
            different = 0;
        }

        bool result = different != 0;
        return result;
    }

    internal static unsafe mpl.CurrentPoint_t* GetCurrentPointFromIterator(NativeStd.MapContainer.const_iterator* iterator)
    {
        mpl.CurrentPoint_t* point = GetCurrentPointValue(iterator);
        return point;
    }

    internal static unsafe NativeStd.MapContainer.const_iterator* IncrementConstIterator4(NativeStd.MapContainer.const_iterator* iterator)
    {
        IncrementCurrentPointIterator(iterator);
        NativeStd.MapContainer.const_iterator* result = iterator;
        return result;
    }

    /// <summary>
    /// Returns the inverse of CurrentPointIteratorsEqual.
    /// </summary>
    internal static unsafe bool IsConstIteratorDifferent(NativeStd.MapContainer.const_iterator* iterator, NativeStd.MapContainer.const_iterator* _Right)
    {
        int different = default;
        if (!CurrentPointIteratorsEqual(iterator, _Right))
        {
            different = 1;
        }
        else
        {
            different = 0;
        }

        bool result = different != 0;
        return result;
    }

    /// <summary>
    /// Forwards to DestroySeriesVector, treating the holder as the series buffer.
    /// </summary>
    internal static unsafe void ReleaseDequeBuffer(NativeStd.DequeBufferHolder* holder)
    {
        DestroySeriesVector((NativeStd.DequeBuffer*)holder);
    }

    /// <summary>
    /// Frees the points and resets the holder's pointers through ClearVector.
    /// </summary>
    internal static unsafe void ReleaseVectorBuffer(NativeStd.VectorBufferHolder* holder)
    {
        ClearVector((NativeStd.PointVector*)holder);
    }

    /// <summary>
    /// Passes the head node pointer at map + 24 to GetMapHeadLeftmost. The result points at the
    /// slot that holds the leftmost node.
    /// </summary>
    internal static unsafe NativeStd.MapNode._Node** GetNodeHeadPointer(NativeStd.MapContainer* map)
    {
        NativeStd.MapNode._Node** head = GetMapHeadLeftmost(*(int*)((nint)map + 24));
        return head;
    }

    internal static unsafe uint GetVectorSize(NativeStd.PointVector* vector)
    {
        int size = default;
        if (*(int*)((nint)vector + 12) == 0)
        {
            size = 0;
        }
        else
        {
            // Points are 16 bytes each, so the byte span between +12 and +16 is shifted right by
            // 4; 64 bytes give 4. A null first pointer yields 0.
            size = (*(int*)((nint)vector + 16) - *(int*)((nint)vector + 12)) >> 4;
        }

        uint result = (uint)size;
        return result;
    }

    internal static unsafe NativeStd.PointIterator* GetVectorEndIterator(NativeStd.PointVector* vector, NativeStd.PointIterator* iterator)
    {
        InitPointIterator(
            iterator,
            *(int*)((nint)vector + 16),
            (NativeStd._Container_base_aux*)vector);
        NativeStd.PointIterator* result = iterator;
        return result;
    }

    /// <summary>
    /// Same arithmetic as GetVectorSize without the null check; with both pointers at 0 the result
    /// is still 0.
    /// </summary>
    internal static unsafe uint GetVectorCount(NativeStd.PointVector* vector)
    {
        return (uint)((*(int*)((nint)vector + 16) - *(int*)((nint)vector + 12)) >> 4);
    }

    /// <summary>
    /// The limit comes from the allocator stored at vector + 8.
    /// </summary>
    internal static unsafe uint GetVectorMaxSize(NativeStd.PointVector* vector)
    {
        return GetPointMaxCount((NativeStd.AllocatorStore*)((nint)vector + 8));
    }

    /// <summary>
    /// Sets up new storage for exactly _Capacity points. The three pointers are zeroed first
    /// without freeing anything they held, so this belongs only on a vector that has no storage.
    /// </summary>
    internal static unsafe bool ReserveVectorCapacity(NativeStd.PointVector* vector, uint _Capacity)
    {
        *(int*)((nint)vector + 12) = 0;
        *(int*)((nint)vector + 16) = 0;
        *(int*)((nint)vector + 20) = 0;
        bool reserved = default;
        // A zero capacity allocates nothing, returns false and leaves the vector empty.
        if (_Capacity == 0)
        {
            reserved = false;
        }
        else
        {
            // A request above GetVectorMaxSize goes to ThrowLengthError. Otherwise first and last
            // both point at the new block and end = first + _Capacity * 16. Example: 4 points give
            // end = first + 64, so the size is 0 and there is room for 4.
            if (GetVectorMaxSize(vector) < _Capacity)
            {
                ThrowLengthError();
            }
            else
            {
                *(int*)((nint)vector + 12) = (int)AllocateVectorStorage(
                    (NativeStd.AllocatorStore*)((nint)vector + 8),
                    _Capacity);
                *(int*)((nint)vector + 16) = *(int*)((nint)vector + 12);
                *(int*)((nint)vector + 20) =
                    *(int*)((nint)vector + 12) + (int)(_Capacity * 16);
            }

            reserved = true;
        }

        return reserved;
    }

    /// <summary>
    /// Destroys the points in [_First, _Last) through DestroyPointRange, using the allocator at +8.
    /// The memory itself is not freed here.
    /// </summary>
    internal static unsafe void DestroyVectorRange(
        NativeStd.PointVector* vector,
        bc.CurrentPredictionPlot_t.CurrentProfileSeries_t.Point_t* _First,
        bc.CurrentPredictionPlot_t.CurrentProfileSeries_t.Point_t* _Last)
    {
        DestroyPointRange(
            _First,
            _Last,
            (NativeStd.AllocatorStore*)((nint)vector + 8));
    }

    /// <summary>
    /// Destroys the live points, frees the whole block, then zeroes all three pointers.
    /// </summary>
    internal static unsafe void ClearVector(NativeStd.PointVector* vector)
    {
        // With a null first pointer nothing is destroyed or freed, so a second call only rewrites
        // zeros.
        if (*(int*)((nint)vector + 12) != 0)
        {
            DestroyVectorRange(
                vector,
                (bc.CurrentPredictionPlot_t.CurrentProfileSeries_t.Point_t*)(*(int*)((nint)vector + 12)),
                (bc.CurrentPredictionPlot_t.CurrentProfileSeries_t.Point_t*)(*(int*)((nint)vector + 16)));
            // The count passed is the capacity, (end - first) >> 4, not the size. Example: room
            // for 8 points with 3 in use passes 8.
            DeallocateVectorStorage(
                (NativeStd.AllocatorStore*)((nint)vector + 8),
                (bc.CurrentPredictionPlot_t.CurrentProfileSeries_t.Point_t*)(*(int*)((nint)vector + 12)),
                (uint)((*(int*)((nint)vector + 20) - *(int*)((nint)vector + 12)) >> 4));
        }

        *(int*)((nint)vector + 12) = 0;
        *(int*)((nint)vector + 16) = 0;
        *(int*)((nint)vector + 20) = 0;
    }

    /// <summary>
    /// Fills _Count copies of *_Val starting at _Ptr and returns the address just past them; 3
    /// points from p return p + 48. The vector's own last pointer at +16 is not moved here.
    /// </summary>
    internal static unsafe bc.CurrentPredictionPlot_t.CurrentProfileSeries_t.Point_t* InsertVectorElements(
        NativeStd.PointVector* vector,
        bc.CurrentPredictionPlot_t.CurrentProfileSeries_t.Point_t* _Ptr,
        uint _Count,
        bc.CurrentPredictionPlot_t.CurrentProfileSeries_t.Point_t* _Val)
    {
        FillPoints(
            _Ptr,
            _Count,
            _Val,
            (NativeStd.AllocatorStore*)((nint)vector + 8));
        bc.CurrentPredictionPlot_t.CurrentProfileSeries_t.Point_t* end =
            (bc.CurrentPredictionPlot_t.CurrentProfileSeries_t.Point_t*)((nint)_Ptr + (int)(_Count * 16));
        return end;
    }

    /// <summary>
    /// Both overloads return their first argument unchanged; the second one ignores other.
    /// </summary>
    internal static unsafe NativeStd.AllocatorStore* GetAllocator(NativeStd.AllocatorStore* allocator)
    {
        return allocator;
    }

    // Overloads 'GetAllocator'
    internal static unsafe NativeStd.AllocatorStore* GetAllocator(NativeStd.AllocatorStore* allocator, NativeStd.AllocatorStore* other)
    {
        return allocator;
    }

    /// <summary>
    /// Frees the block through delete.
    /// </summary>
    internal static unsafe void DeallocateVectorStorage(
        NativeStd.AllocatorStore* allocator,
        bc.CurrentPredictionPlot_t.CurrentProfileSeries_t.Point_t* _Ptr,
        uint count)
    {
        delete(_Ptr);
    }

    /// <summary>
    /// Allocates room for _Count points through AllocateArray, passing a typed null pointer with
    /// the count.
    /// </summary>
    internal static unsafe bc.CurrentPredictionPlot_t.CurrentProfileSeries_t.Point_t* AllocateVectorStorage(
        NativeStd.AllocatorStore* allocator,
        uint _Count)
    {
        bc.CurrentPredictionPlot_t.CurrentProfileSeries_t.Point_t* storage = AllocateArray(_Count, (bc.CurrentPredictionPlot_t.CurrentProfileSeries_t.Point_t*)null);
        return storage;
    }

    /// <summary>
    /// Gives the capacity in 512-byte elements, (end - first) &gt;&gt; 9, or 0 when there is no
    /// storage. Example: 2048 bytes give 4.
    /// </summary>
    internal static unsafe uint GetDequeCapacity(NativeStd.SeriesDeque* deque)
    {
        int capacity = default;
        if (*(int*)((nint)deque + 12) == 0)
        {
            capacity = 0;
        }
        else
        {
            capacity = (*(int*)((nint)deque + 20) - *(int*)((nint)deque + 12)) >> 9;
        }

        uint result = (uint)capacity;
        return result;
    }

    /// <summary>
    /// Follows the same steps as ReserveVectorCapacity with 512-byte elements. It zeroes the three
    /// pointers, returns false for zero, and checks the limit from GetSeriesMaxCount. Then first
    /// and last go to the new block and end to first + _Capacity * 512.
    /// </summary>
    internal static unsafe bool ReserveDequeCapacity(NativeStd.SeriesDeque* deque, uint _Capacity)
    {
        *(int*)((nint)deque + 12) = 0;
        *(int*)((nint)deque + 16) = 0;
        *(int*)((nint)deque + 20) = 0;
        bool reserved = default;
        if (_Capacity == 0)
        {
            reserved = false;
        }
        else
        {
            if (GetSeriesMaxCount(deque) < _Capacity)
            {
                ThrowLengthError();
            }
            else
            {
                *(int*)((nint)deque + 12) = (int)AllocateSeries(
                    (NativeStd.DequeAllocator*)((nint)deque + 8),
                    _Capacity);
                *(int*)((nint)deque + 16) = *(int*)((nint)deque + 12);
                *(int*)((nint)deque + 20) =
                    *(int*)((nint)deque + 12) + (int)(_Capacity * 512);
            }

            reserved = true;
        }

        return reserved;
    }
}
