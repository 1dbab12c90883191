/*
 * Implements behaviour for native-layout sonar settings, listener objects, tree and vector
 * containers, and transfer and download helpers, as static functions over raw pointers. Buffer
 * helpers reserve, fill and release byte and device-block storage through first, last and end
 * pointers. The checked iterator helpers check an iterator's container link before they
 * dereference, step or compare it. Settings setters write a field and then call a notify routine.
 * Listener and observer structs reach managed event objects through GCHandles stored at fixed byte
 * offsets; each handle must be allocated before it is read or retargeted, and freed afterwards.
 * The remaining helpers build a GDI+ region from an image, protect strings per user with DPAPI,
 * and convert times.
 */
using SonarSettingsListener_t = bc.SonarSettingsListener_t;
using System;
using System.Drawing;
using System.Drawing.Imaging;

using Os = NativeStd;

internal unsafe partial class Module1
{
    /// <summary>
    /// Resets the buffer to empty, then reserves storage without filling it. A zero capacity
    /// returns false and leaves all three pointers null. A request above GetBufferCapacity goes to
    /// ThrowLengthError. Otherwise first and last both point at the new block, so the size is zero,
    /// and end marks the capacity. For example, a capacity of 16 gives end = first + 16 and last =
    /// first.
    /// </summary>
    internal static bool ReserveCapacity(Os.BufferView* a, uint _Capacity)
    {
        // The pointers are nulled first so that the zero-capacity and error paths leave a
        // consistent empty buffer instead of stale pointers.
        a->_Myfirst = null;
        a->_Mylast = null;
        a->_Myend = null;
        bool b;
        if (_Capacity == 0u)
        {
            b = false;
        }
        else
        {
            if (GetBufferCapacity(a) < _Capacity)
            {
                ThrowLengthError();
            }
            else
            {
                a->_Myfirst = (sbyte*)AllocateBytes(&a->_Alval, _Capacity);
                a->_Mylast = a->_Myfirst;
                a->_Myend = a->_Myfirst + _Capacity;
            }
            b = true;
        }
        return b;
    }

    /// <summary>
    /// Writes the byte that _Val points to into _Count consecutive bytes starting at _First. It
    /// reads _Val again on every pass, and a count of zero writes nothing. For example, a count of
    /// 3 with *_Val = 7 sets _First[0..2] to 7.
    /// </summary>
    internal static void FillRange(sbyte* _First, uint _Count, sbyte* _Val, Os._Range_checked_iterator_tag __unnamed003)
    {
        while (0u < _Count)
        {
            _Count = _Count - 1u;
            *_First = *(sbyte*)_Val;
            _First = _First + 1;
        }
    }

    /// <summary>
    /// The tag only selects this overload; the stored pointer comes back unchanged.
    /// </summary>
    internal static sbyte* UnwrapIterator(sbyte** _It, Os._Unchanged_checked_iterator_base_type_tag __unnamed001)
    {
        sbyte* a = *_It;
        return a;
    }

    /// <summary>
    /// Supplies a default tag so that callers can unwrap without building one themselves.
    /// </summary>
    internal static sbyte* UnwrapIterator(sbyte** _It)
    {
        Os._Unchanged_checked_iterator_base_type_tag b = default(Os._Unchanged_checked_iterator_base_type_tag);
        sbyte* a = UnwrapIterator(_It, b);
        return a;
    }

    /// <summary>
    /// Returns the tag pointer it was given and ignores the iterator argument b.
    /// </summary>
    internal static Os.random_access_iterator_tag* AsRandomAccessTag(Os.random_access_iterator_tag* a, sbyte** b)
    {
        Os.random_access_iterator_tag* c = a;
        return c;
    }

    /// <summary>
    /// The allocator and tag parameters only select the overload. The work is delegated to
    /// FillBytes with the same start, count and value.
    /// </summary>
    internal static void FillScalarRange(sbyte* _First, uint _Count, sbyte* _Val, Os.JiHandle* __unnamed003, Os._Scalar_ptr_iterator_tag __unnamed004, Os._Range_checked_iterator_tag __unnamed005)
    {
        FillBytes(_First, _Count, _Val);
    }

    /// <summary>
    /// Fills _Count bytes at _Ptr through the buffer's allocator and returns the position just past
    /// them. For example, _Ptr = p and _Count = 5 return p + 5, which a caller can use as the new
    /// last pointer.
    /// </summary>
    internal static sbyte* InsertFill(Os.BufferView* a, sbyte* _Ptr, uint _Count, sbyte* _Val)
    {
        UninitializedFillBytes(_Ptr, _Count, _Val, &a->_Alval);
        sbyte* b = _Ptr + (int)_Count;
        return b;
    }

    /// <summary>
    /// The body is empty, so destroying a byte range does no per-element work.
    /// </summary>
    internal static void DestroyRange(sbyte* _First, sbyte* _Last, Os.JiHandle* _Al, Os._Scalar_ptr_iterator_tag __unnamed003)
    {
    }

    /// <summary>
    /// Produces a default scalar-pointer tag. Both iterator arguments are ignored.
    /// </summary>
    internal static Os._Scalar_ptr_iterator_tag GetScalarTag(sbyte** a, sbyte** b)
    {
        Os._Scalar_ptr_iterator_tag c = default(Os._Scalar_ptr_iterator_tag);
        return c;
    }

    /// <summary>
    /// Forwards to DestroyRange with the buffer's allocator. Because that body is empty, nothing is
    /// changed here.
    /// </summary>
    internal static void DestroyElements(Os.BufferView* a, sbyte* _First, sbyte* _Last)
    {
        DestroyRange(_First, _Last, (Os.JiHandle*)&a->_Alval, default(Os._Scalar_ptr_iterator_tag));
    }

    /// <summary>
    /// Releases storage only when a block exists. The size passed to DeallocateBytes is end minus
    /// first, which is the full capacity and not the used length. All three pointers are nulled
    /// afterwards, so a second call finds first null and skips the release.
    /// </summary>
    internal static void ClearBuffer(Os.BufferView* a)
    {
        if (a->_Myfirst != null)
        {
            DestroyElements(a, a->_Myfirst, a->_Mylast);
            DeallocateBytes(&a->_Alval, a->_Myfirst, (uint)(a->_Myend - a->_Myfirst));
        }
        a->_Myfirst = null;
        a->_Mylast = null;
        a->_Myend = null;
    }

    /// <summary>
    /// Stores 180 divided by PiValue. With PiValue near 3.14159 the factor is about 57.2958, the
    /// degrees-per-radian multiplier.
    /// </summary>
    internal static void InitDegreeFactor()
    {
        DegreeFactor = 180d / PiValue;
    }

    /// <summary>
    /// The pointer difference is divided by 12 to turn a span into an item count. With byte
    /// pointers, a 36-unit span gives 3 items.
    /// </summary>
    internal static uint CountItems(Os.ItemVector* a)
    {
        uint b = (uint)((a->_Mylast - a->_Myfirst) / 12);
        return b;
    }

    /// <summary>
    /// Stores RangeLength over twice HalfTurnValue. For example, RangeLength 360 and HalfTurnValue
    /// 180 give 1.0.
    /// </summary>
    internal static void InitHalfRangeScale()
    {
        HalfRangeScale = RangeLength / (2d * HalfTurnValue);
    }

    /// <summary>
    /// Stores 180 over HalfTurnValue. A HalfTurnValue of 180 would make this 1.0.
    /// </summary>
    internal static void InitInverseDegreeScale()
    {
        InverseDegreeScale = 180d / HalfTurnValue;
    }

    /// <summary>
    /// The field is written before NotifyColorGainChanged runs, so anything the notification
    /// reaches already sees the new gain. The same write-then-notify order holds for the gain mode
    /// and manual gain setters below.
    /// </summary>
    internal static void SetColorGain(snr.Settings_t* a, sbyte aColorGain)
    {
        a->mSonarSettings.ColorGain = aColorGain;
        NotifyColorGainChanged(a);
    }

    internal static sbyte GetColorGain(snr.Settings_t* a)
    {
        sbyte b = a->mSonarSettings.ColorGain;
        return b;
    }

    internal static snr.Settings_t.GainMode_t GetGainMode(snr.Settings_t* a)
    {
        snr.Settings_t.GainMode_t b = a->mSonarSettings.GainMode;
        return b;
    }

    internal static void SetGainMode(snr.Settings_t* a, snr.Settings_t.GainMode_t aGainMode)
    {
        a->mSonarSettings.GainMode = aGainMode;
        NotifyGainModeChanged(a);
    }

    internal static byte GetManualGain(snr.Settings_t* a)
    {
        byte b = a->mSonarSettings.ManualGain;
        return b;
    }

    internal static void SetManualGain(snr.Settings_t* a, byte aManualGain)
    {
        a->mSonarSettings.ManualGain = aManualGain;
        NotifyManualGainChanged(a);
    }

    /// <summary>
    /// Builds the begin iterator from the head node's left link, which FindMinNode2 also follows,
    /// so iteration starts at the leftmost node.
    /// </summary>
    internal static Os.NodeSet2.const_iterator* GetBegin(Os.NodeSet2* a, Os.NodeSet2.const_iterator* b)
    {
        InitIterator(b, *GetHeadLinkSlot(a), a);
        Os.NodeSet2.const_iterator* c = b;
        return c;
    }

    /// <summary>
    /// The head node itself serves as the end position. DereferenceIterator rejects it, and
    /// MoveNextNode's upward walk can stop on it.
    /// </summary>
    internal static Os.NodeSet2.const_iterator* GetEnd(Os.NodeSet2* a, Os.NodeSet2.const_iterator* b)
    {
        InitIterator(b, a->_Myhead, a);
        Os.NodeSet2.const_iterator* c = b;
        return c;
    }

    internal static Os.NodeValue3* DereferenceNode(Os.NodeSet2.const_iterator* a)
    {
        Os.NodeValue3* b = DereferenceIterator(a);
        return b;
    }

    /// <summary>
    /// Steps the iterator in place and returns the same pointer, so the call can be chained or
    /// tested in a loop condition.
    /// </summary>
    internal static Os.NodeSet2.const_iterator* AdvanceNode(Os.NodeSet2.const_iterator* a)
    {
        MoveNextNode(a);
        Os.NodeSet2.const_iterator* b = a;
        return b;
    }

    /// <summary>
    /// Negates IsEqualNode, so it inherits that method's container checks.
    /// </summary>
    internal static bool NotEqualsNode(Os.NodeSet2.const_iterator* a, Os.NodeSet2.const_iterator* _Right)
    {
        int c;
        if (!IsEqualNode(a, _Right))
        {
            c = 1;
        }
        else
        {
            c = 0;
        }
        bool b = c != 0;
        return b;
    }

    internal static Os.NodeTreeBase._Node** GetHeadLinkSlot(Os.NodeSet2* a)
    {
        Os.NodeTreeBase._Node** b = GetHeadLink(a->_Myhead);
        return b;
    }

    /// <summary>
    /// Clears any previous container link, sets the node, and then attaches the iterator to the
    /// given tree. A null tree is reported through _invalid_parameter_noinfo before AdoptContainer
    /// is reached.
    /// </summary>
    internal static Os.NodeSet2.const_iterator* InitIterator(Os.NodeSet2.const_iterator* a, Os.NodeTreeBase._Node* _Pnode, Os.NodeSet2* _Plist)
    {
        CastToBaseIterator((Os.IteratorBaseAdapter*)a);
        a->_Ptr = _Pnode;
        if (_Plist == null)
            _invalid_parameter_noinfo();
        AdoptContainer((Os._Iterator_base_aux*)a, (Os._Container_base_aux*)_Plist);
        return a;
    }

    /// <summary>
    /// Two checks come before the value is returned. The iterator must belong to a container, and
    /// it must not sit on the head sentinel, which has no value.
    /// </summary>
    internal static Os.NodeValue3* DereferenceIterator(Os.NodeSet2.const_iterator* a)
    {
        if (!IteratorHasContainer((Os._Iterator_base_aux*)a))
            _invalid_parameter_noinfo();
        if (a->_Ptr == ((Os.NodeSet2*)GetIteratorContainer((Os._Iterator_base_aux*)a))->_Myhead)
            _invalid_parameter_noinfo();
        Os.NodeValue3* b = GetNodeValue2(a->_Ptr);
        return b;
    }

    /// <summary>
    /// Both iterators must share a container, because comparing node pointers from different trees
    /// has no meaning. When they do, equality is plain pointer identity.
    /// </summary>
    internal static bool IsEqualNode(Os.NodeSet2.const_iterator* a, Os.NodeSet2.const_iterator* _Right)
    {
        if (!IteratorHasContainer((Os._Iterator_base_aux*)a) || !AreIteratorBasesEqual((Os._Iterator_base_aux*)a, (Os._Iterator_base_aux*)_Right))
            _invalid_parameter_noinfo();
        int b;
        if (a->_Ptr == _Right->_Ptr)
        {
            b = 1;
        }
        else
        {
            b = 0;
        }
        bool c = b != 0;
        return c;
    }

    /// <summary>
    /// Moves to the in-order successor. When the right child is not nil, the successor is the
    /// minimum of the right subtree. Otherwise the loop climbs through the link returned by
    /// GetLeftLink2 while the current node is that node's right child. It stops at the first
    /// ancestor reached from a left child, or on a nil node.
    /// </summary>
    internal static void MoveNextNode(Os.NodeSet2.const_iterator* a)
    {
        if (!IteratorHasContainer((Os._Iterator_base_aux*)a))
            _invalid_parameter_noinfo();
        // Stepping from a nil node, such as the end sentinel, is reported as an invalid parameter.
        if (*GetIsNilFlag2(a->_Ptr) != 0)
        {
            _invalid_parameter_noinfo();
        }
        else if (*GetIsNilFlag2(*GetRightLink2(a->_Ptr)) == 0)
        {
            a->_Ptr = FindMinNode2(*GetRightLink2(a->_Ptr));
        }
        else
        {
            Os.NodeTreeBase._Node* b;
            while (true)
            {
                b = *GetLeftLink2(a->_Ptr);
                if (*GetIsNilFlag2(b) != 0 || a->_Ptr != *GetRightLink2(b))
                {
                    break;
                }
                a->_Ptr = b;
            }
            // The final assignment moves onto the ancestor the loop stopped at. That is the
            // successor, or the nil node when the walk ran off the top.
            a->_Ptr = b;
        }
    }

    /// <summary>
    /// Clears the iterator's container proxy through ToIteratorBase and returns the pointer
    /// unchanged, so InitIterator starts from an unlinked iterator.
    /// </summary>
    internal static Os.IteratorBaseAdapter* CastToBaseIterator(Os.IteratorBaseAdapter* a)
    {
        ToIteratorBase((Os.IteratorBase4*)a);
        return a;
    }

    internal static Os.IteratorBase4* ToIteratorBase(Os.IteratorBase4* a)
    {
        ClearIteratorProxy((Os._Iterator_base_aux*)a);
        return a;
    }

    /// <summary>
    /// Returns the address of the node's nil marker. A nonzero value ends the descents and climbs
    /// in MoveNextNode and FindMinNode2.
    /// </summary>
    internal static sbyte* GetIsNilFlag2(Os.NodeTreeBase._Node* _Pnode)
    {
        sbyte* a = &_Pnode->_Isnil;
        return a;
    }

    internal static Os.NodeTreeBase._Node** GetHeadLink(Os.NodeTreeBase._Node* _Pnode)
    {
        Os.NodeTreeBase._Node** a = &_Pnode->_Left;
        return a;
    }

    /// <summary>
    /// This accessor returns the address of _Parent, not _Left. MoveNextNode uses it to climb
    /// toward the root.
    /// </summary>
    internal static Os.NodeTreeBase._Node** GetLeftLink2(Os.NodeTreeBase._Node* _Pnode)
    {
        Os.NodeTreeBase._Node** a = &_Pnode->_Parent;
        return a;
    }

    internal static Os.NodeTreeBase._Node** GetRightLink2(Os.NodeTreeBase._Node* _Pnode)
    {
        Os.NodeTreeBase._Node** a = &_Pnode->_Right;
        return a;
    }

    internal static Os.NodeValue3* GetNodeValue2(Os.NodeTreeBase._Node* _Pnode)
    {
        Os.NodeValue3* a = &_Pnode->_Myval;
        return a;
    }

    /// <summary>
    /// Follows _Left links until the next one is nil, which gives the smallest node of the subtree
    /// rooted at _Pnode. A node whose left link is already nil is returned as it is.
    /// </summary>
    internal static Os.NodeTreeBase._Node* FindMinNode2(Os.NodeTreeBase._Node* _Pnode)
    {
        while (*GetIsNilFlag2(*GetHeadLink(_Pnode)) == 0)
        {
            _Pnode = *GetHeadLink(_Pnode);
        }
        Os.NodeTreeBase._Node* a = _Pnode;
        return a;
    }

    /// <summary>
    /// The listener keeps its event-object handle 4 bytes into the struct. Each Raise method
    /// resolves that handle and forwards a single notification to the managed object.
    /// </summary>
    internal static void RaiseColorSchemeChanged(SonarSettingsListener_t* a)
    {
        ReadEventsTarget((Interop.EventsHandleHolder*)((byte*)a + 4)).OnColorSchemeChanged();
    }

    internal static void RaiseColorGainChanged(SonarSettingsListener_t* a)
    {
        ReadEventsTarget((Interop.EventsHandleHolder*)((byte*)a + 4)).OnColorGainChanged();
    }

    internal static void RaiseGainModeChanged(SonarSettingsListener_t* a)
    {
        ReadEventsTarget((Interop.EventsHandleHolder*)((byte*)a + 4)).OnGainModeChanged();
    }

    internal static void RaiseManualGainChanged(SonarSettingsListener_t* a)
    {
        ReadEventsTarget((Interop.EventsHandleHolder*)((byte*)a + 4)).OnManualGainChanged();
    }

    internal static bc.SonarSettingEvents_t GetEvents(SonarSettingsListener_t* a)
    {
        bc.SonarSettingEvents_t b = ReadEvents((Interop.EventsHandleHolder*)((byte*)a + 4));
        return b;
    }

    /// <summary>
    /// Returns the shared Instance instead of reading a listener's handle.
    /// </summary>
    internal static bc.SonarSettingEvents_t GetEventsInstance()
    {
        bc.SonarSettingEvents_t a = bc.SonarSettingEvents_t.Instance;
        return a;
    }

    /// <summary>
    /// Allocates a new GCHandle for _ptr in the slot. If the slot already holds a handle, it is
    /// overwritten without being freed, so this belongs at initialisation only.
    /// </summary>
    internal static Interop.EventsHandleHolder* SetEventsPointer(Interop.EventsHandleHolder* a, bc.SonarSettingEvents_t _ptr)
    {
        AllocateEventsHandle((GcHandleSlot2*)a, _ptr);
        return a;
    }

    /// <summary>
    /// Unlike SetEventsPointer, this path goes through ReplaceEvents. That keeps the existing
    /// handle and disposes any previous target.
    /// </summary>
    internal static Interop.EventsHandleHolder* AssignEvents(Interop.EventsHandleHolder* a, bc.SonarSettingEvents_t _right)
    {
        Interop.EventsHandleHolder* b = AssignEventsValue(a, _right);
        return b;
    }

    internal static bc.SonarSettingEvents_t ReadEvents(Interop.EventsHandleHolder* a)
    {
        bc.SonarSettingEvents_t b = ReadHandleTarget((GcHandleSlot2*)a);
        return b;
    }

    internal static bc.SonarSettingEvents_t ReadEventsTarget(Interop.EventsHandleHolder* a)
    {
        bc.SonarSettingEvents_t b = ReadHandleTarget((GcHandleSlot2*)a);
        return b;
    }

    internal static Interop.EventsHandleHolder* AssignEventsValue(Interop.EventsHandleHolder* a, bc.SonarSettingEvents_t _right)
    {
        ReplaceEvents(a, _right);
        Interop.EventsHandleHolder* b = a;
        return b;
    }

    /// <summary>
    /// Reports whether the handle currently targets an object. The handle itself must already be
    /// allocated, or GCHandle.FromIntPtr fails.
    /// </summary>
    internal static bool HasEvents(Interop.EventsHandleHolder* a)
    {
        int c;
        if (ReadHandleTarget((GcHandleSlot2*)a) != null)
        {
            c = 1;
        }
        else
        {
            c = 0;
        }
        bool b = c != 0;
        return b;
    }

    /// <summary>
    /// GCHandle.Alloc with the default type keeps t reachable until the handle is freed. The
    /// handle's IntPtr is stored as a raw pointer so that native-layout structs can carry it.
    /// </summary>
    internal static GcHandleSlot2* AllocateEventsHandle(GcHandleSlot2* a, bc.SonarSettingEvents_t t)
    {
        System.IntPtr b = System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(t));
        a->Handle = b.ToPointer();
        return a;
    }

    /// <summary>
    /// Frees the handle and nulls the slot. Any later read or write on this slot needs a fresh
    /// allocation first.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal static void FreeEventsHandle(GcHandleSlot2* a)
    {
        System.Runtime.InteropServices.GCHandle c = System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(a->Handle));
        c.Free();
        a->Handle = null;
    }

    /// <summary>
    /// Recovers the GCHandle from the stored pointer and casts its target. An unset target comes
    /// back as null.
    /// </summary>
    internal static bc.SonarSettingEvents_t ReadHandleTarget(GcHandleSlot2* a)
    {
        bc.SonarSettingEvents_t b;
        System.Runtime.InteropServices.GCHandle e = System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(a->Handle));
        b = (bc.SonarSettingEvents_t)e.Target;
        return b;
    }

    /// <summary>
    /// The reference comparison makes assigning the same object a no-op, so a live target is never
    /// disposed and then reinstalled. When the target differs, the old object is disposed only if
    /// it is present and implements IDisposable. The existing handle is then retargeted, and no new
    /// handle is allocated.
    /// </summary>
    internal static void ReplaceEvents(Interop.EventsHandleHolder* a, bc.SonarSettingEvents_t _new_ptr)
    {
        if ((object)ReadHandleTarget((GcHandleSlot2*)a) != (object)_new_ptr)
        {
            if (HasEvents(a))
            {
                System.IDisposable b = ReadHandleTarget((GcHandleSlot2*)a) as System.IDisposable;
                int c;
                if (b != null)
                {
                    b.Dispose();
                    c = 0;
                }
                else
                {
                    c = 0;
                }
            }
            WriteHandleTarget((GcHandleSlot2*)a, _new_ptr);
        }
    }

    /// <summary>
    /// Sets Target on the existing handle, so the slot must already hold an allocated handle from
    /// AllocateEventsHandle.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal static GcHandleSlot2* WriteHandleTarget(GcHandleSlot2* a, bc.SonarSettingEvents_t t)
    {
        GcHandleSlot2* b;
        System.Runtime.InteropServices.GCHandle e = System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(a->Handle));
        e.Target = t;
        b = a;
        return b;
    }

    /// <summary>
    /// The display list lives 16 bytes into the sonar display struct, and this returns a pointer
    /// into that struct.
    /// </summary>
    internal static map.DisplayList_t* GetDisplayList(snr.SonarDisplay_t* a)
    {
        map.DisplayList_t* b = (map.DisplayList_t*)((byte*)a + 16);
        return b;
    }

    /// <summary>
    /// Builds a region from the pixels of a copy of aImage whose fourth byte (index 3 of each
    /// 4-byte pixel) is nonzero. In a 32-bit ARGB layout that byte is alpha. Each row is scanned
    /// for horizontal runs of such pixels, and each run is added as a one-pixel-high rectangle.
    /// </summary>
    internal static Region CreateRegionFromImage(Image aImage)
    {
        Bitmap v;
        // Working on a copy means that LockBits never touches the caller's image.
        v = new Bitmap(aImage);
        bool y = false;
        Bitmap a = null;
        Region n;
        try
        {
            a = v;
            Rectangle t = new Rectangle(0, 0, a.Width, a.Height);
            BitmapData c = a.LockBits(t, ImageLockMode.ReadOnly, a.PixelFormat);
            Region g = new Region();
            g.MakeEmpty();
            Rectangle k = new Rectangle(0, 0, 0, 0);
            bool f = true;
            int s = 3;
            int r = 4;
            for (int e = 0; e < c.Height; e++)
            {
                System.IntPtr x = c.Scan0;
                byte* p = (byte*)x.ToPointer() + e * c.Stride;
                for (int b = 0; b < c.Width; b++)
                {
                    // The pixel byte is read at row start + b * 4 + 3. The row start is Scan0 plus
                    // e times Stride, so any row padding is skipped.
                    byte h = *(p + (b * r + s));
                    // f is true while no run is open. The first nonzero byte opens a run at (b,
                    // e), and the next zero byte closes it with width b − X. For example, a row of
                    // 0, 5, 5, 0 gives the rectangle (1, e, 2, 1).
                    if (f)
                    {
                        if (h != 0)
                        {
                            f = false;
                            k.X = b;
                            k.Y = e;
                            k.Height = 1;
                        }
                    }
                    else if (h == 0)
                    {
                        f = true;
                        k.Width = b - k.X;
                        g.Union(k);
                    }
                }
                // A run still open at the end of a row is closed at the image width. Without this,
                // runs that touch the right edge would be lost, and the next row would inherit an
                // open run.
                if (!f)
                {
                    f = true;
                    k.Width = a.Width - k.X;
                    g.Union(k);
                }
            }
            a.UnlockBits(c);
            n = g;
            y = true;
        }
        finally
        {
            // y is set only after the region is complete, so the finally block disposes the bitmap
            // on the exception path only. The success path disposes it after the try, so the copy
            // is disposed once either way.
            if (!y)
            {
                a.Dispose();
            }
        }
        a.Dispose();
        Region m = n;
        return m;
    }

    /// <summary>
    /// Encrypts the string's UTF-16 code units for the current Windows user with the shared
    /// entropy. Each char takes 2 bytes, so "ab" becomes 4 bytes before protection. A null input,
    /// or any of the three caught exceptions, returns null instead of throwing.
    /// </summary>
    internal static byte[] ProtectString(string aString)
    {
        byte[] b;
        try
        {
            if (aString != null)
            {
                byte[] a = new byte[2 * aString.Length];
                System.Buffer.BlockCopy(aString.ToCharArray(), 0, a, 0, a.Length);
                b = System.Security.Cryptography.ProtectedData.Protect(a, GetProtectionEntropy(), System.Security.Cryptography.DataProtectionScope.CurrentUser);
                return b;
            }
        }
        catch (System.Security.Cryptography.CryptographicException)
        {
        }
        catch (System.PlatformNotSupportedException)
        {
        }
        catch (System.OutOfMemoryException)
        {
        }
        b = null;
        return b;
    }

    /// <summary>
    /// Reverses ProtectString. It decrypts with the same entropy and user scope, then reads every
    /// two bytes as one char, so 4 decrypted bytes give a 2-char string. A null input or a caught
    /// decryption, platform or memory failure returns null.
    /// </summary>
    internal static string UnprotectString(byte[] aData)
    {
        string c;
        try
        {
            if (aData != null)
            {
                byte[] a = System.Security.Cryptography.ProtectedData.Unprotect(aData, GetProtectionEntropy(), System.Security.Cryptography.DataProtectionScope.CurrentUser);
                char[] b = new char[(uint)a.Length / 2];
                System.Buffer.BlockCopy(a, 0, b, 0, a.Length);
                c = new string(b);
                return c;
            }
        }
        catch (System.Security.Cryptography.CryptographicException)
        {
        }
        catch (System.PlatformNotSupportedException)
        {
        }
        catch (System.OutOfMemoryException)
        {
        }
        c = null;
        return c;
    }

    /// <summary>
    /// Begin and end iterators both pass through InitVectorIterator, which requires the pointer to
    /// lie between first and last of the given vector.
    /// </summary>
    internal static Os.ItemVectorIterator* GetBeginIterator(Os.ItemVectorBase* a, Os.ItemVectorIterator* b)
    {
        InitVectorIterator(b, a->_Myfirst, (Os._Container_base_aux*)a);
        Os.ItemVectorIterator* c = b;
        return c;
    }

    internal static Os.ItemVectorIterator* GetEndIterator(Os.ItemVectorBase* a, Os.ItemVectorIterator* b)
    {
        InitVectorIterator(b, a->_Mylast, (Os._Container_base_aux*)a);
        Os.ItemVectorIterator* c = b;
        return c;
    }

    /// <summary>
    /// With sbyte pointers, the difference between last and first is the element count in bytes.
    /// </summary>
    internal static uint GetSize(Os.ItemVectorBase* a)
    {
        uint b = (uint)(a->_Mylast - a->_Myfirst);
        return b;
    }

    /// <summary>
    /// Dereferencing requires a container and a position before last. Dereferencing the end
    /// position is reported as an invalid parameter.
    /// </summary>
    internal static sbyte* DereferenceVector(Os.ItemVectorIterator* a)
    {
        if (!IteratorHasContainer((Os._Iterator_base_aux*)a))
        {
            _invalid_parameter_noinfo();
        }
        if (a->_Ptr >= ((Os.ItemVectorBase*)GetIteratorContainer((Os._Iterator_base_aux*)a))->_Mylast)
        {
            _invalid_parameter_noinfo();
        }
        sbyte* b = a->_Ptr;
        return b;
    }

    /// <summary>
    /// The same end check applies before stepping, so the iterator can reach last but never go past
    /// it. Each step advances one byte.
    /// </summary>
    internal static Os.ItemVectorIterator* AdvanceVector(Os.ItemVectorIterator* a)
    {
        if (!IteratorHasContainer((Os._Iterator_base_aux*)a))
        {
            _invalid_parameter_noinfo();
        }
        if (a->_Ptr >= ((Os.ItemVectorBase*)GetIteratorContainer((Os._Iterator_base_aux*)a))->_Mylast)
        {
            _invalid_parameter_noinfo();
        }
        a->_Ptr = a->_Ptr + 1;
        Os.ItemVectorIterator* b = a;
        return b;
    }

    internal static bool NotEqualsVector(Os.ItemVectorIterator* a, Os.ItemVectorIterator* _Right)
    {
        int c;
        if (!IsEqualVector(a, _Right))
        {
            c = 1;
        }
        else
        {
            c = 0;
        }
        bool b = c != 0;
        return b;
    }

    /// <summary>
    /// Clears the old link first. A null vector, or a pointer outside [first, last], is reported
    /// through _invalid_parameter_noinfo, and only then is the iterator attached and positioned.
    /// The inclusive upper bound lets last itself serve as the end iterator.
    /// </summary>
    internal static Os.ItemVectorIterator* InitVectorIterator(Os.ItemVectorIterator* a, sbyte* _Ptr, Os._Container_base_aux* _Pvector)
    {
        CastToVectorIterator((Os.VectorIteratorAdapter*)a);
        if (_Pvector == null || ((Os.ItemVectorBase*)_Pvector)->_Myfirst > _Ptr || _Ptr > ((Os.ItemVectorBase*)_Pvector)->_Mylast)
            _invalid_parameter_noinfo();
        AdoptContainer((Os._Iterator_base_aux*)a, _Pvector);
        a->_Ptr = _Ptr;
        return a;
    }

    /// <summary>
    /// Like the tree version, this requires both iterators to belong to the same container before
    /// it compares their pointers.
    /// </summary>
    internal static bool IsEqualVector(Os.ItemVectorIterator* a, Os.ItemVectorIterator* _Right)
    {
        if (!IteratorHasContainer((Os._Iterator_base_aux*)a) || !AreIteratorBasesEqual((Os._Iterator_base_aux*)a, (Os._Iterator_base_aux*)_Right))
            _invalid_parameter_noinfo();
        int b;
        if (a->_Ptr == _Right->_Ptr)
        {
            b = 1;
        }
        else
        {
            b = 0;
        }
        bool c = b != 0;
        return c;
    }

    internal static Os.VectorIteratorAdapter* CastToVectorIterator(Os.VectorIteratorAdapter* a)
    {
        ToVectorIteratorBase((Os.VectorIteratorBase2*)a);
        return a;
    }

    internal static Os.VectorIteratorBase2* ToVectorIteratorBase(Os.VectorIteratorBase2* a)
    {
        ClearIteratorProxy((Os._Iterator_base_aux*)a);
        return a;
    }

    /// <summary>
    /// The subselection begin, end, first and last initialisers all ignore the subselection
    /// argument and only reset the output slot with ResetDoubleValue.
    /// </summary>
    internal static Globals.CoordinateSlot* InitSubselectionBegin(map.SubselectionIntf_t* a, Globals.CoordinateSlot* b)
    {
        ResetDoubleValue(b);
        Globals.CoordinateSlot* c = b;
        return c;
    }

    internal static Globals.CoordinateSlot* InitSubselectionEnd(map.SubselectionIntf_t* a, Globals.CoordinateSlot* b)
    {
        ResetDoubleValue(b);
        Globals.CoordinateSlot* c = b;
        return c;
    }

    internal static Globals.CoordinateSlot* InitSubselectionFirst(map.SubselectionIntf_t* a, Globals.CoordinateSlot* b)
    {
        ResetDoubleValue(b);
        Globals.CoordinateSlot* c = b;
        return c;
    }

    internal static Globals.CoordinateSlot* InitSubselectionLast(map.SubselectionIntf_t* a, Globals.CoordinateSlot* b)
    {
        ResetDoubleValue(b);
        Globals.CoordinateSlot* c = b;
        return c;
    }

    /// <summary>
    /// Each subselection accessor ignores its argument and queries GetActiveDataInstance. The
    /// answers therefore reflect whatever data instance is active at the time of the call.
    /// </summary>
    internal static bool HasTrackSubSelection(bc.Subselection_t* a)
    {
        bool b = GetActiveDataInstance().TrackHasSubSelection();
        return b;
    }

    internal static Database.TrackId_t* GetActiveTrackId(bc.Subselection_t* a)
    {
        Database.TrackId_t* b = GetActiveDataInstance().ActiveTrackId();
        return b;
    }

    /// <summary>
    /// The begin and end iterators for tracks and routes are fetched separately. If the active data
    /// instance changes between the two calls, the pair may describe different selections.
    /// </summary>
    internal static Database.Track_t.const_iterator* GetTrackSubSelectionBegin(bc.Subselection_t* a, Database.Track_t.const_iterator* b)
    {
        ResetConstTrackIterator(b, GetActiveDataInstance().TrackSubSelectionBegin());
        Database.Track_t.const_iterator* c = b;
        return c;
    }

    internal static Database.Track_t.const_iterator* GetTrackSubSelectionEnd(bc.Subselection_t* a, Database.Track_t.const_iterator* b)
    {
        ResetConstTrackIterator(b, GetActiveDataInstance().TrackSubSelectionEnd());
        Database.Track_t.const_iterator* c = b;
        return c;
    }

    internal static bool HasRouteSubSelection(bc.Subselection_t* a)
    {
        bool b = GetActiveDataInstance().RouteHasSubSelection();
        return b;
    }

    internal static Database.RouteId_t* GetActiveRouteId(bc.Subselection_t* a)
    {
        Database.RouteId_t* b = GetActiveDataInstance().ActiveRouteId();
        return b;
    }

    internal static Database.Route_t.const_iterator* GetRouteSubSelectionBegin(bc.Subselection_t* a, Database.Route_t.const_iterator* b)
    {
        ResetConstRouteIterator(b, GetActiveDataInstance().RouteSubSelectionBegin());
        Database.Route_t.const_iterator* c = b;
        return c;
    }

    internal static Database.Route_t.const_iterator* GetRouteSubSelectionEnd(bc.Subselection_t* a, Database.Route_t.const_iterator* b)
    {
        ResetConstRouteIterator(b, GetActiveDataInstance().RouteSubSelectionEnd());
        Database.Route_t.const_iterator* c = b;
        return c;
    }

    /// <summary>
    /// Reuses the transfer host's progress control by resetting it when one exists. Otherwise it
    /// creates one from the host's UI events, an abort interface 68 bytes into this object, and the
    /// host as listener. The control is stored in the progress handle at offset 72 before
    /// SetGpsTransferDirection runs, so it exists by the time the direction is applied.
    /// </summary>
    internal static void SetTransferDirection(bc.SyncTransfer_t* a, gdx.XferDirection_t aXferDirection)
    {
        if (ReadDataDeviceTarget((TransferHost*)((byte*)a + 140)).ProgressControl != null)
        {
            ReadDataDeviceTarget((TransferHost*)((byte*)a + 140)).ProgressControl.Reset();
        }
        else
        {
            bc.SyncTransfer_t* b;
            // A null transfer pointer passes a null abort interface instead of a pointer 68 bytes
            // past null.
            if (a != null)
            {
                b = (bc.SyncTransfer_t*)((byte*)a + 68);
            }
            else
            {
                b = null;
            }
            ReadDataDeviceTarget((TransferHost*)((byte*)a + 140)).ProgressControl = new Native.ProgressControl_t(ReadDataDeviceTarget((TransferHost*)((byte*)a + 140)).UIEvents, (Native.AbortIntf_t*)b, (Native.ProgressControl_t.Listener_t)GetDataDeviceTarget((TransferHost*)((byte*)a + 140)));
        }
        SetGcTarget((ProgressHandle*)((byte*)a + 72), ReadDataDeviceTarget((TransferHost*)((byte*)a + 140)).ProgressControl);
        SetGpsTransferDirection((bc.GpsDataTransfer_t*)a, aXferDirection);
    }

    internal static adv.Adventure_t* GetAdventure(Globals.AdventureHolder* a)
    {
        adv.Adventure_t* b = a->mpAdventure;
        return b;
    }

    /// <summary>
    /// The observer keeps its managed event-sink handle 8 bytes in. Each Notify method resolves
    /// that handle and forwards its arguments unchanged.
    /// </summary>
    internal static void NotifyFinishedDownload(cs.ThreadedBinaryDownloaderEventsObserver_t* a, net.Download_t* aDownload)
    {
        ReadDownloadHandle((DownloadEventsHandle*)((byte*)a + 8)).OnFinishedDownload(aDownload);
    }

    internal static void NotifyFinishedDownloadWithError(cs.ThreadedBinaryDownloaderEventsObserver_t* a, net.Download_t* aDownload, uint aErrorCode)
    {
        ReadDownloadHandle((DownloadEventsHandle*)((byte*)a + 8)).OnFinishedDownloadWithError(aDownload, aErrorCode);
    }

    internal static void NotifyStartedDownload(cs.ThreadedBinaryDownloaderEventsObserver_t* a, net.Download_t* aDownload)
    {
        ReadDownloadHandle((DownloadEventsHandle*)((byte*)a + 8)).OnStartedDownload(aDownload);
    }

    internal static void NotifyCancelledDownloads(cs.ThreadedBinaryDownloaderEventsObserver_t* a, Os.DownloadList* aDownloads)
    {
        ReadDownloadHandle((DownloadEventsHandle*)((byte*)a + 8)).OnCancelledDownloads(aDownloads);
    }

    internal static void ResetDummyReporter(thr.DummyProgressReporter_t* a)
    {
        ResetProgressReporter((thr.ProgressReporter_t*)a);
    }

    /// <summary>
    /// Assigning the same pointer does nothing. Otherwise the previous reporter is detached, the
    /// new pointer is stored, and ReleaseProgressReporter attaches it. Passing null only detaches
    /// the old reporter.
    /// </summary>
    internal static void SetProgressReporter(Globals.ProgressReporterHolder* a, thr.ProgressReporterIntf_t* aPointee)
    {
        if (!(a->mpPointee == aPointee))
        {
            if (a->mpPointee != null)
            {
                DetachProgressReporter(a->mpPointee);
            }
            a->mpPointee = aPointee;
            ReleaseProgressReporter(a);
        }
    }

    /// <summary>
    /// Pins nothing in memory. It keeps t reachable through a normal GCHandle until
    /// FreeDownloadHandle runs, and stores the handle as a raw pointer in the slot.
    /// </summary>
    internal static DownloadEventsHandle* AllocateDownloadHandle(DownloadEventsHandle* a, cs.ThreadBinaryDownloadEventsImpl_t t)
    {
        System.IntPtr b = System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(t));
        a->Handle = b.ToPointer();
        return a;
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static void FreeDownloadHandle(DownloadEventsHandle* a)
    {
        System.Runtime.InteropServices.GCHandle c = System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(a->Handle));
        c.Free();
        a->Handle = null;
    }

    internal static cs.ThreadBinaryDownloadEventsImpl_t ReadDownloadHandle(DownloadEventsHandle* a)
    {
        cs.ThreadBinaryDownloadEventsImpl_t b;
        System.Runtime.InteropServices.GCHandle e = System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(a->Handle));
        b = (cs.ThreadBinaryDownloadEventsImpl_t)e.Target;
        return b;
    }

    /// <summary>
    /// The attach step is skipped when no reporter is held.
    /// </summary>
    internal static void ReleaseProgressReporter(Globals.ProgressReporterHolder* a)
    {
        if (a->mpPointee == null)
        {
            return;
        }
        AttachProgressReporter(a->mpPointee);
    }

    internal static NativeWindowHandle* GetThrPostBackWindow()
    {
        NativeWindowHandle* a = GetThreadGlobals().ThrPostBackWindow;
        return a;
    }

    internal static uint GetUiThreadId()
    {
        uint a = GetThreadGlobals().UiThreadId;
        return a;
    }

    /// <summary>
    /// Compares the calling thread's id with the one recorded in the thread globals, so the result
    /// depends on UiThreadId having been set from the UI thread.
    /// </summary>
    internal static bool IsOnUiThread()
    {
        int b;
        if (GetCurrentThreadId() == GetThreadGlobals().UiThreadId)
        {
            b = 1;
        }
        else
        {
            b = 0;
        }
        bool a = b != 0;
        return a;
    }

    /// <summary>
    /// Always resets the stack's range. It releases the object's own memory only when bit 0 of b is
    /// set: b = 1 frees it and b = 0 leaves it allocated. The pointer is returned in both cases.
    /// </summary>
    internal static void* DeleteStack(thr.Stack_t* a, uint b)
    {
        ResetScalarRange((NativeStd.ArrayBuffer*)a);
        if ((b & 1u) != 0u)
        {
            delete(a);
        }
        void* c = a;
        return c;
    }

    internal static NativeWindowHandle* GetPostBackWindow(bc.ThrPostBackWindowHandler_t* a)
    {
        NativeWindowHandle* b = a->mpKey;
        return b;
    }

    /// <summary>
    /// Zeroes exactly 40 bytes from a and returns a, so the call can be used inside an
    /// initialisation expression.
    /// </summary>
    internal static Globals.ZeroedBlock* ZeroMemory40(Globals.ZeroedBlock* a)
    {
        FillMemory(a, 0, 40u);
        return a;
    }

    internal static void ResetStack(thr.Stack_t* a)
    {
        ClearArrayBuffer((NativeStd.ArrayBuffer*)a);
    }

    /// <summary>
    /// Map devices rank as eMap and data devices as eData. Anything else gets eMaxOrder. The map
    /// test comes first, so a type that matched both checks would rank as a map.
    /// </summary>
    internal static int GetDeviceOrdering(bc.Device_t aDevice)
    {
        bd.DeviceOrdering_t a = bd.DeviceOrdering_t.eMaxOrder;
        if (aDevice is bc.MapDevice_t)
        {
            a = bd.DeviceOrdering_t.eMap;
        }
        else if (aDevice is bc.DataDevice_t)
        {
            a = bd.DeviceOrdering_t.eData;
        }
        int b = (int)a;
        return b;
    }

    internal static gdx.SmartDevices_t* InitSmartDevices(gdx.SmartDevices_t* a)
    {
        InitSmartDeviceVector((NativeStd.SmartDeviceVector*)a);
        return a;
    }

    internal static void ReleaseSmartDevices(gdx.SmartDevices_t* a)
    {
        ReleaseSmartDeviceVector((NativeStd.SmartDeviceVector*)a);
    }

    internal static Globals.DeviceBlock* GetDeviceBlock(NativeStd.DeviceVectorBase* a)
    {
        Globals.DeviceBlock* b = GetIteratorBlock((NativeStd.DeviceVectorIteratorBase*)a);
        return b;
    }

    internal static NativeStd.DeviceVectorBase* InitDeviceVector(NativeStd.DeviceVectorBase* a)
    {
        InitDeviceIteratorBase((NativeStd.DeviceVectorIteratorBase*)a);
        NativeStd.DeviceVectorBase* b = a;
        return b;
    }

    /// <summary>
    /// Same reserve pattern as ReserveCapacity, applied to DeviceBlock elements. Zero returns false
    /// with all three pointers null, and a request above GetCapacity goes to ThrowLengthError. Here
    /// end is first + capacity elements, not bytes.
    /// </summary>
    internal static bool ReserveSmartDevices(NativeStd.SmartDeviceVector* a, uint _Capacity)
    {
        a->_Myfirst = null;
        a->_Mylast = null;
        a->_Myend = null;
        bool b;
        if (_Capacity == 0u)
        {
            b = false;
        }
        else
        {
            if (GetCapacity(a) < _Capacity)
            {
                ThrowLengthError();
            }
            else
            {
                a->_Myfirst = AllocateBlock(&a->_Alval, _Capacity);
                a->_Mylast = a->_Myfirst;
                a->_Myend = a->_Myfirst + _Capacity;
            }
            b = true;
        }
        return b;
    }

    internal static NativeStd.NativeSlot2* Identity(NativeStd.NativeSlot2* a)
    {
        return a;
    }

    internal static NativeStd.NativeSlot2* Identity(NativeStd.NativeSlot2* a, NativeStd.NativeSlot2* b)
    {
        return a;
    }

    /// <summary>
    /// This returns the allocator's maximum size and not the current allocation.
    /// ReserveSmartDevices checks requests against it.
    /// </summary>
    internal static uint GetCapacity(NativeStd.SmartDeviceVector* a)
    {
        uint b = GetMaxSize(&a->_Alval);
        return b;
    }

    internal static Globals.DeviceBlock* AllocateBlock(NativeStd.NativeSlot2* a, uint _Count)
    {
        Globals.DeviceBlock* b = AllocateArray(_Count, (Globals.DeviceBlock*)null);
        return b;
    }

    /// <summary>
    /// The constant is positive, so the fallback of 1 is never taken and the result is always the
    /// constant.
    /// </summary>
    internal static uint GetMaxSize(NativeStd.NativeSlot2* a)
    {
        uint b = 536870911u;
        uint e;
        if (0u < b)
        {
            e = b;
        }
        else
        {
            e = 1u;
        }
        uint c = e;
        return c;
    }

    internal static NativeStd.AllocatorHolder* PassThroughBlockRef(NativeStd.AllocatorHolder* a, NativeStd.NativeSlot2* b)
    {
        return a;
    }

    internal static void InitFileFactory(gdx.DorlerenDeviceFileFactory_t* a)
    {
        InitFileFactoryBase((gdx.DorlerenDeviceFileFactoryIntf_t*)a);
    }

    /// <summary>
    /// Converts the current UTC time to the time zone from the user settings, not to the machine's
    /// local zone.
    /// </summary>
    internal static System.DateTime GetLocalNow()
    {
        System.DateTime a = System.TimeZoneInfo.ConvertTime(System.DateTime.UtcNow, GetUserSettings().TimeZone());
        return a;
    }

    /// <summary>
    /// Treats the span as minutes from 2000-01-01 00:00. For example, 90 minutes gives 2000-01-01
    /// 01:30. The result has an unspecified DateTime kind.
    /// </summary>
    internal static System.DateTime ToDateTime(Globals.TimeSpan_t* aTimeSpan)
    {
        System.DateTime b = new System.DateTime(2000, 1, 1, 0, 0, 0);
        System.DateTime a = b.AddMinutes(GetTotalMinutes(aTimeSpan));
        return a;
    }

    internal static string FormatDateTime(System.DateTime aDateTime)
    {
        // The "g" specifier gives the short date plus short time in the current culture's format.
        string a = string.Format("{0:g}", aDateTime);
        return a;
    }
}
