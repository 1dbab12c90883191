// Module1.RouteLinks.cs: route links, via iterators, route trails, reference counts and the
// exception objects' destructor, as Module1.RouteWaypoints.cs and its neighbours use them.

unsafe internal partial class Module1
{
    /// <summary>
    /// A reference-counted object (Globals.RefCounter_t: table pointer, then the count at offset
    /// 4) gains one reference; a null object is skipped.
    /// </summary>
    internal static void AddReference(void* aCounter)
    {
        if (aCounter != null)
        {
            *(int*)((byte*)aCounter + 4) += 1;
        }
    }

    /// <summary>The reference counter's own destructor has nothing to release.</summary>
    internal static void DestroyRefCounter(Globals.RefCounter_t* _This)
    {
    }

    internal static void DestroyRubberBandRefCounter(bc.RubberBandImpl_t* _This)
    {
    }

    internal static void DestroyRubberPolylineRefCounter(bc.RubberPolylineImpl_t* _This)
    {
    }

    // A dynamic image list item is reference counted the same way.
    internal static void AddImageListItemRef(gdi.DynamicImageListItem_t* _This) => AddReference(_This);
    internal static void ReleaseImageListItem(gdi.DynamicImageListItem_t* _This) => ReleaseReference(_This);

    /// <summary>
    /// The destructor of an exception object: its message (offset 44) and sub id (offset 104)
    /// strings are released.
    /// </summary>
    internal static void ThrowException(Globals.Exception_t* _This)
    {
        ReleaseIlBuffer((NativeStd.IlBuffer*)((byte*)_This + 44));
        ReleaseIlBuffer((NativeStd.IlBuffer*)((byte*)_This + 104));
    }

    /// <summary>
    /// A route's links are a vector of wide strings (28 bytes each); assignment replaces them with
    /// copies of aSource's.
    /// </summary>
    internal static void AssignLinks(gdb.Links_t* _This, gdb.Links_t* aSource)
    {
        if (_This == aSource)
        {
            return;
        }
        DestroyStringVector(_This);
        byte* lFirst = (byte*)*(int*)((byte*)aSource + 12);
        byte* lLast = (byte*)*(int*)((byte*)aSource + 16);
        uint lCount = (uint)(lLast - lFirst) / 28;
        if (lCount == 0)
        {
            return;
        }
        byte* lOwn = (byte*)AllocateElements(lCount, 28);
        for (uint i = 0; i < lCount; i++)
        {
            NativeStd.NativeString* lString = (NativeStd.NativeString*)(lOwn + i * 28);
            InitEmptyNativeString(lString);
            CopyNativeStringValue(lString, (NativeStd.NativeString*)(lFirst + i * 28));
        }
        *(int*)((byte*)_This + 12) = (int)lOwn;
        *(int*)((byte*)_This + 16) = (int)(lOwn + lCount * 28);
        *(int*)((byte*)_This + 20) = (int)(lOwn + lCount * 28);
    }

    /// <summary>push_back of a copy of aLink onto a route's links.</summary>
    internal static void PushLink(gdb.Links_t* _This, NativeStd.NativeString* aLink) => PushBackString(_This, aLink);

    /// <summary>A geocache's tags (a vector of wide strings) take a copy of aTag at their end.</summary>
    internal static void InsertEntry(NativeStd.EntryVector* _This, NativeStd.NativeString* aTag) => PushBackString(_This, aTag);

    /// <summary>push_back of a copy of aString onto a vector of wide strings (28 bytes each).</summary>
    static void PushBackString(void* _This, NativeStd.NativeString* aString)
    {
        byte* lFirst = (byte*)*(int*)((byte*)_This + 12);
        byte* lLast = (byte*)*(int*)((byte*)_This + 16);
        byte* lEnd = (byte*)*(int*)((byte*)_This + 20);
        if (lLast == lEnd)
        {
            uint lCount = (uint)(lLast - lFirst) / 28;
            uint lCapacity = lCount == 0 ? 1 : lCount * 2;
            byte* lOwn = (byte*)AllocateElements(lCapacity, 28);
            CopyPlainElements(lFirst, lLast, lOwn, 28);
            @delete(lFirst);
            lFirst = lOwn;
            lLast = lOwn + lCount * 28;
            *(int*)((byte*)_This + 12) = (int)lFirst;
            *(int*)((byte*)_This + 20) = (int)(lOwn + lCapacity * 28);
        }
        InitEmptyNativeString((NativeStd.NativeString*)lLast);
        CopyNativeStringValue((NativeStd.NativeString*)lLast, aString);
        *(int*)((byte*)_This + 16) = (int)(lLast + 28);
    }

    /// <summary>The strings of a vector of wide strings are released and its buffer freed.</summary>
    static void DestroyStringVector(void* aVector)
    {
        byte* lFirst = (byte*)*(int*)((byte*)aVector + 12);
        byte* lLast = (byte*)*(int*)((byte*)aVector + 16);
        for (byte* lString = lFirst; lString < lLast; lString += 28)
        {
            TidyNativeString((NativeStd.NativeString*)lString);
        }
        FreePlainVector(aVector);
    }

    /// <summary>Two route iterators are equal when they belong to one route and share a position.</summary>
    internal static bool CompareRouteIterators(gdb.Route_t.const_iterator* _Left, gdb.Route_t.const_iterator* _Right) =>
        TreeIteratorsEqual(_Left, _Right);

    /// <summary>A via iterator steps its list iterator (at offset 4) to the next route point.</summary>
    internal static void IncrementViaIterator(gdb.Route_t.via_iterator* _This) =>
        IncrementIterator((NativeStd.KeyContainer.IteratorBase*)((byte*)_This + 4));

    /// <summary>
    /// A via iterator steps its list iterator (at offset 4) to the previous route point: the
    /// node's previous link (offset 4); stepping before the first point is reported.
    /// </summary>
    internal static void DecrementViaIterator(gdb.Route_t.via_iterator* _This)
    {
        NativeStd._Iterator_base_aux* lIterator = (NativeStd._Iterator_base_aux*)((byte*)_This + 4);
        if (!IteratorHasContainer(lIterator))
        {
            _invalid_parameter_noinfo();
        }
        int* lNode = (int*)((byte*)_This + 8);
        int lPrevious = *(int*)(*lNode + 4);
        if (lPrevious == *(int*)((byte*)GetIteratorContainer(lIterator) + 20))
        {
            _invalid_parameter_noinfo();
        }
        *lNode = lPrevious;
    }

    /// <summary>
    /// A route trail slot owns its trail (a wide string): assigning copies the characters into the
    /// trail it holds, or into a new one.
    /// </summary>
    internal static void SetRouteTrailPointer(Globals.RouteTrailSlot* _This, int aTrail)
    {
        NativeStd.NativeString* lOwn = *(NativeStd.NativeString**)_This;
        if (lOwn != null)
        {
            CopyNativeStringValue(lOwn, (NativeStd.NativeString*)aTrail);
        }
        else
        {
            *(NativeStd.NativeString**)_This = NewNativeStringCopy((NativeStd.NativeString*)aTrail);
        }
    }

    // Owning pointers and vectors whose elements own nothing.
    internal static void DestroyRegionPointer(NativeStd.RegionPointer* _This)
    {
        @delete(*(void**)_This);
        *(int*)_This = 0;
    }

    internal static void DestroyWaypointVectorStorage(NativeStd.WaypointVectorStorage* _This) => FreePlainVector(_This);
    internal static void TidyPointVector(NativeStd.PointVectorStorage* _This) => FreePlainVector(_This);
}
