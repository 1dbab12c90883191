/*
 * Static helpers that read and write native structures through fixed byte offsets, on a 32-bit
 * layout where each pointer takes four bytes. Checked iterators over contiguous arrays (8-byte
 * positions, 12-byte sonar points, 100-byte form fields) keep their element pointer at offset 4.
 * Before any move or read, they test that pointer against the owning container's first and last
 * pointers at offsets 12 and 16. Binary node trees keep a head node at offset 24, whose left,
 * parent and right links hold the leftmost node, the root and the rightmost node, and a count at
 * offset 28. Other helpers route callbacks to managed event objects reached through GCHandle
 * values, send window messages, and ask the user before closing while transfers are pending.
 */
using zip;
using System;
using System.Runtime.InteropServices;
using Gdiplus;
using geo;
using gcs;
using gdb;
using gdi;
using bc;
using snr;
using net;
using thr;
using System.Windows.Forms;
using System.ComponentModel;
using Native;
using jnx;
using Globals;
using NativeStd;
using msclr;

internal partial class Module1
{
    [DllImport("msvcp100.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), System.Security.SuppressUnmanagedCodeSecurity, System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    public unsafe static extern char* awor(NativeString* p0);
    /// <summary>
    /// Raw user32 entry point. It is called only from SendMessage below, and only when the platform
    /// reports Win32NT.
    /// </summary>
    [DllImport("user32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall), System.Security.SuppressUnmanagedCodeSecurity, System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    public unsafe static extern int SendMessageW(NativeWindowHandle* p0, uint p1, uint p2, int p3);

    /// <summary>
    /// Reads the rectangle as four floats: x at 0, y at 4, width at 8 and height at 12. The test is
    /// half-open: the left and top edges count as inside, the right and bottom edges do not. With x
    /// 10 and width 5, x = 10 returns 1 and x = 15 returns 0. It returns an int, 1 or 0, rather
    /// than a bool.
    /// </summary>
    internal unsafe static int ContainsPoint([In] RectF* a, float x, float y)
    {
        return (((((((x < *(float*)a) || (x >= (*(float*)a + *(float*)((byte*)a + 8)))) || (y < *(float*)((byte*)a + 4))) || (y >= (*(float*)((byte*)a + 4) + *(float*)((byte*)a + 12))))) ? 0 : 1));
    }

    internal unsafe static int ContainsPoint([In] RectF* a, [In] PointF* pt)
    {
        // The point's x sits at offset 0 and y at offset 4, matching the float order that the
        // four-argument overload expects.
        return ContainsPoint(a, *(float*)pt, *(float*)((byte*)pt + 4));
    }

    internal unsafe static VectorIterator3* RetreatVectorIterator([In] VectorIterator3* a, int _Off)
    {
        // Moving back by n is done as moving forward by -n, so both directions share one bounds
        // check.
        return AdvanceVectorIterator(a, -_Off);
    }
    
    internal unsafe static Position_t* GetPolylineData([In] Polyline_t* a)
    {
        // The position vector is embedded at offset 4 of the polyline. This returns the vector's
        // data pointer rather than a copy.
        return GetPositionData((PositionVector*)((byte*)a + 4));
    }

    internal unsafe static VectorIterator3* GetPositionVectorBegin([In] PositionVector* a, [In] VectorIterator3* b)
    {
        // The vector's first-element pointer at offset 12 becomes the iterator position. The
        // vector itself is passed as the owning container, so later bounds checks compare against
        // its offsets 12 and 16.
        InitVectorIterator(b, *(Position_t**)((byte*)a + 12), (_Container_base_aux*)a);
        return b;
    }

    internal unsafe static VectorIterator3* GetPolylineBegin([In] Polyline_t* a, [In] VectorIterator3* b)
    {
        // Same as GetPositionVectorBegin on the vector embedded at offset 4. The caller supplies
        // and owns the iterator storage b.
        GetPositionVectorBegin((PositionVector*)((byte*)a + 4), b);
        return b;
    }

    internal unsafe static VectorIterator3* IncrementVectorIterator([In] VectorIterator3* a)
    {
        // An iterator with no owning container cannot be bounds-checked, so it is reported through
        // _invalid_parameter_noinfo.
        if (!IteratorHasContainer((_Iterator_base_aux*)a))
        {
            _invalid_parameter_noinfo();
        }
        // Stepping from the end position is rejected. The element pointer must be strictly below
        // the container's last pointer at offset 16.
        if (*(uint*)((byte*)a + 4) >= *(uint*)((byte*)GetIteratorContainer((_Iterator_base_aux*)a) + 16))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)((byte*)a + 4) = *(int*)((byte*)a + 4) + 8;
        return a;
    }

    internal unsafe static VectorIterator3* AdvanceVectorIterator([In] VectorIterator3* a, int _Off)
    {
        if (!IteratorHasContainer((_Iterator_base_aux*)a))
        {
            _invalid_parameter_noinfo();
        }
        // The new pointer, after moving _Off elements of 8 bytes, must stay within [first, last],
        // with the end position allowed. For example, from first + 16 an offset of -2 lands on
        // first and passes, while -3 would fall below first and is reported.
        if (((uint)(*(int*)((byte*)a + 4) + _Off * 8) > *(uint*)((byte*)GetIteratorContainer((_Iterator_base_aux*)a) + 16)) || ((uint)(*(int*)((byte*)a + 4) + _Off * 8) < *(uint*)((byte*)GetIteratorContainer((_Iterator_base_aux*)a) + 12)))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)((byte*)a + 4) = *(int*)((byte*)a + 4) + _Off * 8;
        return a;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool VectorIteratorsEqual([In] VectorIterator3* a, [In] VectorIterator3* _Right)
    {
        // Comparing iterators of different containers is reported first. Only then are the raw
        // element pointers compared.
        if ((!IteratorHasContainer((_Iterator_base_aux*)a)) || (!AreIteratorBasesEqual((_Iterator_base_aux*)a, (_Iterator_base_aux*)_Right)))
        {
            _invalid_parameter_noinfo();
        }
        return (((*(uint*)((byte*)a + 4) == *(uint*)((byte*)_Right + 4)) ? true : false));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool VectorIteratorsDiffer([In] VectorIterator3* a, [In] VectorIterator3* _Right)
    {
        // Plain negation of VectorIteratorsEqual, so the same container checks apply.
        return (((VectorIteratorsEqual(a, _Right) == false) ? true : false));
    }
    
    internal unsafe static Position_t* DereferenceVectorIterator([In] VectorIterator3* a)
    {
        if (!IteratorHasContainer((_Iterator_base_aux*)a))
        {
            _invalid_parameter_noinfo();
        }
        // Reading at the end position is rejected. Only pointers strictly below the last pointer
        // may be dereferenced.
        if (*(uint*)((byte*)a + 4) >= *(uint*)((byte*)GetIteratorContainer((_Iterator_base_aux*)a) + 16))
        {
            _invalid_parameter_noinfo();
        }
        // Returns the stored element pointer itself, so the caller can write through it into the
        // vector.
        return *(Position_t**)((byte*)a + 4);
    }

    internal unsafe static IteratorProxy* InitIteratorProxy([In, Out] IteratorProxy* a)
    {
        // The proxy layers add no state of their own here. Each init only forwards to the
        // innermost base so the container link starts out cleared.
        InitIteratorBaseAux((_Iterator_base_aux*)a);
        return a;
    }

    internal unsafe static IteratorProxyBase* InitIteratorProxyBase([In, Out] IteratorProxyBase* a)
    {
        InitIteratorProxy((IteratorProxy*)a);
        return a;
    }

    internal unsafe static VectorIterator3* InitVectorIterator([In, Out] VectorIterator3* a, [In] Position_t* _Ptr, [In] _Container_base_aux* _Pvector)
    {
        InitIteratorProxyBase((IteratorProxyBase*)a);
        // A null container, or a pointer outside [first, last], is reported before the iterator
        // adopts the container. The end pointer itself is accepted, so begin and end iterators can
        // both be built.
        if (_Pvector == null || *(uint*)((byte*)_Pvector + 12) > (uint)_Ptr || (uint)_Ptr > *(uint*)((byte*)_Pvector + 16))
        {
            _invalid_parameter_noinfo();
        }
        // The container link is set before the element pointer is stored at offset 4. From then
        // on, every move and dereference is checked against this container.
        AdoptContainer((_Iterator_base_aux*)a, _Pvector); *(Position_t**)((byte*)a + 4) = (Position_t*)_Ptr;
        return a;
    }

    internal unsafe static VectorIterator3* GetPositionVectorEnd([In] PositionVector* a, [In] VectorIterator3* b)
    {
        // Same as the begin helper but built from the last pointer at offset 16, giving the
        // one-past-last position that must not be dereferenced.
        InitVectorIterator(b, *(Position_t**)((byte*)a + 16), (_Container_base_aux*)a);
        return b;
    }

    internal unsafe static VectorIterator3* GetPolylineEnd([In] Polyline_t* a, [In] VectorIterator3* b)
    {
        GetPositionVectorEnd((PositionVector*)((byte*)a + 4), b);
        return b;
    }

    internal unsafe static double* GetVectorLength([In, Out] Vector_t* a)
    {
        // Returns the address of the double at offset 8, so callers can both read and overwrite
        // the stored length.
        return (double*)((byte*)a + 8);
    }

    internal static void InitRadius1()
    {
        // Reads Circumference1 and Pi1 once. It must run after both are set, or Radius1 keeps a
        // value derived from their earlier contents.
        Radius1 = Circumference1 / (2 * Pi1);
    }

    internal static void InitDegreesPerRadian1()
    {
        // Computed once from Pi1. If Pi1 holds π, the result is about 57.2958 degrees per radian.
        DegreesPerRadian1 = 180 / Pi1;
    }

    /// <summary>
    /// Only stores the flag at offset 76. Unlike SetRubberBandPosition, nothing is redrawn here.
    /// </summary>
    internal unsafe static void SetSonarRubberBandActive([In] SonarRubberBand_t* a, [MarshalAs(UnmanagedType.U1)] bool aActive)
    {
        *(bool*)((byte*)a + 76) = aActive;
    }

    internal unsafe static SonarPointIterator* GetItemVectorEnd([In] ItemVector* a, [In, Out] SonarPointIterator* b)
    {
        // Builds the end position from the item vector's last pointer at offset 16, using the same
        // range check as the other iterator inits.
        InitSonarPointIterator(b, *(SonarPoint_t**)((byte*)a + 16), (_Container_base_aux*)a);
        return b;
    }

    internal unsafe static SonarPoint_t* DereferenceSonarPointIterator([In] SonarPointIterator* a)
    {
        if (!IteratorHasContainer((_Iterator_base_aux*)a))
        {
            _invalid_parameter_noinfo();
        }
        // Same end-position guard as DereferenceVectorIterator. The sonar iterator shares the
        // offset 4 element slot and the container offsets 12 and 16.
        if (*(uint*)((byte*)a + 4) >= *(uint*)((byte*)GetIteratorContainer((_Iterator_base_aux*)a) + 16))
        {
            _invalid_parameter_noinfo();
        }
        return *(SonarPoint_t**)((byte*)a + 4);
    }

    internal unsafe static SonarPointIterator* InitSonarPointIterator([In, Out] SonarPointIterator* a, [In] SonarPoint_t* _Ptr, [In] _Container_base_aux* _Pvector)
    {
        InitSonarIteratorProxy((SonarIteratorProxy*)a);
        if (_Pvector == null || *(uint*)((byte*)_Pvector + 12) > (uint)_Ptr || (uint)_Ptr > *(uint*)((byte*)_Pvector + 16))
        {
            _invalid_parameter_noinfo();
        }
        AdoptContainer((_Iterator_base_aux*)a, _Pvector); *(SonarPoint_t**)((byte*)a + 4) = (SonarPoint_t*)_Ptr;
        return a;
    }

    internal unsafe static SonarPointIterator* RetreatSonarPointIterator([In] SonarPointIterator* a, int _Off)
    {
        // Delegates to AdvanceSonarPointIterator with the negated offset.
        return AdvanceSonarPointIterator(a, -_Off);
    }

    internal unsafe static SonarIteratorProxy* InitSonarIteratorProxy([In, Out] SonarIteratorProxy* a)
    {
        InitSonarIteratorBase((SonarIteratorBase*)a);
        return a;
    }

    internal unsafe static SonarIteratorBase* InitSonarIteratorBase([In, Out] SonarIteratorBase* a)
    {
        InitIteratorBaseAux((_Iterator_base_aux*)a);
        return a;
    }

    internal unsafe static SonarPointIterator* AdvanceSonarPointIterator([In, Out] SonarPointIterator* a, int _Off)
    {
        if (!IteratorHasContainer((_Iterator_base_aux*)a))
        {
            _invalid_parameter_noinfo();
        }
        // Sonar points are 12 bytes wide. Moving by _Off changes the pointer by _Off × 12, so an
        // offset of 2 moves 24 bytes, and the result must stay within [first, last].
        if (((uint)(*(int*)((byte*)a + 4) + _Off * 12) > *(uint*)((byte*)GetIteratorContainer((_Iterator_base_aux*)a) + 16)) || ((uint)(*(int*)((byte*)a + 4) + _Off * 12) < *(uint*)((byte*)GetIteratorContainer((_Iterator_base_aux*)a) + 12)))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)((byte*)a + 4) = *(int*)((byte*)a + 4) + _Off * 12;
        return a;
    }

    internal unsafe static Point_t* InitPointFromDrawingPoint([In] Point_t* a, [MarshalAs(UnmanagedType.Struct), In] System.Drawing.Point aPoint)
    {
        // The integer coordinates are converted to float. SetPoint then writes them into the
        // native point.
        SetPoint(a, (float)aPoint.X, (float)aPoint.Y);
        return a;
    }

    internal static void InitRadius2()
    {
        // Must run after Circumference2 and Pi2 are set, since it reads them only once.
        Radius2 = Circumference2 / (2 * Pi2);
    }

    internal static void InitDegreesPerRadian2()
    {
        DegreesPerRadian2 = 180 / Pi2;
    }

    internal unsafe static void SetCueBanner([MarshalAs(UnmanagedType.Interface), In] TextBox aControl, [In] NativeString* aText)
    {
        // Reading Handle makes WinForms create the window handle if it does not exist yet. The
        // IsHandleCreated check that follows is therefore normally met.
        IntPtr handle = aControl.Handle; if (aControl.IsHandleCreated)
        {
            // The native string's character pointer is passed as lParam after a cast to int. That
            // cast relies on 32-bit pointers. The receiving window reads the text from that
            // address during the call.
            SendMessage((NativeWindowHandle*)aControl.Handle.ToPointer(), 5377, 0, (int)GetNativeStringChars(aText));
        }
    }

    internal unsafe static CharBuffer* AssignChar([In] CharBuffer* a, char _Ch)
    {
        // Only forwards to SetChar, which writes the character at offset 0 of the buffer.
        SetChar(a, _Ch);
        return a;
    }

    internal unsafe static CharBuffer* SetChar([In] CharBuffer* a, char _Ch)
    {
        *(char*)a = _Ch;
        return a;
    }

    internal unsafe static void SetWaypointName([In] WaypointId_t* a, [In] Name_t* aName)
    {
        // The name is embedded at offset 4 of the waypoint id, and AssignName copies into it.
        AssignName((Name_t*)((byte*)a + 4), aName);
    }

    internal unsafe static WaypointType_t* SetWaypointType([In] WaypointType_t* a, WaypointType_t.Type_t aValue)
    {
        *(int*)a = (int)aValue;
        return a;
    }

    internal static void InitDegreesPerRadian3()
    {
        DegreesPerRadian3 = 180 / Pi3;
    }

    internal unsafe static int SendMessage([In] NativeWindowHandle* hWnd, uint Msg, uint wParam, int lParam)
    {
        // user32 is there on Windows alone; elsewhere the message goes to the control's own window procedure.
        if (Environment.OSVersion.Platform != PlatformID.Win32NT)
        {
            // The handle, message number and both parameters are wrapped in a managed Message so
            // they can be passed to WndProc.
            System.Windows.Forms.Message lMessage = System.Windows.Forms.Message.Create((IntPtr)hWnd, (int)Msg, (IntPtr)wParam, (IntPtr)lParam);
            object[] lArguments = { lMessage };
            // WndProc is protected and takes the Message by ref. Reflection writes the updated
            // Message back into lArguments, which is why the result is read from the array and not
            // from lMessage.
            typeof(System.Windows.Forms.Control).GetMethod("WndProc", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(System.Windows.Forms.Control.FromHandle((IntPtr)hWnd), lArguments);
            return (int)((System.Windows.Forms.Message)lArguments[0]).Result;
        }
        int num = SendMessageW(hWnd, Msg, wParam, lParam);
        return num;
    }
    
    internal unsafe static Size_t* GetImageListSize([In] DynamicImageList_t* a, [In, Out] Size_t* b)
    {
        // The stored uint width and height, at offsets 4 and 8, are converted to float by SetSize.
        SetSize(b, *(uint*)((byte*)a + 4), *(uint*)((byte*)a + 8));
        return b;
    }

    internal unsafe static WaypointImages_t* GetWaypointImages([In] ImageBroadcaster_t* a)
    {
        // The waypoint images sit at offset 0 of the broadcaster, so a cast is enough to reach
        // them.
        return (WaypointImages_t*)a;
    }

    internal unsafe static uint GetDibHeight([In] DibSection_t* a)
    {
        // The field at offset 16 is stored as a negative int. Negating it gives the height, so
        // -480 yields 480.
        return (uint)(-*(int*)((byte*)a + 16));
    }

    internal unsafe static SizeF* SetSizeF([Out] SizeF* a, float width, float height)
    {
        *(float*)a = width;
        *(float*)((byte*)a + 4) = height; return a;
    }

    internal unsafe static Size_t* SetSize([Out] Size_t* a, float aX, float aY)
    {
        // The size is treated as the same two-float layout as SizeF: width at offset 0, height at
        // offset 4.
        SetSizeF((SizeF*)a, aX, aY);
        return a;
    }

    internal static Application_t GetApplication()
    {
        Application_t _t = Application_t.Instance;
        return _t;
    }

    internal unsafe static Synchronizer_t* GetSynchronizer([In] WindowSynchronizerHandle* a)
    {
        // The synchronizer pointer is stored at offset 4 of the handle.
        return *(Synchronizer_t**)((byte*)a + 4);
    }

    internal static void ConfirmCloseWithPendingTransfers([In] CancelEventArgs aArgs, [MarshalAs(UnmanagedType.Interface), In] Form aFormHandle)
    {
        // Cancel is reset first, so only the answers given in this method decide whether the close
        // goes ahead.
        Form form = aFormHandle; aArgs.Cancel = false;
        // Transfers to the device are asked about first. Choosing Cancel keeps the form open, and
        // choosing OK lets the next check run.
        if (GetDeviceManager().HasPendingTransfersToDevice() != false)
        {
            // The resource text is formatted with the product name. Literal backslash-n pairs in
            // it are then turned into line breaks, and each prompt offers only OK and Cancel.
            if ((MessageBox.Show(form, string.Format(GetResManager2().GetString("App shutdown transfer warning"), AppMetaData_t.ProductName()).Replace("\\n", "\n"), GetResManager2().GetString("Active Transfers"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel))
            {
                aArgs.Cancel = true;
            }
        }
        // The second question is asked only if the first prompt was not cancelled, so the user
        // sees at most two dialogs.
        if (((aArgs.Cancel == false)) && (GetTransferManager().HasPendingTransfers != false))
        {
            if ((MessageBox.Show(form, string.Format(GetResManager2().GetString("App shutdown transfer warning"), AppMetaData_t.ProductName()).Replace("\\n", "\n\n"), aFormHandle.Text, MessageBoxButtons.OKCancel,
                MessageBoxIcon.Question) == DialogResult.Cancel))
            {
                aArgs.Cancel = true;
            }
        }
    }

    internal static void SaveApplicationOptions()
    {
        // Forwards the user settings' ApplicationOptions, cast to ApplicationSettingsBase, to the
        // overload that saves them.
        SaveApplicationOptions((System.Configuration.ApplicationSettingsBase)GetUserSettings().ApplicationOptions);
    }

    internal static ApplicationFeatures_t GetApplicationFeatures()
    {
        ApplicationFeatures_t _t = Singleton_t<ApplicationFeatures_t>.Instance;
        return _t;
    }

    internal unsafe static void SetRubberBandPosition([In] RubberBandImpl_t* a, [In] Position_t* aPosition)
    {
        // The position is written into the slot at offset 64 before RefreshRubberBand runs, so the
        // refresh sees the new value.
        SetPositionValue((GlobalStateUnit*)((byte*)a + 64), aPosition);
        RefreshRubberBand(a);
    }

    internal unsafe static void SetRubberBandActive([In] RubberBandImpl_t* a, [MarshalAs(UnmanagedType.U1)] bool aActive)
    {
        *(bool*)((byte*)a + 96) = aActive;
    }

    /// <summary>
    /// The polyline is embedded at offset 16 of the rubber band. The returned pointer lets callers
    /// change its points in place.
    /// </summary>
    internal unsafe static Polyline_t* GetRubberBandPolyline([In, Out] RubberBandImpl_t* a)
    {
        return (Polyline_t*)((byte*)a + 16);
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal unsafe static StreamHolder* AssignStreamHolder([Out] StreamHolder* a, [In] StreamHolder* b)
    {
        // The stream holder has the same layout as a node list, so assignment is handled by
        // AssignNodeList.
        AssignNodeList((NodeList2*)a, (NodeList2*)b);
        return a;
    }

    internal unsafe static void DestroyFileOpenException([In] FileOpenException_t* a)
    {
        ThrowException((Globals.Exception_t*)a);
    }

    internal unsafe static void ForwardSessionStarted([In, Out] OverlayFactoryClient_t* a, [MarshalAs(UnmanagedType.Interface), In] ServiceStatus_t aServiceStatus)
    {
        // The client events handle lives at offset 4 of the overlay client. Each Forward method
        // resolves it through its GCHandle and passes the callback and its arguments on unchanged.
        GetClientEvents((ClientHandle*)((byte*)a + 4)).OnSessionStarted(aServiceStatus);
    }

    internal unsafe static void ForwardTileMetadataRequestComplete([In, Out] OverlayFactoryClient_t* a, [MarshalAs(UnmanagedType.Interface), In] ServiceStatus_t aServiceStatus)
    {
        GetClientEvents((ClientHandle*)((byte*)a + 4)).OnTileMetadataRequestComplete(aServiceStatus);
    }

    internal unsafe static void ForwardSubscriptionStatusRequestComplete([In, Out] OverlayFactoryClient_t* a, [MarshalAs(UnmanagedType.Interface), In] ServiceStatus_t aServiceStatus)
    {
        GetClientEvents((ClientHandle*)((byte*)a + 4)).OnSubscriptionStatusRequestComplete(aServiceStatus);
    }

    internal unsafe static void ForwardConsumeCreditComplete([In, Out] OverlayFactoryClient_t* a, OverlayFactoryClientIntf_t.CreditConsumptionStatus_t aCreditConsumptionStatus, [MarshalAs(UnmanagedType.Interface), In] ServiceStatus_t aServiceStatus)
    {
        GetClientEvents((ClientHandle*)((byte*)a + 4)).OnConsumeCreditComplete(aCreditConsumptionStatus, aServiceStatus);
    }

    internal unsafe static void ForwardValidationComplete([In, Out] OverlayFactoryClient_t* a, [MarshalAs(UnmanagedType.U1)] bool aSucceeded, [MarshalAs(UnmanagedType.Interface), In] ServiceStatus_t aServiceStatus)
    {
        GetClientEvents((ClientHandle*)((byte*)a + 4)).OnValidationComplete(aSucceeded, aServiceStatus);
    }

    internal unsafe static void ForwardRefundCreditComplete([In, Out] OverlayFactoryClient_t* a, [MarshalAs(UnmanagedType.U1)] bool aSucceeded, CreditBalance aNewCreditBalanceSqKm, [MarshalAs(UnmanagedType.Interface), In] ServiceStatus_t aServiceStatus)
    {
        GetClientEvents((ClientHandle*)((byte*)a + 4)).OnRefundCreditComplete(aSucceeded, aNewCreditBalanceSqKm, aServiceStatus);
    }

    internal unsafe static void ForwardConfirmUnitExchangeComplete([In, Out] OverlayFactoryClient_t* a, [MarshalAs(UnmanagedType.U1)] bool aSucceeded, [MarshalAs(UnmanagedType.Interface), In] ServiceStatus_t aServiceStatus)
    {
        GetClientEvents((ClientHandle*)((byte*)a + 4)).OnConfirmUnitExchangeComplete(aSucceeded, aServiceStatus);
    }

    internal unsafe static void ForwardConnectionFailed([In, Out] OverlayFactoryClient_t* a)
    {
        GetClientEvents((ClientHandle*)((byte*)a + 4)).OnConnectionFailed();
    }

    internal unsafe static void ForwardConnectionTimedOut([In, Out] OverlayFactoryClient_t* a)
    {
        GetClientEvents((ClientHandle*)((byte*)a + 4)).OnConnectionTimedOut();
    }

    internal unsafe static OverlayFactoryClientEvents_t GetOverlayClientEvents([In] OverlayFactoryClient_t* a)
    {
        // Gives the same result as GetClientEvents. Both read the GCHandle slot at offset 4.
        return PeekClientEvents((ClientHandle*)((byte*)a + 4));
    }

    internal unsafe static void DestroyHandleHolder([In, Out] HandleHolder* a)
    {
        ReleaseHandleHolder(a);
    }

    internal unsafe static OverlayFactoryClientEvents_t PeekClientEvents([In] ClientHandle* a)
    {
        return GetEventsHandleTarget((EventsHandleSlot*)a);
    }

    internal unsafe static OverlayFactoryClientEvents_t GetClientEvents([In] ClientHandle* a)
    {
        return GetEventsHandleTarget((EventsHandleSlot*)a);
    }

    internal unsafe static void DestroyListHolder([In, Out] ListHolder* a)
    {
        DestroyListNodeHolder((ListNodeHolder*)a);
    }

    internal unsafe static void* DeleteArrayBuffer([In, Out] ArrayBuffer* a, uint b)
    {
        // The range is reset before anything else. The storage itself is deleted only when bit 0
        // of b is set, so b = 0 resets without freeing.
        ResetScalarRange(a);
        if ((b & 1) != 0)
        {
            // The pointer is returned in both cases. After deletion it must no longer be used.
            delete((void*)a);
        } return (void*)a;
    }

    internal unsafe static void DestroyTreeHolder([In, Out] TreeHolder* a)
    {
        // A tree holder is released through its container base, the same final step that
        // DestroyListHolder reaches after three casts.
        ReleaseContainerBase((_Container_base_aux*)a);
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal unsafe static MultipartFormPost_t* AssignMultipartFormPost([Out] MultipartFormPost_t* a, [In] MultipartFormPost_t* b)
    {
        // The post is assigned through its core part, which holds the allocator and the field
        // array pointers.
        AssignMultipartFormPostCore((MultipartFormPostCore*)a, (MultipartFormPostCore*)b);
        return a;
    }

    internal unsafe static void DestroyListNodeHolder([In, Out] ListNodeHolder* a)
    {
        DestroyTreeNodes((TreeNodes*)a);
    }

    internal unsafe static void DestroyTreeNodes([In, Out] TreeNodes* a)
    {
        DestroyListNodeBase((ListNodeBase*)a);
    }

    internal unsafe static void DestroyListNodeBase([In, Out] ListNodeBase* a)
    {
        ReleaseContainerBase((_Container_base_aux*)a);
    }

    internal unsafe static NativeCopyAssigner* GetNodeListAllocator([In] NodeList2* a, [In, Out] NativeCopyAssigner* b)
    {
        // The allocator lives at offset 20 of the list. CopyAssigner copies nothing, so b comes
        // back as it was passed in.
        CopyAssigner(b, (NativeCopyAssigner*)((byte*)a + 20));
        return b;
    }

    /// <summary>
    /// Nothing is written into b; it is returned as given.
    /// </summary>
    internal unsafe static NativeStd.ValueHolder* GetNodeListKeyCompare([In] NodeList2* a, [In, Out] NativeStd.ValueHolder* b)
    {
        return b;
    }

    /// <summary>
    /// The source subtree is copied under this list's own head node, which serves as the nil
    /// marker. InitNodeList must have run on a first. The count is then taken from _Right.
    /// </summary>
    internal unsafe static void CopyNodeList([In, Out] NodeList2* a, [In] NodeList2* _Right)
    {
        *GetRootRef(a) = CopySubtree(a, *GetRootRef(_Right), *(TreeNodes._Node**)((byte*)a + 24));
        *(uint*)((byte*)a + 28) = GetNodeListSize(_Right);
        // A copied root that is not nil means the tree holds nodes, so leftmost and rightmost are
        // found by walking from the root. An empty copy points both back at the head.
        if (*GetIsNilFlag(*GetRootRef(a)) == 0)
        {
            *GetLeftmostRef(a) = FindMinNode(*GetRootRef(a));
            *GetRightmostRef(a) = FindMaxNode(*GetRootRef(a));
        }
        else
        {
            *GetLeftmostRef(a) = *(TreeNodes._Node**)((byte*)a + 24);
            *GetRightmostRef(a) = *(TreeNodes._Node**)((byte*)a + 24);
        }
    }

    /// <summary>
    /// Buys the head node, marks it nil, and points root, leftmost and rightmost at it with a count
    /// of 0. Every copy, clear and iteration relies on this head.
    /// </summary>
    internal unsafe static void InitNodeList([In, Out] NodeList2* a)
    {
        *(TreeNodes._Node**)((byte*)a + 24) = BuyHeadNode(a);
        *GetIsNilFlag(*(TreeNodes._Node**)((byte*)a + 24)) = 1;
        *GetRootRef(a) = *(TreeNodes._Node**)((byte*)a + 24);
        *GetLeftmostRef(a) = *(TreeNodes._Node**)((byte*)a + 24);
        *GetRightmostRef(a) = *(TreeNodes._Node**)((byte*)a + 24);
        *(uint*)((byte*)a + 28) = 0U;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal unsafe static NativeCopyAssigner* CopyAssigner([Out] NativeCopyAssigner* a, [In] NativeCopyAssigner* b)
    {
        // Nothing is copied from b. The allocator carries no state that assignment changes.
        return a;
    }

    /// <summary>
    /// Same steps as CopyNodeList, applied to the compact tree with its own head at offset 24 and
    /// count at offset 28.
    /// </summary>
    internal unsafe static void CopyCompactTree([In, Out] TreeContainerCompact* a, [In] TreeContainerCompact* _Right)
    {
        *GetCompactRootRef(a) = CopyCompactSubtree(a, *GetCompactRootRef(_Right), *(TreeContainerCompact._Node**)((byte*)a + 24));
        *(uint*)((byte*)a + 28) = GetCompactSize(_Right);
        if (*GetCompactIsNilFlag(*GetCompactRootRef(a)) == 0)
        {
            *GetCompactLeftmostRef(a) = FindCompactMinNode(*GetCompactRootRef(a));
            *GetCompactRightmostRef(a) = FindCompactMaxNode(*GetCompactRootRef(a));
        }
        else
        {
            *GetCompactLeftmostRef(a) = *(TreeContainerCompact._Node**)((byte*)a + 24);
            *GetCompactRightmostRef(a) = *(TreeContainerCompact._Node**)((byte*)a + 24);
        }
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal unsafe static NativeMoveAssigner* CopyMoveAssigner([Out] NativeMoveAssigner* a, [In] NativeMoveAssigner* b)
    {
        return a;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal unsafe static NativeSwapper* CopySwapper([Out] NativeSwapper* a, [In] NativeSwapper* b)
    {
        return a;
    }

    internal unsafe static void ReleaseHandleHolder([In, Out] HandleHolder* a)
    {
        // The holder's first word is the buffer pointer. A null pointer skips the delete, so
        // releasing twice is harmless.
        ArrayBuffer* buffer = *(ArrayBuffer**)a;
        if (buffer != null)
        {
            // Flag 1 asks DeleteArrayBuffer to free the storage as well as reset it.
            DeleteArrayBuffer(buffer, 1);
        }
        *(int*)a = 0;
    }
    
    /// <summary>
    /// The core keeps first at 12, last at 16 and end at 20, with fields 100 bytes wide. All three
    /// are cleared first, so a zero capacity leaves the core empty and returns false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool BuyFields([In, Out] MultipartFormPostCore* a, uint _Capacity)
    {
        *(uint*)((byte*)a + 12) = 0; *(uint*)((byte*)a + 16) = 0; *(uint*)((byte*)a + 20) = 0;
        if (_Capacity == 0)
        {
            return false;
        }
        // A request above GetMaxFieldCount goes to ThrowLengthError, and nothing is allocated in
        // that case.
        if (GetMaxFieldCount(a) < _Capacity)
        {
            ThrowLengthError();
        }
        else
        {
            *(MultipartFormPost_t.Field_t**)((byte*)a + 12) = AllocateFields((NativeCopyConstructor*)((byte*)a + 8), _Capacity);
            *(MultipartFormPost_t.Field_t**)((byte*)a + 16) = *(MultipartFormPost_t.Field_t**)((byte*)a + 12);
            *(uint*)((byte*)a + 20) = *(uint*)((byte*)a + 12) + _Capacity * 100;
        }
        return true;
    }

    internal unsafe static void TidyFields([In, Out] MultipartFormPostCore* a)
    {
        // A zero first pointer means nothing was allocated, so destroying and freeing are skipped.
        if (*(uint*)((byte*)a + 12) != 0)
        {
            // Only the constructed range [first, last) is destroyed. The capacity passed to
            // DeallocateFields is (end - first) / 100.
            DestroyFieldRange(a, *(MultipartFormPost_t.Field_t**)((byte*)a + 12), *(MultipartFormPost_t.Field_t**)((byte*)a + 16));
            DeallocateFields((NativeCopyConstructor*)((byte*)a + 8), *(MultipartFormPost_t.Field_t**)((byte*)a + 12), (*(uint*)((byte*)a + 20) - *(uint*)((byte*)a + 12)) / 100);
        }
        *(uint*)((byte*)a + 12) = 0; *(uint*)((byte*)a + 16) = 0; *(uint*)((byte*)a + 20) = 0;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal unsafe static NativeCopyConstructor* CopyFieldAllocator([Out] NativeCopyConstructor* a, [In] NativeCopyConstructor* b)
    {
        return a;
    }
    
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool HasClientEvents([In] ClientHandle* a)
    {
        // Reports whether the GCHandle stored in the slot still refers to an events object.
        return (((GetEventsHandleTarget((EventsHandleSlot*)a) == null) ? false : true));
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal unsafe static void FreeEventsHandle([In, Out] EventsHandleSlot* a)
    {
        // The slot holds the GCHandle's IntPtr value as an int. It is freed and then zeroed so the
        // slot no longer names a handle.
        GCHandle handle = (GCHandle)new IntPtr(*(int*)a);
        handle.Free();
        *(int*)a = 0;
    }

    internal unsafe static OverlayFactoryClientEvents_t GetEventsHandleTarget([In] EventsHandleSlot* a)
    {
        // Rebuilds the GCHandle from the int in the slot and casts its target to the events type.
        GCHandle handle = (GCHandle)new IntPtr(*(int*)a);
        return (OverlayFactoryClientEvents_t)handle.Target;
    }

    internal unsafe static sbyte* GetIsNilFlag([In, Out] TreeNodes._Node* _Pnode)
    {
        // Node layout: left at 0, parent at 4, right at 8, value at 12, color flag at 68 and nil
        // flag at 69. A nonzero nil flag marks the head node.
        return (sbyte*)((byte*)_Pnode + 69);
    }

    internal unsafe static TreeNodes._Node** GetLeftRef([In] TreeNodes._Node* _Pnode)
    {
        return (TreeNodes._Node**)_Pnode;
    }

    internal unsafe static TreeNodes._Node** GetParentRef([In] TreeNodes._Node* _Pnode)
    {
        return (TreeNodes._Node**)((byte*)_Pnode + 4);
    }

    internal unsafe static TreeNodes._Node** GetRightRef([In] TreeNodes._Node* _Pnode)
    {
        return (TreeNodes._Node**)((byte*)_Pnode + 8);
    }

    internal unsafe static NodeList2.iterator* GetBeginNodeListIterator([In] NodeList2* a, [In, Out] NodeList2.iterator* b)
    {
        // Iteration starts at the leftmost node. For an empty list that node is the head, so begin
        // equals end.
        InitNodeListIterator(b, *GetLeftmostRef(a), a);
        return b;
    }

    internal unsafe static NodeList2.iterator* GetEndNodeListIterator([In] NodeList2* a, [In, Out] NodeList2.iterator* b)
    {
        // The head node at offset 24 serves as the end position.
        InitNodeListIterator(b, *(TreeNodes._Node**)((byte*)a + 24), a);
        return b;
    }

    internal unsafe static uint GetNodeListSize([In] NodeList2* a)
    {
        return *(uint*)((byte*)a + 28);
    }

    internal unsafe static TreeNodes._Node** GetLeftmostRef([In] NodeList2* a)
    {
        // The head's left link holds the leftmost node rather than a real child.
        return GetLeftRef(*(TreeNodes._Node**)((byte*)a + 24));
    }

    internal unsafe static TreeNodes._Node* FindMaxNode([In] TreeNodes._Node* _Pnode)
    {
        // Follows right links until the next one is a nil node, so the last real node reached is
        // the maximum. The start node must itself be real.
        while (*GetIsNilFlag(*GetRightRef(_Pnode)) == 0)
        {
            _Pnode = *GetRightRef(_Pnode);
        }
        return _Pnode;
    }

    internal unsafe static TreeNodes._Node* FindMinNode([In] TreeNodes._Node* _Pnode)
    {
        // Mirror of FindMaxNode: follows left links to the smallest real node.
        while (*GetIsNilFlag(*GetLeftRef(_Pnode)) == 0)
        {
            _Pnode = *GetLeftRef(_Pnode);
        }
        return _Pnode;
    }

    internal unsafe static TreeNodes._Node** GetRightmostRef([In] NodeList2* a)
    {
        // The head's right link holds the rightmost node.
        return GetRightRef(*(TreeNodes._Node**)((byte*)a + 24));
    }

    internal unsafe static TreeNodes._Node** GetRootRef([In] NodeList2* a)
    {
        // The head's parent link holds the root. An empty tree's root is the head itself.
        return GetParentRef(*(TreeNodes._Node**)((byte*)a + 24));
    }
    
    internal unsafe static void DeallocateNode([In, Out] NodeAllocator* a, [In, Out] TreeNodes._Node* _Ptr, uint __unnamed001)
    {
        // The count argument is not used; the single node is deleted.
        delete((void*)_Ptr);
    }
    
    internal unsafe static void DestroyNodeLink([In] NodeLinkAllocator* a, [In] TreeNodes._Node** _Ptr)
    {
        DestroyNodePointer((global::NativeStd.EnNodeBase._Node**)(_Ptr));
    }

    internal unsafe static uint GetCompactSize([In] TreeContainerCompact* a)
    {
        return *(uint*)((byte*)a + 28);
    }

    internal unsafe static void InitCompactTree([In, Out] TreeContainerCompact* a)
    {
        *(TreeContainerCompact._Node**)((byte*)a + 24) = BuyCompactHeadNode(a); *GetCompactIsNilFlag(*(TreeContainerCompact._Node**)((byte*)a + 24)) = 1; *GetCompactRootRef(a) = *(TreeContainerCompact._Node**)((byte*)a + 24); *GetCompactLeftmostRef(a) = *(TreeContainerCompact._Node**)((byte*)a + 24); *GetCompactRightmostRef(a) = *(TreeContainerCompact._Node**)((byte*)a + 24); *(uint*)((byte*)a + 28) = 0;
    }

    internal unsafe static FieldIterator* GetFieldsBegin([In] MultipartFormPostCore* a, [In, Out] FieldIterator* b)
    {
        InitFieldIterator(b, *(MultipartFormPost_t.Field_t**)((byte*)a + 12), (_Container_base_aux*)a);
        return b;
    }

    internal unsafe static FieldIterator* GetFieldsEnd([In] MultipartFormPostCore* a, [In, Out] FieldIterator* b)
    {
        InitFieldIterator(b, *(MultipartFormPost_t.Field_t**)((byte*)a + 16), (_Container_base_aux*)a);
        return b;
    }

    internal unsafe static uint GetFieldCount([In] MultipartFormPostCore* a)
    {
        return (*(uint*)((byte*)a + 16) - *(uint*)((byte*)a + 12)) / 100;
    }

    internal unsafe static uint GetMaxFieldCount([In] MultipartFormPostCore* a)
    {
        return GetAllocatorMaxFieldCount((NativeCopyConstructor*)((byte*)a + 8));
    }

    internal unsafe static void DestroyFieldRange([In, Out] MultipartFormPostCore* a, [In] MultipartFormPost_t.Field_t* _First, [In] MultipartFormPost_t.Field_t* _Last)
    {
        DestroyFields(_First, _Last, (NativeCopyConstructor*)((byte*)a + 8));
    }

    internal unsafe static void DeallocateFields([In] NativeCopyConstructor* a, [In, Out] MultipartFormPost_t.Field_t* _Ptr, uint __unnamed001)
    {
        delete((void*)_Ptr);
    }

    internal unsafe static MultipartFormPost_t.Field_t* AllocateFields([In, Out] NativeCopyConstructor* a, uint _Count)
    {
        return AllocateArray<MultipartFormPost_t.Field_t>(_Count, null);
    }

    internal unsafe static sbyte* GetColorFlag([In, Out] TreeNodes._Node* _Pnode)
    {
        return (sbyte*)((byte*)_Pnode + 68);
    }

    internal unsafe static NodeRecord* GetNodeValue([In] TreeNodes._Node* _Pnode)
    {
        return (NodeRecord*)((byte*)_Pnode + 12);
    }

    internal unsafe static void ClearNodeList([In, Out] NodeList2* a)
    {
        // The subtree is erased first, because EraseSubtree needs the current root. Afterwards
        // root, leftmost and rightmost point back at the head and the count drops to 0.
        EraseSubtree(a, *GetRootRef(a));
        *GetRootRef(a) = *(TreeNodes._Node**)((byte*)a + 24); *(uint*)((byte*)a + 28) = 0; *GetLeftmostRef(a) = *(TreeNodes._Node**)((byte*)a + 24); *GetRightmostRef(a) = *(TreeNodes._Node**)((byte*)a + 24);
    }

    internal unsafe static void EraseSubtree([In, Out] NodeList2* a, [In, Out] TreeNodes._Node* _Rootnode)
    {
        // Right subtrees are handled by recursion and the left spine by the loop. Each pass saves
        // the left child in b before the current node is destroyed and freed, and the loop header
        // then moves on to it.
        TreeNodes._Node* b; for (b = _Rootnode; *GetIsNilFlag(b) == 0; _Rootnode = b)
        {
            EraseSubtree(a, *GetRightRef(b));
            b = *GetLeftRef(b);
            DestroyNode((NodeAllocator*)((byte*)a + 12), _Rootnode);
            DeallocateNode((NodeAllocator*)((byte*)a + 12), _Rootnode, 1);
        }
    }

    internal unsafe static TreeNodes._Node* AllocateNodes([In, Out] NodeAllocator* a, uint _Count)
    {
        // The allocator argument is not used; AllocateArray receives only the count and a typed
        // null.
        return AllocateArray(_Count, (TreeNodes._Node*)null);
    }

    internal unsafe static void ConstructNodeLink([In] NodeLinkAllocator* a, [In] TreeNodes._Node** _Ptr, [In] TreeNodes._Node** _Val)
    {
        ConstructNodePointer((global::NativeStd.NodeList._Node**)(_Ptr), (global::NativeStd.NodeList._Node**)(_Val));
    }

    internal unsafe static uint GetAllocatorMaxFieldCount([In] NativeCopyConstructor* a)
    {
        // 42949672 × 100 = 4,294,967,200, which is still below 2^32, so capacity × 100 in
        // BuyFields fits in a uint. The comparison guarantees a result of at least 1.
        uint count = 42949672;
        return (((0 < count) ? count : 1));
    }

    internal unsafe static NodeList2.iterator* InitNodeListIterator([In, Out] NodeList2.iterator* a, [In] TreeNodes._Node* _Pnode, [In] NodeList2* _Plist)
    {
        // The mutable iterator is built through the const iterator's init, since the two share one
        // layout.
        InitNodeListConstIterator((NodeList2.const_iterator*)a, _Pnode, _Plist);
        return a;
    }
    
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool NodeListIteratorsEqual([In] NodeList2.const_iterator* a, [In] NodeList2.const_iterator* _Right)
    {
        // Iterators from different lists are reported before their node pointers at offset 4 are
        // compared.
        if (!IteratorHasContainer((_Iterator_base_aux*)a) || !AreIteratorBasesEqual((_Iterator_base_aux*)a, (_Iterator_base_aux*)_Right))
        {
            _invalid_parameter_noinfo();
        }
        return (((*(uint*)((byte*)a + 4) == *(uint*)((byte*)_Right + 4)) ? true : false));
    }
    
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool NodeListIteratorsDiffer([In] NodeList2.const_iterator* a, [In] NodeList2.const_iterator* _Right)
    {
        return (((NodeListIteratorsEqual(a, _Right) == false) ? true : false));
    }

    internal unsafe static FieldIterator* InitFieldIterator([Out] FieldIterator* a, [In] MultipartFormPost_t.Field_t* _Ptr, [In] _Container_base_aux* _Pvector)
    {
        InitFieldIteratorBase((FieldIteratorBase*)a);
        // The same range check as the vector iterators, applied to field pointers. The end pointer
        // is accepted and null containers are rejected.
        if (_Pvector == null || *(uint*)((byte*)_Pvector + 12) > (uint)_Ptr || (uint)_Ptr > *(uint*)((byte*)_Pvector + 16))
        {
            _invalid_parameter_noinfo();
        }
        AdoptContainer((_Iterator_base_aux*)a, _Pvector);
        *(MultipartFormPost_t.Field_t**)((byte*)a + 4) = _Ptr;
        return a;
    }

    internal unsafe static FieldIteratorBase* InitFieldIteratorBase([In] FieldIteratorBase* a)
    {
        InitIteratorBaseAux((_Iterator_base_aux*)a);
        return a;
    }
}
