/*
 * Bridges managed code and native memory in three ways: it finds managed devices by a combined
 * "PnP id/storage id" key, walks native vectors and trees through checked iterators, and reads
 * native device, tile, download and overlay objects at fixed byte offsets. The nonsync transfer
 * methods share one host at byte offset 140 of the transfer and attach a progress control before
 * the base transfer starts. The GDI+ helpers hit-test and draw paths and controls, using slightly
 * enlarged bounds. The static factors lhx and lhz must be set by their initializers before
 * GetAngleToBoxCenter or other readers use them. Each control rooted by ConstructControlRoot stays
 * alive until DestroyControlRoot frees its GCHandle, and every GetRootedControl call in between
 * depends on that handle.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using bc;
using Native;

static partial class Module1
{
    #region Device lookup
    /**
     *  Finds the devices whose PnP id and storage id match the passed in id.
     *
     *  <param name="aListOfDevices">List of devices to search for a device match</param>
     *  <param name="aPnpStorageId">Passed in device id</param>
     *
     *  <returns>List of matching devices, else empty list if there are no matches.</returns>
     */
    internal static List<Device_t> FindDevicesByPnpIdStorageId(List<Device_t> aListOfDevices, String aPnpStorageId)
    {
        List<Device_t> theDevicesFound = null;
        Device_t theDevice = null;
        String theIdToCompare = null;

        DorlerenMtpDevice_t theDorlerenDevice = null;
        DorlerenMtpDeviceMap_t theDorlerenMapDevice = null;
        MtpRemovableMedia_t theMtpRemovableMedia = null;
        MtpRemovableMediaMap_t theMtpRemovableMediaMap = null;

        // Each call builds a new list, so callers can change it without touching aListOfDevices;
        // it is empty when nothing matches or the input list is empty.
        theDevicesFound = new List<Device_t>();

        foreach (Device_t t in aListOfDevices)
        {
            theDevice = t;

            // Each device starts from String.Empty, so a device of none of the four types below
            // never reuses the previous device's id.
            theIdToCompare = String.Empty;
            // The four checks are independent, not else-if; if an object passes more than one
            // cast, the last matching check sets the id. For example, PnpId "USB\X" with StorageId
            // "7" gives "USB\X/7".
            theDorlerenDevice = theDevice as DorlerenMtpDevice_t;
            if (theDorlerenDevice != null)
            {
                theIdToCompare = theDorlerenDevice.PnpId + "/" + theDorlerenDevice.StorageId;
            }

            theDorlerenMapDevice = theDevice as DorlerenMtpDeviceMap_t;
            if (theDorlerenMapDevice != null)
            {
                theIdToCompare = theDorlerenMapDevice.PnpId + "/" + theDorlerenMapDevice.StorageId;
            }

            theMtpRemovableMedia = theDevice as MtpRemovableMedia_t;
            if (theMtpRemovableMedia != null)
            {
                theIdToCompare = theMtpRemovableMedia.PnpId + "/" + theMtpRemovableMedia.StorageId;
            }

            theMtpRemovableMediaMap = theDevice as MtpRemovableMediaMap_t;
            if (theMtpRemovableMediaMap != null)
            {
                theIdToCompare = theMtpRemovableMediaMap.PnpId + "/" + theMtpRemovableMediaMap.StorageId;
            }

            // The comparison is ordinal and ignores case, so "usb\x/7" matches "USB\X/7"; a null
            // aPnpStorageId never equals the id, which is never null.
            if (String.Equals(theIdToCompare, aPnpStorageId, System.StringComparison.OrdinalIgnoreCase))
            {
                // Every match is kept, so a device listed twice in aListOfDevices appears twice in
                // the result.
                theDevicesFound.Add(theDevice);
            }
        }

        return theDevicesFound;
    }
    #endregion

    #region Device vector helpers
    /// <summary>
    /// The Globals auto pointer is reinterpreted as the NativeStd layout and passed to
    /// DestructMtpXferPointer.
    /// </summary>
    internal static unsafe void DestroyMtpXferPointer(Globals.MtpXferAutoPtr* aPointer)
    {
        DestructMtpXferPointer((NativeStd.MtpXferAutoPtr*)aPointer);
    }


    /// <summary>
    /// The iterator is built at the pointer stored at byte offset 12 of the vector, which
    /// TidyDeviceVector treats as the first element. aResult is caller storage and is returned so
    /// calls can chain.
    /// </summary>
    internal static unsafe NativeStd.DeviceVectorBase* GetDeviceVectorBegin(NativeStd.SmartDeviceVector* aVector, NativeStd.DeviceVectorBase* aResult)
    {
        ConstructDeviceVectorIterator(aResult, *(Globals.DeviceBlock**)((byte*)aVector + 12), (NativeStd._Container_base_aux*)aVector);
        return aResult;
    }


    /// <summary>
    /// The end iterator uses the pointer at offset 16, the one-past-last position that
    /// TidyDeviceVector calls last.
    /// </summary>
    internal static unsafe NativeStd.DeviceVectorBase* GetDeviceVectorEnd(NativeStd.SmartDeviceVector* aVector, NativeStd.DeviceVectorBase* aResult)
    {
        ConstructDeviceVectorIterator(aResult, *(Globals.DeviceBlock**)((byte*)aVector + 16), (NativeStd._Container_base_aux*)aVector);
        return aResult;
    }


    /// <summary>
    /// Dereferencing goes through GetDeviceIteratorPointer, so the attachment and end checks apply
    /// here as well.
    /// </summary>
    internal static unsafe Globals.DeviceBlock* DereferenceDeviceIterator(NativeStd.DeviceVectorIteratorBase* anIterator)
    {
        Globals.DeviceBlock* theBlock = GetDeviceIteratorPointer(anIterator);
        return theBlock;
    }


    internal static unsafe NativeStd.DeviceVectorIteratorBase* IncrementDeviceIterator(NativeStd.DeviceVectorIteratorBase* anIterator)
    {
        // Each failed check is reported through _invalid_parameter_noinfo.
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)anIterator))
        {
            _invalid_parameter_noinfo();
        }

        // Incrementing is reported as invalid once the position at iterator offset 4 has reached
        // the container's last pointer at offset 16 (end()). Otherwise the position advances by
        // one 8-byte slot, the same stride that TidyDeviceVector and DestroyBlockRange use.
        if (*(byte**)((byte*)anIterator + 4) >= *(byte**)((byte*)GetIteratorContainer((NativeStd._Iterator_base_aux*)anIterator) + 16))
        {
            _invalid_parameter_noinfo();
        }

        *(byte**)((byte*)anIterator + 4) = *(byte**)((byte*)anIterator + 4) + 8;
        return anIterator;
    }


    internal static unsafe Boolean AreDeviceIteratorsNotEqual(NativeStd.DeviceVectorIteratorBase* anIterator, NativeStd.DeviceVectorIteratorBase* aRight)
    {
        // Inequality is the negation of AreDeviceIteratorsEqual, so it carries that method's
        // container checks.
        return !AreDeviceIteratorsEqual(anIterator, aRight);
    }


    internal static unsafe gdx.Device_t* GetBlockDevice(Globals.DeviceBlock* aBlock)
    {
        // The device pointer is read from byte offset 4 inside the block.
        return *(gdx.Device_t**)((byte*)aBlock + 4);
    }


    internal static unsafe Globals.MtpXferAutoPtr* ConstructMtpXferPointer(Globals.MtpXferAutoPtr* aPointer, gdx.MtpXfer_t* aPtr)
    {
        // Any earlier pointee in the auto pointer is overwritten, not released.
        SetMtpXferPointer((NativeStd.MtpXferAutoPtr*)aPointer, aPtr);
        return aPointer;
    }


    internal static unsafe void ReleaseNativeStorage(NativeStd.ckb* aStorage)
    {
        aixs((NativeStd.ckc*)aStorage);
    }


    /// <summary>
    /// Empties a native device vector whose first, last and end pointers sit at byte offsets 12, 16
    /// and 20. Afterwards all three are null.
    /// </summary>
    internal static unsafe void TidyDeviceVector(NativeStd.SmartDeviceVector* aVector)
    {
        Globals.DeviceBlock** theFirst = (Globals.DeviceBlock**)((byte*)aVector + 12);
        Globals.DeviceBlock** theLast = (Globals.DeviceBlock**)((byte*)aVector + 16);
        Globals.DeviceBlock** theEnd = (Globals.DeviceBlock**)((byte*)aVector + 20);

        // A null first pointer means there is no buffer, so only the nulling runs; a second call
        // therefore just rewrites nulls.
        if (*theFirst != null)
        {
            // Elements in [first, last) are destroyed before the whole buffer [first, end) is
            // released. The slot count is the byte span shifted right by 3, so a 48-byte span
            // gives 6 slots.
            DestroyDeviceRange(aVector, *theFirst, *theLast);
            DeallocateDeviceBlocks((NativeStd.NativeSlot2*)((byte*)aVector + 8), *theFirst, (uint)(((byte*)*theEnd - (byte*)*theFirst) >> 3));
        }

        *theFirst = null;
        *theLast = null;
        *theEnd = null;
    }


    /// <summary>
    /// This is the checked dereference: an unattached iterator or one at end() is reported before
    /// the block pointer at offset 4 is returned.
    /// </summary>
    internal static unsafe Globals.DeviceBlock* GetDeviceIteratorPointer(NativeStd.DeviceVectorIteratorBase* anIterator)
    {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)anIterator))
        {
            _invalid_parameter_noinfo();
        }

        if (*(byte**)((byte*)anIterator + 4) >= *(byte**)((byte*)GetIteratorContainer((NativeStd._Iterator_base_aux*)anIterator) + 16))
        {
            _invalid_parameter_noinfo();
        }

        return *(Globals.DeviceBlock**)((byte*)anIterator + 4);
    }


    internal static unsafe Boolean AreDeviceIteratorsEqual(NativeStd.DeviceVectorIteratorBase* anIterator, NativeStd.DeviceVectorIteratorBase* aRight)
    {
        // Iterators can be compared only if the left one is attached and both share the same
        // container base; after that, only their positions at offset 4 are compared.
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)anIterator) ||
            !AreIteratorBasesEqual((NativeStd._Iterator_base_aux*)anIterator, (NativeStd._Iterator_base_aux*)aRight))
        {
            _invalid_parameter_noinfo();
        }

        return *(byte**)((byte*)anIterator + 4) == *(byte**)((byte*)aRight + 4);
    }


    internal static unsafe NativeStd.DeviceVectorBase* ConstructDeviceVectorIterator(NativeStd.DeviceVectorBase* anIterator, Globals.DeviceBlock* aPtr, NativeStd._Container_base_aux* aVector)
    {
        // The work is delegated to ConstructCheckedDeviceIterator, which validates the position.
        ConstructCheckedDeviceIterator((NativeStd.DeviceVectorIteratorBase*)anIterator, aPtr, aVector);
        return anIterator;
    }


    internal static unsafe NativeStd.MtpXferAutoPtr* SetMtpXferPointer(NativeStd.MtpXferAutoPtr* aPointer, gdx.MtpXfer_t* aPtr)
    {
        *(gdx.MtpXfer_t**)aPointer = aPtr;
        return aPointer;
    }


    internal static unsafe void DestroyDeviceRange(NativeStd.SmartDeviceVector* aVector, Globals.DeviceBlock* aFirst, Globals.DeviceBlock* aLast)
    {
        // The allocator passed down is the part of the vector at byte offset 8.
        DestroyDeviceBlockRange(aFirst, aLast, (NativeStd.NativeSlot2*)((byte*)aVector + 8));
    }


    internal static unsafe void DeallocateDeviceBlocks(NativeStd.NativeSlot2* anAllocator, Globals.DeviceBlock* aPtr, uint aCount)
    {
        // The whole block buffer is released with one delete; the allocator and count arguments
        // are not read.
        delete((void*)aPtr);
    }


    internal static unsafe NativeStd.DeviceVectorIteratorBase* ConstructCheckedDeviceIterator(NativeStd.DeviceVectorIteratorBase* anIterator, Globals.DeviceBlock* aPtr, NativeStd._Container_base_aux* aVector)
    {
        // The iterator base is initialized before any check, so the iterator is in a known state
        // even when a check fails.
        ConstructCheckedIteratorBase((NativeStd.DeviceVectorIteratorAux*)anIterator);

        // The position must lie between the container's first pointer (offset 12) and last pointer
        // (offset 16) inclusive, so end() itself is accepted. A null container is reported too.
        if (aVector == null ||
            *(byte**)((byte*)aVector + 12) > (byte*)aPtr ||
            !((byte*)aPtr <= *(byte**)((byte*)aVector + 16)))
        {
            _invalid_parameter_noinfo();
        }

        // The container is adopted first, and then the position is stored at offset 4.
        AdoptContainer((NativeStd._Iterator_base_aux*)anIterator, aVector);
        *(Globals.DeviceBlock**)((byte*)anIterator + 4) = aPtr;
        return anIterator;
    }


    internal static unsafe NativeStd.DeviceVectorIteratorAux* ConstructCheckedIteratorBase(NativeStd.DeviceVectorIteratorAux* anIterator)
    {
        ConstructIteratorBase((NativeStd.DeviceVectorIteratorAuxBase*)anIterator);
        return anIterator;
    }


    internal static unsafe NativeStd.DeviceVectorIteratorAuxBase* ConstructIteratorBase(NativeStd.DeviceVectorIteratorAuxBase* anIterator)
    {
        InitIteratorBaseAux((NativeStd._Iterator_base_aux*)anIterator);
        return anIterator;
    }


    internal static unsafe NativeStd._Nonscalar_ptr_iterator_tag GetIteratorCategory(Globals.DeviceBlock** aFirst, Globals.DeviceBlock** aLast)
    {
        // Only a default tag is returned; neither argument is read.
        return default(NativeStd._Nonscalar_ptr_iterator_tag);
    }


    internal static unsafe void DestroyBlockRange(Globals.DeviceBlock* aFirst, Globals.DeviceBlock* aLast, NativeStd.NativeSlot2* anAllocator, NativeStd._Nonscalar_ptr_iterator_tag aCategory)
    {
        // Walks [aFirst, aLast) in 8-byte steps and destroys each block; equal pointers destroy
        // nothing. aLast must be a whole number of 8-byte steps from aFirst, or the loop never
        // meets it.
        while (aFirst != aLast)
        {
            DestroyBlock(anAllocator, aFirst);
            aFirst = (Globals.DeviceBlock*)((byte*)aFirst + 8);
        }
    }


    internal static unsafe void DestroyBlock(NativeStd.NativeSlot2* anAllocator, Globals.DeviceBlock* aPtr)
    {
        // The allocator is not used; each block is destructed in place.
        DestructDeviceBlock(aPtr);
    }
    #endregion

    #region Removable media
    internal static unsafe NativeStd.NativeString* GetRemovableMediaPnpId(gdx.MtpRemovableMedia_t* aMedia)
    {
        // Returns the address of the PnP id string stored inline at byte offset 100; nothing is
        // copied.
        return (NativeStd.NativeString*)((byte*)aMedia + 100);
    }


    internal static unsafe NativeStd.NativeString* GetRemovableMediaStorageId(gdx.MtpRemovableMedia_t* aMedia)
    {
        // Returns the address of the storage id string stored inline at byte offset 132.
        return (NativeStd.NativeString*)((byte*)aMedia + 132);
    }


    internal static unsafe Boolean IsRemovableMediaFlagSet(gdx.MtpRemovableMedia_t* aMedia)
    {
        // Any nonzero byte at offset 160 counts as set.
        return *((byte*)aMedia + 160) != 0;
    }
    #endregion

    #region Nonsync transfers
    internal static unsafe void FinishNonsyncSending(NonsyncTransfer_t* aTransfer)
    {
        // The transfer's host lives inline at byte offset 140, the same offset used by all three
        // nonsync methods.
        TransferHost* theHost = (TransferHost*)((byte*)aTransfer + 140);

        // Finishing happens only when the host has a device target and the byte at offset 76 is
        // zero; otherwise the call does nothing.
        if (GetDataDeviceTarget(theHost) != null && *((byte*)aTransfer + 76) == 0)
        {
            // The base transfer is finished first, and only then does the target's FinishedSending
            // run.
            FinishGpsDataTransferBase((GpsDataTransfer_t*)aTransfer);
            ReadDataDeviceTarget(theHost).FinishedSending();
        }
    }


    internal static unsafe void FinishNonsyncReceiving(NonsyncTransfer_t* aTransfer)
    {
        // Uses the same guard and order as FinishNonsyncSending but ends with FinishedReceiving.
        TransferHost* theHost = (TransferHost*)((byte*)aTransfer + 140);

        if (GetDataDeviceTarget(theHost) != null && *((byte*)aTransfer + 76) == 0)
        {
            FinishGpsDataTransferBase((GpsDataTransfer_t*)aTransfer);
            ReadDataDeviceTarget(theHost).FinishedReceiving();
        }
    }


    internal static unsafe void StartNonsyncTransfer(NonsyncTransfer_t* aTransfer, gdx.XferDirection_t aXferDirection)
    {
        TransferHost* theHost = (TransferHost*)((byte*)aTransfer + 140);

        // An existing progress control is reset and reused instead of replaced, so the target
        // keeps one instance across transfers.
        if (ReadDataDeviceTarget(theHost).ProgressControl != null)
        {
            ReadDataDeviceTarget(theHost).ProgressControl.Reset();
        }
        else
        {
            // The abort interface is the part of the transfer at byte offset 68. The target itself
            // becomes the progress listener, and its UIEvents become the event source.
            byte* theAbort = aTransfer != null ? (byte*)aTransfer + 68 : null;

            ReadDataDeviceTarget(theHost).ProgressControl =
                new ProgressControl_t(ReadDataDeviceTarget(theHost).UIEvents,
                                      (AbortIntf_t*)theAbort,
                                      (ProgressControl_t.Listener_t)GetDataDeviceTarget(theHost));
        }

        // The progress handle at offset 72 is pointed at the control before
        // StartGpsDataTransferBase runs.
        SetGcTarget((ProgressHandle*)((byte*)aTransfer + 72), ReadDataDeviceTarget(theHost).ProgressControl);
        StartGpsDataTransferBase((GpsDataTransfer_t*)aTransfer, aXferDirection);
    }
    #endregion

    #region Coefficients
    internal static void InitializeHalfViewCoefficient()
    {
        // lfv and lfy must already hold their values; a zero lfy gives an infinite or NaN result
        // rather than an exception, because this is double division.
        lfw = lfv / (2.0 * lfy);
    }


    internal static void InitializeDegreeCoefficient()
    {
        // A zero lfy makes lfz infinite, since double division by zero does not throw.
        lfz = 180.0 / lfy;
    }


    internal static Notifier_t GetNotifier()
    {
        Notifier_t theNotifier = Singleton_t<Notifier_t>.Instance;
        return theNotifier;
    }

    /***
     *  Internal method that accepts two angular values and determines if
     *  they are within a tolerance of two (2.0) to one another.
     *  
     *  <param name="aAngle">First angle to be compared.</param>
     *  <param name="aOtherAngle">Second angle to be compared.</param>
     *  
     *  <returns>true to indicate that the two angular values are within
     *  2.0 degrees to one another.</returns>
     */
    internal static Boolean AreAnglesClose(Single aAngle, Single aOtherAngle)
    {
        Boolean theResult;

        // The test is strictly less-than, so 10 and 11.9 are close but 10 and 12 are not. The
        // difference is not wrapped, so 359 and 1 differ by 358 and are not close.
        if (Math.Abs(aAngle - aOtherAngle) < 2.0)
        {
            theResult = true;
        }
        else
        {
            theResult = false;
        }

        return theResult;
    }

    /***
     *  Internal method that calculates the angle to the center of a box based on a point.
     *  
     *  <param name="aBox">Rectangle structure defining the scope of the box.</param>
     *  <param name="aPoint">Point location associated with the box.</param>
     *  
     *  <returns>Angle associated with the center of the box defined by the specified point.</returns>
     */
    internal static Single GetAngleToBoxCenter(Rectangle aBox, Point aPoint)
    {
        Single theAngle, theInvTan;
        int theX, theY;

        // The center uses integer division: a box at (0,0) with width 11 has center x 5.
        Point theCenteredPoint = new Point(aBox.X + (aBox.Width / 2),
                                           aBox.Y + (aBox.Height / 2));

        theX = aPoint.X - theCenteredPoint.X;
        theY = aPoint.Y - theCenteredPoint.Y;

        // Atan2 takes y first, and screen y grows downward. The result is scaled by lhx, which
        // InitializeRadiansToDegrees must have set, then shifted by 90. If lhx converts radians to
        // degrees, a point straight above the center (dx 0, dy -5) gives -90 + 90 = 0. No wrap is
        // applied, so results lie in (-90, 270].
        theInvTan = (Single)((Single)(Math.Atan2(theY, theX) * lhx) + 90.0);

        theAngle = theInvTan;
        return theAngle;
    }
    #endregion

    #region friend routines
    /***
     *  This function determines whether or not the cursor is located within the
     *  confines of the designated GraphicsPath using the specified transform.
     *  
     *  <param name="aPath">GraphicsPath object to be evaluated for a mouseover.</param>
     *  <param name="aPoint">Point associated with the cursor.</param>
     *  <param name="aTransform">Transformation to be applied to the coordinates contained within
     *  the GraphicsPath object being evaluated.</param>
     *  
     *  <returns>true to indicate that the cursor is within the GraphicsPath object using the 
     *  designated transform; otherwise, false.</returns>
     */
    internal static Boolean IsPointInPath(GraphicsPath aPath, Point aPoint, Matrix aTransform)
    {
        Boolean theResult = false;
        RectangleF theBounds;

        // Only the transformed bounding rectangle is tested, not the outline, so points in the
        // empty corners of a curved path also count.
        theBounds = aPath.GetBounds(aTransform);
        // Shifting by -1 and then Inflate(3,3), which grows every side by 3, widens the left and
        // top by 4 and the right and bottom by 2. Bounds (10,10,20,20) become (6,6,26,26), which
        // covers x from 6 up to just under 32.
        theBounds.X -= 1;
        theBounds.Y -= 1;
        theBounds.Inflate(new Size(3, 3));

        theResult = theBounds.Contains(aPoint);

        return theResult;
    }

    /***
     *  Draws and fills the specified path, highlighting it when the cursor is over it.
     *  
     *  <param name="aGraphics">Graphics object to be used to draw the path.</param>
     *  <param name="aPath">GraphicsPath object to be drawn.</param>
     *  <param name="aMousePosition">Point representing the position of the cursor.</param>
     *  <param name="aTransform">Matrix of any applied transformations to the path.</param>
     *  <param name="aInhibitHighlight">true to inhibit mouse-over highlighting; otherwise, false.</param>
     *  
     *  <returns>true if a highlight is drawn; otherwise, false.</returns>
     */
    internal static Boolean DrawHighlightablePath(Graphics aGraphics,
                                 GraphicsPath aPath,
                                 Point aMousePosition,
                                 Matrix aTransform,
                                 Boolean aInhibitHighlight)
    {
        Boolean theResult = false;
        PenHandle thePen = null;
        // The brush is disposed by the outer using and the PenHandle by the inner one.
        SolidBrush theFillBrush = new SolidBrush(Color.White);

        using (theFillBrush)
        {
            using (thePen = new PenHandle())
            {
                theResult = false;

                // When aInhibitHighlight is true, the hit test is skipped, the 2-pixel pen is used
                // and the method returns false.
                if (!aInhibitHighlight && IsPointInPath(aPath, aMousePosition, aTransform))
                {
                    // A hit draws with a 5-pixel pen and makes the method return true.
                    thePen.Reset(new Pen(Color.FromArgb(0, 113, 201), 5));
                    theResult = true;
                }
                else
                {
                    thePen.Reset(new Pen(Color.FromArgb(0, 46, 82), 2));
                }

                thePen.Get().MiterLimit = 0.1f;

                // The caller's smoothing mode is saved and restored, so the Graphics object is
                // left as it was found.
                SmoothingMode theLastMode = aGraphics.SmoothingMode;
                aGraphics.SmoothingMode = SmoothingMode.HighQuality;
                aGraphics.DrawPath(thePen.Get(), aPath);
                // The fill runs after the outline and paints over the inner half of the centered
                // stroke, so only the outer part of the pen stays visible.
                aGraphics.FillPath(theFillBrush, aPath);
                aGraphics.SmoothingMode = theLastMode;
            }
        }

        return theResult;
    }

    /***
     *  This function evaluates the cursor's position relative to the controls and
     *  indicates whether or not the cursor is within the bounds of one of them.
     *  
     *  <param name="aControlList">List of controls to be evaluated.</param>
     *  <param name="aMousePosition">Point representing the position of the cursor.</param>
     *  
     *  <returns>true to indicate that the cursor is within the bounds of a control;
     *  otherwise, false.</returns>
     */
    internal static Boolean IsPointOverControls(Point aMousePosition, IList<Control> aControlList)
    {
        Boolean theResult = false;
        Rectangle theRectangle;

        foreach (Control theControl in aControlList)
        {
            // Control.Bounds is in the parent's client coordinates, so aMousePosition must use the
            // same coordinates. Each rectangle grows by 3 on every side before the test.
            theRectangle = theControl.Bounds;
            theRectangle.Inflate(new Size(3, 3));

            // The loop stops at the first hit; an empty list returns false.
            if (theRectangle.Contains(aMousePosition))
            {
                theResult = true;
                break;
            }
        }

        return theResult;
    }
    #endregion

    #region internal routines.
    /* Calculate the converter from radians to degrees. */
    internal static void InitializeRadiansToDegrees()
    {
        // GetAngleToBoxCenter multiplies by lhx, so this must run before that method is called.
        lhx = 180.0 / lib;
    }

    /* Calculate the converter from degrees to radians. */
    internal static void InitializeDegreesToRadians()
    {
        // Once both initializers have run, lhz is the reciprocal of lhx: lib/180 against 180/lib.
        lhz = lib / 180.0;
    }
    #endregion

    #region OnScreenControlObserver Code
    internal static unsafe void ReleaseOnscreenControlObserver(OnscreenControlObserver_t* anObserver)
    {
    }


    internal static unsafe void NotifyAspectChanged(OnscreenControlObserver_t* anObserver)
    {
        // The observer holds two GCHandle roots: offset 12 is used for aspect notices and offset 8
        // for units notices. Each must have been set up by ConstructControlRoot.
        GetRootedControl((OnscreenControlGcRoot*)((byte*)anObserver + 12)).AspectChanged();
    }


    internal static unsafe void NotifyUnitsUpdated(OnscreenControlObserver_t* anObserver)
    {
        GetRootedControl((OnscreenControlGcRoot*)((byte*)anObserver + 8)).UnitsUpdated();
    }


    /**
     *  Roots the specified control so that it can be reached from native memory.
     *
     *  <param name="aRoot">Native storage for the handle.</param>
     *  <param name="aControl">OnscreenControl_t instance that will be observed.</param>
     */
    internal static unsafe OnscreenControlGcRoot* ConstructControlRoot(OnscreenControlGcRoot* aRoot, OnscreenControl_t aControl)
    {
        // GCHandle.Alloc with the default Normal type keeps the control from being collected until
        // DestroyControlRoot frees the handle. The native slot holds the handle value, not the
        // object's address.
        IntPtr theHandle = GCHandle.ToIntPtr(GCHandle.Alloc(aControl));
        *(void**)aRoot = theHandle.ToPointer();
        return aRoot;
    }


    [DebuggerStepThrough]
    internal static unsafe void DestroyControlRoot(OnscreenControlGcRoot* aRoot)
    {
        // Each root must be destroyed exactly once. Once the slot is nulled, a second call passes
        // a zero handle to FromIntPtr, which throws InvalidOperationException.
        GCHandle theHandle = GCHandle.FromIntPtr(new IntPtr(*(void**)aRoot));
        theHandle.Free();
        *(void**)aRoot = null;
    }


    internal static unsafe OnscreenControl_t GetRootedControl(OnscreenControlGcRoot* aRoot)
    {
        // The slot must hold a live handle; a destroyed root holds null, and FromIntPtr then
        // throws.
        GCHandle theHandle = GCHandle.FromIntPtr(new IntPtr(*(void**)aRoot));
        return (OnscreenControl_t)theHandle.Target;
    }
    #endregion

    #region Tiles and downloads
    internal static unsafe NativeStd.IlBuffer* GetTileInfoLocation(jnx.TileInfo_t* aTileInfo)
    {
        // Returns the address of the buffer held inline at byte offset 16 of the tile info.
        return (NativeStd.IlBuffer*)((byte*)aTileInfo + 16);
    }


    internal static unsafe jnx.DownloadState_t GetTileInfoState(jnx.TileInfo_t* aTileInfo)
    {
        // The int at offset 12 is reinterpreted as DownloadState_t with no range check.
        return (jnx.DownloadState_t)(*(int*)((byte*)aTileInfo + 12));
    }


    internal static unsafe uint GetTileSize(jnx.Tile_t* aTile)
    {
        // The size is stored as a signed int at offset 72 and returned reinterpreted as unsigned.
        return (uint)(*(int*)((byte*)aTile + 72));
    }


    internal static unsafe Globals.ValueHolder* GetTileInfoHolder(jnx.Tile_t* aTile)
    {
        return (Globals.ValueHolder*)((byte*)aTile + 76);
    }


    internal static unsafe NativeStd.NativeString* GetDownloadId(net.Download_t* aDownload)
    {
        // The download id is stored inline at offset 4, and the target slot is stored at offset
        // 32.
        return (NativeStd.NativeString*)((byte*)aDownload + 4);
    }


    internal static unsafe Globals.PointerSlot* GetDownloadTargetSlot(net.Download_t* aDownload)
    {
        return (Globals.PointerSlot*)((byte*)aDownload + 32);
    }


    /// <summary>
    /// Downloads are ordered by id first; for equal ids, the targets decide.
    /// </summary>
    internal static unsafe Boolean IsDownloadLess(net.Download_t* aDownload, net.Download_t* aRhs)
    {
        if (NativeStringsEqual(GetDownloadId(aDownload), GetDownloadId(aRhs)))
        {
            // If both sides have a target, the target strings are compared with IsFqLess. If
            // neither has one, control falls through to the id comparison at the end.
            if (HasPointerSlot(GetDownloadTargetSlot(aDownload)) == HasPointerSlot(GetDownloadTargetSlot(aRhs)))
            {
                if (HasPointerSlot(GetDownloadTargetSlot(aDownload)))
                {
                    return IsFqLess(AccessPointerSlotString(GetDownloadTargetSlot(aDownload)), AccessPointerSlotString(GetDownloadTargetSlot(aRhs)));
                }
            }
            else
            {
                // When only one side has a target, the side without one sorts first: a left
                // without and a right with gives true, and the reverse gives false.
                return !HasPointerSlot(GetDownloadTargetSlot(aDownload));
            }
        }

        // Different ids, and equal ids where neither side has a target, are decided by IsFqLess on
        // the ids.
        return IsFqLess(GetDownloadId(aDownload), GetDownloadId(aRhs));
    }


    internal static unsafe Boolean IsDownloadOrderedBefore(net.Download_t* aLHS, net.Download_t* aRHS)
    {
        Boolean theResult = IsDownloadLess(aLHS, aRHS);
        return theResult;
    }


    internal static unsafe uint GetLayerZoomEndLevel(jnx.FileMapOverlay_t.LayerZoomInfo_t* anInfo)
    {
        // The end level is at offset 0 and the layer id at offset 4; both are stored as signed
        // ints and returned as unsigned.
        return (uint)(*(int*)anInfo);
    }


    internal static unsafe uint GetLayerZoomLayerId(jnx.FileMapOverlay_t.LayerZoomInfo_t* anInfo)
    {
        return (uint)(*(int*)((byte*)anInfo + 4));
    }


    internal static unsafe Globals.aqf* GetInProcessTiles(jnx.InProcessFileMapOverlay_t* anOverlay)
    {
        // Returns the address of the in-process tile storage at byte offset 136 of the overlay.
        return (Globals.aqf*)((byte*)anOverlay + 136);
    }


    internal static unsafe void SetFileDeviceUnlock(jnx.File_t* aFile, Globals.ajq* aDeviceUnlock)
    {
        // The file's unlock field at offset 392 is assigned through AssignDeviceUnlock, which
        // hands both values to CopyDeviceUnlock.
        AssignDeviceUnlock((Globals.ajq*)((byte*)aFile + 392), aDeviceUnlock);
    }


    internal static unsafe NativeStd.JnxFileDrawStack* GetFileDrawStack(jnx.File_t* aFile)
    {
        // The draw stack lives inline at byte offset 340 of the file.
        return (NativeStd.JnxFileDrawStack*)((byte*)aFile + 340);
    }


    /**
     *  Resets the object to its default values.
     *
     *  <param name="aStatus">This DownloadStatus_t instance.</param>
     *
     *  <returns>A reference to the DownloadStatus_t instance.</returns>
     */
    internal static unsafe DownloadStatus_t* ResetDownloadStatus(DownloadStatus_t* aStatus)
    {
        *(int*)aStatus = 0;
        *(int*)((byte*)aStatus + 4) = 0;
        // The two leading ints are plain writes, while the overlay pointer at offset 8 is cleared
        // through AssignDownloadOverlayPointer.
        AssignDownloadOverlayPointer((Globals.OverlayIntfRefPtr*)((byte*)aStatus + 8), 0);

        return aStatus;
    }


    /// <summary>
    /// The two leading ints are copied from aSource, and then the overlay pointer goes through the
    /// same assignment routine. aStatus is returned so calls can chain.
    /// </summary>
    internal static unsafe DownloadStatus_t* AssignDownloadStatus(DownloadStatus_t* aStatus, DownloadStatus_t* aSource)
    {
        *(int*)aStatus = *(int*)aSource;
        *(int*)((byte*)aStatus + 4) = *(int*)((byte*)aSource + 4);
        AssignDownloadOverlayPointer((Globals.OverlayIntfRefPtr*)((byte*)aStatus + 8), (Globals.OverlayIntfRefPtr*)((byte*)aSource + 8));

        return aStatus;
    }


    internal static unsafe void DestroyOverlayDataMap(NativeStd.JnxOverlayDataIdMap* aMap)
    {
        // Each node keeps at +12 the overlay id (key, two name strings) and 8 bytes that own
        // no storage; the id's strings are freed with the node.
        TreeDestroy((NativeStd.JnxOverlayDataIdTree*)aMap, lNode => DestroyKeyedIdValue(lNode + 12));
    }
    #endregion

    #region OverlayIntfExPtr_t
    internal static unsafe map.OverlayIntf_t* GetOverlayPointee(Globals.OverlayIntfRefPtr* aPointer)
    {
        // The pointee is stored at byte offset 4 of the reference pointer.
        return *(map.OverlayIntf_t**)((byte*)aPointer + 4);
    }


    internal static unsafe void SetOverlayPointee(Globals.OverlayIntfRefPtr* aPointer, map.OverlayIntf_t* aPointee)
    {
        map.OverlayIntf_t** theSlot = (map.OverlayIntf_t**)((byte*)aPointer + 4);

        // Reassigning the current pointee is skipped entirely, so its reference count is neither
        // released nor increased.
        if (*theSlot != aPointee)
        {
            if (*theSlot != null)
            {
                // The old pointee is released before the slot is overwritten, and the new one
                // gains a reference only after it is stored. Passing null releases the old pointee
                // and leaves the slot empty.
                ReleaseReference(*theSlot);
            }

            *theSlot = aPointee;
            AddOverlayReference(aPointer);
        }
    }


    internal static unsafe void AddOverlayReference(Globals.OverlayIntfRefPtr* aPointer)
    {
        map.OverlayIntf_t* thePointee = *(map.OverlayIntf_t**)((byte*)aPointer + 4);

        // A null pointee gets no reference.
        if (thePointee != null)
        {
            AddReference(thePointee);
        }
    }
    #endregion

    #region TileTarget_t
    internal static unsafe jnx.TileInfo_t* GetHeldTileInfo(Globals.ValueHolder* aHolder)
    {
        // Both holders keep their value pointer at byte offset 4.
        return *(jnx.TileInfo_t**)((byte*)aHolder + 4);
    }


    internal static unsafe jnx.Tile_t* GetHeldTile(Globals.HashedNodeHolder* aHolder)
    {
        return *(jnx.Tile_t**)((byte*)aHolder + 4);
    }


    internal static unsafe Globals.ahe* ResetNativePointer(Globals.ahe* aPointer)
    {
        *(void**)aPointer = null;
        return aPointer;
    }
    #endregion

    #region Download list
    internal static unsafe NativeStd.DownloadListIterator* GetDownloadListBegin(NativeStd.DownloadList* aList, NativeStd.DownloadListIterator* aResult)
    {
        // The mutable begin is built with ajgc and the const begin with InitDownloadIteratorAt.
        // Both start from the pointer at offset 12, and the ends use offset 16.
        ajgc(aResult, *(net.Download_t**)((byte*)aList + 12), (NativeStd._Container_base_aux*)aList);
        return aResult;
    }


    internal static unsafe NativeStd.DownloadListConstIterator* GetDownloadListBegin(NativeStd.DownloadList* aList, NativeStd.DownloadListConstIterator* aResult)
    {
        InitDownloadIteratorAt(aResult, *(net.Download_t**)((byte*)aList + 12), (NativeStd._Container_base_aux*)aList);
        return aResult;
    }


    internal static unsafe NativeStd.DownloadListConstIterator* GetDownloadListEnd(NativeStd.DownloadList* aList, NativeStd.DownloadListConstIterator* aResult)
    {
        InitDownloadIteratorAt(aResult, *(net.Download_t**)((byte*)aList + 16), (NativeStd._Container_base_aux*)aList);
        return aResult;
    }


    internal static unsafe NativeStd.DownloadListIterator* GetDownloadListEnd(NativeStd.DownloadList* aList, NativeStd.DownloadListIterator* aResult)
    {
        ajgc(aResult, *(net.Download_t**)((byte*)aList + 16), (NativeStd._Container_base_aux*)aList);
        return aResult;
    }


    internal static unsafe uint GetDownloadCount(NativeStd.DownloadList* aList)
    {
        // Records are 92 bytes apart, so a 276-byte span between first (offset 12) and last
        // (offset 16) gives a count of 3. Two null pointers give 0.
        byte* theFirst = *(byte**)((byte*)aList + 12);
        byte* theLast = *(byte**)((byte*)aList + 16);

        return (uint)((theLast - theFirst) / 92);
    }


    internal static unsafe Boolean IsDownloadListEmpty(NativeStd.DownloadList* aList)
    {
        return GetDownloadCount(aList) == 0u;
    }


    internal static unsafe uint GetDownloadCapacity(NativeStd.DownloadList* aList)
    {
        byte* theFirst = *(byte**)((byte*)aList + 12);
        byte* theEnd = *(byte**)((byte*)aList + 20);
        int theCapacity;

        // Capacity uses the end pointer at offset 20, and a null first pointer yields 0 before any
        // subtraction.
        if (theFirst == null)
        {
            theCapacity = 0;
        }
        else
        {
            theCapacity = (int)((theEnd - theFirst) / 92);
        }

        return (uint)theCapacity;
    }


    internal static unsafe net.Download_t* GetDownloadIteratorPointer(NativeStd.DownloadListConstIterator* anIterator)
    {
        // This is the checked dereference: an unattached iterator or one at end() is reported
        // before the record pointer at offset 4 is returned.
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)anIterator))
        {
            _invalid_parameter_noinfo();
        }

        if (*(byte**)((byte*)anIterator + 4) >= *(byte**)((byte*)GetIteratorContainer((NativeStd._Iterator_base_aux*)anIterator) + 16))
        {
            _invalid_parameter_noinfo();
        }

        return *(net.Download_t**)((byte*)anIterator + 4);
    }


    internal static unsafe net.Download_t* DereferenceDownloadIterator(NativeStd.DownloadListConstIterator* anIterator)
    {
        net.Download_t* theDownload = GetDownloadIteratorPointer(anIterator);
        return theDownload;
    }


    internal static unsafe NativeStd.DownloadListConstIterator* IncrementDownloadIterator(NativeStd.DownloadListConstIterator* anIterator)
    {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)anIterator))
        {
            _invalid_parameter_noinfo();
        }

        // The same end() check applies here, after which the position advances by one 92-byte
        // record.
        if (*(byte**)((byte*)anIterator + 4) >= *(byte**)((byte*)GetIteratorContainer((NativeStd._Iterator_base_aux*)anIterator) + 16))
        {
            _invalid_parameter_noinfo();
        }

        *(byte**)((byte*)anIterator + 4) = *(byte**)((byte*)anIterator + 4) + 92;
        return anIterator;
    }


    internal static unsafe Boolean AreDownloadIteratorsNotEqual(NativeStd.DownloadListConstIterator* anIterator, NativeStd.DownloadListConstIterator* aRight)
    {
        // Inequality is the negation of DownloadIteratorsEqual.
        return !DownloadIteratorsEqual(anIterator, aRight);
    }
    #endregion

    #region Device unlocks
    internal static unsafe void DestroyDeviceUnlock(Globals.ajq* anUnlock)
    {
        // The cast selects the overload taking JnxDeviceUnlock_t*, because pointer types do not
        // convert implicitly, so this is not a recursive call.
        DestroyDeviceUnlock((gdb.JnxOverlayData_t.JnxDeviceUnlock_t*)anUnlock);
    }


    internal static unsafe Globals.ajq* AssignDeviceUnlock(Globals.ajq* anUnlock, Globals.ajq* aSource)
    {
        // Copies aSource into anUnlock through CopyDeviceUnlock and returns anUnlock so calls can
        // chain.
        CopyDeviceUnlock((gdb.JnxOverlayData_t.JnxDeviceUnlock_t*)anUnlock, (gdb.JnxOverlayData_t.JnxDeviceUnlock_t*)aSource);
        return anUnlock;
    }
    #endregion

    #region Native lists
    internal static unsafe Boolean IsNativeListEmpty(NativeStd.apw* aList)
    {
        // Each list type counts as empty when its own size routine returns zero.
        return ajgi(aList) == 0u;
    }


    internal static unsafe Boolean IsNativeListEmpty(NativeStd.apx* aList)
    {
        return ajgq(aList) == 0u;
    }


    internal static unsafe Boolean IsNativeListEmpty(NativeStd.apy* aList)
    {
        return ajgx(aList) == 0u;
    }


    internal static unsafe Boolean IsNativeListEmpty(NativeStd.apz* aList)
    {
        return ajhf(aList) == 0u;
    }


    internal static unsafe NativeStd.asi* DereferenceNativeIterator(NativeStd.apy.iterator* anIterator)
    {
        // There is one overload per list type and iterator constness, each delegating to its own
        // routine.
        return ajhl(anIterator);
    }


    internal static unsafe NativeStd.asi* DereferenceNativeIterator(NativeStd.apy.const_iterator* anIterator)
    {
        return ajhn(anIterator);
    }


    internal static unsafe NativeStd.asj* DereferenceNativeIterator(NativeStd.apz.iterator* anIterator)
    {
        return ajhp(anIterator);
    }


    internal static unsafe NativeStd.asj* DereferenceNativeIterator(NativeStd.apz.const_iterator* anIterator)
    {
        return ajhr(anIterator);
    }


    internal static unsafe NativeStd.asg* DereferenceNativeIterator(NativeStd.apw.const_iterator* anIterator)
    {
        return ajht(anIterator);
    }


    internal static unsafe NativeStd.asg* DereferenceNativeIterator(NativeStd.apw.iterator* anIterator)
    {
        return ajhu(anIterator);
    }


    internal static unsafe NativeStd.ash* DereferenceNativeIterator(NativeStd.apx.const_iterator* anIterator)
    {
        return ajhw(anIterator);
    }


    internal static unsafe NativeStd.ash* DereferenceNativeIterator(NativeStd.apx.iterator* anIterator)
    {
        return ajhx(anIterator);
    }


    internal static unsafe NativeStd.apx.iterator* IncrementNativeIterator(NativeStd.apx.iterator* anIterator)
    {
        // The mutable iterator is advanced by reinterpreting it as the const iterator and using
        // that increment.
        xdm((NativeStd.apx.const_iterator*)anIterator);
        return anIterator;
    }


    internal static unsafe NativeStd.JnxFileDrawStack* UnwrapForeachStack(boost.foreach_detail_.JnxDrawStackValueHolder* aContainer)
    {
        // The foreach holder's pointer is reinterpreted directly as the draw stack pointer.
        return (NativeStd.JnxFileDrawStack*)aContainer;
    }


    internal static unsafe mat.MatrixContainer* UnwrapForeachMatrices(boost.foreach_detail_.MatrixContainerValueHolder* aContainer)
    {
        return (mat.MatrixContainer*)aContainer;
    }
    #endregion

    #region Native trees
    internal static unsafe void DestroyNativeMap(NativeStd.JnxOverlayDataIdTreeBase1* aMap)
    {
        // The DestroyNativeMap overloads cast step by step down to the clb overload. There,
        // TreeDestroy runs with a callback that frees the keyed id at offset 12 of each node.
        DestroyNativeMap((NativeStd.JnxOverlayDataIdTreeBase2*)aMap);
    }


    internal static unsafe void DestroyNativeSet(NativeStd.cky* aSet)
    {
        // No per-node callback is passed for this set.
        TreeDestroy((NativeStd.clk*)aSet, null);
    }


    internal static unsafe void DestroyNativeMap(NativeStd.JnxOverlayDataIdTreeBase2* aMap)
    {
        DestroyNativeMap((NativeStd.JnxOverlayDataIdTreeNodes*)aMap);
    }


    internal static unsafe void DestroyNativeMap(NativeStd.JnxOverlayDataIdTreeNodes* aMap)
    {
        DestroyNativeMap((NativeStd.clb*)aMap);
    }


    internal static unsafe void DestroyNativeMap(NativeStd.clb* aMap)
    {
        TreeDestroy((NativeStd.JnxOverlayDataIdTreeBase5*)aMap, lNode => DestroyKeyedIdValue(lNode + 12));
    }


    internal static unsafe Boolean HasNativePointer(Globals.bga* aPointer)
    {
        // Each overload returns true when the first pointer-sized field is non-null.
        return *(void**)aPointer != null;
    }


    internal static unsafe Boolean HasNativePointer(Globals.bgd* aPointer)
    {
        return *(void**)aPointer != null;
    }


    internal static unsafe Boolean HasNativePointer(Globals.bge* aPointer)
    {
        return *(void**)aPointer != null;
    }


    internal static unsafe Boolean HasNativePointer(Globals.ahe* aPointer)
    {
        return *(void**)aPointer != null;
    }


    internal static unsafe sbyte* GetNodeIsNil(NativeStd.JnxOverlayDataIdTreeNodes._Node* aNode)
    {
        // Returns the address of the flag byte at offset 81, not its value.
        return (sbyte*)((byte*)aNode + 81);
    }


    internal static unsafe gdb.JnxOverlayDataId_t* GetNodeOverlayDataId(NativeStd.JnxOverlayDataIdTreeNodes._Node* aNode)
    {
        return GetOverlayDataKey(GetOverlayMapNodeValue(aNode));
    }


    internal static unsafe NativeStd.JnxOverlayDataIdTreeNodes._Node** GetNodeLeft(NativeStd.JnxOverlayDataIdTreeNodes._Node* aNode)
    {
        // The left link is at node offset 0 and the right link at offset 8.
        return (NativeStd.JnxOverlayDataIdTreeNodes._Node**)aNode;
    }


    internal static unsafe NativeStd.JnxOverlayDataIdTreeNodes._Node** GetNodeRight(NativeStd.JnxOverlayDataIdTreeNodes._Node* aNode)
    {
        return (NativeStd.JnxOverlayDataIdTreeNodes._Node**)((byte*)aNode + 8);
    }


    internal static unsafe NativeStd.JnxOverlayDataIdTree.iterator* GetOverlayMapBegin(NativeStd.JnxOverlayDataIdTree* aMap, NativeStd.JnxOverlayDataIdTree.iterator* aResult)
    {
        // The begin iterator starts at the node held in the map's leftmost link.
        InitOverlayMapIteratorAt(aResult, *GetOverlayMapLeftmostLink(aMap), aMap);
        return aResult;
    }


    internal static unsafe NativeStd.JnxOverlayDataIdTreeNodes._Node** GetOverlayMapHeadLink(NativeStd.JnxOverlayDataIdTree* aMap)
    {
        // Reads the node pointer at offset 24 of the map and returns that node's parent link.
        return GetOverlayMapNodeParentLink(*(NativeStd.JnxOverlayDataIdTreeNodes._Node**)((byte*)aMap + 24));
    }


    internal static unsafe gdb.JnxOverlayDataId_t* GetOverlayDataKey(NativeStd.JnxOverlayDataIdMapValue* aValue)
    {
        // The key sits at the start of the map value, so the pointer is only reinterpreted.
        return (gdb.JnxOverlayDataId_t*)aValue;
    }


    internal static unsafe NativeStd.NativeBuffer2* ConstructEmptyBuffer(NativeStd.NativeBuffer2* aBuffer)
    {
        return aBuffer;
    }


    internal static unsafe Boolean AreOverlayIteratorsEqual(NativeStd.JnxOverlayDataIdTree.const_iterator* anIterator, NativeStd.JnxOverlayDataIdTree.const_iterator* aRight)
    {
        // Uses the same rule as the device iterators: the left iterator must be attached, and both
        // must share a container before their positions are compared.
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)anIterator) ||
            !AreIteratorBasesEqual((NativeStd._Iterator_base_aux*)anIterator, (NativeStd._Iterator_base_aux*)aRight))
        {
            _invalid_parameter_noinfo();
        }

        return *(byte**)((byte*)anIterator + 4) == *(byte**)((byte*)aRight + 4);
    }


    internal static unsafe NativeStd.JnxOverlayDataIdTreeNodes._Node* GetOverlayIteratorNode(NativeStd.JnxOverlayDataIdTree.const_iterator* anIterator)
    {
        // Reads the node pointer at offset 4 without any of the container checks that the other
        // iterator reads apply.
        return *(NativeStd.JnxOverlayDataIdTreeNodes._Node**)((byte*)anIterator + 4);
    }
    #endregion
}
