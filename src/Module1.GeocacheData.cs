/*
 * Helpers over native records in one flat partial class. They read fields of geocache records,
 * search results and visits at fixed byte offsets, and walk native vectors and a tree of visits
 * through checked iterators. Each iterator is set up by an Init routine, which range-checks the
 * start pointer and binds the iterator to its container. Later dereference, advance and compare
 * calls re-check that binding and call _invalid_parameter_noinfo on misuse. Managed helpers map
 * cache type, rating and container text to resource image names, strip HTML from descriptions,
 * round floats, raise job notifications and keep managed objects alive through GCHandles stored as
 * 32-bit slots. The Init routines for izr and jbn must run after the globals they read are set.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Text.RegularExpressions;

internal partial class Module1
{
	/// <summary>
	/// Two overloads of awoz share the name and attributes. Both take a target NativeString pointer
	/// and return a NativeString pointer; one takes a second NativeString, the other a raw char
	/// pointer.
	/// </summary>
	[DllImport("kernel32.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe NativeStd.NativeString* awoz(NativeStd.NativeString* target, NativeStd.NativeString* source);


	[DllImport("kernel32.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe NativeStd.NativeString* awoz(NativeStd.NativeString* target, char* source);

	/// <summary>
	/// The result record's pointer slot sits at byte 544 and its position at 548, right after it.
	/// The returned pointers alias the record, so they are only valid while the record itself is
	/// alive.
	/// </summary>
	internal static unsafe Globals.PointerSlot* GetResultSlot(occ.GeocacheResult_t* geocacheResult)
	{
		Globals.PointerSlot* result = (Globals.PointerSlot*)((sbyte*)geocacheResult + 544L);
		return result;
	}

	internal static unsafe Globals.Vector2* GetResultPosition(occ.GeocacheResult_t* geocacheResult)
	{
		Globals.Vector2* result = (Globals.Vector2*)((sbyte*)geocacheResult + 548L);
		return result;
	}

	/// <summary>
	/// The text string is embedded at byte 8 of the result record. The caller gets the address of
	/// that NativeString, not a copy.
	/// </summary>
	internal static unsafe NativeStd.NativeString* GetResultText(occ.GeocacheResult_t* geocacheResult)
	{
		NativeStd.NativeString* result = (NativeStd.NativeString*)((sbyte*)geocacheResult + 8L);
		return result;
	}

	/// <summary>
	/// izr is derived once from izt. izt must already hold its value when this runs, and a later
	/// change to izt leaves izr stale until this is called again.
	/// </summary>
	internal static void InitRadiansPerDegree()
	{
		izr = izt / 180.0;
	}

	/// <summary>
	/// Entries are 28 bytes apart, starting at the first-element pointer stored at offset 12 of the
	/// vector. For example, _Pos 2 gives first + 56. An index at or past GetEntryCount reaches
	/// _invalid_parameter_noinfo before the address is formed.
	/// </summary>
	internal static unsafe NativeStd.NativeString* GetEntry(NativeStd.EntryVector* entries, uint _Pos)
	{
		if (_Pos >= GetEntryCount(entries))
			_invalid_parameter_noinfo();
		NativeStd.NativeString* result = (NativeStd.NativeString*)(*(int*)((sbyte*)entries + 12L) + (int)unchecked(_Pos * 28u));
		return result;
	}

	/// <summary>
	/// Descriptions are 32 bytes each, matching the shift by 5 in GetDescriptionCount. For example,
	/// _Pos 3 yields first + 96; an index equal to the count is rejected, so the last valid one is
	/// count − 1.
	/// </summary>
	internal static unsafe gdb.GeocacheData_t.Description_t* GetDescription(NativeStd.DescriptionVector* descriptions, uint _Pos)
	{
		if (_Pos >= GetDescriptionCount(descriptions))
			_invalid_parameter_noinfo();
		gdb.GeocacheData_t.Description_t* result = (gdb.GeocacheData_t.Description_t*)(*(int*)((sbyte*)descriptions + 12L) + (int)unchecked(_Pos * 32u));
		return result;
	}

	/// <summary>
	/// The begin iterator is built on the vector's first pointer (offset 12) and the end iterator
	/// below on its last pointer (offset 16). Both go through InitLogIterator, so both are bound to
	/// the same vector and can be compared with LogIteratorsEqual.
	/// </summary>
	internal static unsafe NativeStd.LogIterator* GetLogsBegin(NativeStd.LogVector* logs, NativeStd.LogIterator* iterator)
	{
		InitLogIterator(iterator, *(gdb.GeocacheData_t.Log_t**)((sbyte*)logs + 12L), (NativeStd._Container_base_aux*)logs);
		NativeStd.LogIterator* result = iterator;
		return result;
	}

	internal static unsafe NativeStd.LogIterator* GetLogsEnd(NativeStd.LogVector* logs, NativeStd.LogIterator* iterator)
	{
		InitLogIterator(iterator, *(gdb.GeocacheData_t.Log_t**)((sbyte*)logs + 16L), (NativeStd._Container_base_aux*)logs);
		NativeStd.LogIterator* result = iterator;
		return result;
	}

	/// <summary>
	/// The result is true only when GetLogCount is 0, that is when the first and last pointers
	/// coincide.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool AreLogsEmpty(NativeStd.LogVector* logs)
	{
		int isEmpty;
		if (GetLogCount(logs) != 0)
		{
			isEmpty = 0;
		}
		else
		{
			isEmpty = 1;
		}
		bool result = (byte)isEmpty != 0;
		return result;
	}

	/// <summary>
	/// This forwards to GetVisitNodeValue, so dereferencing the end iterator (the head node) is
	/// rejected there.
	/// </summary>
	internal static unsafe NativeStd.NodeValue2* DereferenceVisitIterator(NativeStd.VisitList.const_iterator* iterator)
	{
		NativeStd.NodeValue2* result = GetVisitNodeValue(iterator);
		return result;
	}

	/// <summary>
	/// This is the negation of VisitIteratorsEqual. It inherits that method's checks, so iterators
	/// from two different visit lists are not silently reported as different.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool VisitIteratorsDiffer(NativeStd.VisitList.const_iterator* iterator, NativeStd.VisitList.const_iterator* _Right)
	{
		int differ;
		if (VisitIteratorsEqual(iterator, _Right))
		{
			differ = 0;
		}
		else
		{
			differ = 1;
		}
		bool result = (byte)differ != 0;
		return result;
	}

	/// <summary>
	/// The pointer at offset 4 must be strictly below the container's last pointer (offset 16),
	/// compared as unsigned 32-bit values. This makes an end iterator invalid to dereference. An
	/// iterator with no bound container is rejected first.
	/// </summary>
	internal static unsafe gdb.GeocacheData_t.Log_t* GetLog(NativeStd.LogIterator* iterator)
	{
		if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)iterator))
			_invalid_parameter_noinfo();
		if ((uint)(*(int*)((sbyte*)iterator + 4L)) >= (uint)(*(int*)((sbyte*)(void*)GetIteratorContainer((NativeStd._Iterator_base_aux*)iterator) + 16L)))
			_invalid_parameter_noinfo();
		gdb.GeocacheData_t.Log_t* result = *(gdb.GeocacheData_t.Log_t**)((sbyte*)iterator + 4L);
		return result;
	}

	/// <summary>
	/// This applies the same checks as GetLog and then steps the raw pointer by 156 bytes, the size
	/// of one log. Advancing an iterator already at the end is rejected instead of running past the
	/// vector.
	/// </summary>
	internal static unsafe NativeStd.LogIterator* AdvanceLogIterator(NativeStd.LogIterator* iterator)
	{
		if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)iterator))
			_invalid_parameter_noinfo();
		if ((uint)(*(int*)((sbyte*)iterator + 4L)) >= (uint)(*(int*)((sbyte*)(void*)GetIteratorContainer((NativeStd._Iterator_base_aux*)iterator) + 16L)))
			_invalid_parameter_noinfo();
		*(int*)((sbyte*)iterator + 4L) = *(int*)((sbyte*)iterator + 4L) + 156;
		NativeStd.LogIterator* result = iterator;
		return result;
	}

	/// <summary>
	/// This is the negation of LogIteratorsEqual, which rejects unbound iterators and iterators
	/// whose bases differ.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool LogIteratorsDiffer(NativeStd.LogIterator* iterator, NativeStd.LogIterator* _Right)
	{
		int differ;
		if (LogIteratorsEqual(iterator, _Right))
		{
			differ = 0;
		}
		else
		{
			differ = 1;
		}
		bool result = (byte)differ != 0;
		return result;
	}

	/// <summary>
	/// The count is the byte distance between last and first divided by the 156-byte log size. For
	/// example, 468 bytes gives 3 logs. An empty vector, where both pointers are equal or both
	/// zero, gives 0.
	/// </summary>
	internal static unsafe uint GetLogCount(NativeStd.LogVector* logs)
	{
		uint result = (uint)((*(int*)((sbyte*)logs + 16L) - *(int*)((sbyte*)logs + 12L)) / 156);
		return result;
	}

	/// <summary>
	/// The container's head node pointer lives at offset 24. An iterator pointing at the head is
	/// the end position and is rejected before its value is read from offset 16 of the node.
	/// </summary>
	internal static unsafe NativeStd.NodeValue2* GetVisitNodeValue(NativeStd.VisitList.const_iterator* iterator)
	{
		if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)iterator))
			_invalid_parameter_noinfo();
		if (*(int*)((sbyte*)iterator + 4L) == *(int*)((sbyte*)(void*)GetIteratorContainer((NativeStd._Iterator_base_aux*)iterator) + 24L))
			_invalid_parameter_noinfo();
		NativeStd.NodeValue2* result = GetNodeValue(*(NativeStd.VisitTree._Node**)((sbyte*)iterator + 4L));
		return result;
	}

	/// <summary>
	/// The base is initialised before anything else. The pointer may equal the last pointer, which
	/// allows an end iterator, but must not fall before first or after last. A null container is
	/// rejected. Only after that check is the iterator bound to the vector and the pointer stored
	/// at offset 4.
	/// </summary>
	internal static unsafe NativeStd.LogIterator* InitLogIterator(NativeStd.LogIterator* iterator, gdb.GeocacheData_t.Log_t* _Ptr, NativeStd._Container_base_aux* _Pvector)
	{
		InitListIterator((NativeStd.ListIterator2*)iterator);
		if (_Pvector == null || (uint)(*(int*)((sbyte*)_Pvector + 12L)) > (uint)_Ptr || (uint)_Ptr > (uint)(*(int*)((sbyte*)_Pvector + 16L)))
			_invalid_parameter_noinfo();
		AdoptContainer((NativeStd._Iterator_base_aux*)iterator, _Pvector);
		*(gdb.GeocacheData_t.Log_t**)((sbyte*)iterator + 4L) = _Ptr;
		return iterator;
	}

	/// <summary>
	/// Equality is plain pointer identity at offset 4. It is only asked after both iterators pass
	/// the container and base checks, so begin of one log vector is not compared against end of
	/// another.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool LogIteratorsEqual(NativeStd.LogIterator* iterator, NativeStd.LogIterator* _Right)
	{
		if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)iterator) || !AreIteratorBasesEqual((NativeStd._Iterator_base_aux*)iterator, (NativeStd._Iterator_base_aux*)_Right))
			_invalid_parameter_noinfo();
		int equal;
		if (*(int*)((sbyte*)iterator + 4L) == *(int*)((sbyte*)_Right + 4L))
		{
			equal = 1;
		}
		else
		{
			equal = 0;
		}
		bool result = (byte)equal != 0;
		return result;
	}

	/// <summary>
	/// This is a chain of base initialisers. Each level forwards to the one below until
	/// InitIteratorBaseAux clears the shared base part.
	/// </summary>
	internal static unsafe NativeStd.ListIterator2* InitListIterator(NativeStd.ListIterator2* iterator)
	{
		InitListIteratorBase((NativeStd.ListIteratorBase2*)iterator);
		return iterator;
	}

	internal static unsafe NativeStd.ListIteratorBase2* InitListIteratorBase(NativeStd.ListIteratorBase2* iterator)
	{
		InitIteratorBaseAux((NativeStd._Iterator_base_aux*)iterator);
		return iterator;
	}

	/// <summary>
	/// A tree node keeps its stored value at byte 16. Bytes 0, 4 and 8 hold the left, parent and
	/// right links read by the accessors below.
	/// </summary>
	internal static unsafe NativeStd.NodeValue2* GetNodeValue(NativeStd.VisitTree._Node* _Pnode)
	{
		NativeStd.NodeValue2* result = (NativeStd.NodeValue2*)((sbyte*)_Pnode + 16L);
		return result;
	}

	/// <summary>
	/// This follows the same rule as LogIteratorsEqual but for visit-tree iterators: both must
	/// share a container, and equality means both point at the same node.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool VisitIteratorsEqual(NativeStd.VisitList.const_iterator* iterator, NativeStd.VisitList.const_iterator* _Right)
	{
		if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)iterator) || !AreIteratorBasesEqual((NativeStd._Iterator_base_aux*)iterator, (NativeStd._Iterator_base_aux*)_Right))
			_invalid_parameter_noinfo();
		int equal;
		if (*(int*)((sbyte*)iterator + 4L) == *(int*)((sbyte*)_Right + 4L))
		{
			equal = 1;
		}
		else
		{
			equal = 0;
		}
		bool result = (byte)equal != 0;
		return result;
	}

	/// <summary>
	/// The visit type is stored as a 32-bit int at offset 28 and is cast to the enum with no range
	/// check. SetVisitType writes the same field.
	/// </summary>
	internal static unsafe gdb.GeocacheVisit_t.VisitType_t GetVisitType(gdb.GeocacheVisit_t* visit)
	{
		gdb.GeocacheVisit_t.VisitType_t result = (gdb.GeocacheVisit_t.VisitType_t)(*(int*)((sbyte*)visit + 28L));
		return result;
	}

	/// <summary>
	/// The visit time is embedded at offset 32, so the returned pointer aliases the visit record.
	/// </summary>
	internal static unsafe Globals.Time_t* GetVisitTime(gdb.GeocacheVisit_t* visit)
	{
		Globals.Time_t* result = (Globals.Time_t*)((sbyte*)visit + 32L);
		return result;
	}

	internal static unsafe NativeStd.ListIteratorCore* InitListIteratorCore(NativeStd.ListIteratorCore* iterator)
	{
		InitIteratorBaseAux((NativeStd._Iterator_base_aux*)iterator);
		return iterator;
	}

	internal static unsafe NativeStd.ListIteratorWrapper* InitListIteratorWrapper(NativeStd.ListIteratorWrapper* iterator)
	{
		InitListIteratorCore((NativeStd.ListIteratorCore*)iterator);
		return iterator;
	}

	/// <summary>
	/// Here the node is stored before the null check on the list, unlike InitLogIterator. The
	/// container is adopted only after that check, so an iterator is never bound to a null list.
	/// </summary>
	internal static unsafe NativeStd.VisitList.const_iterator* InitVisitIterator(NativeStd.VisitList.const_iterator* iterator, NativeStd.VisitTree._Node* _Pnode, NativeStd.VisitList* _Plist)
	{
		InitListIteratorWrapper((NativeStd.ListIteratorWrapper*)iterator);
		*(NativeStd.VisitTree._Node**)((sbyte*)iterator + 4L) = _Pnode;
		if (_Plist == null)
			_invalid_parameter_noinfo();
		AdoptContainer((NativeStd._Iterator_base_aux*)iterator, (NativeStd._Container_base_aux*)_Plist);
		return iterator;
	}

	/// <summary>
	/// The end position of the visit tree is its head node, read from offset 24 of the list.
	/// GetVisitListBegin uses the same head's left link as the first element.
	/// </summary>
	internal static unsafe NativeStd.VisitList.const_iterator* GetVisitListEnd(NativeStd.VisitList* visits, NativeStd.VisitList.const_iterator* iterator)
	{
		InitVisitIterator(iterator, *(NativeStd.VisitTree._Node**)((sbyte*)visits + 24L), visits);
		NativeStd.VisitList.const_iterator* result = iterator;
		return result;
	}

	/// <summary>
	/// The database embeds its visit list at offset 536. GetDatabaseVisitsBegin uses the same
	/// offset, so both ends come from one list and compare correctly.
	/// </summary>
	internal static unsafe NativeStd.VisitList.const_iterator* GetDatabaseVisitsEnd(gdb.Database_t* database, NativeStd.VisitList.const_iterator* iterator)
	{
		GetVisitListEnd((NativeStd.VisitList*)((sbyte*)database + 536L), iterator);
		NativeStd.VisitList.const_iterator* result = iterator;
		return result;
	}

	/// <summary>
	/// Each geocache accessor returns the address of a field at a fixed offset in the record: cache
	/// type 80, placed-by 28, container 108, difficulty 152, terrain 180, hints 256, id 356,
	/// available 384, archived 412. Strings are returned as NativeString pointers that alias the
	/// record, never as managed copies.
	/// </summary>
	internal static unsafe NativeStd.NativeString* GetCacheType(gdb.GeocacheData_t* geocache)
	{
		NativeStd.NativeString* result = (NativeStd.NativeString*)((sbyte*)geocache + 80L);
		return result;
	}

	/// <summary>
	/// The entries vector starts at offset 332. Use GetEntry with it to index the 28-byte elements.
	/// </summary>
	internal static unsafe NativeStd.EntryVector* GetEntries(gdb.GeocacheData_t* geocache)
	{
		NativeStd.EntryVector* result = (NativeStd.EntryVector*)((sbyte*)geocache + 332L);
		return result;
	}

	/// <summary>
	/// The size is read as a raw float from offset 148, unlike most neighbouring fields, which are
	/// strings.
	/// </summary>
	internal static unsafe float GetSize(gdb.GeocacheData_t* geocache)
	{
		float result = *(float*)((sbyte*)geocache + 148L);
		return result;
	}

	internal static unsafe NativeStd.NativeString* GetTerrain(gdb.GeocacheData_t* geocache)
	{
		NativeStd.NativeString* result = (NativeStd.NativeString*)((sbyte*)geocache + 180L);
		return result;
	}

	/// <summary>
	/// The short and long descriptions are two separate vectors, at offsets 208 and 232. Both use
	/// the 32-byte element stride that GetDescription and GetDescriptionCount expect.
	/// </summary>
	internal static unsafe NativeStd.DescriptionVector* GetShortDescriptions(gdb.GeocacheData_t* geocache)
	{
		NativeStd.DescriptionVector* result = (NativeStd.DescriptionVector*)((sbyte*)geocache + 208L);
		return result;
	}

	internal static unsafe NativeStd.NativeString* GetPlacedBy(gdb.GeocacheData_t* geocache)
	{
		NativeStd.NativeString* result = (NativeStd.NativeString*)((sbyte*)geocache + 28L);
		return result;
	}

	/// <summary>
	/// The byte distance between last and first, shifted right by 5, divides by 32. For example, 96
	/// bytes gives 3 descriptions.
	/// </summary>
	internal static unsafe uint GetDescriptionCount(NativeStd.DescriptionVector* descriptions)
	{
		uint result = (uint)(*(int*)((sbyte*)descriptions + 16L) - *(int*)((sbyte*)descriptions + 12L) >> 5);
		return result;
	}

	internal static unsafe NativeStd.DescriptionVector* GetLongDescriptions(gdb.GeocacheData_t* geocache)
	{
		NativeStd.DescriptionVector* result = (NativeStd.DescriptionVector*)((sbyte*)geocache + 232L);
		return result;
	}

	internal static unsafe NativeStd.NativeString* GetEncodedHints(gdb.GeocacheData_t* geocache)
	{
		NativeStd.NativeString* result = (NativeStd.NativeString*)((sbyte*)geocache + 256L);
		return result;
	}

	internal static unsafe NativeStd.NativeString* GetDifficulty(gdb.GeocacheData_t* geocache)
	{
		NativeStd.NativeString* result = (NativeStd.NativeString*)((sbyte*)geocache + 152L);
		return result;
	}

	internal static unsafe NativeStd.NativeString* GetContainer(gdb.GeocacheData_t* geocache)
	{
		NativeStd.NativeString* result = (NativeStd.NativeString*)((sbyte*)geocache + 108L);
		return result;
	}

	internal static unsafe NativeStd.NativeString* GetAvailable(gdb.GeocacheData_t* geocache)
	{
		NativeStd.NativeString* result = (NativeStd.NativeString*)((sbyte*)geocache + 384L);
		return result;
	}

	internal static unsafe NativeStd.NativeString* GetArchived(gdb.GeocacheData_t* geocache)
	{
		NativeStd.NativeString* result = (NativeStd.NativeString*)((sbyte*)geocache + 412L);
		return result;
	}

	internal static unsafe NativeStd.NativeString* GetId(gdb.GeocacheData_t* geocache)
	{
		NativeStd.NativeString* result = (NativeStd.NativeString*)((sbyte*)geocache + 356L);
		return result;
	}

	/// <summary>
	/// Matching lowercases the input and then requires an exact match, so "Multi-Cache" works but a
	/// name with extra spaces does not. Any type not listed keeps imageName as string.Empty, and
	/// that name is passed to Image unchanged. A null aCacheType throws at ToLower.
	/// </summary>
	internal static void LoadCacheTypeImage(ref Native.ImageHolder image, string aCacheType)
	{
		string imageName = null;
		string lowered = null;
		uint cleanupState = 0u;
		lowered = aCacheType.ToLower();
		imageName = string.Empty;
		if (lowered.Equals("traditional cache"))
		{
			imageName = "Traditional";
		}
		else if (lowered.Equals("multi-cache"))
		{
			imageName = "Multi";
		}
		else if (lowered.Equals("webcam cache"))
		{
			imageName = "Webcam";
		}
		else if (lowered.Equals("virtual cache"))
		{
			imageName = "Virtual";
		}
		else if (lowered.Equals("letterbox hybrid"))
		{
			imageName = "Letterbox_hybrid";
		}
		else if (lowered.Equals("unknown cache"))
		{
			imageName = "Mystery_puzzle";
		}
		else if (lowered.Equals("wherigo cache"))
		{
			imageName = "Wherigo";
		}
		else if (lowered.Equals("mega-event cache"))
		{
			imageName = "Mega";
		}
		else if (lowered.Equals("gps adventures exhibit"))
		{
			imageName = "Gps_adventures_maze_exhibit";
		}
		else if (lowered.Equals("earthcache"))
		{
			imageName = "Earthcache";
		}
		else if (lowered.Equals("project ape cache"))
		{
			imageName = "Project_ape";
		}
		else if (lowered.Equals("event cache"))
		{
			imageName = "Event";
		}
		else if (lowered.Equals("cache in trash out event"))
		{
			imageName = "Cache_in_trash_out_event";
		}
		else if (lowered.Equals("locationless (reverse) cache"))
		{
			imageName = "Locationless";
		}
		// The holder wraps whatever Image returns. The ref parameter is overwritten with it, and
		// the caller then owns the new holder.
		Native.ImageHolder holder = new Native.ImageHolder(GetResManager2().Image(imageName));
		bool assigned = false;
		try
		{
			cleanupState |= 1u;
			image = holder;
			assigned = true;
		}
		finally
		{
			if (!assigned && (cleanupState & 1u) != 0u)
			{
				cleanupState &= 4294967294u;
				((IDisposable)image).Dispose();
			}
		}
	}

	/// <summary>
	/// The rating is compared case-sensitively against exact strings in half steps from 1 to 5.
	/// Text such as "1.0" or "2,5" matches nothing and leaves the default "Star.0.Image". The
	/// light-star variant below follows the same table with a different prefix.
	/// </summary>
	internal static void LoadDarkStarImage(ref Native.ImageHolder image, string aRating)
	{
		string imageName = null;
		uint cleanupState = 0u;
		imageName = "Star.0.Image";
		if (aRating.Equals("1"))
		{
			imageName = "Darkstar.1.Image";
		}
		else if (aRating.Equals("1.5"))
		{
			imageName = "Darkstar.1.5.Image";
		}
		else if (aRating.Equals("2"))
		{
			imageName = "Darkstar.2.Image";
		}
		else if (aRating.Equals("2.5"))
		{
			imageName = "Darkstar.2.5.Image";
		}
		else if (aRating.Equals("3"))
		{
			imageName = "Darkstar.3.Image";
		}
		else if (aRating.Equals("3.5"))
		{
			imageName = "Darkstar.3.5.Image";
		}
		else if (aRating.Equals("4"))
		{
			imageName = "Darkstar.4.Image";
		}
		else if (aRating.Equals("4.5"))
		{
			imageName = "Darkstar.4.5.Image";
		}
		else if (aRating.Equals("5"))
		{
			imageName = "Darkstar.5.Image";
		}
		Native.ImageHolder holder = new Native.ImageHolder(GetResManager2().Image(imageName));
		bool assigned = false;
		try
		{
			cleanupState |= 1u;
			image = holder;
			assigned = true;
		}
		finally
		{
			if (!assigned && (cleanupState & 1u) != 0u)
			{
				cleanupState &= 4294967294u;
				((IDisposable)image).Dispose();
			}
		}
	}

	/// <summary>
	/// This follows the same rating table as LoadDarkStarImage but picks the "Lightstar" images.
	/// Unmatched ratings fall back to the same "Star.0.Image" default.
	/// </summary>
	internal static void LoadLightStarImage(ref Native.ImageHolder image, string aRating)
	{
		string imageName = null;
		uint cleanupState = 0u;
		imageName = "Star.0.Image";
		if (aRating.Equals("1"))
		{
			imageName = "Lightstar.1.Image";
		}
		else if (aRating.Equals("1.5"))
		{
			imageName = "Lightstar.1.5.Image";
		}
		else if (aRating.Equals("2"))
		{
			imageName = "Lightstar.2.Image";
		}
		else if (aRating.Equals("2.5"))
		{
			imageName = "Lightstar.2.5.Image";
		}
		else if (aRating.Equals("3"))
		{
			imageName = "Lightstar.3.Image";
		}
		else if (aRating.Equals("3.5"))
		{
			imageName = "Lightstar.3.5.Image";
		}
		else if (aRating.Equals("4"))
		{
			imageName = "Lightstar.4.Image";
		}
		else if (aRating.Equals("4.5"))
		{
			imageName = "Lightstar.4.5.Image";
		}
		else if (aRating.Equals("5"))
		{
			imageName = "Lightstar.5.Image";
		}
		Native.ImageHolder holder = new Native.ImageHolder(GetResManager2().Image(imageName));
		bool assigned = false;
		try
		{
			cleanupState |= 1u;
			image = holder;
			assigned = true;
		}
		finally
		{
			if (!assigned && (cleanupState & 1u) != 0u)
			{
				cleanupState &= 4294967294u;
				((IDisposable)image).Dispose();
			}
		}
	}

	/// <summary>
	/// The container size is lowercased before matching. "virtual" shares the image used for
	/// "other", and any unknown size keeps the "Container.Not_chosen.Image" default.
	/// </summary>
	internal static void LoadContainerImage(ref Native.ImageHolder image, string aContainerSize)
	{
		string imageName = null;
		string lowered = null;
		uint cleanupState = 0u;
		lowered = aContainerSize.ToLower();
		imageName = "Container.Not_chosen.Image";
		if (lowered.Equals("micro"))
		{
			imageName = "Container.Micro.Image";
		}
		else if (lowered.Equals("small"))
		{
			imageName = "Container.Small.Image";
		}
		else if (lowered.Equals("regular"))
		{
			imageName = "Container.Regular.Image";
		}
		else if (lowered.Equals("large"))
		{
			imageName = "Container.Large.Image";
		}
		else if (lowered.Equals("other"))
		{
			imageName = "Container.Other.Image";
		}
		else if (lowered.Equals("virtual"))
		{
			imageName = "Container.Other.Image";
		}
		Native.ImageHolder holder = new Native.ImageHolder(GetResManager2().Image(imageName));
		bool assigned = false;
		try
		{
			cleanupState |= 1u;
			image = holder;
			assigned = true;
		}
		finally
		{
			if (!assigned && (cleanupState & 1u) != 0u)
			{
				cleanupState &= 4294967294u;
				((IDisposable)image).Dispose();
			}
		}
	}

	/// <summary>
	/// Tags are removed before entities are decoded. Encoded markup such as "&amp;lt;b&amp;gt;"
	/// therefore survives as literal "&lt;b&gt;" text instead of being stripped.
	/// </summary>
	internal static string StripHtml(string aSource)
	{
		// The lazy match runs from each "<" to the nearest ">", and (.|\n) lets a tag span lines.
		// Each tag becomes a newline, so block boundaries stay visible.
		aSource = Regex.Replace(aSource, "<(.|\n)*?>", "\n");
		// A run of newlines separated only by spaces collapses to one blank line. For example,
		// "<p>a</p><p>b</p>" becomes "\na\n\nb\n" after the tag pass and ends as "a\n\nb" after
		// trimming.
		aSource = Regex.Replace(aSource, "\n( *\n)+", "\n\n");
		aSource = aSource.Replace("&lt;", "<");
		aSource = aSource.Replace("&gt;", ">");
		// "&amp;" is decoded after "&lt;" and "&gt;". This keeps "&amp;lt;" as the literal text
		// "&lt;" and does not turn it into "<".
		aSource = aSource.Replace("&amp;", "&");
		aSource = aSource.Replace("&quot;", "\"");
		aSource = aSource.Replace("&nbsp;", " ");
		// Leading and trailing newlines are trimmed first, then all other outer whitespace, so a
		// result that held only tags and spaces ends empty.
		char[] trimChars = new char[1] { '\n' };
		aSource = aSource.Trim(trimChars);
		aSource = aSource.Trim();
		string result = aSource;
		return result;
	}

	/// <summary>
	/// This rounds half away from zero, with the arithmetic done in double. For example, 2.5 gives
	/// 3, −2.5 gives −3 and −2.4 gives −2.9, which truncates to −2.
	/// </summary>
	internal static int RoundToInt(float aValue)
	{
		int result;
		if (aValue >= 0.0)
		{
			result = (int)(aValue + 0.5);
		}
		else
		{
			result = (int)(aValue - 0.5);
		}
		return result;
	}

	/// <summary>
	/// A notification is shown only when the job id is 0, carrying the two counts 0 and 0. Any
	/// nonzero id returns without showing anything.
	/// </summary>
	internal static void NotifyVisitsJobCreated(uint aJobId)
	{
		bc.GeocacheVisitsReporterNotification_t notification = null;
		if (aJobId == 0)
		{
			notification = new bc.GeocacheVisitsReporterNotification_t(0u, 0u);
			GetNotifier().Show(notification);
		}
	}

	/// <summary>
	/// The job's first int must equal the int stored at offset 8 of the controller; any other job
	/// is ignored. A matching job reports the two unsigned values at offsets 28 and 32 of the job.
	/// </summary>
	internal static unsafe void OnJobFinished(bc.GeocacheVisitsController_t* controller, occ.VisitsJob_t* aJob)
	{
		bc.GeocacheVisitsReporterNotification_t notification = null;
		if (*(int*)aJob == *(int*)((sbyte*)controller + 8L))
		{
			notification = new bc.GeocacheVisitsReporterNotification_t(*(uint*)((sbyte*)aJob + 28L), *(uint*)((sbyte*)aJob + 32L));
			GetNotifier().Show(notification);
		}
	}

	/// <summary>
	/// Finished cache-creation jobs are accepted and produce no notification.
	/// </summary>
	internal static unsafe void OnJobFinished(bc.GeocacheVisitsController_t* controller, occ.CreateCacheJob_t* aJob)
	{
	}

	internal static unsafe NativeStd.VisitList.const_iterator* AdvanceVisitIterator(NativeStd.VisitList.const_iterator* iterator)
	{
		MoveVisitIteratorNext(iterator);
		NativeStd.VisitList.const_iterator* result = iterator;
		return result;
	}

	/// <summary>
	/// A normal GCHandle keeps the string reachable. Its value is stored as a 32-bit int in the
	/// buffer, and it stays allocated until FreeStringHandle is called with the same buffer.
	/// </summary>
	internal static unsafe ByteBuffer* InitStringHandle(ByteBuffer* handle, string t)
	{
		IntPtr handlePtr = (IntPtr)GCHandle.Alloc(t);
		*(int*)handle = (int)handlePtr;
		return handle;
	}

	/// <summary>
	/// The slot is zeroed after freeing, so it no longer names a live handle. GetHandleString and a
	/// second free must not be used on it afterwards.
	/// </summary>
	[DebuggerStepThrough]
	internal static unsafe void FreeStringHandle(ByteBuffer* handle)
	{
		IntPtr handlePtr = new IntPtr(*(int*)handle);
		GCHandle gcHandle = (GCHandle)handlePtr;
		gcHandle.Free();
		*(int*)handle = 0;
	}

	/// <summary>
	/// This reads back the object stored by InitStringHandle and casts it to string. The slot must
	/// still hold a live handle.
	/// </summary>
	internal static unsafe string GetHandleString(ByteBuffer* handle)
	{
		string result;
		IntPtr handlePtr = new IntPtr(*(int*)handle);
		GCHandle gcHandle = (GCHandle)handlePtr;
		result = (string)gcHandle.Target;
		return result;
	}

	/// <summary>
	/// This steps to the in-order successor in the visit tree. If the right subtree is not empty,
	/// the next node is its leftmost node. Otherwise the loop climbs while the current node is its
	/// parent's right child, and stops at the first ancestor reached from a left child. Past the
	/// largest node it reaches the nil head, the end iterator. Advancing from the head itself is
	/// rejected.
	/// </summary>
	internal static unsafe void MoveVisitIteratorNext(NativeStd.VisitList.const_iterator* iterator)
	{
		if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)iterator))
			_invalid_parameter_noinfo();
		if (*GetNodeIsNil(*(NativeStd.VisitTree._Node**)((sbyte*)iterator + 4L)) != 0)
		{
			_invalid_parameter_noinfo();
		}
		else if (*GetNodeIsNil(*GetNodeRight(*(NativeStd.VisitTree._Node**)((sbyte*)iterator + 4L))) == 0)
		{
			*(NativeStd.VisitTree._Node**)((sbyte*)iterator + 4L) = FindMinNode(*GetNodeRight(*(NativeStd.VisitTree._Node**)((sbyte*)iterator + 4L)));
		}
		else
		{
			NativeStd.VisitTree._Node* parent;
			while (true)
			{
				parent = *GetNodeParent(*(NativeStd.VisitTree._Node**)((sbyte*)iterator + 4L));
				if (*GetNodeIsNil(parent) != 0 || *(NativeStd.VisitTree._Node**)((sbyte*)iterator + 4L) != *GetNodeRight(parent))
					break;
				*(NativeStd.VisitTree._Node**)((sbyte*)iterator + 4L) = parent;
			}
			*(NativeStd.VisitTree._Node**)((sbyte*)iterator + 4L) = parent;
		}
	}

	/// <summary>
	/// This follows left links until the next left child is a nil node; an empty left link means
	/// the input itself is returned.
	/// </summary>
	internal static unsafe NativeStd.VisitTree._Node* FindMinNode(NativeStd.VisitTree._Node* _Pnode)
	{
		while (*GetNodeIsNil(*GetNodeLeft(_Pnode)) == 0)
		{
			_Pnode = *GetNodeLeft(_Pnode);
		}
		NativeStd.VisitTree._Node* result = _Pnode;
		return result;
	}

	internal static unsafe NativeStd.VisitTree._Node** GetNodeParent(NativeStd.VisitTree._Node* _Pnode)
	{
		NativeStd.VisitTree._Node** result = (NativeStd.VisitTree._Node**)((sbyte*)_Pnode + 4L);
		return result;
	}

	internal static unsafe NativeStd.VisitTree._Node** GetNodeRight(NativeStd.VisitTree._Node* _Pnode)
	{
		NativeStd.VisitTree._Node** result = (NativeStd.VisitTree._Node**)((sbyte*)_Pnode + 8L);
		return result;
	}

	/// <summary>
	/// The nil flag is one byte at offset 145. A nonzero value marks the head or sentinel node,
	/// which holds no visit.
	/// </summary>
	internal static unsafe sbyte* GetNodeIsNil(NativeStd.VisitTree._Node* _Pnode)
	{
		sbyte* result = (sbyte*)((sbyte*)_Pnode + 145L);
		return result;
	}

	internal static unsafe NativeStd.VisitTree._Node** GetNodeLeft(NativeStd.VisitTree._Node* _Pnode)
	{
		NativeStd.VisitTree._Node** result = (NativeStd.VisitTree._Node**)_Pnode;
		return result;
	}

	/// <summary>
	/// The first element of the list comes from the head node's left link.
	/// </summary>
	internal static unsafe NativeStd.VisitTree._Node** GetVisitListLeftmost(NativeStd.VisitList* visits)
	{
		NativeStd.VisitTree._Node** result = GetNodeLeft(*(NativeStd.VisitTree._Node**)((sbyte*)visits + 24L));
		return result;
	}

	internal static unsafe NativeStd.VisitList.const_iterator* GetVisitListBegin(NativeStd.VisitList* visits, NativeStd.VisitList.const_iterator* iterator)
	{
		InitVisitIterator(iterator, *GetVisitListLeftmost(visits), visits);
		NativeStd.VisitList.const_iterator* result = iterator;
		return result;
	}

	internal static unsafe NativeStd.VisitList.const_iterator* GetDatabaseVisitsBegin(gdb.Database_t* database, NativeStd.VisitList.const_iterator* iterator)
	{
		GetVisitListBegin((NativeStd.VisitList*)((sbyte*)database + 536L), iterator);
		NativeStd.VisitList.const_iterator* result = iterator;
		return result;
	}

	/// <summary>
	/// The repair flag is one byte at offset 112, written through a bool pointer with U1
	/// marshalling so that a single byte is stored.
	/// </summary>
	internal static unsafe void SetNeedsRepair(gdb.GeocacheVisit_t* visit, [MarshalAs(UnmanagedType.U1)] bool aNeedsRepair)
	{
		*(bool*)((sbyte*)visit + 112L) = aNeedsRepair;
	}

	internal static unsafe void SetVisitType(gdb.GeocacheVisit_t* visit, gdb.GeocacheVisit_t.VisitType_t aVisitType)
	{
		*(int*)((sbyte*)visit + 28L) = (int)aVisitType;
	}

	/// <summary>
	/// The code string starts at offset 0 of the visit, so the visit pointer itself is passed as
	/// the target string.
	/// </summary>
	internal static unsafe void SetVisitCode(gdb.GeocacheVisit_t* visit, NativeStd.NativeString* aCode)
	{
		CopyNativeStringValue((NativeStd.NativeString*)visit, aCode);
	}

	internal static unsafe void DestroyAutoBuffer(Globals.AutoBuffer* buffer)
	{
		DestructAutoBuffer((NativeStd.PointerHolder2*)buffer);
	}

	/// <summary>
	/// Copy-assigns a vector of 8-byte elements. Assigning to itself returns early. An empty source
	/// clears the target. A source no larger than the target is assigned over the front and the
	/// extra tail destroyed; for example, sizes 2 into 5 destroy elements 2 to 4 and set last to
	/// first + 16.
	/// </summary>
	internal static unsafe NativeStd.PointerVector2* AssignPointerVector(NativeStd.PointerVector2* target, NativeStd.PointerVector2* _Right)
	{
		if ((IntPtr)target != (IntPtr)_Right)
		{
			if (GetScaledPositionVectorSize(_Right) == 0)
			{
				ClearScaledPositionVector(target);
			}
			else if (GetScaledPositionVectorSize(_Right) <= GetScaledPositionVectorSize(target))
			{
				scposn_type* newLast = AssignScaledPositionRange(*(scposn_type**)((sbyte*)_Right + 12L), *(scposn_type**)((sbyte*)_Right + 16L), *(scposn_type**)((sbyte*)target + 12L));
				DestroyScaledPositionRange(target, newLast, *(scposn_type**)((sbyte*)target + 16L));
				*(int*)((sbyte*)target + 16L) = *(int*)((sbyte*)target + 12L) + (int)unchecked(GetScaledPositionVectorSize(_Right) * 8u);
			}
			else if (GetScaledPositionVectorSize(_Right) <= GetPointerVectorCapacity(target))
			{
				// The source is larger than the size but fits the capacity. The first GetScaledPositionVectorSize(target)
				// elements are assigned over existing ones. The rest, from middle onward, are
				// constructed in place after the old end.
				scposn_type* middle = (scposn_type*)(*(int*)((sbyte*)_Right + 12L) + (int)unchecked(GetScaledPositionVectorSize(target) * 8u));
				AssignScaledPositionRange(*(scposn_type**)((sbyte*)_Right + 12L), middle, *(scposn_type**)((sbyte*)target + 12L));
				*(scposn_type**)((sbyte*)target + 16L) = CopyPointerRange(target, middle, *(scposn_type**)((sbyte*)_Right + 16L), *(scposn_type**)((sbyte*)target + 16L));
			}
			else
			{
				// The old storage is released only if the first pointer is set. The count passed
				// to deallocate is the full capacity, (end − first) >> 3, not the size. The new
				// last pointer is written only when AllocateScaledPositionBuffer reports success.
				if (*(int*)((sbyte*)target + 12L) != 0)
				{
					DestroyScaledPositionRange(target, *(scposn_type**)((sbyte*)target + 12L), *(scposn_type**)((sbyte*)target + 16L));
					DeallocateScaledPositions((NativeStd.AnyPointer*)((sbyte*)target + 8L), *(scposn_type**)((sbyte*)target + 12L), (uint)(*(int*)((sbyte*)target + 20L) - *(int*)((sbyte*)target + 12L) >> 3));
				}
				if (AllocateScaledPositionBuffer(target, GetScaledPositionVectorSize(_Right)))
				{
					*(scposn_type**)((sbyte*)target + 16L) = CopyPointerRange(target, *(scposn_type**)((sbyte*)_Right + 12L), *(scposn_type**)((sbyte*)_Right + 16L), *(scposn_type**)((sbyte*)target + 12L));
				}
			}
		}
		NativeStd.PointerVector2* result = target;
		return result;
	}

	/// <summary>
	/// The element iterator wraps a pointer-range iterator at offset 4. This dereferences it to
	/// fetch the stored vector pointer, so the range checks of DereferencePointerVectorIterator
	/// apply.
	/// </summary>
	internal static unsafe NativeStd.PointerVector2* GetElementVector(Globals.ElementPointer.iterator* iterator)
	{
		NativeStd.PointerVector2* result = *DereferencePointerRangeIterator((NativeStd.PointerRangeIterator*)((sbyte*)iterator + 4L));
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ElementIteratorsDiffer(Globals.ElementPointer.iterator* iterator, Globals.ElementPointer.iterator* rhs)
	{
		bool result = PointerVectorIteratorsDiffer((NativeStd.PointerVectorIterator*)((sbyte*)iterator + 4L), (NativeStd.PointerVectorIterator*)((sbyte*)rhs + 4L));
		return result;
	}

	internal static unsafe Globals.ElementPointer* GetAutoBufferPointer(Globals.AutoBuffer* buffer)
	{
		Globals.ElementPointer* result = GetHeldPointer((NativeStd.PointerHolder2*)buffer);
		return result;
	}

	/// <summary>
	/// This returns the held pointer and zeroes the holder. The caller takes over the object, and a
	/// later DestroyAutoBuffer on the holder no longer refers to it.
	/// </summary>
	internal static unsafe Globals.ElementPointer* ReleaseAutoBufferPointer(Globals.AutoBuffer* buffer)
	{
		Globals.ElementPointer* result = ReleaseHeldPointer((NativeStd.PointerHolder2*)buffer);
		return result;
	}

	internal static unsafe NativeStd.PointerHolder2* InitPointerHolder(NativeStd.PointerHolder2* holder, Globals.ElementPointer* _Ptr)
	{
		*(Globals.ElementPointer**)holder = _Ptr;
		return holder;
	}

	/// <summary>
	/// The range's elements are pointers, 4 bytes apart, as AdvancePointerVectorIterator shows.
	/// Begin uses the first pointer at offset 12 and end the last pointer at offset 16.
	/// </summary>
	internal static unsafe NativeStd.PointerRangeIterator* GetPointerRangeBegin(NativeStd.PointerVectorRange* range, NativeStd.PointerRangeIterator* iterator)
	{
		InitPointerRangeIterator(iterator, *(NativeStd.PointerVector2***)((sbyte*)range + 12L), (NativeStd._Container_base_aux*)range);
		NativeStd.PointerRangeIterator* result = iterator;
		return result;
	}

	internal static unsafe NativeStd.PointerRangeIterator* GetPointerRangeEnd(NativeStd.PointerVectorRange* range, NativeStd.PointerRangeIterator* iterator)
	{
		InitPointerRangeIterator(iterator, *(NativeStd.PointerVector2***)((sbyte*)range + 16L), (NativeStd._Container_base_aux*)range);
		NativeStd.PointerRangeIterator* result = iterator;
		return result;
	}

	internal static unsafe NativeStd.PointerVector2** DereferencePointerRangeIterator(NativeStd.PointerRangeIterator* iterator)
	{
		NativeStd.PointerVector2** result = DereferencePointerVectorIterator((NativeStd.PointerVectorIterator*)iterator);
		return result;
	}

	internal static unsafe NativeStd.PointerRangeIterator* AdvancePointerRangeIterator(NativeStd.PointerRangeIterator* iterator)
	{
		AdvancePointerVectorIterator((NativeStd.PointerVectorIterator*)iterator);
		NativeStd.PointerRangeIterator* result = iterator;
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool PointerVectorIteratorsDiffer(NativeStd.PointerVectorIterator* iterator, NativeStd.PointerVectorIterator* _Right)
	{
		int differ;
		if (!PointerVectorIteratorsEqual(iterator, _Right))
		{
			differ = 1;
		}
		else
		{
			differ = 0;
		}
		bool result = (byte)differ != 0;
		return result;
	}

	internal static unsafe Globals.ElementPointer* GetHeldPointer(NativeStd.PointerHolder2* holder)
	{
		Globals.ElementPointer* result = *(Globals.ElementPointer**)holder;
		return result;
	}

	internal static unsafe Globals.ElementPointer* ReleaseHeldPointer(NativeStd.PointerHolder2* holder)
	{
		Globals.ElementPointer* result = *(Globals.ElementPointer**)holder;
		*(int*)holder = 0;
		return result;
	}

	internal static unsafe NativeStd.PointerRangeIterator* InitPointerRangeIterator(NativeStd.PointerRangeIterator* iterator, NativeStd.PointerVector2** _Ptr, NativeStd._Container_base_aux* _Pvector)
	{
		InitPointerVectorIterator((NativeStd.PointerVectorIterator*)iterator, _Ptr, _Pvector);
		return iterator;
	}

	/// <summary>
	/// The same rule holds as for log iterators: the stored pointer must lie strictly before the
	/// container's last pointer, so the end position cannot be dereferenced.
	/// </summary>
	internal static unsafe NativeStd.PointerVector2** DereferencePointerVectorIterator(NativeStd.PointerVectorIterator* iterator)
	{
		if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)iterator))
			_invalid_parameter_noinfo();
		if ((uint)(*(int*)((sbyte*)iterator + 4L)) >= (uint)(*(int*)((sbyte*)(void*)GetIteratorContainer((NativeStd._Iterator_base_aux*)iterator) + 16L)))
			_invalid_parameter_noinfo();
		NativeStd.PointerVector2** result = *(NativeStd.PointerVector2***)((sbyte*)iterator + 4L);
		return result;
	}

	internal static unsafe NativeStd.PointerVectorIterator* AdvancePointerVectorIterator(NativeStd.PointerVectorIterator* iterator)
	{
		if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)iterator))
			_invalid_parameter_noinfo();
		if ((uint)(*(int*)((sbyte*)iterator + 4L)) >= (uint)(*(int*)((sbyte*)(void*)GetIteratorContainer((NativeStd._Iterator_base_aux*)iterator) + 16L)))
			_invalid_parameter_noinfo();
		*(int*)((sbyte*)iterator + 4L) = *(int*)((sbyte*)iterator + 4L) + 4;
		NativeStd.PointerVectorIterator* result = iterator;
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool PointerVectorIteratorsEqual(NativeStd.PointerVectorIterator* iterator, NativeStd.PointerVectorIterator* _Right)
	{
		if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)iterator) || !AreIteratorBasesEqual((NativeStd._Iterator_base_aux*)iterator, (NativeStd._Iterator_base_aux*)_Right))
			_invalid_parameter_noinfo();
		int equal;
		if (*(int*)((sbyte*)iterator + 4L) == *(int*)((sbyte*)_Right + 4L))
		{
			equal = 1;
		}
		else
		{
			equal = 0;
		}
		bool result = (byte)equal != 0;
		return result;
	}

	/// <summary>
	/// The start pointer may range from first up to and including last, so an end iterator can be
	/// built. A null container or an out-of-range pointer is rejected before the iterator is bound.
	/// </summary>
	internal static unsafe NativeStd.PointerVectorIterator* InitPointerVectorIterator(NativeStd.PointerVectorIterator* iterator, NativeStd.PointerVector2** _Ptr, NativeStd._Container_base_aux* _Pvector)
	{
		InitPointerVectorIteratorBase((NativeStd.PointerVectorIteratorBase*)iterator);
		if (_Pvector == null || (uint)(*(int*)((sbyte*)_Pvector + 12L)) > (uint)_Ptr || (uint)_Ptr > (uint)(*(int*)((sbyte*)_Pvector + 16L)))
			_invalid_parameter_noinfo();
		AdoptContainer((NativeStd._Iterator_base_aux*)iterator, _Pvector);
		*(NativeStd.PointerVector2***)((sbyte*)iterator + 4L) = _Ptr;
		return iterator;
	}

	internal static unsafe NativeStd.PointerVectorIteratorBase* InitPointerVectorIteratorBase(NativeStd.PointerVectorIteratorBase* iterator)
	{
		InitPointerVectorIteratorCore((NativeStd.PointerVectorIteratorCore*)iterator);
		return iterator;
	}

	internal static unsafe NativeStd.PointerVectorIteratorCore* InitPointerVectorIteratorCore(NativeStd.PointerVectorIteratorCore* iterator)
	{
		InitIteratorBaseAux((NativeStd._Iterator_base_aux*)iterator);
		return iterator;
	}

	internal static unsafe Globals.AutoBuffer.AutoBufferRef* GetAutoBufferRef(Globals.AutoBuffer* buffer, Globals.AutoBuffer.AutoBufferRef* reference)
	{
		InitAutoBufferRef(reference, buffer);
		Globals.AutoBuffer.AutoBufferRef* result = reference;
		return result;
	}

	/// <summary>
	/// The elements from _First up to _Last are constructed into raw storage starting at _Ptr,
	/// using the allocator at offset 8 of the vector. The returned pointer is one past the last
	/// element constructed, which callers store as the new last pointer.
	/// </summary>
	internal static unsafe scposn_type* CopyPointerRange(NativeStd.PointerVector2* vector, scposn_type* _First, scposn_type* _Last, scposn_type* _Ptr)
	{
		scposn_type* result = UninitializedCopyScaledPositions(_First, _Last, _Ptr, (NativeStd.AnyPointer*)((sbyte*)vector + 8L));
		return result;
	}

	internal static unsafe Globals.AutoBuffer.AutoBufferRef* InitAutoBufferRef(Globals.AutoBuffer.AutoBufferRef* reference, Globals.AutoBuffer* aAutoPtr)
	{
		*(Globals.AutoBuffer**)reference = aAutoPtr;
		return reference;
	}

	/// <summary>
	/// An unallocated vector, with a first pointer of 0, reports capacity 0. Otherwise the capacity
	/// is the reserved bytes (end − first) divided by 8; for example, 64 bytes gives 8 elements.
	/// </summary>
	internal static unsafe uint GetPointerVectorCapacity(NativeStd.PointerVector2* vector)
	{
		int capacity;
		if (*(int*)((sbyte*)vector + 12L) == 0)
		{
			capacity = 0;
		}
		else
		{
			capacity = *(int*)((sbyte*)vector + 20L) - *(int*)((sbyte*)vector + 12L) >> 3;
		}
		uint result = (uint)capacity;
		return result;
	}

	/// <summary>
	/// The result tag is returned unchanged. first and last are not read; only the overload choice
	/// matters.
	/// </summary>
	internal static unsafe NativeStd.random_access_iterator_tag* GetIteratorCategory(NativeStd.random_access_iterator_tag* result, scposn_type** first, scposn_type** last)
	{
		NativeStd.random_access_iterator_tag* category = result;
		return category;
	}

	internal static unsafe scposn_type* UncheckedBase(scposn_type** _It, NativeStd._Unchanged_checked_iterator_base_type_tag tag)
	{
		scposn_type* result = *_It;
		return result;
	}

	internal static unsafe scposn_type* UncheckedBase(scposn_type** _It)
	{
		scposn_type* result = UncheckedBase(_It, default(NativeStd._Unchanged_checked_iterator_base_type_tag));
		return result;
	}

	/// <summary>
	/// The reverse begin is built on the last pointer and the reverse end on the first, so a
	/// reverse iterator carries the position just after the element it refers to.
	/// </summary>
	internal static unsafe NativeStd.ReverseIterator* GetPointerVectorRBegin(NativeStd.PointerVector2* vector, NativeStd.ReverseIterator* iterator)
	{
		InitReverseIterator(iterator, *(scposn_type**)((sbyte*)vector + 16L), (NativeStd._Container_base_aux*)vector);
		NativeStd.ReverseIterator* result = iterator;
		return result;
	}

	internal static unsafe NativeStd.ReverseIterator* InitReverseIterator(NativeStd.ReverseIterator* iterator, scposn_type* _Ptr, NativeStd._Container_base_aux* _Pvector)
	{
		InitScaledPositionIteratorBase((NativeStd.ReverseIteratorBase*)iterator, _Ptr, _Pvector);
		return iterator;
	}

	internal static unsafe NativeStd.ReverseIterator* GetPointerVectorREnd(NativeStd.PointerVector2* vector, NativeStd.ReverseIterator* iterator)
	{
		InitReverseIterator(iterator, *(scposn_type**)((sbyte*)vector + 12L), (NativeStd._Container_base_aux*)vector);
		NativeStd.ReverseIterator* result = iterator;
		return result;
	}

	internal static unsafe NativeStd.AnyPointer* InitAllocator(NativeStd.AnyPointer* allocator)
	{
		NativeStd.AnyPointer* result = allocator;
		return result;
	}

	/// <summary>
	/// Only the scaled-position vector at offset 88 is constructed here; other bytes of the tag are
	/// left as they are.
	/// </summary>
	internal static unsafe mdb_ual_type_tag* InitUalTypeTag(mdb_ual_type_tag* tag)
	{
		ConstructScaledPositionVector((NativeStd.PointerVector2*)((sbyte*)tag + 88L));
		return tag;
	}

	/// <summary>
	/// The observer keeps its settings handle at offset 4. The events object is fetched from that
	/// GCHandle and told that settings changed.
	/// </summary>
	internal static unsafe void NotifySettingsChanged(bc.GeoSettingsEventsObserver_t* observer)
	{
		GetSettingsEvents((SettingsHandle*)((sbyte*)observer + 4L)).OnSettingsChanged();
	}

	internal static bc.GeoSettingsEvents_t GetGeoSettingsEvents()
	{
		bc.GeoSettingsEvents_t result = Native.Singleton_t<bc.GeoSettingsEvents_t>.Instance;
		return result;
	}

	/// <summary>
	/// This follows the same GCHandle pattern as InitStringHandle. The handle stays allocated until
	/// FreeSettingsHandle zeroes the slot, and GetSettingsEvents must not be used after that.
	/// </summary>
	internal static unsafe SettingsHandle* InitSettingsHandle(SettingsHandle* handle, bc.GeoSettingsEvents_t t)
	{
		IntPtr handlePtr = (IntPtr)GCHandle.Alloc(t);
		*(int*)handle = (int)handlePtr;
		return handle;
	}

	[DebuggerStepThrough]
	internal static unsafe void FreeSettingsHandle(SettingsHandle* handle)
	{
		IntPtr handlePtr = new IntPtr(*(int*)handle);
		GCHandle gcHandle = (GCHandle)handlePtr;
		gcHandle.Free();
		*(int*)handle = 0;
	}

	internal static unsafe bc.GeoSettingsEvents_t GetSettingsEvents(SettingsHandle* handle)
	{
		IntPtr handlePtr = new IntPtr(*(int*)handle);
		GCHandle gcHandle = (GCHandle)handlePtr;
		bc.GeoSettingsEvents_t result = (bc.GeoSettingsEvents_t)gcHandle.Target;
		return result;
	}

	/// <summary>
	/// jbm and jbp must be set before this runs. Because the division is in double, a jbp of 0
	/// yields an infinity or NaN instead of throwing.
	/// </summary>
	internal static void InitCircleFactor()
	{
		jbn = jbm / (2.0 * jbp);
	}

	internal static unsafe void DestroyGlobalStateHandle(NativeStd.GlobalStateHandle* handle)
	{
		DestroyGlobalStateUnit((Globals.GlobalStateUnit*)handle);
	}
}
