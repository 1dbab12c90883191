/*
 * Reads and writes fields of native geodesy, units and settings structures at fixed byte offsets,
 * and walks native ordered tree containers through checked iterators. It also keeps managed
 * objects reachable from native memory through GCHandles and shows modal confirmation dialogs.
 * Links and handles in these native layouts are read and written as 32-bit ints. Each iterator
 * keeps its ownership record at offset 0 and its current node at offset 4. Begin, End and Find
 * build an iterator through an Init routine; Deref, Increment and Equals check the ownership
 * record before they touch the node. Tree walks use a per-node nil byte to know when to stop.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Takes the option at offset 120 of the units block and resolves it through
    /// GetNativeSettingsPointer and GetTemperatureUnitsOptionValue. The int found there is cast
    /// straight to the temperature enum with no range check, so whatever int the option holds comes
    /// back as an enum value.
    /// </summary>
    internal static unsafe Materials.TemperatureUnits_t GetTemperatureUnits(Materials.Units_t* units)
    {
        Materials.TemperatureUnits_t temperatureUnits = (Materials.TemperatureUnits_t)(*(int*)GetTemperatureUnitsOptionValue((Windows2.TemperatureUnitsOption*)GetNativeSettingsPointer((Globals.NativeSettings*)((ulong)units + (ulong)((long)120)))));
        return temperatureUnits;
    }

    /// <summary>
    /// Returns true when the int at the pointer is nonzero. Only the first four bytes at that
    /// address are read.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasNonZeroValue(Globals.NativeFlag* value)
    {
        int num;
        if (*(int*)value != 0)
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        bool flag = num != 0;
        return flag;
    }

    /// <summary>
    /// Reads the int stored at the given address and treats it as the address of the pressure
    /// option. The slot must therefore hold an address written in the same 32-bit int form.
    /// </summary>
    internal static unsafe Windows2.PressureUnitsOptionPointee* GetPointerValue(NativeStd.PressureUnitsOptionPtr* list)
    {
        Windows2.PressureUnitsOptionPointee* entry = (Windows2.PressureUnitsOptionPointee*)(*(int*)list);
        return entry;
    }

    /// <summary>
    /// Performs the same read as GetPointerValue, but starts from a generic pointer slot;
    /// GetPressureUnits uses it to follow the slot at offset 136.
    /// </summary>
    internal static unsafe Windows2.PressureUnitsOptionPointee* GetPointerValueFrom(Globals.NativePointer* pointer)
    {
        Windows2.PressureUnitsOptionPointee* entry = Module1.GetPointerValue((NativeStd.PressureUnitsOptionPtr*)pointer);
        return entry;
    }

    /// <summary>
    /// Follows the pointer slot at offset 136 of the units block through GetPointerValueFrom, then
    /// casts the int that GetPressureUnitsOptionValue points to into the pressure enum. As with
    /// temperature, there is no range check on that int.
    /// </summary>
    internal static unsafe Materials.PressureUnits_t GetPressureUnits(Materials.Units_t* units)
    {
        Materials.PressureUnits_t pressureUnits = (Materials.PressureUnits_t)(*(int*)GetPressureUnitsOptionValue((Windows2.PressureUnitsOption*)GetPointerValueFrom((Globals.NativePointer*)((ulong)units + (ulong)((long)136)))));
        return pressureUnits;
    }

    /// <summary>
    /// Spheroid layout as read here: the semi-major axis is a double at offset 0 and the semi-minor
    /// axis a double at offset 8. GetDatumSpheroid places this block at offset 8 of a datum, so a
    /// datum's axes lie at datum offsets 8 and 16.
    /// </summary>
    internal static unsafe double GetSpheroidSemiMajor(geo.Spheroid_t* spheroid)
    {
        double num = *(double*)spheroid;
        return num;
    }

    internal static unsafe double GetSpheroidSemiMinor(geo.Spheroid_t* spheroid)
    {
        double num = *(double*)((ulong)spheroid + (ulong)((long)8));
        return num;
    }

    /// <summary>
    /// Datum layout as used in this file: the kind int at 0, the spheroid at 8, three doubles at
    /// 24, 32 and 40, and the user-defined byte at 48. The kind int is cast to the enum without
    /// validation.
    /// </summary>
    internal static unsafe geo.Datums_t GetDatumKind(geo.Datum_t* datum)
    {
        geo.Datums_t kind = (geo.Datums_t)(*(int*)datum);
        return kind;
    }

    /// <summary>
    /// Returns an interior pointer into the datum rather than a copy, so writes through it change
    /// the datum itself.
    /// </summary>
    internal static unsafe geo.Spheroid_t* GetDatumSpheroid(geo.Datum_t* datum)
    {
        geo.Spheroid_t* spheroid = (geo.Spheroid_t*)((ulong)datum + (ulong)((long)8));
        return spheroid;
    }

    /// <summary>
    /// Returns the address of the double at offset 24 so callers can read or write it in place.
    /// GetDatumOffsetB and GetDatumOffsetC follow at offsets 32 and 40.
    /// </summary>
    internal static unsafe double* GetDatumOffsetA(geo.Datum_t* datum)
    {
        double* offset = (double*)((ulong)datum + (ulong)((long)24));
        return offset;
    }

    internal static unsafe double* GetDatumOffsetB(geo.Datum_t* datum)
    {
        double* offset = (double*)((ulong)datum + (ulong)((long)32));
        return offset;
    }

    internal static unsafe double* GetDatumOffsetC(geo.Datum_t* datum)
    {
        double* offset = (double*)((ulong)datum + (ulong)((long)40));
        return offset;
    }

    /// <summary>
    /// Any nonzero byte at offset 48 counts as user-defined; only that single byte is examined.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsDatumUserDefined(geo.Datum_t* datum)
    {
        bool flag = *(byte*)((ulong)datum + (ulong)48) != 0;
        return flag;
    }

    /// <summary>
    /// Stores aLon0 divided by qcg into the double at offset 8. InitQcg sets qcg to 180 / qcf, so
    /// once it has run the stored value equals aLon0 * qcf / 180; the result depends on that
    /// initialization having happened first.
    /// </summary>
    internal static unsafe void SetUserGridLon0(geo.UserGrid_t* grid, double aLon0)
    {
        *(double*)((ulong)grid + (ulong)((long)8)) = aLon0 / Module1.qcg;
    }

    /// <summary>
    /// Dereferences the argument and reuses the user-grid setter, so a Lon0 grid shares the user
    /// grid's offset-8 field and the same qcg scaling.
    /// </summary>
    internal static unsafe void SetLon0GridLon0(geo.Lon0Grid_t* grid, double* aLon0)
    {
        Module1.SetUserGridLon0((geo.UserGrid_t*)grid, *aLon0);
    }

    /// <summary>
    /// Tear-down runs from user grid to zoneless grid to DestroyGridBase, always on the same
    /// address; ResetLon0Grid also enters this chain.
    /// </summary>
    internal static unsafe void ResetUserGrid(geo.UserGrid_t* grid)
    {
        Module1.ResetZoneless((geo.Zoneless_t*)grid);
    }

    internal static unsafe void ResetZoneless(geo.Zoneless_t* grid)
    {
        Module1.DestroyGridBase((geo.Grid_t*)grid);
    }

    /// <summary>
    /// Settings layout as read here: the LoranTD block at 80, the Lon0 grid at 240, the alternate
    /// Lon0 grid at 288 and the datum at 336. Each getter returns an interior pointer into the
    /// settings block, not a copy.
    /// </summary>
    internal static unsafe geo.Datum_t* GetSettingsDatum(geo.Settings_t* settings)
    {
        geo.Datum_t* datum = (geo.Datum_t*)((ulong)settings + (ulong)((long)336));
        return datum;
    }

    internal static unsafe geo.LoranTD_t* GetSettingsLoranTd(geo.Settings_t* settings)
    {
        geo.LoranTD_t* loranTd = (geo.LoranTD_t*)((ulong)settings + (ulong)((long)80));
        return loranTd;
    }

    internal static unsafe geo.Lon0Grid_t* GetSettingsLon0Grid(geo.Settings_t* settings)
    {
        geo.Lon0Grid_t* grid = (geo.Lon0Grid_t*)((ulong)settings + (ulong)((long)240));
        return grid;
    }

    /// <summary>
    /// The alternate grid begins 48 bytes after the first one, so the first Lon0 grid occupies at
    /// most 48 bytes of the settings block.
    /// </summary>
    internal static unsafe geo.Lon0Grid_t* GetSettingsAltLon0Grid(geo.Settings_t* settings)
    {
        geo.Lon0Grid_t* grid = (geo.Lon0Grid_t*)((ulong)settings + (ulong)((long)288));
        return grid;
    }

    /// <summary>
    /// Copies the five deltas out of their pointers into consecutive doubles at offsets 0, 8, 16,
    /// 24 and 32, in parameter order. It returns the datum so the call can be chained.
    /// </summary>
    internal static unsafe geo.UserDatum_t* InitUserDatum(geo.UserDatum_t* datum, double* aDeltaFlat, double* aDeltaSemi, double* aDeltaX, double* aDeltaY, double* aDeltaZ)
    {
        *(double*)datum = *aDeltaFlat;
        *(double*)((ulong)datum + (ulong)((long)8)) = *aDeltaSemi;
        *(double*)((ulong)datum + (ulong)((long)16)) = *aDeltaX;
        *(double*)((ulong)datum + (ulong)((long)24)) = *aDeltaY;
        *(double*)((ulong)datum + (ulong)((long)32)) = *aDeltaZ;
        return datum;
    }

    /// <summary>
    /// Copies through the user-grid assignment and then returns target, following assignment
    /// semantics so that results can be chained.
    /// </summary>
    [SpecialName]
    internal static unsafe geo.Lon0Grid_t* AssignLon0Grid(geo.Lon0Grid_t* target, geo.Lon0Grid_t* source)
    {
        Module1.AssignUserGridLon0((geo.UserGrid_t*)target, (geo.UserGrid_t*)source);
        return target;
    }

    internal static unsafe void ResetLon0Grid(geo.Lon0Grid_t* grid)
    {
        Module1.ResetUserGrid((geo.UserGrid_t*)grid);
    }

    /// <summary>
    /// The container's head node pointer sits at offset 24, and an iterator on that node is the end
    /// position. GetPjNodeValue refuses to dereference it.
    /// </summary>
    internal static unsafe NativeStd.pj.const_iterator* EndPjIterator(NativeStd.pj* list, NativeStd.pj.const_iterator* result)
    {
        Module1.InitPjIterator(result, (NativeStd.pp._Node*)(*(int*)((ulong)list + (ulong)((long)24))), list);
        NativeStd.pj.const_iterator* iterator = result;
        return iterator;
    }

    /// <summary>
    /// The checks happen in GetPjNodeValue, which returns the value at offset 12 of the current
    /// node.
    /// </summary>
    internal static unsafe NativeStd.pk* DerefPjIterator(NativeStd.pj.const_iterator* iterator)
    {
        NativeStd.pk* value = Module1.GetPjNodeValue(iterator);
        return value;
    }

    /// <summary>
    /// Both iterators must have a container, and their ownership records must match according to
    /// AreIteratorBasesEqual; otherwise _invalid_parameter_noinfo is called. Equality then comes
    /// from comparing the node pointers at offset 4.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool EqualsPjIterator(NativeStd.pj.const_iterator* iterator, NativeStd.pj.const_iterator* _Right)
    {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)iterator) || !Module1.AreIteratorBasesEqual((NativeStd._Iterator_base_aux*)iterator, (NativeStd._Iterator_base_aux*)_Right))
        {
            Module1._invalid_parameter_noinfo();
        }
        int num;
        if (*(int*)((ulong)iterator + (ulong)((long)4)) == *(int*)((ulong)_Right + (ulong)((long)4)))
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        bool flag = num != 0;
        return flag;
    }

    /// <summary>
    /// Begin is the node held in the offset-0 link of the head node; GetPlHeadLink locates that
    /// link from the container.
    /// </summary>
    internal static unsafe NativeStd.pl.const_iterator* BeginPlIterator(NativeStd.pl* set, NativeStd.pl.const_iterator* result)
    {
        Module1.InitPlIterator(result, (NativeStd.pr._Node*)(*(int*)Module1.GetPlHeadLink(set)), set);
        NativeStd.pl.const_iterator* iterator = result;
        return iterator;
    }

    /// <summary>
    /// End is positioned on the head node stored at offset 24 of the container. GetPlNodeValue
    /// rejects an iterator on that node.
    /// </summary>
    internal static unsafe NativeStd.pl.const_iterator* EndPlIterator(NativeStd.pl* set, NativeStd.pl.const_iterator* result)
    {
        Module1.InitPlIterator(result, (NativeStd.pr._Node*)(*(int*)((ulong)set + (ulong)((long)24))), set);
        NativeStd.pl.const_iterator* iterator = result;
        return iterator;
    }

    internal static unsafe NativeStd.pm* DerefPlIterator(NativeStd.pl.const_iterator* iterator)
    {
        NativeStd.pm* value = Module1.GetPlNodeValue(iterator);
        return value;
    }

    /// <summary>
    /// Advances in place through IncrementPlNode and returns the same iterator, like a prefix
    /// increment.
    /// </summary>
    internal static unsafe NativeStd.pl.const_iterator* IncrementPlIterator(NativeStd.pl.const_iterator* iterator)
    {
        Module1.IncrementPlNode(iterator);
        NativeStd.pl.const_iterator* result = iterator;
        return result;
    }

    /// <summary>
    /// Uses the same ownership checks as EqualsPjIterator, then compares the node pointers at
    /// offset 4.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool EqualsPlIterator(NativeStd.pl.const_iterator* iterator, NativeStd.pl.const_iterator* _Right)
    {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)iterator) || !Module1.AreIteratorBasesEqual((NativeStd._Iterator_base_aux*)iterator, (NativeStd._Iterator_base_aux*)_Right))
        {
            Module1._invalid_parameter_noinfo();
        }
        int num;
        if (*(int*)((ulong)iterator + (ulong)((long)4)) == *(int*)((ulong)_Right + (ulong)((long)4)))
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        bool flag = num != 0;
        return flag;
    }

    /// <summary>
    /// Negates EqualsPlIterator, so it performs the same ownership checks before answering.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool NotEqualsPlIterator(NativeStd.pl.const_iterator* iterator, NativeStd.pl.const_iterator* _Right)
    {
        int num;
        if (!Module1.EqualsPlIterator(iterator, _Right))
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        bool flag = num != 0;
        return flag;
    }

    /// <summary>
    /// Starts from the node held in the offset-0 link of the head node, which sits at offset 24 of
    /// the map.
    /// </summary>
    internal static unsafe NativeStd.DatumMap.const_iterator* BeginDatumMapIterator(NativeStd.DatumMap* map, NativeStd.DatumMap.const_iterator* result)
    {
        Module1.InitDatumMapIterator(result, (NativeStd.DatumMapNodes._Node*)(*(int*)Module1.GetDatumMapLeftmostLink(map)), map);
        NativeStd.DatumMap.const_iterator* iterator = result;
        return iterator;
    }

    /// <summary>
    /// End is the head node at offset 24 of the map. GetDatumMapIteratorDatum and
    /// IncrementDatumMapNode both reject an iterator on it.
    /// </summary>
    internal static unsafe NativeStd.DatumMap.const_iterator* EndDatumMapIterator(NativeStd.DatumMap* map, NativeStd.DatumMap.const_iterator* result)
    {
        Module1.InitDatumMapIterator(result, (NativeStd.DatumMapNodes._Node*)(*(int*)((ulong)map + (ulong)((long)24))), map);
        NativeStd.DatumMap.const_iterator* iterator = result;
        return iterator;
    }

    /// <summary>
    /// Returns an interior pointer to the datum stored in the node, after the checks in
    /// GetDatumMapIteratorDatum.
    /// </summary>
    internal static unsafe geo.Datum_t* DerefDatumMapIterator(NativeStd.DatumMap.const_iterator* iterator)
    {
        geo.Datum_t* datum = Module1.GetDatumMapIteratorDatum(iterator);
        return datum;
    }

    /// <summary>
    /// Advances in place through IncrementDatumMapNode and returns the same iterator.
    /// </summary>
    internal static unsafe NativeStd.DatumMap.const_iterator* IncrementDatumMapIterator(NativeStd.DatumMap.const_iterator* iterator)
    {
        Module1.IncrementDatumMapNode(iterator);
        NativeStd.DatumMap.const_iterator* result = iterator;
        return result;
    }

    /// <summary>
    /// Negates EqualsDatumMapIterator, so it runs the same ownership checks.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool NotEqualsDatumMapIterator(NativeStd.DatumMap.const_iterator* iterator, NativeStd.DatumMap.const_iterator* _Right)
    {
        int num;
        if (!Module1.EqualsDatumMapIterator(iterator, _Right))
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        bool flag = num != 0;
        return flag;
    }

    /// <summary>
    /// Reads the node value at offset 12 as a Datums_t key; LowerBoundPj compares the int found at
    /// that address.
    /// </summary>
    internal static unsafe geo.Datums_t* GetNodeDatums(NativeStd.pp._Node* _Pnode)
    {
        geo.Datums_t* datums = Module1.ToDatums(Module1.GetPkFromNode(_Pnode));
        return datums;
    }

    /// <summary>
    /// Positions on the first node whose key is not less than _Keyval, or on end if there is none.
    /// Example with keys 2, 5 and 9: key 5 gives node 5, key 6 gives node 9, and key 10 gives end.
    /// </summary>
    internal static unsafe NativeStd.pj.const_iterator* FindPjIterator(NativeStd.pj* list, NativeStd.pj.const_iterator* result, geo.Datums_t* _Keyval)
    {
        Module1.InitPjIterator(result, Module1.LowerBoundPj(list, _Keyval), list);
        NativeStd.pj.const_iterator* iterator = result;
        return iterator;
    }

    /// <summary>
    /// Orders keys by the int at each pointer, so Datums_t keys sort by their numeric enum value.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsDatumsLess(NativeStd.pq* comparer, geo.Datums_t* _Left, geo.Datums_t* _Right)
    {
        int num;
        if (*(int*)_Left < *(int*)_Right)
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        bool flag = num != 0;
        return flag;
    }

    /// <summary>
    /// The ownership record at offset 0 is reset first, so AdoptContainer starts from a cleared
    /// record. The node is stored at offset 4 before the container is checked, and a null container
    /// calls _invalid_parameter_noinfo before adoption.
    /// </summary>
    internal static unsafe NativeStd.pj.const_iterator* InitPjIterator(NativeStd.pj.const_iterator* iterator, NativeStd.pp._Node* _Pnode, NativeStd.pj* _Plist)
    {
        Module1.ResetPwBase((NativeStd.pw*)iterator);
        *(int*)((ulong)iterator + (ulong)((long)4)) = (int)_Pnode;
        if (_Plist == null)
        {
            Module1._invalid_parameter_noinfo();
        }
        AdoptContainer((NativeStd._Iterator_base_aux*)iterator, (NativeStd._Container_base_aux*)_Plist);
        return iterator;
    }

    /// <summary>
    /// Two checks come before the read. The iterator must have a container, and its node must not
    /// be the head node at container offset 24, which marks end; either failure calls
    /// _invalid_parameter_noinfo.
    /// </summary>
    internal static unsafe NativeStd.pk* GetPjNodeValue(NativeStd.pj.const_iterator* iterator)
    {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)iterator))
        {
            Module1._invalid_parameter_noinfo();
        }
        if (*(int*)((ulong)iterator + (ulong)((long)4)) == *(int*)((ulong)GetIteratorContainer((NativeStd._Iterator_base_aux*)iterator) + (ulong)((long)24)))
        {
            Module1._invalid_parameter_noinfo();
        }
        NativeStd.pk* value = Module1.GetPkFromNode((NativeStd.pp._Node*)(*(int*)((ulong)iterator + (ulong)((long)4))));
        return value;
    }

    /// <summary>
    /// Returns the raw node at offset 4 with none of the checks that GetPjNodeValue performs.
    /// </summary>
    internal static unsafe NativeStd.pp._Node* GetPjIteratorNode(NativeStd.pj.const_iterator* iterator)
    {
        NativeStd.pp._Node* node = (NativeStd.pp._Node*)(*(int*)((ulong)iterator + (ulong)((long)4)));
        return node;
    }

    /// <summary>
    /// Reads the head node pointer at offset 24 and returns the address of its offset-0 link.
    /// BeginPlIterator reads that link to get its first node.
    /// </summary>
    internal static unsafe NativeStd.pr._Node** GetPlHeadLink(NativeStd.pl* set)
    {
        NativeStd.pr._Node** link = Module1.GetPrHeadLink((NativeStd.pr._Node*)(*(int*)((ulong)set + (ulong)((long)24))));
        return link;
    }

    /// <summary>
    /// Follows the same order as InitPjIterator: reset the record at offset 0, store the node at
    /// offset 4, check for a null container, then adopt it.
    /// </summary>
    internal static unsafe NativeStd.pl.const_iterator* InitPlIterator(NativeStd.pl.const_iterator* iterator, NativeStd.pr._Node* _Pnode, NativeStd.pl* _Plist)
    {
        Module1.ResetPyBase((NativeStd.py*)iterator);
        *(int*)((ulong)iterator + (ulong)((long)4)) = (int)_Pnode;
        if (_Plist == null)
        {
            Module1._invalid_parameter_noinfo();
        }
        AdoptContainer((NativeStd._Iterator_base_aux*)iterator, (NativeStd._Container_base_aux*)_Plist);
        return iterator;
    }

    /// <summary>
    /// Applies the same end and container checks as GetPjNodeValue, then returns the value at
    /// offset 12 of the node.
    /// </summary>
    internal static unsafe NativeStd.pm* GetPlNodeValue(NativeStd.pl.const_iterator* iterator)
    {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)iterator))
        {
            Module1._invalid_parameter_noinfo();
        }
        if (*(int*)((ulong)iterator + (ulong)((long)4)) == *(int*)((ulong)GetIteratorContainer((NativeStd._Iterator_base_aux*)iterator) + (ulong)((long)24)))
        {
            Module1._invalid_parameter_noinfo();
        }
        NativeStd.pm* value = Module1.GetPrValue((NativeStd.pr._Node*)(*(int*)((ulong)iterator + (ulong)((long)4))));
        return value;
    }

    /// <summary>
    /// Finds the in-order successor. The accessors are used in these roles: GetPrHeadLink (offset
    /// 0) for the left child, GetPrRightLink (offset 4) for the parent, and GetPrLeftLink (offset
    /// 8) for the right child. If the node has a right subtree, the iterator moves to that
    /// subtree's leftmost node through MinPrNode.
    /// </summary>
    internal static unsafe void IncrementPlNode(NativeStd.pl.const_iterator* iterator)
    {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)iterator))
        {
            Module1._invalid_parameter_noinfo();
        }
        // An iterator already on a nil node, such as end, cannot advance, so this case calls
        // _invalid_parameter_noinfo.
        if (*Module1.GetPrIsNil((NativeStd.pr._Node*)(*(int*)((ulong)iterator + (ulong)((long)4)))) != 0)
        {
            Module1._invalid_parameter_noinfo();
        }
        else if (*Module1.GetPrIsNil((NativeStd.pr._Node*)(*(int*)Module1.GetPrLeftLink((NativeStd.pr._Node*)(*(int*)((ulong)iterator + (ulong)((long)4)))))) == 0)
        {
            *(int*)((ulong)iterator + (ulong)((long)4)) = (int)Module1.MinPrNode((NativeStd.pr._Node*)(*(int*)Module1.GetPrLeftLink((NativeStd.pr._Node*)(*(int*)((ulong)iterator + (ulong)((long)4))))));
        }
        else
        {
            // With no right subtree, the walk climbs while the current node is its parent's right
            // child. Example: root 10 with children 5 and 15. From 5, parent 10's right child is
            // 15, so the loop stops at once and the result is 10. From 15 it climbs to 10, whose
            // parent is the nil head, so the result is end.
            NativeStd.pr._Node* pNodes;
            while (true)
            {
                pNodes = (NativeStd.pr._Node*)(*(int*)Module1.GetPrRightLink((NativeStd.pr._Node*)(*(int*)((ulong)iterator + (ulong)((long)4)))));
                // The climb stops at a nil parent, or once the current node is not that parent's
                // offset-8 child.
                if (*Module1.GetPrIsNil(pNodes) != 0 || *(int*)((ulong)iterator + (ulong)((long)4)) != *(int*)Module1.GetPrLeftLink(pNodes))
                {
                    break;
                }
                *(int*)((ulong)iterator + (ulong)((long)4)) = (int)pNodes;
            }
            *(int*)((ulong)iterator + (ulong)((long)4)) = (int)pNodes;
        }
    }

    /// <summary>
    /// Reads the head node at map offset 24 and returns the address of its offset-0 link, which
    /// BeginDatumMapIterator dereferences.
    /// </summary>
    internal static unsafe NativeStd.DatumMapNodes._Node** GetDatumMapLeftmostLink(NativeStd.DatumMap* map)
    {
        NativeStd.DatumMapNodes._Node** link = Module1.GetDatumMapNodeLeftLink((NativeStd.DatumMapNodes._Node*)(*(int*)((ulong)map + (ulong)((long)24))));
        return link;
    }

    /// <summary>
    /// Resets the ownership record, stores the node at offset 4, checks for a null map and then
    /// adopts it, in the same order as the other Init routines.
    /// </summary>
    internal static unsafe NativeStd.DatumMap.const_iterator* InitDatumMapIterator(NativeStd.DatumMap.const_iterator* iterator, NativeStd.DatumMapNodes._Node* _Pnode, NativeStd.DatumMap* _Plist)
    {
        Module1.ResetDatumMapIteratorAux((NativeStd.DatumMapIteratorAux*)iterator);
        *(int*)((ulong)iterator + (ulong)((long)4)) = (int)_Pnode;
        if (_Plist == null)
        {
            Module1._invalid_parameter_noinfo();
        }
        AdoptContainer((NativeStd._Iterator_base_aux*)iterator, (NativeStd._Container_base_aux*)_Plist);
        return iterator;
    }

    /// <summary>
    /// Rejects an iterator without a container and one sitting on the head node at container offset
    /// 24. It then returns the datum at offset 16 of the node.
    /// </summary>
    internal static unsafe geo.Datum_t* GetDatumMapIteratorDatum(NativeStd.DatumMap.const_iterator* iterator)
    {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)iterator))
        {
            Module1._invalid_parameter_noinfo();
        }
        if (*(int*)((ulong)iterator + (ulong)((long)4)) == *(int*)((ulong)GetIteratorContainer((NativeStd._Iterator_base_aux*)iterator) + (ulong)((long)24)))
        {
            Module1._invalid_parameter_noinfo();
        }
        geo.Datum_t* datum = Module1.GetDatumMapNodeDatum((NativeStd.DatumMapNodes._Node*)(*(int*)((ulong)iterator + (ulong)((long)4))));
        return datum;
    }

    /// <summary>
    /// The same container and ownership checks run before the node pointers at offset 4 are
    /// compared.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool EqualsDatumMapIterator(NativeStd.DatumMap.const_iterator* iterator, NativeStd.DatumMap.const_iterator* _Right)
    {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)iterator) || !Module1.AreIteratorBasesEqual((NativeStd._Iterator_base_aux*)iterator, (NativeStd._Iterator_base_aux*)_Right))
        {
            Module1._invalid_parameter_noinfo();
        }
        int num;
        if (*(int*)((ulong)iterator + (ulong)((long)4)) == *(int*)((ulong)_Right + (ulong)((long)4)))
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        bool flag = num != 0;
        return flag;
    }

    /// <summary>
    /// Finds the in-order successor for DatumMap nodes, whose links are left at offset 0, parent at
    /// offset 4 and right at offset 8. With a right subtree, the iterator moves to that subtree's
    /// leftmost node through FindDatumMapMinNode.
    /// </summary>
    internal static unsafe void IncrementDatumMapNode(NativeStd.DatumMap.const_iterator* iterator)
    {
        if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)iterator))
        {
            Module1._invalid_parameter_noinfo();
        }
        if (*Module1.GetDatumMapNodeIsNil((NativeStd.DatumMapNodes._Node*)(*(int*)((ulong)iterator + (ulong)((long)4)))) != 0)
        {
            Module1._invalid_parameter_noinfo();
        }
        else if (*Module1.GetDatumMapNodeIsNil((NativeStd.DatumMapNodes._Node*)(*(int*)Module1.GetDatumMapNodeRightLink((NativeStd.DatumMapNodes._Node*)(*(int*)((ulong)iterator + (ulong)((long)4)))))) == 0)
        {
            *(int*)((ulong)iterator + (ulong)((long)4)) = (int)Module1.FindDatumMapMinNode((NativeStd.DatumMapNodes._Node*)(*(int*)Module1.GetDatumMapNodeRightLink((NativeStd.DatumMapNodes._Node*)(*(int*)((ulong)iterator + (ulong)((long)4))))));
        }
        else
        {
            // Without a right subtree, the walk climbs while coming from a right child. Example:
            // tree 10 with left child 5 and right child 15, and 5 with children 3 and 7. From 7,
            // parent 5's right child is 7, so it climbs to 5. Then 10's right child is 15, not 5,
            // so the successor is 10.
            NativeStd.DatumMapNodes._Node* pNodes;
            while (true)
            {
                pNodes = (NativeStd.DatumMapNodes._Node*)(*(int*)Module1.GetDatumMapNodeParentLink((NativeStd.DatumMapNodes._Node*)(*(int*)((ulong)iterator + (ulong)((long)4)))));
                // The climb stops at a nil parent, or when the current node is not the parent's
                // offset-8 child.
                if (*Module1.GetDatumMapNodeIsNil(pNodes) != 0 || *(int*)((ulong)iterator + (ulong)((long)4)) != *(int*)Module1.GetDatumMapNodeRightLink(pNodes))
                {
                    break;
                }
                *(int*)((ulong)iterator + (ulong)((long)4)) = (int)pNodes;
            }
            *(int*)((ulong)iterator + (ulong)((long)4)) = (int)pNodes;
        }
    }

    /// <summary>
    /// Each reset chain ends in InitIteratorBaseAux acting on the record at offset 0 of the
    /// iterator, and returns the same pointer.
    /// </summary>
    internal static unsafe NativeStd.pw* ResetPwBase(NativeStd.pw* iterator)
    {
        Module1.ResetQaBase((NativeStd.qa*)iterator);
        return iterator;
    }

    internal static unsafe NativeStd.py* ResetPyBase(NativeStd.py* iterator)
    {
        Module1.ResetQbBase((NativeStd.qb*)iterator);
        return iterator;
    }

    internal static unsafe NativeStd.DatumMapIteratorAux* ResetDatumMapIteratorAux(NativeStd.DatumMapIteratorAux* iterator)
    {
        Module1.ResetDatumMapIteratorAuxBase((NativeStd.DatumMapIteratorAuxBase*)iterator);
        return iterator;
    }

    internal static unsafe NativeStd.qa* ResetQaBase(NativeStd.qa* iterator)
    {
        InitIteratorBaseAux((NativeStd._Iterator_base_aux*)iterator);
        return iterator;
    }

    internal static unsafe NativeStd.qb* ResetQbBase(NativeStd.qb* iterator)
    {
        InitIteratorBaseAux((NativeStd._Iterator_base_aux*)iterator);
        return iterator;
    }

    internal static unsafe NativeStd.DatumMapIteratorAuxBase* ResetDatumMapIteratorAuxBase(NativeStd.DatumMapIteratorAuxBase* iterator)
    {
        InitIteratorBaseAux((NativeStd._Iterator_base_aux*)iterator);
        return iterator;
    }

    /// <summary>
    /// Node values begin at offset 12, right after the three 4-byte links at offsets 0, 4 and 8.
    /// </summary>
    internal static unsafe NativeStd.pk* GetPkFromNode(NativeStd.pp._Node* _Pnode)
    {
        NativeStd.pk* value = (NativeStd.pk*)((ulong)_Pnode + (ulong)((long)12));
        return value;
    }

    /// <summary>
    /// Descends from the node that GetPjHeadLink returns and keeps the last node whose key is not
    /// less than _Keyval. It goes right (offset 8) when the node's key is smaller, and otherwise
    /// records the node and goes left (offset 0). pNodes starts as the head, so all-smaller keys
    /// yield end. Example: root 8 with children 3 and 12, and key 9: 8 is smaller, so the walk goes
    /// right; 12 is recorded, its left is nil, and the result is 12.
    /// </summary>
    internal static unsafe NativeStd.pp._Node* LowerBoundPj(NativeStd.pj* list, geo.Datums_t* _Keyval)
    {
        NativeStd.pp._Node* nodePtr = (NativeStd.pp._Node*)(*(int*)Module1.GetPjHeadLink(list));
        NativeStd.pp._Node* pNodes = (NativeStd.pp._Node*)(*(int*)((ulong)list + (ulong)((long)24)));
        while (*Module1.GetPpIsNil(nodePtr) == 0)
        {
            // The comparer object is taken from offset 8 of the container.
            if (Module1.IsDatumsLess((NativeStd.pq*)((ulong)list + (ulong)((long)8)), Module1.GetNodeDatums(nodePtr), _Keyval))
            {
                nodePtr = (NativeStd.pp._Node*)(*(int*)Module1.GetPpRightLink(nodePtr));
            }
            else
            {
                pNodes = nodePtr;
                nodePtr = (NativeStd.pp._Node*)(*(int*)Module1.GetPpHeadLink(nodePtr));
            }
        }
        return pNodes;
    }

    internal static unsafe geo.Datums_t* ToDatums(NativeStd.pk* _Val)
    {
        return (geo.Datums_t*)_Val;
    }

    /// <summary>
    /// Each node has its nil byte at offset 45. A nonzero value stops the descents and climbs in
    /// MinPrNode and IncrementPlNode.
    /// </summary>
    internal static unsafe sbyte* GetPrIsNil(NativeStd.pr._Node* _Pnode)
    {
        sbyte* pSBytes = (sbyte*)((ulong)_Pnode + (ulong)((long)45));
        return pSBytes;
    }

    internal static unsafe NativeStd.pr._Node** GetPrHeadLink(NativeStd.pr._Node* _Pnode)
    {
        return (NativeStd.pr._Node**)_Pnode;
    }

    internal static unsafe NativeStd.pr._Node** GetPrRightLink(NativeStd.pr._Node* _Pnode)
    {
        return (NativeStd.pr._Node**)((ulong)_Pnode + (ulong)((long)4));
    }

    internal static unsafe NativeStd.pr._Node** GetPrLeftLink(NativeStd.pr._Node* _Pnode)
    {
        return (NativeStd.pr._Node**)((ulong)_Pnode + (ulong)((long)8));
    }

    /// <summary>
    /// The value starts at offset 12, right after the three links.
    /// </summary>
    internal static unsafe NativeStd.pm* GetPrValue(NativeStd.pr._Node* _Pnode)
    {
        return (NativeStd.pm*)((ulong)_Pnode + (ulong)((long)12));
    }

    /// <summary>
    /// Follows offset-0 links until the next one leads to a nil node, and returns the last real
    /// node reached. Example: from 10 with left child 5, whose own left is nil, it returns 5.
    /// </summary>
    internal static unsafe NativeStd.pr._Node* MinPrNode(NativeStd.pr._Node* _Pnode)
    {
        while (*Module1.GetPrIsNil((NativeStd.pr._Node*)(*(int*)Module1.GetPrHeadLink(_Pnode))) == 0)
        {
            _Pnode = (NativeStd.pr._Node*)(*(int*)Module1.GetPrHeadLink(_Pnode));
        }
        return _Pnode;
    }

    /// <summary>
    /// DatumMap nodes keep their nil byte at offset 73, while the pp and pr node layouts keep
    /// theirs at offset 45.
    /// </summary>
    internal static unsafe sbyte* GetDatumMapNodeIsNil(NativeStd.DatumMapNodes._Node* _Pnode)
    {
        sbyte* pSBytes = (sbyte*)((ulong)_Pnode + (ulong)((long)73));
        return pSBytes;
    }

    internal static unsafe NativeStd.DatumMapNodes._Node** GetDatumMapNodeLeftLink(NativeStd.DatumMapNodes._Node* _Pnode)
    {
        return (NativeStd.DatumMapNodes._Node**)_Pnode;
    }

    internal static unsafe NativeStd.DatumMapNodes._Node** GetDatumMapNodeParentLink(NativeStd.DatumMapNodes._Node* _Pnode)
    {
        return (NativeStd.DatumMapNodes._Node**)((ulong)_Pnode + (ulong)((long)4));
    }

    internal static unsafe NativeStd.DatumMapNodes._Node** GetDatumMapNodeRightLink(NativeStd.DatumMapNodes._Node* _Pnode)
    {
        return (NativeStd.DatumMapNodes._Node**)((ulong)_Pnode + (ulong)((long)8));
    }

    /// <summary>
    /// The datum begins at offset 16 of the node. The datum getters at the top of this file apply
    /// directly to the pointer returned here.
    /// </summary>
    internal static unsafe geo.Datum_t* GetDatumMapNodeDatum(NativeStd.DatumMapNodes._Node* _Pnode)
    {
        return (geo.Datum_t*)((ulong)_Pnode + (ulong)((long)16));
    }

    /// <summary>
    /// Follows offset-0 links until the next one leads to a nil node, returning the leftmost node
    /// of the subtree.
    /// </summary>
    internal static unsafe NativeStd.DatumMapNodes._Node* FindDatumMapMinNode(NativeStd.DatumMapNodes._Node* _Pnode)
    {
        while (*Module1.GetDatumMapNodeIsNil((NativeStd.DatumMapNodes._Node*)(*(int*)Module1.GetDatumMapNodeLeftLink(_Pnode))) == 0)
        {
            _Pnode = (NativeStd.DatumMapNodes._Node*)(*(int*)Module1.GetDatumMapNodeLeftLink(_Pnode));
        }
        return _Pnode;
    }

    /// <summary>
    /// The nil byte is at offset 45; LowerBoundPj loops until it reaches a node where this byte is
    /// nonzero.
    /// </summary>
    internal static unsafe sbyte* GetPpIsNil(NativeStd.pp._Node* _Pnode)
    {
        sbyte* pSBytes = (sbyte*)((ulong)_Pnode + (ulong)((long)45));
        return pSBytes;
    }

    internal static unsafe NativeStd.pp._Node** GetPpHeadLink(NativeStd.pp._Node* _Pnode)
    {
        return (NativeStd.pp._Node**)_Pnode;
    }

    internal static unsafe NativeStd.pp._Node** GetPpRightLink(NativeStd.pp._Node* _Pnode)
    {
        return (NativeStd.pp._Node**)((ulong)_Pnode + (ulong)((long)8));
    }

    /// <summary>
    /// Reads the head node at offset 24, then returns the address of that node's offset-4 link;
    /// LowerBoundPj reads that link as its starting node.
    /// </summary>
    internal static unsafe NativeStd.pp._Node** GetPjHeadLink(NativeStd.pj* list)
    {
        NativeStd.pp._Node** link = Module1.GetPpHeaderLink((NativeStd.pp._Node*)(*(int*)((ulong)list + (ulong)((long)24))));
        return link;
    }

    internal static unsafe NativeStd.pp._Node** GetPpHeaderLink(NativeStd.pp._Node* _Pnode)
    {
        return (NativeStd.pp._Node**)((ulong)_Pnode + (ulong)((long)4));
    }

    /// <summary>
    /// Wraps aAngle into the range from -h inclusive to +h exclusive, where h is *aHalfCircle, by
    /// subtracting whole periods of 2h. Example with h = 180: 190 gives floor(370 / 360) = 1, so
    /// the result is -170. An input of 180 gives -180, and -190 gives 170.
    /// </summary>
    internal static unsafe double NormalizeAngle(double* aAngle, double* aHalfCircle)
    {
        double num = 2 * *aHalfCircle;
        double num1 = *aAngle - num * Math.Floor((*aAngle + *aHalfCircle) / num);
        return num1;
    }

    /// <summary>
    /// Sets qcd to qcc / (2 * qcf), so it reads qcc and qcf and must run after both hold their
    /// values.
    /// </summary>
    internal static void InitQcd()
    {
        Module1.qcd = Module1.qcc / (qcf * 2);
    }

    /// <summary>
    /// Sets qcg to 180 / qcf; SetUserGridLon0 uses it as its divisor.
    /// </summary>
    internal static void InitQcg()
    {
        Module1.qcg = 180 / qcf;
    }

    /// <summary>
    /// The observer keeps a GCHandle at offset 4 whose target must be an UnlockEvents_t. This call
    /// forwards the native notification to that object's OnUnlockCodesUpdated.
    /// </summary>
    internal static unsafe void NotifyUnlockCodesUpdated(bc.UnlockEventsObserver_t* observer)
    {
        Module1.GetUnlockEvents((UnlockEventsHandle*)((ulong)observer + (ulong)((long)4))).OnUnlockCodesUpdated();
    }

    internal static bc.UnlockEvents_t GetUnlockEventsInstance()
    {
        bc.UnlockEvents_t instance = Native.Singleton_t<bc.UnlockEvents_t>.Instance;
        return instance;
    }

    /// <summary>
    /// Allocates a normal GCHandle so the managed object stays reachable while native memory refers
    /// to it, and stores the handle as an int. Each allocation needs a matching
    /// FreeUnlockEventsHandle, or the handle stays allocated.
    /// </summary>
    internal static unsafe UnlockEventsHandle* AllocUnlockEventsHandle(UnlockEventsHandle* handle, bc.UnlockEvents_t t)
    {
        *(int*)handle = (int)GCHandle.ToIntPtr(GCHandle.Alloc(t));
        return handle;
    }

    /// <summary>
    /// Frees the handle, then zeroes the slot so the slot no longer names a freed handle.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe void FreeUnlockEventsHandle(UnlockEventsHandle* handle)
    {
        GCHandle gCHandle = GCHandle.FromIntPtr(new IntPtr(*(int*)handle));
        gCHandle.Free();
        *(int*)handle = 0;
    }

    /// <summary>
    /// Looks up the target through the handle stored in the slot. The cast throws
    /// InvalidCastException if the target is of another type.
    /// </summary>
    internal static unsafe bc.UnlockEvents_t GetUnlockEvents(UnlockEventsHandle* handle)
    {
        bc.UnlockEvents_t target = (bc.UnlockEvents_t)GCHandle.FromIntPtr(new IntPtr(*(int*)handle)).Target;
        return target;
    }

    /// <summary>
    /// Message 32768 drains the post-back call queue and returns 0. Every other message goes to
    /// DefWindowProcW, and its result is passed back.
    /// </summary>
    internal static unsafe int HandleWindowMessage(NativeWindowHandle* aHWND, uint aMsg, uint aWParam, int aLParam)
    {
        int result;
        if (aMsg != 32768)
        {
            result = DefWindowProcW(aHWND, aMsg, aWParam, aLParam);
        }
        else
        {
            RunPostBackCallQueue(GetPostBackCallQueue());
            result = 0;
        }
        return result;
    }

    /// <summary>
    /// Deletes the native object whose address the holder stores as an int, then zeroes the slot so
    /// it no longer refers to freed memory.
    /// </summary>
    internal static unsafe void DeleteNativePointer(Globals.HandleHolder3* holder)
    {
        delete((void*)(*(int*)holder));
        *(int*)holder = 0;
    }

    internal static unsafe void DeleteNativePointerWrapper(Globals.HandleHolder3* aHGlobal)
    {
        Module1.DeleteNativePointer(aHGlobal);
    }

    /// <summary>
    /// Creates the proxy lazily. The first call finds a null target in the handle at offset 4 and
    /// stores a new proxy for pNativeTarget; later calls return that same proxy. The handle must
    /// already exist, as set up by AllocEmptyHandle, because this only retargets it.
    /// </summary>
    internal static unsafe bc.UserDataCanvas_t.delegate_proxy_type GetOrCreateCanvasProxy(Interop.delegate_map.@internal.UserDataCanvasDelegateProxyFactory* map, bc.UserDataCanvas_t* pNativeTarget)
    {
        if (Module1.GetCanvasProxyTarget((ProxyHandle*)((ulong)map + (ulong)((long)4))) == null)
        {
            Module1.SetProxyTarget((ProxyHandle*)((ulong)map + (ulong)((long)4)), new bc.UserDataCanvas_t.delegate_proxy_type(pNativeTarget));
        }
        bc.UserDataCanvas_t.delegate_proxy_type proxy = Module1.GetCanvasProxyTarget((ProxyHandle*)((ulong)map + (ulong)((long)4)));
        return proxy;
    }

    /// <summary>
    /// Allocates a handle with a null target so that SetProxyTarget can fill it later without
    /// allocating a new handle.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe ProxyHandle* AllocEmptyHandle(ProxyHandle* handle)
    {
        *(int*)handle = (int)GCHandle.ToIntPtr(GCHandle.Alloc(null));
        return handle;
    }

    [DebuggerStepThrough]
    internal static unsafe void FreeProxyHandle(ProxyHandle* handle)
    {
        GCHandle gCHandle = GCHandle.FromIntPtr(new IntPtr(*(int*)handle));
        gCHandle.Free();
        *(int*)handle = 0;
    }

    /// <summary>
    /// Retargets the existing handle in place; the int stored in the slot does not change.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe ProxyHandle* SetProxyTarget(ProxyHandle* handle, bc.UserDataCanvas_t.delegate_proxy_type t)
    {
        GCHandle gCHandle = GCHandle.FromIntPtr(new IntPtr(*(int*)handle));
        gCHandle.Target = t;
        return handle;
    }

    /// <summary>
    /// Returns null until SetProxyTarget has stored a proxy; GetOrCreateCanvasProxy relies on that
    /// null to decide when to create one.
    /// </summary>
    internal static unsafe bc.UserDataCanvas_t.delegate_proxy_type GetCanvasProxyTarget(ProxyHandle* handle)
    {
        bc.UserDataCanvas_t.delegate_proxy_type target = (bc.UserDataCanvas_t.delegate_proxy_type)GCHandle.FromIntPtr(new IntPtr(*(int*)handle)).Target;
        return target;
    }

    internal static unsafe bc.UserDataCanvas_t.delegate_proxy_type ReadCanvasProxyTarget(ProxyHandle* handle)
    {
        bc.UserDataCanvas_t.delegate_proxy_type target = (bc.UserDataCanvas_t.delegate_proxy_type)GCHandle.FromIntPtr(new IntPtr(*(int*)handle)).Target;
        return target;
    }

    /// <summary>
    /// Sets qfs to qfr / (2 * qfu), so it must run after qfr and qfu hold their values.
    /// </summary>
    internal static void InitQfs()
    {
        Module1.qfs = Module1.qfr / (qfu * 2);
    }

    /// <summary>
    /// Sets qfv to 180 / qfu.
    /// </summary>
    internal static void InitQfv()
    {
        Module1.qfv = 180 / qfu;
    }

    /// <summary>
    /// Fills the caller's slot through ayld, using the current product and map cache of the map
    /// display collection, and returns that same slot.
    /// </summary>
    internal static unsafe Globals.CoordinateSlot* ComputeHeightAtPosition(af.HeightImpl_t* height, Globals.CoordinateSlot* aTrackTreeIXML, geo.Position_t* aPosition)
    {
        ayld(aTrackTreeIXML, aPosition, GetMapDisplayCollection().CurrentProduct(), GetMapDisplayCollection().MapCache());
        return aTrackTreeIXML;
    }

    /// <summary>
    /// Same as ComputeHeightAtPosition, but the slot is filled through ayfd instead of ayld.
    /// </summary>
    internal static unsafe Globals.CoordinateSlot* ComputeHeightAtPositionAlt(af.HeightImpl_t* height, Globals.CoordinateSlot* aTrackTreeIXML, geo.Position_t* aPosition)
    {
        ayfd(aTrackTreeIXML, aPosition, GetMapDisplayCollection().CurrentProduct(), GetMapDisplayCollection().MapCache());
        return aTrackTreeIXML;
    }

    /// <summary>
    /// Copies the base part first (a trackpoint at offset 0 and a byte at 136), then the trackpoint
    /// at offset 144 and the byte at 280.
    /// </summary>
    internal static unsafe Globals.TrackNode* CopyTrackNode(Globals.TrackNode* target, Globals.TrackNode* aOther)
    {
        Module1.CopyNodeBase((Globals.GlobalEntry*)target, (Globals.GlobalEntry*)aOther);
        AssignDatabaseTrackpoint((Database.Trackpoint_t*)((ulong)target + (ulong)((long)144)), (Database.Trackpoint_t*)((ulong)aOther + (ulong)((long)144)));
        *(byte*)((ulong)target + (ulong)((long)280)) = *(byte*)((ulong)aOther + (ulong)((long)280));
        return target;
    }

    internal static unsafe Globals.GlobalEntry* CopyNodeBase(Globals.GlobalEntry* target, Globals.GlobalEntry* aOther)
    {
        AssignDatabaseTrackpoint((Database.Trackpoint_t*)target, (Database.Trackpoint_t*)aOther);
        *(byte*)((ulong)target + (ulong)((long)136)) = *(byte*)((ulong)aOther + (ulong)((long)136));
        return target;
    }

    /// <summary>
    /// Shows the dialog when the mode's ShouldDisplay is true or either warning flag is set. In
    /// that case it returns true only if the user answers OK; when no dialog is needed, it returns
    /// true without asking.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ShowDeleteConfirmation([MarshalAs(UnmanagedType.U1)] bool aShowJnxWarning, [MarshalAs(UnmanagedType.U1)] bool aShowSonarWarning, bc.DeleteConfirmationDialog_t.Mode_t aMode)
    {
        bc.DeleteConfirmationDialog_t deleteConfirmationDialogT = null;
        bool flag;
        if (bc.DeleteConfirmationDialog_t.ShouldDisplay(aMode) || aShowJnxWarning || aShowSonarWarning)
        {
            bool flag1;
            bc.DeleteConfirmationDialog_t deleteConfirmationDialogT1 = new bc.DeleteConfirmationDialog_t(GetApplication().MainWindowHandle, aShowJnxWarning, aShowSonarWarning, aMode);
            // Stays false if ShowDialog throws, so the finally block disposes the dialog in that
            // case. On the normal path the dialog is disposed after the try block instead, so each
            // path disposes it once.
            bool flag2 = false;
            try
            {
                deleteConfirmationDialogT = deleteConfirmationDialogT1;
                int num = (deleteConfirmationDialogT.ShowDialog() == System.Windows.Forms.DialogResult.OK ? 1 : 0);
                flag1 = num != 0;
                flag2 = true;
            }
            finally
            {
                if (!flag2)
                {
                    ((IDisposable)deleteConfirmationDialogT).Dispose();
                }
            }
            ((IDisposable)deleteConfirmationDialogT).Dispose();
            flag = flag1;
        }
        else
        {
            flag = true;
        }
        return flag;
    }

    /// <summary>
    /// Runs the shared delete confirmation in group-delete mode.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ConfirmGroupDelete([MarshalAs(UnmanagedType.U1)] bool aShowJnxWarning, [MarshalAs(UnmanagedType.U1)] bool aShowSonarWarning)
    {
        bool flag = Module1.ShowDeleteConfirmation(aShowJnxWarning, aShowSonarWarning, bc.DeleteConfirmationDialog_t.Mode_t.eDisplayGroupDelete);
        return flag;
    }

    /// <summary>
    /// Runs the shared delete confirmation in selection-delete mode.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ConfirmSelectionDelete([MarshalAs(UnmanagedType.U1)] bool aShowJnxWarning, [MarshalAs(UnmanagedType.U1)] bool aShowSonarWarning)
    {
        bool flag = Module1.ShowDeleteConfirmation(aShowJnxWarning, aShowSonarWarning, bc.DeleteConfirmationDialog_t.Mode_t.eSelectionDataDelete);
        return flag;
    }

    /// <summary>
    /// Asks only when ShouldDisplay is true and otherwise returns true. The dialog is disposed once
    /// on either path, as in ShowDeleteConfirmation.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ConfirmRemoveFolderList()
    {
        bc.RemoveFolderListConfirmationDialog_t removeFolderListConfirmationDialogT = null;
        bool flag;
        if (bc.RemoveFolderListConfirmationDialog_t.ShouldDisplay())
        {
            bool flag1;
            bc.RemoveFolderListConfirmationDialog_t removeFolderListConfirmationDialogT1 = new bc.RemoveFolderListConfirmationDialog_t(GetApplication().MainWindowHandle);
            bool flag2 = false;
            try
            {
                removeFolderListConfirmationDialogT = removeFolderListConfirmationDialogT1;
                int num = (removeFolderListConfirmationDialogT.ShowDialog() == System.Windows.Forms.DialogResult.OK ? 1 : 0);
                flag1 = num != 0;
                flag2 = true;
            }
            finally
            {
                if (!flag2)
                {
                    ((IDisposable)removeFolderListConfirmationDialogT).Dispose();
                }
            }
            ((IDisposable)removeFolderListConfirmationDialogT).Dispose();
            flag = flag1;
        }
        else
        {
            flag = true;
        }
        return flag;
    }

    /// <summary>
    /// Asks only when ShouldDisplay is true, returns true on OK or when no dialog is shown, and
    /// disposes the dialog once on either path.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ConfirmDownloadAgain()
    {
        bc.DownloadAgainWarningDialog_t downloadAgainWarningDialogT = null;
        bool flag;
        if (bc.DownloadAgainWarningDialog_t.ShouldDisplay())
        {
            bool flag1;
            bc.DownloadAgainWarningDialog_t downloadAgainWarningDialogT1 = new bc.DownloadAgainWarningDialog_t(GetApplication().MainWindowHandle);
            bool flag2 = false;
            try
            {
                downloadAgainWarningDialogT = downloadAgainWarningDialogT1;
                int num = (downloadAgainWarningDialogT.ShowDialog() == System.Windows.Forms.DialogResult.OK ? 1 : 0);
                flag1 = num != 0;
                flag2 = true;
            }
            finally
            {
                if (!flag2)
                {
                    ((IDisposable)downloadAgainWarningDialogT).Dispose();
                }
            }
            ((IDisposable)downloadAgainWarningDialogT).Dispose();
            flag = flag1;
        }
        else
        {
            flag = true;
        }
        return flag;
    }

    /// <summary>
    /// An empty overlay box never overlaps, so MapBoxOverlapsExtent is not called for it.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool OverlapsKmlBox(Database.KmlOverlayData_t* aOverlay, map.GenericMapBox_t* aBox)
    {
        bool flag;
        geo.Box_t* boxT = GetKmlOverlayExtent(aOverlay);
        if (Module1.IsBoxEmpty(boxT) || !MapBoxOverlapsExtent(aBox, boxT))
        {
            flag = false;
        }
        else
        {
            flag = true;
        }
        return flag;
    }

    /// <summary>
    /// Uses the same rule as OverlapsKmlBox, applied to the Jnx overlay's extent: an empty extent
    /// returns false before MapBoxOverlapsExtent is called.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool OverlapsJnxBox(Database.JnxOverlayData_t* aOverlay, map.GenericMapBox_t* aBox)
    {
        bool flag;
        geo.Box_t* boxT = GetJnxOverlayExtent(aOverlay);
        if (Module1.IsBoxEmpty(boxT) || !MapBoxOverlapsExtent(aBox, boxT))
        {
            flag = false;
        }
        else
        {
            flag = true;
        }
        return flag;
    }

    /// <summary>
    /// Shows a modal box owned by the main window, with the title taken from the "Error" resource
    /// string, a single OK button and the Hand icon.
    /// </summary>
    internal static void ShowErrorMessage(string aErrorMessage)
    {
        System.Windows.Forms.MessageBox.Show((System.Windows.Forms.IWin32Window)GetApplication().MainWindowHandle, aErrorMessage, Module1.GetResManager2().GetString("Error"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
    }

    internal static bc.UserDataEditor_t GetUserDataEditor()
    {
        bc.UserDataEditor_t instance = Native.Singleton_t<bc.UserDataEditor_t>.Instance;
        return instance;
    }

    /// <summary>
    /// Calls DestroyHeightIntfBase on the same address, viewed as a HeightIntf_t.
    /// </summary>
    internal static unsafe void RefreshHeightIntf(af.HeightImpl_t* height)
    {
        Module1.DestroyHeightIntfBase((Database.HeightIntf_t*)height);
    }

    /// <summary>
    /// Links the node into the index through InsertLinkNode, using the header from
    /// GetKmlNodeFromHeader, and returns the node.
    /// </summary>
    internal static unsafe boost.multi_index.detail.IndexIteratorNode* ResolveMultiIndexNode(boost.multi_index.detail.IndexBase* index, boost.multi_index.detail.IndexIteratorNode* node)
    {
        Module1.InsertLinkNode(index, node, Module1.GetKmlNodeFromHeader(index));
        return node;
    }

    /// <summary>
    /// Same as ResolveMultiIndexNode, except the header comes from FindQuaternaryHeader.
    /// </summary>
    internal static unsafe boost.multi_index.detail.IndexIteratorNode* ResolveMultiIndexNodeAlt(boost.multi_index.detail.IndexBase* index, boost.multi_index.detail.IndexIteratorNode* node)
    {
        Module1.InsertLinkNode(index, node, Module1.FindQuaternaryHeader(index));
        return node;
    }
}
