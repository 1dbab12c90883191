/*
 * Adapts unmanaged data structures to managed callers and adds a few managed helpers. Most methods
 * read or write fields at fixed byte offsets from a native pointer, reinterpret one iterator or
 * handle type as another, or forward to a helper and return their first argument so that calls can
 * be chained. Iterator, foreach and ownership-transfer helpers call one another in small chains,
 * and each chain ends in an unshown primitive. The static ComputeXxx methods derive shared static
 * fields from other static fields. The managed helpers handle editor keyboard shortcuts, file-name
 * checks, UTC-offset labels, clipboard URIs and HTML description extraction.
 */
using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Inserts node b into index a at the position that GetJnxNodeFromHeader returns, then returns
    /// b. InitHeaderLast differs only in that it takes its position from FindQuinaryHeader.
    /// </summary>
    internal static unsafe boost.multi_index.detail.IndexNode* InitHeaderFirst(boost.multi_index.detail.IndexHeadE* a, boost.multi_index.detail.IndexNode* b)
    {
        InsertSegmentNode(a, b, GetJnxNodeFromHeader(a));
        boost.multi_index.detail.IndexNode* result = b;
        return result;
    }

    internal static unsafe boost.multi_index.detail.IndexNode* InitHeaderLast(boost.multi_index.detail.IndexHeadE* a, boost.multi_index.detail.IndexNode* b)
    {
        InsertSegmentNode(a, b, FindQuinaryHeader(a));
        boost.multi_index.detail.IndexNode* result = b;
        return result;
    }

    /// <summary>
    /// The sorted-set iterator is reinterpreted as a list const_iterator, which assumes that both
    /// iterator types share one memory layout. The id is then read through that reinterpreted
    /// iterator.
    /// </summary>
    internal static unsafe gdb.TrackId_t* GetTrackIdFromIterator(NativeStd.TrackIdSortedSet.const_iterator* a)
    {
        gdb.TrackId_t* result = GetTrackIdFromConstIterator((NativeStd.TrackIdList.const_iterator*)a);
        return result;
    }

    /// <summary>
    /// Returns the address 9 bytes past the container. A null container yields null rather than
    /// address 9, so callers can still test the result for null. ToIndexHeaderPtr and
    /// ToOrderedHeaderPtr follow the same rule for their container types.
    /// </summary>
    internal static unsafe boost.multi_index.detail.IndexBase* ToIndexBasePtr(boost.multi_index.ContainerD* a)
    {
        nint address;
        if (a != null)
        {
            address = (nint)a + 9;
        }
        else
        {
            address = 0;
        }
        boost.multi_index.detail.IndexBase* result = (boost.multi_index.detail.IndexBase*)address;
        return result;
    }

    internal static unsafe boost.multi_index.detail.IndexHeadE* ToIndexHeaderPtr(boost.multi_index.ContainerE* a)
    {
        nint address;
        if (a != null)
        {
            address = (nint)a + 9;
        }
        else
        {
            address = 0;
        }
        boost.multi_index.detail.IndexHeadE* result = (boost.multi_index.detail.IndexHeadE*)address;
        return result;
    }

    /// <summary>
    /// The arguments are swapped before the call, so the result is true when rhs orders before lhs.
    /// For example, with lhs later than rhs, IsTimeStampLess(rhs, lhs) is true. This gives a
    /// descending order.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CompareCoordinates(Globals.Vector2* lhs, Globals.Vector2* rhs)
    {
        bool result = IsTimeStampLess(rhs, lhs);
        return result;
    }

    /// <summary>
    /// The default-constructed tag exists only to select the copy overload. The iterator in _It is
    /// copied into a, and a is returned so the call can be chained.
    /// </summary>
    internal static unsafe boost.multi_index.detail.IndexIteratorNode* AssignUncheckedIterator(boost.multi_index.detail.IndexIteratorNode* a, boost.multi_index.detail.IndexIteratorNode* _It)
    {
        boost.multi_index.detail.IndexIteratorNode* result;
        NativeStd._Unchanged_checked_iterator_base_type_tag tag = default(NativeStd._Unchanged_checked_iterator_base_type_tag);
        CopyUncheckedIndexIteratorNode(a, _It, tag);
        result = a;
        return result;
    }

    /// <summary>
    /// Returns the caller-supplied tag pointer a unchanged. The node and holder arguments are not
    /// read.
    /// </summary>
    internal static unsafe NativeStd.forward_iterator_tag* GetForwardTagFromIterator(NativeStd.forward_iterator_tag* a, boost.multi_index.detail.IndexIteratorNode* b, NativeStd.IteratorTagHolder* c)
    {
        NativeStd.forward_iterator_tag* result = a;
        return result;
    }

    /// <summary>
    /// Returns a default tag value, and only the tag's type carries meaning.
    /// GetNonscalarTagFromNode does the same for node iterators.
    /// </summary>
    internal static unsafe NativeStd._Nonscalar_ptr_iterator_tag GetNonscalarTagFromIterator(boost.multi_index.detail.IndexIteratorNode* a, NativeStd.IteratorTagHolder* b)
    {
        NativeStd._Nonscalar_ptr_iterator_tag result = default(NativeStd._Nonscalar_ptr_iterator_tag);
        return result;
    }

    /// <summary>
    /// Copies the node iterator _It into a through the overload that the default tag selects, then
    /// returns a.
    /// </summary>
    internal static unsafe boost.multi_index.detail.IndexNode* AssignUncheckedNodeIterator(boost.multi_index.detail.IndexNode* a, boost.multi_index.detail.IndexNode* _It)
    {
        boost.multi_index.detail.IndexNode* result;
        NativeStd._Unchanged_checked_iterator_base_type_tag tag = default(NativeStd._Unchanged_checked_iterator_base_type_tag);
        CopyUncheckedIndexNodeIterator(a, _It, tag);
        result = a;
        return result;
    }

    internal static unsafe NativeStd.forward_iterator_tag* GetForwardTagFromNode(NativeStd.forward_iterator_tag* a, boost.multi_index.detail.IndexNode* b, NativeStd.IteratorTagHolderAlt* c)
    {
        NativeStd.forward_iterator_tag* result = a;
        return result;
    }

    internal static unsafe NativeStd._Nonscalar_ptr_iterator_tag GetNonscalarTagFromNode(boost.multi_index.detail.IndexNode* a, NativeStd.IteratorTagHolderAlt* b)
    {
        NativeStd._Nonscalar_ptr_iterator_tag result = default(NativeStd._Nonscalar_ptr_iterator_tag);
        return result;
    }

    /// <summary>
    /// The iterator's first 32-bit word is read as the address of its node, and that node is then
    /// cast to the overlay id it carries. The code therefore assumes 32-bit pointers.
    /// GetJnxOverlayIdFromNode and GetRouteIdFromOrdered read their nodes the same way.
    /// </summary>
    internal static unsafe gdb.KmlOverlayDataId_t* GetKmlOverlayIdFromNode(boost.multi_index.detail.IndexIteratorNode* a)
    {
        gdb.KmlOverlayDataId_t* result = CastToKmlOverlayDataId((boost.multi_index.detail.NodeHandlerD*)*(int*)a);
        return result;
    }

    /// <summary>
    /// Identity function that returns the holder pointer it was given. PassThroughIteratorTagAlt
    /// does the same for the alternate holder type.
    /// </summary>
    internal static unsafe NativeStd.IteratorTagHolder* PassThroughIteratorTag(NativeStd.IteratorTagHolder* a)
    {
        NativeStd.IteratorTagHolder* result = a;
        return result;
    }

    internal static unsafe gdb.JnxOverlayDataId_t* GetJnxOverlayIdFromNode(boost.multi_index.detail.IndexNode* a)
    {
        gdb.JnxOverlayDataId_t* result = CastToJnxOverlayDataId((boost.multi_index.detail.NodeHandlerE*)*(int*)a);
        return result;
    }

    internal static unsafe NativeStd.IteratorTagHolderAlt* PassThroughIteratorTagAlt(NativeStd.IteratorTagHolderAlt* a)
    {
        NativeStd.IteratorTagHolderAlt* result = a;
        return result;
    }

    /// <summary>
    /// Reads a node pointer stored as a 32-bit word at offset 20 of a. It then initialises iterator
    /// b with that node and with its owning sequence a, and returns b.
    /// </summary>
    internal static unsafe NativeStd.SequenceNode.SequenceNodeLink* InitSequenceNode(NativeStd.SequenceNode* a, NativeStd.SequenceNode.SequenceNodeLink* b)
    {
        InitTrackIterator(b, (NativeStd.mj._Node*)*(int*)((nint)a + 20), a);
        NativeStd.SequenceNode.SequenceNodeLink* result = b;
        return result;
    }

    /// <summary>
    /// The segment pointer is passed as a sequence node, so the segment must begin with its
    /// trackpoint sequence.
    /// </summary>
    internal static unsafe gdb.Trackpoint_t* GetTrackpointFromSegment(gdb.TrackSegment_t* a)
    {
        gdb.Trackpoint_t* result = SequenceFirstTrackpoint((NativeStd.SequenceNode*)a);
        return result;
    }

    /// <summary>
    /// Both branches fill b and return it. For a non-empty track, the code calls ReleaseEmptyTrack
    /// first and then writes into b the end time of the last segment of the condition set at offset
    /// 1136. For an empty track, b is reset instead.
    /// </summary>
    internal static unsafe Globals.Vector2* AppendTrackOrSkip(gdb.Track_t* a, Globals.Vector2* b)
    {
        Globals.Vector2* result;
        if (!IsTrackEmpty(a))
        {
            ReleaseEmptyTrack(a);
            GetTrackSegmentEndTime(ConditionSetLastSegment((NativeStd.ConditionSet*)((nint)a + 1136)), b);
            result = b;
        }
        else
        {
            ResetTimeWrapper(b);
            result = b;
        }
        return result;
    }

    /// <summary>
    /// Passes the route exception to ThrowException as its base exception type, so the route
    /// exception must begin with that base. ThrowDuplicateWaypoint does the same.
    /// </summary>
    internal static unsafe void ThrowInvalidRoute(gdb.InvalidRoute_t* a)
    {
        ThrowException((Globals.Exception_t*)a);
    }

    /// <summary>
    /// Hands the layover time to AddTimeSpanTo for the duration slot at offset 240 of the route
    /// waypoint.
    /// </summary>
    internal static unsafe void SetRouteLayoverTime(gdb.RouteWaypoint_t* a, Globals.TimeSpan_t* aLayoverTime)
    {
        AddTimeSpanTo((Globals.LayoverDuration*)((nint)a + 240), aLayoverTime);
    }

    /// <summary>
    /// Division is in doubles. For example, qks = 6 and qko = 3 give qir = 1. A qko of 0 gives an
    /// infinity or NaN instead of an exception.
    /// </summary>
    internal static void ComputeQir()
    {
        qir = qks / (2.0 * qko);
    }

    /// <summary>
    /// For example, qko = 90 gives qit = 2, and qko = 0 gives positive infinity.
    /// </summary>
    internal static void ComputeQit()
    {
        qit = 180.0 / qko;
    }

    /// <summary>
    /// For example, qko = 2 and qkp = 3 give qkq = 12.
    /// </summary>
    internal static void ComputeQkq()
    {
        qkq = 2.0 * qko * qkp;
    }

    /// <summary>
    /// Reads qkq, so calling ComputeQkq first bases qkt on the current qko and qkp. For example,
    /// qkq = 12 and qks = 4 give qkt = 3.
    /// </summary>
    internal static void ComputeQkt()
    {
        qkt = qkq / qks;
    }

    /// <summary>
    /// The Delete branch runs unless Ctrl and Alt are both held. Shift+Delete only deletes. Plain
    /// Delete prefers Remove and falls back to Delete when Remove is disabled. The early return
    /// keeps Ctrl+Delete out of the shortcut switch.
    /// </summary>
    internal static void HandleKeyDown(System.Windows.Forms.KeyEventArgs e)
    {
        System.Windows.Forms.Keys keyCode = e.KeyCode;
        if (keyCode == System.Windows.Forms.Keys.Delete && (!e.Control || !e.Alt))
        {
            e.Handled = true;
            if (e.Shift)
            {
                if (GetUserDataEditor().DeleteEnabled())
                {
                    GetUserDataEditor().DeleteSelectedData();
                }
            }
            else if (GetUserDataEditor().RemoveEnabled())
            {
                GetUserDataEditor().RemoveSelectedData();
            }
            else if (GetUserDataEditor().DeleteEnabled())
            {
                GetUserDataEditor().DeleteSelectedData();
            }
            return;
        }
        // Ctrl+C, V, X, Y and Z map to Copy, Paste, Cut, Redo and Undo. Each of them marks the
        // event handled. Any other Ctrl key, including Ctrl+Alt+Delete, is left unhandled.
        if (e.Control)
        {
            switch (keyCode)
            {
                case System.Windows.Forms.Keys.C:
                    e.Handled = true;
                    GetUserDataEditor().Copy();
                    break;
                case System.Windows.Forms.Keys.V:
                    e.Handled = true;
                    GetUserDataEditor().Paste();
                    break;
                case System.Windows.Forms.Keys.X:
                    e.Handled = true;
                    GetUserDataEditor().Cut();
                    break;
                case System.Windows.Forms.Keys.Y:
                    e.Handled = true;
                    GetUserDataEditor().Redo();
                    break;
                case System.Windows.Forms.Keys.Z:
                    e.Handled = true;
                    GetUserDataEditor().Undo();
                    break;
            }
        }
    }

    /// <summary>
    /// Finds the map view at offset 344 of the display, gets its control and gives it keyboard
    /// focus.
    /// </summary>
    internal static unsafe void FocusUserDataMap(bc.UserDataMapDisplay_t* a)
    {
        GetMapViewControl((MapView*)((nint)a + 344)).Focus();
    }

    /// <summary>
    /// Returns true when AppDisplayMode is either 0 or eMapWithFilters, and false for every other
    /// mode. The options are read fresh from the settings singleton on each call.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsMapWithFiltersMode(bc.UserDataMapEffectsLayer2D_t* a)
    {
        bc.ApplicationOptions_t appOptions = default(bc.ApplicationOptions_t);
        appOptions = GetUserSettings().ApplicationOptions;
        int flag;
        if ((int)appOptions.AppDisplayMode != 0 && appOptions.AppDisplayMode != bc.ApplicationOptions_t.AppDisplayMode_t.eMapWithFilters)
        {
            flag = 0;
        }
        else
        {
            flag = 1;
        }
        bool result = (uint)flag != 0u;
        return result;
    }

    /// <summary>
    /// For example, qly = 90 gives qlw = 0.5.
    /// </summary>
    internal static void ComputeQlw()
    {
        qlw = qly / 180.0;
    }

    /// <summary>
    /// Returns true when the name contains at least one character from the invalid path set or the
    /// invalid file-name set. For example, "a?b" returns true and "track.gpx" returns false. A null
    /// name throws at IndexOfAny.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsValidFileName(string aName)
    {
        int flag;
        if ((aName.IndexOfAny(System.IO.Path.GetInvalidPathChars()) == -1) && ((aName.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) == -1)))
        {
            flag = 0;
        }
        else
        {
            flag = 1;
        }
        bool result = (uint)flag != 0u;
        return result;
    }

    /// <summary>
    /// Same test as IsValidFileName: true means an invalid character was found.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsValidFileNameCheck(string aName)
    {
        int flag;
        if ((aName.IndexOfAny(System.IO.Path.GetInvalidPathChars()) == -1) && ((aName.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) == -1)))
        {
            flag = 0;
        }
        else
        {
            flag = 1;
        }
        bool result = (uint)flag != 0u;
        return result;
    }

    /// <summary>
    /// Calls atwz on the observer first, then destroys the ref counter at offset 52.
    /// </summary>
    internal static unsafe void DisposeUserDataObserver(bc.UserDataObserver_t* a)
    {
        atwz(a);
        DestroyRefCounter((Globals.RefCounter_t*)((nint)a + 52));
    }

    /// <summary>
    /// The table changes are not read. Every call triggers a full UpdateDatabase on the device
    /// target at offset 48.
    /// </summary>
    internal static unsafe void UpdateUserDataDatabase(bc.UserDataObserver_t* a, NativeStd.TableChangeSet* aTableChanges)
    {
        ReadDataDeviceTarget((TransferHost*)((nint)a + 48)).UpdateDatabase();
    }

    /// <summary>
    /// This and the next four methods each resolve the device target at offset 48 and return one of
    /// its capabilities or types.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool SupportsUserDataSyncOf(bc.UserDataObserver_t* a)
    {
        bool result = ReadDataDeviceTarget((TransferHost*)((nint)a + 48)).SupportsUserDataSync;
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool SupportsSendingTracksOf(bc.UserDataObserver_t* a)
    {
        bool result = ReadDataDeviceTarget((TransferHost*)((nint)a + 48)).SupportsSendingTracks;
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool SupportsSendingWaypointsOf(bc.UserDataObserver_t* a)
    {
        bool result = ReadDataDeviceTarget((TransferHost*)((nint)a + 48)).SupportsSendingWaypoints;
        return result;
    }

    internal static unsafe gdx.DeviceType_t GetDeviceTypeOf(bc.UserDataObserver_t* a)
    {
        gdx.DeviceType_t result = ReadDataDeviceTarget((TransferHost*)((nint)a + 48)).DeviceType();
        return result;
    }

    internal static unsafe gdx.UserDataTransferType_t GetUserDataTransferTypeOf(bc.UserDataObserver_t* a)
    {
        gdx.UserDataTransferType_t result = ReadDataDeviceTarget((TransferHost*)((nint)a + 48)).UserDataTransferType();
        return result;
    }

    /// <summary>
    /// Takes the pointer out of aPtr, which leaves aPtr empty, and then stores it in a. Ownership
    /// of the record moves from aPtr to a.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe Globals.TreeMoveSource* MoveAssign(Globals.TreeMoveSource* a, Globals.TreeMoveSource* aPtr)
    {
        SetRawPointer((NativeStd.HandleStorage*)a, TakeOwnership(aPtr));
        return a;
    }

    internal static unsafe NativeStd.NativeRecord* TakeOwnership(Globals.TreeMoveSource* a)
    {
        NativeStd.NativeRecord* result = ReleasePointer((NativeStd.HandleStorage*)a);
        return result;
    }

    /// <summary>
    /// Reads the stored pointer and then zeroes the slot. The caller receives sole ownership, and
    /// the holder no longer refers to the record.
    /// </summary>
    internal static unsafe NativeStd.NativeRecord* ReleasePointer(NativeStd.HandleStorage* a)
    {
        NativeStd.NativeRecord* result;
        NativeStd.NativeRecord* oldp;
        oldp = *(NativeStd.NativeRecord**)a;
        *(int*)a = 0;
        result = oldp;
        return result;
    }

    /// <summary>
    /// Each call returns the shared singleton instance, not a new provider.
    /// </summary>
    internal static bc.UserDataProvider_t GetUserDataProviderInstance()
    {
        bc.UserDataProvider_t result;
        result = Native.Singleton_t<bc.UserDataProvider_t>.Instance;
        return result;
    }

    /// <summary>
    /// Negates WaypointIdEquals, so a pair of equal ids returns false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotEqualWaypointId(gdb.WaypointId_t* lhs, gdb.WaypointId_t* rhs)
    {
        int flag;
        if (!WaypointIdEquals(lhs, rhs))
        {
            flag = 1;
        }
        else
        {
            flag = 0;
        }
        bool result = (uint)flag != 0u;
        return result;
    }

    /// <summary>
    /// For example, qmr = 10 and qos = 5 give qms = 1.
    /// </summary>
    internal static void ComputeQms()
    {
        qms = qmr / (2.0 * qos);
    }

    /// <summary>
    /// For example, qos = 45 gives qmu = 4.
    /// </summary>
    internal static void ComputeQmu()
    {
        qmu = 180.0 / qos;
    }

    /// <summary>
    /// For example, qos = 45 gives qoq = 0.25.
    /// </summary>
    internal static void ComputeQoq()
    {
        qoq = qos / 180.0;
    }

    /// <summary>
    /// Returns true only when the 32-bit kind at offset 96 is 3, 5 or 8. For example, a kind of 4
    /// returns false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsListKindSpecial(gfi.List_t* a)
    {
        int flag;
        if (*(int*)((nint)a + 96) != 3 && *(int*)((nint)a + 96) != 5 && *(int*)((nint)a + 96) != 8)
        {
            flag = 0;
        }
        else
        {
            flag = 1;
        }
        bool result = (uint)flag != 0u;
        return result;
    }

    /// <summary>
    /// For example, qpb = 8 and qpe = 2 give qpc = 2.
    /// </summary>
    internal static void ComputeQpc()
    {
        qpc = qpb / (2.0 * qpe);
    }

    /// <summary>
    /// For example, qpe = 60 gives qpf = 3.
    /// </summary>
    internal static void ComputeQpf()
    {
        qpf = 180.0 / qpe;
    }

    /// <summary>
    /// K0, false easting and false northing are adjacent 8-byte doubles at offsets 16, 24 and 32.
    /// Each getter and its setter must use the same offset.
    /// </summary>
    internal static unsafe double GetGridK0(geo.UserGrid_t* a)
    {
        double result = *(double*)((nint)a + 16);
        return result;
    }

    internal static unsafe void SetGridK0(geo.UserGrid_t* a, double aK0)
    {
        *(double*)((nint)a + 16) = aK0;
    }

    internal static unsafe double GetGridFalseEasting(geo.UserGrid_t* a)
    {
        double result = *(double*)((nint)a + 24);
        return result;
    }

    internal static unsafe void SetGridFalseEasting(geo.UserGrid_t* a, double aFalseEasting)
    {
        *(double*)((nint)a + 24) = aFalseEasting;
    }

    internal static unsafe double GetGridFalseNorthing(geo.UserGrid_t* a)
    {
        double result = *(double*)((nint)a + 32);
        return result;
    }

    internal static unsafe void SetGridFalseNorthing(geo.UserGrid_t* a, double aFalseNorthing)
    {
        *(double*)((nint)a + 32) = aFalseNorthing;
    }

    /// <summary>
    /// For example, qrc = 180 gives qrd = 1.
    /// </summary>
    internal static void ComputeQrd()
    {
        qrd = 180.0 / qrc;
    }

    /// <summary>
    /// Returns addresses inside the result, at offset 312 for the string and 340 for the type.
    /// These pointers stay valid only while the result object is alive.
    /// </summary>
    internal static unsafe NativeStd.NativeString* GetUserDataResultBuffer(fnd.UserDataResult_t* a)
    {
        NativeStd.NativeString* result = (NativeStd.NativeString*)((nint)a + 312);
        return result;
    }

    internal static unsafe fnd.UserDataResult_t.GdbType_t* GetUserDataResultGdbType(fnd.UserDataResult_t* a)
    {
        fnd.UserDataResult_t.GdbType_t* result = (fnd.UserDataResult_t.GdbType_t*)((nint)a + 340);
        return result;
    }

    /// <summary>
    /// For example, qrf = 4 and qtg = 1 give qrg = 2.
    /// </summary>
    internal static void ComputeQrg()
    {
        qrg = qrf / (2.0 * qtg);
    }

    /// <summary>
    /// For example, qtg = 30 gives qri = 6.
    /// </summary>
    internal static void ComputeQri()
    {
        qri = 180.0 / qtg;
    }

    /// <summary>
    /// For example, qtg = 90 gives qte = 0.5.
    /// </summary>
    internal static void ComputeQte()
    {
        qte = qtg / 180.0;
    }

    internal static void ApplyApplicationOptions(bc.ApplicationOptions_t a)
    {
    }

    /// <summary>
    /// Assigning null first has no effect, because the result is always replaced by the shared
    /// Instance.
    /// </summary>
    internal static bc.UserSettings_t GetUserSettings()
    {
        bc.UserSettings_t result = null;

        result = bc.UserSettings_t.Instance;
        return result;
    }

    /// <summary>
    /// TotalSeconds keeps fractions. For example, a TimeSpan of 1 minute 30.5 seconds passes 90.5.
    /// </summary>
    internal static unsafe Globals.TimeSpan_t* SetTimeSpanSeconds(Globals.TimeSpan_t* a, System.TimeSpan aTimeSpan)
    {
        InitTimeSpan(a, aTimeSpan.TotalSeconds);
        Globals.TimeSpan_t* result = a;
        return result;
    }

    /// <summary>
    /// A zero offset returns the localized string for the GMT key. Any other offset formats
    /// absolute hours and minutes with a sign-specific localized pattern, and the pattern text is
    /// used as its own resource key. Days and seconds are dropped. For example, −5:30 supplies 5
    /// and 30 to the minus pattern.
    /// </summary>
    internal static string FormatUtcOffset(System.TimeSpan aUtcOffset)
    {
        string format = null;
        string result;
        if (aUtcOffset == System.TimeSpan.Zero)
        {
            result = GetResManager2().GetString("GMT");
        }
        else
        {
            if (aUtcOffset > System.TimeSpan.Zero)
            {
                format = GetResManager2().GetString("GMT+{0:00}:{1:00}");
            }
            else
            {
                format = GetResManager2().GetString("GMT-{0:00}:{1:00}");
            }
            result = string.Format(format, Math.Abs(aUtcOffset.Hours), Math.Abs(aUtcOffset.Minutes));
        }
        return result;
    }

    /// <summary>
    /// Returns the address at offset 240 of the registry object, so the result shares its lifetime.
    /// </summary>
    internal static unsafe win.RegistryNodeA* GetRegistryNodeA(win.Registry_t* a)
    {
        win.RegistryNodeA* result = (win.RegistryNodeA*)((nint)a + 240);
        return result;
    }

    /// <summary>
    /// Both steps use the slot at offset 104. Setting the value first lets the save check see the
    /// value just stored.
    /// </summary>
    internal static unsafe void SetTimeSpanAndSave(win.RegistryEntries* a, Globals.TimeSpan_t* aValue)
    {
        SetTimeSpanValue(a, aValue);
        SaveTimeSpanIfValid(a);
    }

    internal static unsafe void SetTimeSpanValue(win.RegistryEntries* a, Globals.TimeSpan_t* aValue)
    {
        AddTimeSpanTo((Globals.LayoverDuration*)((nint)a + 104), aValue);
    }

    /// <summary>
    /// Writes to the key at offset 8, under the name at offset 72, only when the flag at offset 104
    /// is set. Otherwise nothing is written.
    /// </summary>
    internal static unsafe void SaveTimeSpanIfValid(win.RegistryEntries* a)
    {
        if (IsFlagSet((Globals.FlagHolder*)((nint)a + 104)))
        {
            WriteTimeSpanToRegistry((win.RegKey_t*)((nint)a + 8), (NativeStd.NativeString*)((nint)a + 72), GetOptionalTimeSpanValue((Globals.FlagHolder*)((nint)a + 104)));
        }
    }

    /// <summary>
    /// Writes the 8 bytes at aValue with the fixed type code 3.
    /// </summary>
    internal static unsafe void WriteTimeSpanToRegistry(win.RegKey_t* a, NativeStd.NativeString* aName, Globals.TimeSpan_t* aValue)
    {
        WriteRegistryValue((Windows2.RegKey_t*)a, aName, 3u, (void*)aValue, 8u);
    }

    /// <summary>
    /// For example, qtr = 6 and qtu = 1 give qts = 3.
    /// </summary>
    internal static void ComputeQts()
    {
        qts = qtr / (2.0 * qtu);
    }

    /// <summary>
    /// For example, qtu = 90 gives qtv = 2.
    /// </summary>
    internal static void ComputeQtv()
    {
        qtv = 180.0 / qtu;
    }

    /// <summary>
    /// Empty or missing clipboard text gives null without parsing. Any other text is handed to
    /// ParseAbsoluteUri, which decides the result.
    /// </summary>
    internal static System.Uri GetUriFromClipboard()
    {
        string myClipBoard = null;
        System.Uri result;
        myClipBoard = System.Windows.Forms.Clipboard.GetText();
        if (!string.IsNullOrEmpty(myClipBoard))
        {
            result = ParseAbsoluteUri(myClipBoard);
        }
        else {
            result = null; 
        }

        return result;
    }

    /// <summary>
    /// First tries a paragraph with the description id. '.' does not match newlines, so the greedy
    /// (.+) ends at the last "&lt;/p&gt;" on that line. Line-break tags become CRLF. For example,
    /// "&lt;p id=\"eow-description\"&gt;a&lt;br&gt;b&lt;/p&gt;" yields "a\r\nb".
    /// </summary>
    internal static string ExtractDescriptionFromHtml(string aHtmlSource)
    {
        string result;
        System.Text.RegularExpressions.Match reSearch = null;
        result = null;
        reSearch = System.Text.RegularExpressions.Regex.Match(aHtmlSource, @"<p\s*id=""eow-description""\s*>(.+)</p>", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        string description;
        if (reSearch.Success && (reSearch.Groups.Count == 2))
        {
            result = reSearch.Groups[1].ToString();
            result = result.Replace("<br />", "\r\n");
            result = result.Replace("<br/>", "\r\n");
            result = result.Replace("<br>", "\r\n");
            // The lazy match removes each remaining tag, including tags that run across a newline,
            // and keeps the text between the tags. Entity decoding comes after tag stripping, so
            // an encoded &lt; in the text turns into a literal < instead of being removed as a
            // tag.
            result = System.Text.RegularExpressions.Regex.Replace(result, @"<(.|\n)*?>", string.Empty);
            description = System.Web.HttpUtility.HtmlDecode(result);
        }
        else
        {
            // The fallback reads the description meta tag's content and decodes its entities, with
            // no tag stripping. When neither pattern matches, the method returns an empty string,
            // not null.
            reSearch = System.Text.RegularExpressions.Regex.Match(aHtmlSource, @"<\s*meta\s+name=""description""\s+content=""(.+)""\s*>", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            if (reSearch.Success && (reSearch.Groups.Count == 2))
            {
                description = System.Web.HttpUtility.HtmlDecode(reSearch.Groups[1].ToString());
            }
            else
            {
                description = string.Empty;
            }
        }
        return description;
    }

    /// <summary>
    /// For example, qvw = 20 gives qvx = 9.
    /// </summary>
    internal static void ComputeQvx()
    {
        qvx = 180.0 / qvw;
    }

    /// <summary>
    /// For example, qwr = 45 gives qws = 0.25.
    /// </summary>
    internal static void ComputeQws()
    {
        qws = qwr / 180.0;
    }

    /// <summary>
    /// For example, qxb = 12 and qxe = 3 give qxc = 2.
    /// </summary>
    internal static void ComputeQxc()
    {
        qxc = qxb / (2.0 * qxe);
    }

    /// <summary>
    /// For example, qxe = 180 gives qxf = 1.
    /// </summary>
    internal static void ComputeQxf()
    {
        qxf = 180.0 / qxe;
    }

    /// <summary>
    /// The signed 32-bit word at offset 240 is reinterpreted as unsigned, so −1 becomes 4294967295.
    /// GetMapPointId reads offset 344 the same way.
    /// </summary>
    internal static unsafe uint GetMapAddressId(map.MapAddressNearestResult_t* a)
    {
        uint result = (uint)(*(int*)((nint)a + 240));
        return result;
    }

    /// <summary>
    /// Reads the 16-bit value at offset 236. The next method reads the single byte at offset 238,
    /// right after it.
    /// </summary>
    internal static unsafe ushort GetMapAddressShort(map.MapAddressNearestResult_t* a)
    {
        ushort result = *(ushort*)((nint)a + 236);
        return result;
    }

    internal static unsafe byte GetMapAddressByte(map.MapAddressNearestResult_t* a)
    {
        byte result = *(byte*)((nint)a + 238);
        return result;
    }

    internal static unsafe uint GetMapPointId(map.MapPointNearestResult_t* a)
    {
        uint result = (uint)(*(int*)((nint)a + 344));
        return result;
    }

    internal static unsafe bc.WaypointFactory_t* PassThroughWaypointFactory(bc.WaypointFactory_t* a)
    {
        bc.WaypointFactory_t* result = a;
        return result;
    }

    /// <summary>
    /// Destroys only the base filter part of the waypoint filter.
    /// </summary>
    internal static unsafe void ClearUserWaypointFilter2(bc.UserWaypointFilter_t* a)
    {
        DestroyUserWaypointFilterBase((gdb.Filter_t*)a);
    }

    /// <summary>
    /// Destroys only the feature id at offset 16. The leading id fields stay as they are.
    /// </summary>
    internal static unsafe void ResetMapIds(gdb.MapIds_t* a)
    {
        DestroyExtFeatureId((gdb.ExtFeatureId_t*)((nint)a + 16));
    }

    /// <summary>
    /// Zeroes the stored pointer without freeing it, which is unlike ReleaseNativeHandle. Use it
    /// only when ownership has already moved elsewhere.
    /// </summary>
    internal static unsafe Globals.NativeHandle2* ResetNativeHandle(Globals.NativeHandle2* a)
    {
        *(int*)a = 0;
        Globals.NativeHandle2* result = a;
        return result;
    }

    internal static unsafe void ReleaseNativeHandle(Globals.NativeHandle2* a)
    {
        DeleteNativeHandle(a);
    }

    /// <summary>
    /// True exactly when the 32-bit count at offset 28 is zero.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEmptyHandle(NativeStd.SetContainerE* a)
    {
        int flag;
        if (GetListSize(a) == 0u)
        {
            flag = 1;
        }
        else
        {
            flag = 0;
        }
        bool result = (uint)flag != 0u;
        return result;
    }

    internal static unsafe gdb.WaypointId_t* GetWaypointIdFromIterator(NativeStd.SetContainerE.iterator* a)
    {
        gdb.WaypointId_t* result = GetWaypointIdAt((NativeStd.SetContainerE.const_iterator*)a);
        return result;
    }

    /// <summary>
    /// Moves the pointer out of rhs and resets a to it. rhs gives up its pointer in this step.
    /// </summary>
    internal static unsafe Globals.AutoPtrHolder* AssignTreeHolder(Globals.AutoPtrHolder* a, Globals.AutoPtrHolder* rhs)
    {
        AssignTreeBase((NativeStd.PointerStore*)a, (NativeStd.PointerStore*)rhs);
        Globals.AutoPtrHolder* result = a;
        return result;
    }

    /// <summary>
    /// Frees the pointee and then zeroes the slot. After the call the holder is empty and does not
    /// point at freed memory.
    /// </summary>
    internal static unsafe void DeleteNativeHandle(Globals.NativeHandle2* a)
    {
        delete((void*)*(int*)a);
        *(int*)a = 0;
    }

    internal static unsafe NativeStd.PointerStore* AssignTreeBase(NativeStd.PointerStore* a, NativeStd.PointerStore* _Right)
    {
        ResetNearestResultPointer(a, TakePointer(_Right));
        NativeStd.PointerStore* result = a;
        return result;
    }

    internal static unsafe uint GetListSize(NativeStd.SetContainerE* a)
    {
        uint result = (uint)(*(int*)((nint)a + 28));
        return result;
    }

    /// <summary>
    /// Copies the string value into the slot at offset 588 of the waypoint.
    /// </summary>
    internal static unsafe void SetWaypointVideoUrl(gdb.Waypoint_t* a, NativeStd.NativeString* aVideoUrl)
    {
        CopyNativeStringValue((NativeStd.NativeString*)((nint)a + 588), aVideoUrl);
    }

    internal static unsafe void SetWaypointMapIds(gdb.Waypoint_t* a, gdb.MapIds_t* aValue)
    {
        AssignMapIds((gdb.MapIds_t*)((nint)a + 468), aValue);
        // UpdateWaypointMapIdIndex runs after the assignment so that it sees the new map ids.
        UpdateWaypointMapIdIndex(a);
    }

    internal static unsafe gdb.ExtFeatureId_t* AssignExtFeatureId(gdb.ExtFeatureId_t* a, gdb.ExtFeatureId_t* b)
    {
        AssignArrayBuffer((NativeStd.ArrayBuffer*)a, (NativeStd.ArrayBuffer*)b);
        gdb.ExtFeatureId_t* result = a;
        return result;
    }

    /// <summary>
    /// Copies fields one at a time: 16 bits at offset 0, the byte at offset 2, 32-bit words at
    /// offsets 4, 8 and 12, then the feature-id buffer at offset 16. Byte 3 is not copied.
    /// </summary>
    internal static unsafe gdb.MapIds_t* AssignMapIds(gdb.MapIds_t* a, gdb.MapIds_t* b)
    {
        *(ushort*)a = *(ushort*)b;
        *(byte*)((nint)a + 2) = *(byte*)((nint)b + 2);
        *(int*)((nint)a + 4) = *(int*)((nint)b + 4);
        *(int*)((nint)a + 8) = *(int*)((nint)b + 8);
        *(int*)((nint)a + 12) = *(int*)((nint)b + 12);
        AssignExtFeatureId((gdb.ExtFeatureId_t*)((nint)a + 16), (gdb.ExtFeatureId_t*)((nint)b + 16));
        gdb.MapIds_t* result = a;
        return result;
    }

    /// <summary>
    /// Same as SetWaypointMapIds, except that the target slot is at offset 508.
    /// </summary>
    internal static unsafe void SetWaypointMapIdsAlt(gdb.Waypoint_t* a, gdb.MapIds_t* aValue)
    {
        AssignMapIds((gdb.MapIds_t*)((nint)a + 508), aValue);
        UpdateWaypointMapIdIndex(a);
    }

    /// <summary>
    /// Allocates 4 bytes and copies *aValue into them. If the allocation returns null, the holder
    /// receives null.
    /// </summary>
    internal static unsafe Globals.HandleHolder3* CreateHandleFromValue(Globals.HandleHolder3* a, uint* aValue)
    {
        uint* value;
        uint* p;
        p = (uint*)@new(4u);
        if (p != null)
        {
            *(int*)p = *(int*)aValue;
            value = p;
        }
        else
        {
            value = null;
        }
        *(uint**)a = value;
        return a;
    }

    /// <summary>
    /// These three methods return addresses inside the preferences object at offsets 416, 208 and
    /// 104.
    /// </summary>
    internal static unsafe win.PrefsNodeA* GetWaypointPrefs416(gdb.WaypointPreferences_t* a)
    {
        win.PrefsNodeA* result = (win.PrefsNodeA*)((nint)a + 416);
        return result;
    }

    internal static unsafe win.PrefsNodeB* GetWaypointPrefs208(gdb.WaypointPreferences_t* a)
    {
        win.PrefsNodeB* result = (win.PrefsNodeB*)((nint)a + 208);
        return result;
    }

    internal static unsafe win.PrefsNodeB* GetWaypointPrefs104(gdb.WaypointPreferences_t* a)
    {
        win.PrefsNodeB* result = (win.PrefsNodeB*)((nint)a + 104);
        return result;
    }


    /// <summary>
    /// Inserts node b into ordered index a at the position that GetRouteNodeFromHeader returns.
    /// BuildOrderedNodeB uses FindSecondaryHeader instead.
    /// </summary>
    internal static unsafe boost.multi_index.detail.NodeRefA* BuildOrderedNodeA(boost.multi_index.detail.IndexHeadB* a, boost.multi_index.detail.NodeRefA* b)
    {
        InsertPlanNode(a, b, GetRouteNodeFromHeader(a));
        boost.multi_index.detail.NodeRefA* result = b;
        return result;
    }

    internal static unsafe boost.multi_index.detail.NodeRefA* BuildOrderedNodeB(boost.multi_index.detail.IndexHeadB* a, boost.multi_index.detail.NodeRefA* b)
    {
        InsertPlanNode(a, b, FindSecondaryHeader(a));
        boost.multi_index.detail.NodeRefA* result = b;
        return result;
    }

    internal static unsafe gdb.WaypointId_t* GetWaypointIdFromIter(NativeStd.SetContainerE.iterator* a)
    {
        gdb.WaypointId_t* result = GetWaypointIdFromIterator(a);
        return result;
    }

    /// <summary>
    /// Increments the iterator in place through the const-iterator view and returns the same
    /// pointer.
    /// </summary>
    internal static unsafe NativeStd.SetContainerE.iterator* AdvanceWaypointIterator2(NativeStd.SetContainerE.iterator* a)
    {
        IncrementWaypointIdConstIterator((NativeStd.SetContainerE.const_iterator*)a);
        NativeStd.SetContainerE.iterator* result = a;
        return result;
    }

    internal static unsafe gdb.RouteId_t* GetRouteIdFromIterator(NativeStd.NativeContainer.iterator* a)
    {
        gdb.RouteId_t* result = GetRouteIdAtConstIterator((NativeStd.NativeContainer.const_iterator*)a);
        return result;
    }

    /// <summary>
    /// Both methods return null. Callers receive a null marker instead of a range or base object.
    /// </summary>
    internal static unsafe boost.NullRange* GetNullRange(NativeStd.ForeachSource* a)
    {
        boost.NullRange* result = null;
        return result;
    }

    internal static unsafe boost.foreach_detail_.ForeachTag* GetNullForeachBase(NativeStd.ForeachSource* a, boost.mpl.ForeachMarker* b)
    {
        boost.foreach_detail_.ForeachTag* result = null;
        return result;
    }

    /// <summary>
    /// The foreach loop ends when its current and end cursors, read as route iterators, are equal.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsForeachEnd(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.auto_any_base* end, boost.foreach_detail_.ForeachTag* tag)
    {
        bool result = RouteIdConstIteratorsEqual((NativeStd.NativeContainer.const_iterator*)ToRouteIterator(cur), (NativeStd.NativeContainer.const_iterator*)ToRouteIterator(end));
        return result;
    }

    /// <summary>
    /// Advances the cursor in place. GetRouteIdForeach then reads the id at its new position.
    /// </summary>
    internal static unsafe void AdvanceForeach(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.ForeachTag* tag)
    {
        AdvanceRouteIterator(ToRouteIterator(cur));
    }

    internal static unsafe gdb.RouteId_t* GetRouteIdForeach(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.ForeachTag* tag)
    {
        gdb.RouteId_t* result = GetRouteIdFromIterator(ToRouteIterator(cur));
        return result;
    }

    internal static unsafe boost.multi_index.detail.IndexHeadB* ToOrderedHeaderPtr(boost.multi_index.ContainerB* a)
    {
        nint address;
        if (a != null)
        {
            address = (nint)a + 9;
        }
        else
        {
            address = 0;
        }
        boost.multi_index.detail.IndexHeadB* result = (boost.multi_index.detail.IndexHeadB*)address;
        return result;
    }

    /// <summary>
    /// Builds an insert iterator on container _Cont at position _Where inside a.
    /// </summary>
    internal static unsafe NativeStd.ForeachCursor* InsertSequenceAt(NativeStd.ForeachCursor* a, NativeStd.ForeachSource* _Cont, NativeStd.NativeContainer.iterator _Where)
    {
        ConstructRouteIdInsertIterator(a, _Cont, _Where);
        NativeStd.ForeachCursor* result = a;
        return result;
    }

    internal static unsafe NativeStd.NativeContainer.iterator* AdvanceRouteIterator(NativeStd.NativeContainer.iterator* a)
    {
        IncrementRouteIdConstIterator((NativeStd.NativeContainer.const_iterator*)a);
        NativeStd.NativeContainer.iterator* result = a;
        return result;
    }

    /// <summary>
    /// Copies the 32-bit pointer value held at t into a, so a refers to the source rather than to
    /// t.
    /// </summary>
    internal static unsafe boost.foreach_detail_.ForeachCursorHolder* AssignForeachCursor(boost.foreach_detail_.ForeachCursorHolder* a, NativeStd.ForeachSource** t)
    {
        *(int*)a = *(int*)t;
        return a;
    }

    internal static unsafe NativeStd.ForeachSource** GetForeachPtrPtr(boost.foreach_detail_.auto_any_base* a)
    {
        NativeStd.ForeachSource** result = (NativeStd.ForeachSource**)a;
        return result;
    }

    internal static unsafe NativeStd.ForeachSource* PassThroughForeachSource(NativeStd.ForeachSource* t)
    {
        NativeStd.ForeachSource* result = t;
        return result;
    }

    /// <summary>
    /// Hands a to SetRouteIdIteratorToBegin through InsertRouteNode. The Alt variant hands it to
    /// SetRouteIdIteratorToEnd.
    /// </summary>
    internal static unsafe NativeStd.NativeContainer.iterator* AssignRouteIterator(NativeStd.NativeContainer.iterator* a, NativeStd.ForeachSource* r)
    {
        InsertRouteNode(a, r);
        NativeStd.NativeContainer.iterator* result = a;
        return result;
    }

    internal static unsafe NativeStd.NativeContainer.iterator* AssignRouteIteratorAlt(NativeStd.NativeContainer.iterator* a, NativeStd.ForeachSource* r)
    {
        InsertRouteNodeAlt(a, r);
        NativeStd.NativeContainer.iterator* result = a;
        return result;
    }

    /// <summary>
    /// The cursor's storage is used directly as a route iterator, so the iterator must sit at
    /// offset 0.
    /// </summary>
    internal static unsafe NativeStd.NativeContainer.iterator* ToRouteIterator(boost.foreach_detail_.auto_any_base* a)
    {
        NativeStd.NativeContainer.iterator* result = (NativeStd.NativeContainer.iterator*)a;
        return result;
    }

    internal static unsafe NativeStd.NativeContainer.iterator* AssignUncheckedRouteIterator(NativeStd.NativeContainer.iterator* a, NativeStd.NativeContainer.iterator* _It)
    {
        NativeStd.NativeContainer.iterator* result;
        NativeStd._Unchanged_checked_iterator_base_type_tag tag = default(NativeStd._Unchanged_checked_iterator_base_type_tag);
        CopyUncheckedRouteIdIterator(a, _It, tag);
        result = a;
        return result;
    }

    internal static unsafe boost.multi_index.detail.NodeRefA* AssignUncheckedOrderedIterator(boost.multi_index.detail.NodeRefA* a, boost.multi_index.detail.NodeRefA* _It)
    {
        boost.multi_index.detail.NodeRefA* result;
        NativeStd._Unchanged_checked_iterator_base_type_tag tag = default(NativeStd._Unchanged_checked_iterator_base_type_tag);
        CopyUncheckedOrderedIndexIterator(a, _It, tag);
        result = a;
        return result;
    }

    internal static unsafe gdb.RouteId_t* GetRouteIdFromOrdered(boost.multi_index.detail.NodeRefA* a)
    {
        gdb.RouteId_t* result = CastToRouteId((boost.multi_index.detail.NodeHandlerB*)*(int*)a);
        return result;
    }

    internal static unsafe NativeStd.ForeachCursor* PassThroughForeachCursor(NativeStd.ForeachCursor* a)
    {
        NativeStd.ForeachCursor* result = a;
        return result;
    }

    internal static unsafe NativeStd.ForeachCursor* PassThroughForeachCursorInt(NativeStd.ForeachCursor* a, int b)
    {
        NativeStd.ForeachCursor* result = a;
        return result;
    }

    internal static unsafe NativeStd.ForeachSource* PassThroughSourceInt(NativeStd.ForeachSource* v, int tag)
    {
        NativeStd.ForeachSource* result = v;
        return result;
    }

    /// <summary>
    /// Stores v in the holder. GetSourceFromForeachValue reads back the same pointer.
    /// </summary>
    internal static unsafe boost.detail.ForeachValueHolder* AssignForeachValue(boost.detail.ForeachValueHolder* a, NativeStd.ForeachSource* v)
    {
        *(NativeStd.ForeachSource**)a = v;
        return a;
    }

    internal static unsafe NativeStd.ForeachSource* GetSourceFromForeachValue(boost.detail.ForeachValueHolder* a)
    {
        NativeStd.ForeachSource* result = *(NativeStd.ForeachSource**)a;
        return result;
    }

    /// <summary>
    /// Clears the proxy base first and then zeroes the 32-bit word at offset 4.
    /// </summary>
    internal static unsafe NativeStd.NativeContainer.const_iterator* ResetConstRouteIterator(NativeStd.NativeContainer.const_iterator* a)
    {
        ClearRouteIdIteratorProxy((NativeStd.ListHeadBase*)a);
        *(int*)((nint)a + 4) = 0;
        return a;
    }

    internal static unsafe NativeStd.NativeContainer.iterator* InsertRouteNode(NativeStd.NativeContainer.iterator* a, NativeStd.ForeachSource* c)
    {
        SetRouteIdIteratorToBegin((NativeStd.NativeContainer*)c, a);
        NativeStd.NativeContainer.iterator* result = a;
        return result;
    }

    internal static unsafe NativeStd.NativeContainer.iterator* InsertRouteNodeAlt(NativeStd.NativeContainer.iterator* a, NativeStd.ForeachSource* c)
    {
        SetRouteIdIteratorToEnd((NativeStd.NativeContainer*)c, a);
        NativeStd.NativeContainer.iterator* result = a;
        return result;
    }

    /// <summary>
    /// Returns the address at offset 96 of the waypoint, so writes through it change the waypoint.
    /// </summary>
    internal static unsafe gdb.DisplayMode_t* GetDisplayModePtr(gdb.Waypoint_t* a)
    {
        gdb.DisplayMode_t* result = (gdb.DisplayMode_t*)((nint)a + 96);
        return result;
    }

    /// <summary>
    /// For example, rac = 10 and raf = 5 give rad = 1.
    /// </summary>
    internal static void ComputeRad()
    {
        rad = rac / (2.0 * raf);
    }

    /// <summary>
    /// For example, raf = 36 gives rag = 5.
    /// </summary>
    internal static void ComputeRag()
    {
        rag = 180.0 / raf;
    }

    /// <summary>
    /// For example, rcg = 60 gives rch = 3.
    /// </summary>
    internal static void ComputeRch()
    {
        rch = 180.0 / rcg;
    }

    /// <summary>
    /// Accepts only enum values 0 through 4. For example, 5 returns false. IsValidDisplayModeAlt
    /// applies the same test.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsValidDisplayMode(bc.DisplayModeTag_t aDisplayMode)
    {
        int flag;
        if ((int)aDisplayMode.Enum != 0 && aDisplayMode.Enum != (gdb.DisplayMode_t)1 && aDisplayMode.Enum != (gdb.DisplayMode_t)2 && aDisplayMode.Enum != (gdb.DisplayMode_t)3 && aDisplayMode.Enum != (gdb.DisplayMode_t)4)
        {
            flag = 0;
        }
        else
        {
            flag = 1;
        }
        bool result = (uint)flag != 0u;
        return result;
    }

    /// <summary>
    /// For example, rco = 90 gives rcp = 2.
    /// </summary>
    internal static void ComputeRcp()
    {
        rcp = 180.0 / rco;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsValidDisplayModeAlt(bc.DisplayModeTag_t aDisplayMode)
    {
        int flag;
        if ((int)aDisplayMode.Enum != 0 && aDisplayMode.Enum != (gdb.DisplayMode_t)1 && aDisplayMode.Enum != (gdb.DisplayMode_t)2 && aDisplayMode.Enum != (gdb.DisplayMode_t)3 && aDisplayMode.Enum != (gdb.DisplayMode_t)4)
        {
            flag = 0;
        }
        else
        {
            flag = 1;
        }
        bool result = (uint)flag != 0u;
        return result;
    }

    /// <summary>
    /// For example, rcv = 45 gives rcw = 4.
    /// </summary>
    internal static void ComputeRcw()
    {
        rcw = 180.0 / rcv;
    }

    internal static unsafe void ThrowDuplicateWaypoint(bc.DuplicateWaypoint_t* a)
    {
        ThrowException((Globals.Exception_t*)a);
    }

    /// <summary>
    /// Returns the contact info's own address as a string, so that string must be its first member.
    /// </summary>
    internal static unsafe NativeStd.NativeString* GetContactInfoVideoPtr(gdb.ContactInfo_t* a)
    {
        NativeStd.NativeString* result = (NativeStd.NativeString*)a;
        return result;
    }

    /// <summary>
    /// Returns addresses of the strings at offsets 304 and 332 inside the waypoint. These addresses
    /// stay valid only while the waypoint is alive.
    /// </summary>
    internal static unsafe NativeStd.NativeString* GetWaypointPtr304(gdb.Waypoint_t* a)
    {
        NativeStd.NativeString* result = (NativeStd.NativeString*)((nint)a + 304);
        return result;
    }

    internal static unsafe NativeStd.NativeString* GetWaypointPtr332(gdb.Waypoint_t* a)
    {
        NativeStd.NativeString* result = (NativeStd.NativeString*)((nint)a + 332);
        return result;
    }
}
