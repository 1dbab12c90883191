/*
 * Implements the storage routines behind several native, vector-like containers used by the
 * plotting code, along with a few single-pointer holders and a rule for choosing a font size. Each
 * container reads three 32-bit addresses: the first element at offset 12, the end of the used
 * elements at offset 16 and the end of the allocated block at offset 20. Helpers that construct,
 * destroy or allocate elements get the allocator at offset 8. Counts and capacities are byte
 * distances divided by the element size, which is 4, 12, 16, 24, 32, 36, 44 or 568 depending on
 * the container. The Buy routines set the three addresses on a fresh empty block, the Fill
 * routines construct copies into raw space, and the Tidy routines destroy the used elements, free
 * the block and zero all three addresses. The Begin and End routines wrap the address at offset 12
 * or 16 in an iterator tied to the owning container.
 */
using System;

internal partial class Module1
{
	/// <summary>
	/// Capacity in 4-byte slots is (limit at 20 minus first at 12) shifted right by 2, so a 40-byte
	/// block gives 10. A zero first address means no block exists, so the result is 0 and the limit
	/// is not read.
	/// </summary>
	internal static unsafe uint CapacityOfPlotIntfVector(NativeStd.FloatBufferVector* a)
	{
		int c;
		if (*(int*)((nint)a + 12) == 0)
		{
			c = 0;
		}
		else
		{
			c = *(int*)((nint)a + 20) - *(int*)((nint)a + 12) >> 2;
		}

		uint b = (uint)c;
		return b;
	}

	/// <summary>
	/// Points iterator b at the first element (offset 12) and links it to container a. It returns
	/// b, so the caller gets back the same storage it passed in.
	/// </summary>
	internal static unsafe NativeStd.PlotIntfVector* BeginPlotIntf(NativeStd.FloatBufferVector* a, NativeStd.PlotIntfVector* b)
	{
		AssignPlotHandleRange(b, (plt.PlotIntf_t**)*(int*)((nint)a + 12), (NativeStd._Container_base_aux*)a);
		NativeStd.PlotIntfVector* c = b;
		return c;
	}

	/// <summary>
	/// Works like BeginPlotIntf but uses the used end at offset 16, which is one past the last
	/// element.
	/// </summary>
	internal static unsafe NativeStd.PlotIntfVector* EndPlotIntf(NativeStd.FloatBufferVector* a, NativeStd.PlotIntfVector* b)
	{
		AssignPlotHandleRange(b, (plt.PlotIntf_t**)*(int*)((nint)a + 16), (NativeStd._Container_base_aux*)a);
		NativeStd.PlotIntfVector* c = b;
		return c;
	}

	/// <summary>
	/// Returns the element count, not the capacity: (used end minus first) &gt;&gt; 2. An empty
	/// container has equal addresses, so it needs no zero check and yields 0.
	/// </summary>
	internal static unsafe uint SizeOfPlotIntfVector(NativeStd.FloatBufferVector* a)
	{
		uint b = (uint)(*(int*)((nint)a + 16) - *(int*)((nint)a + 12) >> 2);
		return b;
	}

	/// <summary>
	/// Constructs _Count copies of *_Val into raw storage starting at _Ptr, using the allocator at
	/// offset 8. It returns the address just past them, _Ptr + _Count × 4, so 3 copies starting at
	/// address 1000 return 1012.
	/// </summary>
	internal static unsafe plt.PlotIntf_t** FillPlotIntfRange(NativeStd.FloatBufferVector* a, plt.PlotIntf_t** _Ptr, uint _Count, plt.PlotIntf_t** _Val)
	{
		UninitializedFillPlotIntfPointers(_Ptr, _Count, _Val, (NativeStd.BufferAllocator*)((nint)a + 8));
		plt.PlotIntf_t** b = (plt.PlotIntf_t**)((nint)_Ptr + (int)(_Count * 4u));
		return b;
	}

	/// <summary>
	/// Stores aPtr through the holder view of the handle and returns the handle itself, so
	/// construction can be chained.
	/// </summary>
	internal static unsafe Globals.SelectorHandle* InitSelectorHandle(Globals.SelectorHandle* a, plt.SelectorIntf_t* aPtr)
	{
		SetSelectorIntfHolder((NativeStd.SelectorIntfHolder*)a, aPtr);
		return a;
	}

	/// <summary>
	/// Reads the pointer back through the same holder view that InitSelectorHandle writes.
	/// </summary>
	internal static unsafe plt.SelectorIntf_t* GetSelectorIntf(Globals.SelectorHandle* a)
	{
		plt.SelectorIntf_t* b = GetSelectorIntfHolder((NativeStd.SelectorIntfHolder*)a);
		return b;
	}

	/// <summary>
	/// The holder is a single 32-bit pointer at offset 0. This write replaces it, and the shown
	/// code releases nothing first.
	/// </summary>
	internal static unsafe NativeStd.CowCore* SetCovPointer(NativeStd.CowCore* a, plt.CovHandle* _Ptr)
	{
		*(int*)a = (int)_Ptr;
		return a;
	}

	/// <summary>
	/// Returns the pointer last stored by SetCovPointer, with no check on its value.
	/// </summary>
	internal static unsafe plt.CovHandle* GetCovPointer(NativeStd.CowCore* a)
	{
		plt.CovHandle* b = (plt.CovHandle*)*(int*)a;
		return b;
	}

	/// <summary>
	/// Uses the same capacity rule with 24-byte elements, so a 72-byte block holds 3. Sizes that
	/// are not powers of two use plain division instead of a shift.
	/// </summary>
	internal static unsafe uint ConverterVectorCapacity(NativeStd.CapacityQuery* a)
	{
		int c;
		if (*(int*)((nint)a + 12) == 0)
		{
			c = 0;
		}
		else
		{
			c = (*(int*)((nint)a + 20) - *(int*)((nint)a + 12)) / 24;
		}

		uint b = (uint)c;
		return b;
	}

	/// <summary>
	/// Both begin overloads start at offset 12. The ConverterCursor form and the ConverterIterator
	/// form differ only in which helper fills the iterator.
	/// </summary>
	internal static unsafe NativeStd.ConverterCursor* BeginConverter(NativeStd.CapacityQuery* a, NativeStd.ConverterCursor* b)
	{
		AssignConverterCursorRange(b, (plt.ConverterDataType_t*)*(int*)((nint)a + 12), (NativeStd._Container_base_aux*)a);
		NativeStd.ConverterCursor* c = b;
		return c;
	}

	internal static unsafe NativeStd.ConverterIterator* BeginConverter(NativeStd.CapacityQuery* a, NativeStd.ConverterIterator* b)
	{
		AssignConverterRange(b, (plt.ConverterDataType_t*)*(int*)((nint)a + 12), (NativeStd._Container_base_aux*)a);
		NativeStd.ConverterIterator* c = b;
		return c;
	}

	/// <summary>
	/// The end counterparts read the used end at offset 16 rather than the limit at 20, so unused
	/// capacity stays outside the iterated range.
	/// </summary>
	internal static unsafe NativeStd.ConverterCursor* EndConverter(NativeStd.CapacityQuery* a, NativeStd.ConverterCursor* b)
	{
		AssignConverterCursorRange(b, (plt.ConverterDataType_t*)*(int*)((nint)a + 16), (NativeStd._Container_base_aux*)a);
		NativeStd.ConverterCursor* c = b;
		return c;
	}

	internal static unsafe NativeStd.ConverterIterator* EndConverter(NativeStd.CapacityQuery* a, NativeStd.ConverterIterator* b)
	{
		AssignConverterRange(b, (plt.ConverterDataType_t*)*(int*)((nint)a + 16), (NativeStd._Container_base_aux*)a);
		NativeStd.ConverterIterator* c = b;
		return c;
	}

	/// <summary>
	/// Divides the used span by the 24-byte element size, so first 1000 and used end 1048 give 2.
	/// </summary>
	internal static unsafe uint ConverterCount(NativeStd.CapacityQuery* a)
	{
		uint b = (uint)((*(int*)((nint)a + 16) - *(int*)((nint)a + 12)) / 24);
		return b;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IsConverterVectorEmpty(NativeStd.CapacityQuery* a)
	{
		// Emptiness is decided by count, so a container that holds a block but has no used
		// elements still reports empty.
		bool b = ConverterCount(a) == 0u;
		return b;
	}

	/// <summary>
	/// The element address is first + _Pos × 24, so position 2 lands 48 bytes past the start.
	/// Positions at or past ConverterCount go to _invalid_parameter_noinfo before the address is
	/// formed.
	/// </summary>
	internal static unsafe plt.ConverterDataType_t* ConverterAt(NativeStd.CapacityQuery* a, uint _Pos)
	{
		if (_Pos >= ConverterCount(a))
		{
			_invalid_parameter_noinfo();
		}

		plt.ConverterDataType_t* b = (plt.ConverterDataType_t*)(*(int*)((nint)a + 12) + (int)(_Pos * 24u));
		return b;
	}

	/// <summary>
	/// Sets up a freshly allocated, empty container. On success the first and used-end addresses
	/// are equal and the limit is first + _Capacity × 24, so the count is 0 and the capacity equals
	/// _Capacity. A request for 3 places the limit 72 bytes past first.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool BuyConverterStorage(NativeStd.CapacityQuery* a, uint _Capacity)
	{
		*(int*)((nint)a + 12) = 0;
		*(int*)((nint)a + 16) = 0;
		*(int*)((nint)a + 20) = 0;
		bool b;
		// A zero request leaves all three addresses at zero and returns false, which tells callers
		// that no block was taken.
		if (_Capacity == 0u)
		{
			b = false;
		}
		else
		{
			// A request larger than the bound reported by CapacityOfCapacityQuery goes to
			// ThrowLengthError instead of the allocator.
			if (CapacityOfCapacityQuery(a) < _Capacity)
			{
				ThrowLengthError();
			}
			else
			{
				*(int*)((nint)a + 12) = (int)AllocateConverterDataBlock((NativeStd.Capacity24*)((nint)a + 8), _Capacity);
				*(int*)((nint)a + 16) = *(int*)((nint)a + 12);
				*(int*)((nint)a + 20) = *(int*)((nint)a + 12) + (int)_Capacity * 24;
			}

			b = true;
		}

		return b;
	}

	/// <summary>
	/// Runs element destruction over [_First, _Last) through the allocator at offset 8. This call
	/// frees no memory.
	/// </summary>
	internal static unsafe void DestroyConverterRange(NativeStd.CapacityQuery* a, plt.ConverterDataType_t* _First, plt.ConverterDataType_t* _Last)
	{
		DestroyDataTypeRange(_First, _Last, (NativeStd.Capacity24*)((nint)a + 8));
	}

	/// <summary>
	/// Leaves the container empty and without a block. Elements are destroyed only over the used
	/// range, while the size passed to FreeConverterBlock comes from the full capacity. For
	/// example, 2 used elements out of a capacity of 5 means 2 are destroyed and 5 slots are freed.
	/// </summary>
	internal static unsafe void TidyConverterVector(NativeStd.CapacityQuery* a)
	{
		// A zero first address means there is no block, so only the final zeroing runs. This also
		// makes a second call harmless.
		if (*(int*)((nint)a + 12) != 0)
		{
			DestroyConverterRange(a, (plt.ConverterDataType_t*)*(int*)((nint)a + 12), (plt.ConverterDataType_t*)*(int*)((nint)a + 16));
			FreeConverterBlock((NativeStd.Capacity24*)((nint)a + 8), (plt.ConverterDataType_t*)*(int*)((nint)a + 12), (uint)((*(int*)((nint)a + 20) - *(int*)((nint)a + 12)) / 24));
		}

		*(int*)((nint)a + 12) = 0;
		*(int*)((nint)a + 16) = 0;
		*(int*)((nint)a + 20) = 0;
	}

	/// <summary>
	/// Fills with a 24-byte stride, so 4 copies return _Ptr + 96.
	/// </summary>
	internal static unsafe plt.ConverterDataType_t* FillConverterRange(NativeStd.CapacityQuery* a, plt.ConverterDataType_t* _Ptr, uint _Count, plt.ConverterDataType_t* _Val)
	{
		UninitializedFillConverterDataTypes(_Ptr, _Count, _Val, (NativeStd.Capacity24*)((nint)a + 8));
		plt.ConverterDataType_t* b = (plt.ConverterDataType_t*)((nint)_Ptr + (int)(_Count * 24u));
		return b;
	}

	/// <summary>
	/// Nothing is set up for this allocator, so construction returns the same address.
	/// </summary>
	internal static unsafe NativeStd.Capacity24* InitConverterAllocator(NativeStd.Capacity24* a)
	{
		return a;
	}

	/// <summary>
	/// The count argument is not read; the block is released with delete on its start address
	/// alone.
	/// </summary>
	internal static unsafe void FreeConverterBlock(NativeStd.Capacity24* a, plt.ConverterDataType_t* _Ptr, uint __unnamed001)
	{
		delete((void*)_Ptr);
	}

	/// <summary>
	/// Copy-assigns _Right into a. It chooses one of four paths from the results of
	/// CapacityCpgBuffer and CountCpgBufferElements, so storage already held by a is reused when
	/// the size checks allow it. Self-assignment skips all work. The method returns a.
	/// </summary>
	internal static unsafe NativeStd.CpgBufferVector* AssignCpgBufferVector(NativeStd.CpgBufferVector* a, NativeStd.CpgBufferVector* _Right)
	{
		if (a != _Right)
		{
			// An empty source only needs the target cleared, through ClearCpgBufferVector.
			if (CapacityCpgBuffer(_Right) == 0u)
			{
				ClearCpgBufferVector(a);
			}
			else if (CapacityCpgBuffer(_Right) <= CapacityCpgBuffer(a))
			{
				// In this path the source fits: a's leading slots are overwritten with all of
				// _Right's pointers, and any of a's old elements past the copy are destroyed. The
				// used end is then set to first + CapacityCpgBuffer(_Right) × 4.
				plt.Cpg** ptr = AssignCpgPointerRange((plt.Cpg**)*(int*)((nint)_Right + 12), (plt.Cpg**)*(int*)((nint)_Right + 16), (plt.Cpg**)*(int*)((nint)a + 12));
				DestroyCpgBufferRange(a, ptr, (plt.Cpg**)*(int*)((nint)a + 16));
				*(int*)((nint)a + 16) = *(int*)((nint)a + 12) + (int)CapacityCpgBuffer(_Right) * 4;
			}
			else if (CapacityCpgBuffer(_Right) <= CountCpgBufferElements(a))
			{
				// b3 splits the source at the target's current length. The first part is copied
				// over existing elements, and the rest is built into uninitialized space after
				// them, via UninitializedCopyCpgPointers, which also yields the new used end.
				plt.Cpg** b3 = (plt.Cpg**)(*(int*)((nint)_Right + 12) + (int)(CapacityCpgBuffer(a) * 4u));
				AssignCpgPointerRange((plt.Cpg**)*(int*)((nint)_Right + 12), b3, (plt.Cpg**)*(int*)((nint)a + 12));
				*(int*)((nint)a + 16) = (int)UninitializedCopyCpgPointers(a, b3, (plt.Cpg**)*(int*)((nint)_Right + 16), (plt.Cpg**)*(int*)((nint)a + 16));
			}
			else
			{
				// The source does not fit: a's elements are destroyed and its whole block freed,
				// sized by (limit minus first) >> 2, before a new block is reserved. The copy is
				// then built into fresh, uninitialized memory.
				if (*(int*)((nint)a + 12) != 0)
				{
					DestroyCpgBufferRange(a, (plt.Cpg**)*(int*)((nint)a + 12), (plt.Cpg**)*(int*)((nint)a + 16));
					FreeCpgBlock((NativeStd.CpgAllocator*)((nint)a + 8), (plt.Cpg**)*(int*)((nint)a + 12), (uint)(*(int*)((nint)a + 20) - *(int*)((nint)a + 12) >> 2));
				}

				// When ReserveCpgBufferCapacity returns false, no copy is made and the used end is
				// left as that call set it.
				if (ReserveCpgBufferCapacity(a, CapacityCpgBuffer(_Right)))
				{
					*(int*)((nint)a + 16) = (int)UninitializedCopyCpgPointers(a, (plt.Cpg**)*(int*)((nint)_Right + 12), (plt.Cpg**)*(int*)((nint)_Right + 16), (plt.Cpg**)*(int*)((nint)a + 12));
				}
			}
		}

		NativeStd.CpgBufferVector* c = a;
		return c;
	}

	/// <summary>
	/// The CpgIterator begin and end read offsets 12 and 16 of the pointer buffer and tie the
	/// iterator to a.
	/// </summary>
	internal static unsafe NativeStd.CpgIterator* BeginCpgBuffer(NativeStd.CpgBufferVector* a, NativeStd.CpgIterator* b)
	{
		AssignCpgRange(b, (plt.Cpg**)*(int*)((nint)a + 12), (NativeStd._Container_base_aux*)a);
		NativeStd.CpgIterator* c = b;
		return c;
	}

	internal static unsafe NativeStd.CpgIterator* EndCpgBuffer(NativeStd.CpgBufferVector* a, NativeStd.CpgIterator* b)
	{
		AssignCpgRange(b, (plt.Cpg**)*(int*)((nint)a + 16), (NativeStd._Container_base_aux*)a);
		NativeStd.CpgIterator* c = b;
		return c;
	}

	/// <summary>
	/// Each of these accessors reads one 32-bit pointer at offset 0 of its holder and casts it to
	/// the parameter type. Ownership does not change.
	/// </summary>
	internal static unsafe plt.GraphParam_t* GetGraphParam(NativeStd.GraphParamPtr* a)
	{
		plt.GraphParam_t* b = (plt.GraphParam_t*)*(int*)a;
		return b;
	}

	internal static unsafe plt.LinearScaleParam_t* GetLinearScaleParam(NativeStd.LinearScalePtr* a)
	{
		plt.LinearScaleParam_t* b = (plt.LinearScaleParam_t*)*(int*)a;
		return b;
	}

	internal static unsafe plt.ElevationProfileSelectorParam_t* GetElevationSelectorParam(NativeStd.ElevationSelectorPtr* a)
	{
		plt.ElevationProfileSelectorParam_t* b = (plt.ElevationProfileSelectorParam_t*)*(int*)a;
		return b;
	}

	/// <summary>
	/// Uses 36-byte elements, so a 108-byte block holds 3 and an unallocated vector reports 0.
	/// </summary>
	internal static unsafe uint YSeriesCapacity(NativeStd.YSeriesVector* a)
	{
		int c;
		if (*(int*)((nint)a + 12) == 0)
		{
			c = 0;
		}
		else
		{
			c = (*(int*)((nint)a + 20) - *(int*)((nint)a + 12)) / 36;
		}

		uint b = (uint)c;
		return b;
	}

	/// <summary>
	/// Wraps the used end at offset 16 in a RangeVectorView that is tied to a.
	/// </summary>
	internal static unsafe NativeStd.RangeVectorView* EndYSeries(NativeStd.YSeriesVector* a, NativeStd.RangeVectorView* b)
	{
		AssignYSeriesRange(b, (bc.ProfilePlotBase_t.YSeriesInfo_t*)*(int*)((nint)a + 16), (NativeStd._Container_base_aux*)a);
		NativeStd.RangeVectorView* c = b;
		return c;
	}

	/// <summary>
	/// Fills with a 36-byte stride, so 4 copies advance the returned pointer by 144 bytes.
	/// </summary>
	internal static unsafe bc.ProfilePlotBase_t.YSeriesInfo_t* FillYSeriesRange(NativeStd.YSeriesVector* a, bc.ProfilePlotBase_t.YSeriesInfo_t* _Ptr, uint _Count, bc.ProfilePlotBase_t.YSeriesInfo_t* _Val)
	{
		UninitializedFillYSeriesInfos(_Ptr, _Count, _Val, (NativeStd.YSeriesAllocator*)((nint)a + 8));
		bc.ProfilePlotBase_t.YSeriesInfo_t* b = (bc.ProfilePlotBase_t.YSeriesInfo_t*)((nint)_Ptr + (int)(_Count * 36u));
		return b;
	}

	/// <summary>
	/// Uses the same layout and 36-byte stride as the Y-series vector, computed separately for the
	/// data-series element type.
	/// </summary>
	internal static unsafe uint DataSeriesCapacity(NativeStd.DataSeriesVector* a)
	{
		int c;
		if (*(int*)((nint)a + 12) == 0)
		{
			c = 0;
		}
		else
		{
			c = (*(int*)((nint)a + 20) - *(int*)((nint)a + 12)) / 36;
		}

		uint b = (uint)c;
		return b;
	}

	/// <summary>
	/// Count is (used end minus first) / 36, so a 72-byte used span gives 2.
	/// </summary>
	internal static unsafe uint DataSeriesCount(NativeStd.DataSeriesVector* a)
	{
		uint b = (uint)((*(int*)((nint)a + 16) - *(int*)((nint)a + 12)) / 36);
		return b;
	}

	internal static unsafe bc.ProfilePlotBase_t.DataSeriesInfo_t* FillDataSeriesRange(NativeStd.DataSeriesVector* a, bc.ProfilePlotBase_t.DataSeriesInfo_t* _Ptr, uint _Count, bc.ProfilePlotBase_t.DataSeriesInfo_t* _Val)
	{
		UninitializedFillDataSeriesInfos(_Ptr, _Count, _Val, (NativeStd.DataSeriesAllocator*)((nint)a + 8));
		bc.ProfilePlotBase_t.DataSeriesInfo_t* b = (bc.ProfilePlotBase_t.DataSeriesInfo_t*)((nint)_Ptr + (int)(_Count * 36u));
		return b;
	}

	/// <summary>
	/// Follows the same holder pattern as InitSelectorHandle. GetTickMarkPointer reads the stored
	/// value directly from offset 0.
	/// </summary>
	internal static unsafe Globals.PlotTickMarkHandle* InitTickMarkHandle(Globals.PlotTickMarkHandle* a, plt.TickMarkPointer* aPtr)
	{
		SetTickMarkPointer((NativeStd.TickMarkHolder*)a, aPtr);
		return a;
	}

	internal static unsafe plt.TickMarkPointer* GetTickMarkPointer(NativeStd.TickMarkHolder* a)
	{
		plt.TickMarkPointer* b = (plt.TickMarkPointer*)*(int*)a;
		return b;
	}

	/// <summary>
	/// Uses 16-byte elements, so the byte span is shifted right by 4 and 64 bytes give 4.
	/// </summary>
	internal static unsafe uint DepthPointCapacity(NativeStd.RouteProfileDepthPointVector* a)
	{
		int c;
		if (*(int*)((nint)a + 12) == 0)
		{
			c = 0;
		}
		else
		{
			c = *(int*)((nint)a + 20) - *(int*)((nint)a + 12) >> 4;
		}

		uint b = (uint)c;
		return b;
	}

	/// <summary>
	/// Builds the end iterator through InitDepthPointVector from the used end at offset 16.
	/// </summary>
	internal static unsafe NativeStd.DepthPointVector* EndDepthPoints(NativeStd.RouteProfileDepthPointVector* a, NativeStd.DepthPointVector* b)
	{
		InitDepthPointVector(b, (bc.ProfileRoutePlot_t.RouteProfileSeries_t.DepthPoint_t*)*(int*)((nint)a + 16), (NativeStd._Container_base_aux*)a);
		NativeStd.DepthPointVector* c = b;
		return c;
	}

	internal static unsafe uint DepthPointCount(NativeStd.RouteProfileDepthPointVector* a)
	{
		uint b = (uint)(*(int*)((nint)a + 16) - *(int*)((nint)a + 12) >> 4);
		return b;
	}

	/// <summary>
	/// The upper bound comes from MaxElementCountA on the allocator at offset 8, and
	/// BuyDepthPointStorage checks requests against it.
	/// </summary>
	internal static unsafe uint DepthPointMaxSize(NativeStd.RouteProfileDepthPointVector* a)
	{
		uint b = MaxElementCountA((NativeStd.NativeStructOne*)((nint)a + 8));
		return b;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool BuyDepthPointStorage(NativeStd.RouteProfileDepthPointVector* a, uint _Capacity)
	{
		*(int*)((nint)a + 12) = 0;
		*(int*)((nint)a + 16) = 0;
		*(int*)((nint)a + 20) = 0;
		bool b;
		if (_Capacity == 0u)
		{
			b = false;
		}
		else
		{
			if (DepthPointMaxSize(a) < _Capacity)
			{
				ThrowLengthError();
			}
			else
			{
				*(int*)((nint)a + 12) = (int)AllocateDepthPoints((NativeStd.NativeStructOne*)((nint)a + 8), _Capacity);
				*(int*)((nint)a + 16) = *(int*)((nint)a + 12);
				*(int*)((nint)a + 20) = *(int*)((nint)a + 12) + (int)_Capacity * 16;
			}

			b = true;
		}

		return b;
	}

	internal static unsafe void DestroyDepthPoints(NativeStd.RouteProfileDepthPointVector* a, bc.ProfileRoutePlot_t.RouteProfileSeries_t.DepthPoint_t* _First, bc.ProfileRoutePlot_t.RouteProfileSeries_t.DepthPoint_t* _Last)
	{
		DestroyDepthPointRange(_First, _Last, (NativeStd.NativeStructOne*)((nint)a + 8));
	}

	/// <summary>
	/// Uses the same teardown order as TidyConverterVector. It destroys the used depth points,
	/// frees by capacity with the span shifted right by 4, and then zeroes the three addresses.
	/// </summary>
	internal static unsafe void TidyDepthPointVector(NativeStd.RouteProfileDepthPointVector* a)
	{
		if (*(int*)((nint)a + 12) != 0)
		{
			DestroyDepthPoints(a, (bc.ProfileRoutePlot_t.RouteProfileSeries_t.DepthPoint_t*)*(int*)((nint)a + 12), (bc.ProfileRoutePlot_t.RouteProfileSeries_t.DepthPoint_t*)*(int*)((nint)a + 16));
			FreeDepthPointBlock((NativeStd.NativeStructOne*)((nint)a + 8), (bc.ProfileRoutePlot_t.RouteProfileSeries_t.DepthPoint_t*)*(int*)((nint)a + 12), (uint)(*(int*)((nint)a + 20) - *(int*)((nint)a + 12) >> 4));
		}

		*(int*)((nint)a + 12) = 0;
		*(int*)((nint)a + 16) = 0;
		*(int*)((nint)a + 20) = 0;
	}

	internal static unsafe bc.ProfileRoutePlot_t.RouteProfileSeries_t.DepthPoint_t* FillDepthPointRange(NativeStd.RouteProfileDepthPointVector* a, bc.ProfileRoutePlot_t.RouteProfileSeries_t.DepthPoint_t* _Ptr, uint _Count, bc.ProfileRoutePlot_t.RouteProfileSeries_t.DepthPoint_t* _Val)
	{
		UninitializedFillDepthPoints(_Ptr, _Count, _Val, (NativeStd.NativeStructOne*)((nint)a + 8));
		bc.ProfileRoutePlot_t.RouteProfileSeries_t.DepthPoint_t* b = (bc.ProfileRoutePlot_t.RouteProfileSeries_t.DepthPoint_t*)((nint)_Ptr + (int)(_Count * 16u));
		return b;
	}

	internal static unsafe NativeStd.NativeStructOne* InitDepthPointAllocator(NativeStd.NativeStructOne* a)
	{
		return a;
	}

	internal static unsafe void FreeDepthPointBlock(NativeStd.NativeStructOne* a, bc.ProfileRoutePlot_t.RouteProfileSeries_t.DepthPoint_t* _Ptr, uint __unnamed001)
	{
		delete((void*)_Ptr);
	}

	/// <summary>
	/// Delegates to AllocateDepthPointElements with _Count and a second argument of 0. The
	/// allocator pointer a is not read.
	/// </summary>
	internal static unsafe bc.ProfileRoutePlot_t.RouteProfileSeries_t.DepthPoint_t* AllocateDepthPoints(NativeStd.NativeStructOne* a, uint _Count)
	{
		bc.ProfileRoutePlot_t.RouteProfileSeries_t.DepthPoint_t* b = AllocateDepthPointElements(_Count, 0);
		return b;
	}

	/// <summary>
	/// Uses 32-byte elements, so the span is shifted right by 5 and 96 bytes give 3.
	/// </summary>
	internal static unsafe uint ViapointCapacity(NativeStd.ViapointVectorBase* a)
	{
		int c;
		if (*(int*)((nint)a + 12) == 0)
		{
			c = 0;
		}
		else
		{
			c = *(int*)((nint)a + 20) - *(int*)((nint)a + 12) >> 5;
		}

		uint b = (uint)c;
		return b;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool BuyViapointStorage(NativeStd.ViapointVectorBase* a, uint _Capacity)
	{
		*(int*)((nint)a + 12) = 0;
		*(int*)((nint)a + 16) = 0;
		*(int*)((nint)a + 20) = 0;
		bool b;
		if (_Capacity == 0u)
		{
			b = false;
		}
		else
		{
			if (CapacityViapointVector(a) < _Capacity)
			{
				ThrowLengthError();
			}
			else
			{
				*(int*)((nint)a + 12) = (int)AllocateViapointInfos((NativeStd.NativeStructTwo*)((nint)a + 8), _Capacity);
				*(int*)((nint)a + 16) = *(int*)((nint)a + 12);
				*(int*)((nint)a + 20) = *(int*)((nint)a + 12) + (int)_Capacity * 32;
			}

			b = true;
		}

		return b;
	}

	/// <summary>
	/// Destroys the used via-point entries and frees the block sized by the span shifted right by
	/// 5. The zeroing afterwards makes a repeat call skip the release.
	/// </summary>
	internal static unsafe void TidyViapointVector(NativeStd.ViapointVectorBase* a)
	{
		if (*(int*)((nint)a + 12) != 0)
		{
			DestroyViapointRange(a, (bc.ProfileRoutePlot_t.RouteProfileSeries_t.ViapointInfo_t*)*(int*)((nint)a + 12), (bc.ProfileRoutePlot_t.RouteProfileSeries_t.ViapointInfo_t*)*(int*)((nint)a + 16));
			FreeViapointBlock((NativeStd.NativeStructTwo*)((nint)a + 8), (bc.ProfileRoutePlot_t.RouteProfileSeries_t.ViapointInfo_t*)*(int*)((nint)a + 12), (uint)(*(int*)((nint)a + 20) - *(int*)((nint)a + 12) >> 5));
		}

		*(int*)((nint)a + 12) = 0;
		*(int*)((nint)a + 16) = 0;
		*(int*)((nint)a + 20) = 0;
	}

	/// <summary>
	/// Fills with a 32-byte stride, so 3 copies return _Ptr + 96.
	/// </summary>
	internal static unsafe bc.ProfileRoutePlot_t.RouteProfileSeries_t.ViapointInfo_t* FillViapointRange(NativeStd.ViapointVectorBase* a, bc.ProfileRoutePlot_t.RouteProfileSeries_t.ViapointInfo_t* _Ptr, uint _Count, bc.ProfileRoutePlot_t.RouteProfileSeries_t.ViapointInfo_t* _Val)
	{
		UninitializedFillViapointInfos(_Ptr, _Count, _Val, (NativeStd.NativeStructTwo*)((nint)a + 8));
		bc.ProfileRoutePlot_t.RouteProfileSeries_t.ViapointInfo_t* b = (bc.ProfileRoutePlot_t.RouteProfileSeries_t.ViapointInfo_t*)((nint)_Ptr + (int)(_Count * 32u));
		return b;
	}

	internal static unsafe NativeStd.NativeStructTwo* InitViapointAllocator(NativeStd.NativeStructTwo* a)
	{
		return a;
	}

	/// <summary>
	/// Deletes the object whose address is held at offset 0 and then zeroes the slot, so the holder
	/// no longer refers to the freed object.
	/// </summary>
	internal static unsafe void DeleteOwnedPointer(Globals.czp* a)
	{
		delete((void*)*(int*)a);
		*(int*)a = 0;
	}

	/// <summary>
	/// Mirrors the converter vector: 24-byte elements, the same offsets, and cursor and iterator
	/// overloads for begin and end.
	/// </summary>
	internal static unsafe uint SymbolCapacity(NativeStd.ConverterSymbolTypeVector* a)
	{
		int c;
		if (*(int*)((nint)a + 12) == 0)
		{
			c = 0;
		}
		else
		{
			c = (*(int*)((nint)a + 20) - *(int*)((nint)a + 12)) / 24;
		}

		uint b = (uint)c;
		return b;
	}

	internal static unsafe NativeStd.SymbolCursor* BeginSymbols(NativeStd.ConverterSymbolTypeVector* a, NativeStd.SymbolCursor* b)
	{
		AssignSymbolCursorRange(b, (plt.ConverterSymbolType_t*)*(int*)((nint)a + 12), (NativeStd._Container_base_aux*)a);
		NativeStd.SymbolCursor* c = b;
		return c;
	}

	internal static unsafe NativeStd.SymbolIterator* BeginSymbols(NativeStd.ConverterSymbolTypeVector* a, NativeStd.SymbolIterator* b)
	{
		AssignSymbolRange(b, (plt.ConverterSymbolType_t*)*(int*)((nint)a + 12), (NativeStd._Container_base_aux*)a);
		NativeStd.SymbolIterator* c = b;
		return c;
	}

	internal static unsafe NativeStd.SymbolCursor* EndSymbols(NativeStd.ConverterSymbolTypeVector* a, NativeStd.SymbolCursor* b)
	{
		AssignSymbolCursorRange(b, (plt.ConverterSymbolType_t*)*(int*)((nint)a + 16), (NativeStd._Container_base_aux*)a);
		NativeStd.SymbolCursor* c = b;
		return c;
	}

	internal static unsafe NativeStd.SymbolIterator* EndSymbols(NativeStd.ConverterSymbolTypeVector* a, NativeStd.SymbolIterator* b)
	{
		AssignSymbolRange(b, (plt.ConverterSymbolType_t*)*(int*)((nint)a + 16), (NativeStd._Container_base_aux*)a);
		NativeStd.SymbolIterator* c = b;
		return c;
	}

	internal static unsafe uint SymbolCount(NativeStd.ConverterSymbolTypeVector* a)
	{
		uint b = (uint)((*(int*)((nint)a + 16) - *(int*)((nint)a + 12)) / 24);
		return b;
	}

	/// <summary>
	/// The upper bound comes from MaxElementCountB on the allocator at offset 8.
	/// </summary>
	internal static unsafe uint SymbolMaxSize(NativeStd.ConverterSymbolTypeVector* a)
	{
		uint b = MaxElementCountB((NativeStd.NativeStructThree*)((nint)a + 8));
		return b;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IsSymbolVectorEmpty(NativeStd.ConverterSymbolTypeVector* a)
	{
		bool b = SymbolCount(a) == 0u;
		return b;
	}

	/// <summary>
	/// Returns first + _Pos × 24, so position 1 is 24 bytes in. Positions at or past SymbolCount go
	/// to _invalid_parameter_noinfo first.
	/// </summary>
	internal static unsafe plt.ConverterSymbolType_t* SymbolAt(NativeStd.ConverterSymbolTypeVector* a, uint _Pos)
	{
		if (_Pos >= SymbolCount(a))
		{
			_invalid_parameter_noinfo();
		}

		plt.ConverterSymbolType_t* b = (plt.ConverterSymbolType_t*)(*(int*)((nint)a + 12) + (int)(_Pos * 24u));
		return b;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool BuySymbolStorage(NativeStd.ConverterSymbolTypeVector* a, uint _Capacity)
	{
		*(int*)((nint)a + 12) = 0;
		*(int*)((nint)a + 16) = 0;
		*(int*)((nint)a + 20) = 0;
		bool b;
		if (_Capacity == 0u)
		{
			b = false;
		}
		else
		{
			if (SymbolMaxSize(a) < _Capacity)
			{
				ThrowLengthError();
			}
			else
			{
				*(int*)((nint)a + 12) = (int)AllocateSymbols((NativeStd.NativeStructThree*)((nint)a + 8), _Capacity);
				*(int*)((nint)a + 16) = *(int*)((nint)a + 12);
				*(int*)((nint)a + 20) = *(int*)((nint)a + 12) + (int)_Capacity * 24;
			}

			b = true;
		}

		return b;
	}

	internal static unsafe void DestroySymbols(NativeStd.ConverterSymbolTypeVector* a, plt.ConverterSymbolType_t* _First, plt.ConverterSymbolType_t* _Last)
	{
		DestroySymbolTypeRange(_First, _Last, (NativeStd.NativeStructThree*)((nint)a + 8));
	}

	/// <summary>
	/// Destroys the used symbols, frees the block by capacity (span / 24), and then zeroes the
	/// addresses.
	/// </summary>
	internal static unsafe void TidySymbolVector(NativeStd.ConverterSymbolTypeVector* a)
	{
		if (*(int*)((nint)a + 12) != 0)
		{
			DestroySymbols(a, (plt.ConverterSymbolType_t*)*(int*)((nint)a + 12), (plt.ConverterSymbolType_t*)*(int*)((nint)a + 16));
			FreeSymbolBlock((NativeStd.NativeStructThree*)((nint)a + 8), (plt.ConverterSymbolType_t*)*(int*)((nint)a + 12), (uint)((*(int*)((nint)a + 20) - *(int*)((nint)a + 12)) / 24));
		}

		*(int*)((nint)a + 12) = 0;
		*(int*)((nint)a + 16) = 0;
		*(int*)((nint)a + 20) = 0;
	}

	internal static unsafe plt.ConverterSymbolType_t* FillSymbolRange(NativeStd.ConverterSymbolTypeVector* a, plt.ConverterSymbolType_t* _Ptr, uint _Count, plt.ConverterSymbolType_t* _Val)
	{
		UninitializedFillConverterSymbols(_Ptr, _Count, _Val, (NativeStd.NativeStructThree*)((nint)a + 8));
		plt.ConverterSymbolType_t* b = (plt.ConverterSymbolType_t*)((nint)_Ptr + (int)(_Count * 24u));
		return b;
	}

	internal static unsafe NativeStd.NativeStructThree* InitSymbolAllocator(NativeStd.NativeStructThree* a)
	{
		return a;
	}

	internal static unsafe void FreeSymbolBlock(NativeStd.NativeStructThree* a, plt.ConverterSymbolType_t* _Ptr, uint __unnamed001)
	{
		delete((void*)_Ptr);
	}

	/// <summary>
	/// Allocates through AllocateConverterSymbolElements with a second argument of 0. The allocator
	/// pointer a is not read.
	/// </summary>
	internal static unsafe plt.ConverterSymbolType_t* AllocateSymbols(NativeStd.NativeStructThree* a, uint _Count)
	{
		plt.ConverterSymbolType_t* b = AllocateConverterSymbolElements(_Count, 0);
		return b;
	}

	/// <summary>
	/// Uses 568-byte elements with plain division, so a 1136-byte block holds 2.
	/// </summary>
	internal static unsafe uint RouteSeriesCapacity(NativeStd.RouteSeriesVectorBase* a)
	{
		int c;
		if (*(int*)((nint)a + 12) == 0)
		{
			c = 0;
		}
		else
		{
			c = (*(int*)((nint)a + 20) - *(int*)((nint)a + 12)) / 568;
		}

		uint b = (uint)c;
		return b;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool BuyRouteSeriesStorage(NativeStd.RouteSeriesVectorBase* a, uint _Capacity)
	{
		*(int*)((nint)a + 12) = 0;
		*(int*)((nint)a + 16) = 0;
		*(int*)((nint)a + 20) = 0;
		bool b;
		if (_Capacity == 0u)
		{
			b = false;
		}
		else
		{
			if (CapacityRouteSeriesVector(a) < _Capacity)
			{
				ThrowLengthError();
			}
			else
			{
				*(int*)((nint)a + 12) = (int)AllocateRouteSeriesBlock((NativeStd.Capacity7561562*)((nint)a + 8), _Capacity);
				*(int*)((nint)a + 16) = *(int*)((nint)a + 12);
				*(int*)((nint)a + 20) = *(int*)((nint)a + 12) + (int)_Capacity * 568;
			}

			b = true;
		}

		return b;
	}

	/// <summary>
	/// Destroys the used route series, frees the block sized by (limit minus first) / 568, and then
	/// zeroes the three addresses.
	/// </summary>
	internal static unsafe void TidyRouteSeriesVector(NativeStd.RouteSeriesVectorBase* a)
	{
		if (*(int*)((nint)a + 12) != 0)
		{
			DestroyRouteSeriesRange(a, (bc.ProfileRoutePlot_t.RouteProfileSeries_t*)*(int*)((nint)a + 12), (bc.ProfileRoutePlot_t.RouteProfileSeries_t*)*(int*)((nint)a + 16));
			FreeRouteSeriesBlock((NativeStd.Capacity7561562*)((nint)a + 8), (bc.ProfileRoutePlot_t.RouteProfileSeries_t*)*(int*)((nint)a + 12), (uint)((*(int*)((nint)a + 20) - *(int*)((nint)a + 12)) / 568));
		}

		*(int*)((nint)a + 12) = 0;
		*(int*)((nint)a + 16) = 0;
		*(int*)((nint)a + 20) = 0;
	}

	/// <summary>
	/// Each copy advances 568 bytes, so 2 copies return _Ptr + 1136.
	/// </summary>
	internal static unsafe bc.ProfileRoutePlot_t.RouteProfileSeries_t* FillRouteSeriesRange(NativeStd.RouteSeriesVectorBase* a, bc.ProfileRoutePlot_t.RouteProfileSeries_t* _Ptr, uint _Count, bc.ProfileRoutePlot_t.RouteProfileSeries_t* _Val)
	{
		UninitializedFillRouteProfileSeries(_Ptr, _Count, _Val, (NativeStd.Capacity7561562*)((nint)a + 8));
		bc.ProfileRoutePlot_t.RouteProfileSeries_t* b = (bc.ProfileRoutePlot_t.RouteProfileSeries_t*)((nint)_Ptr + (int)(_Count * 568u));
		return b;
	}

	internal static unsafe NativeStd.Capacity7561562* InitRouteSeriesAllocator(NativeStd.Capacity7561562* a)
	{
		return a;
	}

	/// <summary>
	/// The two-argument form returns a and ignores b, so copying this allocator copies no state.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	internal static unsafe NativeStd.Capacity7561562* InitRouteSeriesAllocator(NativeStd.Capacity7561562* a, NativeStd.Capacity7561562* b)
	{
		return a;
	}

	/// <summary>
	/// Compares two list iterators by the pointer each keeps at offset 4. Iterator a must be
	/// attached to a container and share it with _Right; otherwise _invalid_parameter_noinfo is
	/// called before the comparison.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool PointerIteratorsEqual(NativeStd.PointerListIterator* a, NativeStd.PointerListIterator* _Right)
	{
		if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)a) || !AreIteratorBasesEqual((NativeStd._Iterator_base_aux*)a, (NativeStd._Iterator_base_aux*)_Right))
		{
			_invalid_parameter_noinfo();
		}

		bool b = *(int*)((nint)a + 4) == *(int*)((nint)_Right + 4);
		return b;
	}

	/// <summary>
	/// The base reset runs before DestructCpdPlotBase.
	/// </summary>
	internal static unsafe void DisposePlotDetail(plt.PlotDetail* a)
	{
		ResetCpdBase((plt.CpdPlot*)a);
		DestructCpdPlotBase((plt.CpdPlot*)a);
	}

	/// <summary>
	/// Chooses a font size from the two floats of aSize. The first band that either value falls
	/// below decides the result, so the smaller value governs. For example, 250 by 800 gives 9, 450
	/// by 450 gives 10, and both values at 600 or more give 11. The a argument is not read.
	/// </summary>
	internal static unsafe float GetFontSizeForPlot(plt.dak* a, gdi.Size_t* aSize)
	{
		float b;
		// Thresholds step by 100 from 200 to 600 and sizes by 0.5 from 8.5 to 11. Each float is
		// widened to double for the comparison, and a value exactly at a threshold falls into the
		// next band.
		if (*(float*)aSize < 200d || *(float*)((nint)aSize + 4) < 200d)
		{
			b = 8.5f;
		}
		else if (*(float*)aSize < 300d || *(float*)((nint)aSize + 4) < 300d)
		{
			b = 9f;
		}
		else if (*(float*)aSize < 400d || *(float*)((nint)aSize + 4) < 400d)
		{
			b = 9.5f;
		}
		else if (*(float*)aSize < 500d || *(float*)((nint)aSize + 4) < 500d)
		{
			b = 10f;
		}
		else if (*(float*)aSize < 600d || *(float*)((nint)aSize + 4) < 600d)
		{
			b = 10.5f;
		}
		else
		{
			b = 11f;
		}

		return b;
	}

	/// <summary>
	/// Stores aPtr through the holder view of the handle and returns the handle, in the same way as
	/// the other Init handle routines.
	/// </summary>
	internal static unsafe Globals.DasHandle* InitDasHandle(Globals.DasHandle* a, plt.DasHandle* aPtr)
	{
		SetDasHolder((NativeStd.DasHolder*)a, aPtr);
		return a;
	}

	/// <summary>
	/// Overwrites the single 32-bit pointer at offset 0 and returns the holder; GetAreaPlotPointer
	/// reads the same slot back.
	/// </summary>
	internal static unsafe NativeStd.AreaPlotPtr* SetAreaPlotPointer(NativeStd.AreaPlotPtr* a, plt.AreaPlotParam_t* _Ptr)
	{
		*(int*)a = (int)_Ptr;
		return a;
	}

	internal static unsafe plt.AreaPlotParam_t* GetAreaPlotPointer(NativeStd.AreaPlotPtr* a)
	{
		plt.AreaPlotParam_t* b = (plt.AreaPlotParam_t*)*(int*)a;
		return b;
	}

	/// <summary>
	/// Uses 44-byte elements, so a 132-byte block holds 3.
	/// </summary>
	internal static unsafe uint AreaPlotCapacity(NativeStd.AreaPlotVectorBase* a)
	{
		int c;
		if (*(int*)((nint)a + 12) == 0)
		{
			c = 0;
		}
		else
		{
			c = (*(int*)((nint)a + 20) - *(int*)((nint)a + 12)) / 44;
		}

		uint b = (uint)c;
		return b;
	}

	/// <summary>
	/// Builds the end view through InitAreaPlotVectorView from the used end at offset 16, tied to
	/// a.
	/// </summary>
	internal static unsafe NativeStd.AreaPlotVectorView* EndAreaPlots(NativeStd.AreaPlotVectorBase* a, NativeStd.AreaPlotVectorView* b)
	{
		InitAreaPlotVectorView(b, (plt.AreaPlotParam_t*)*(int*)((nint)a + 16), (NativeStd._Container_base_aux*)a);
		NativeStd.AreaPlotVectorView* c = b;
		return c;
	}

	/// <summary>
	/// Count is (used end minus first) / 44, so an 88-byte used span gives 2.
	/// </summary>
	internal static unsafe uint AreaPlotCount(NativeStd.AreaPlotVectorBase* a)
	{
		uint b = (uint)((*(int*)((nint)a + 16) - *(int*)((nint)a + 12)) / 44);
		return b;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool BuyAreaPlotStorage(NativeStd.AreaPlotVectorBase* a, uint _Capacity)
	{
		*(int*)((nint)a + 12) = 0;
		*(int*)((nint)a + 16) = 0;
		*(int*)((nint)a + 20) = 0;
		bool b;
		if (_Capacity == 0u)
		{
			b = false;
		}
		else
		{
			if (CapacityAreaPlotVectorBase(a) < _Capacity)
			{
				ThrowLengthError();
			}
			else
			{
				*(int*)((nint)a + 12) = (int)AllocateAreaPlotParams((NativeStd.AreaPlotAllocator*)((nint)a + 8), _Capacity);
				*(int*)((nint)a + 16) = *(int*)((nint)a + 12);
				*(int*)((nint)a + 20) = *(int*)((nint)a + 12) + (int)_Capacity * 44;
			}

			b = true;
		}

		return b;
	}

	/// <summary>
	/// Destroys the used area-plot entries, frees the block sized by (limit minus first) / 44, and
	/// then zeroes the addresses.
	/// </summary>
	internal static unsafe void TidyAreaPlotVector(NativeStd.AreaPlotVectorBase* a)
	{
		if (*(int*)((nint)a + 12) != 0)
		{
			DestroyAreaPlotRange(a, (plt.AreaPlotParam_t*)*(int*)((nint)a + 12), (plt.AreaPlotParam_t*)*(int*)((nint)a + 16));
			FreeAreaPlotBlock((NativeStd.AreaPlotAllocator*)((nint)a + 8), (plt.AreaPlotParam_t*)*(int*)((nint)a + 12), (uint)((*(int*)((nint)a + 20) - *(int*)((nint)a + 12)) / 44));
		}

		*(int*)((nint)a + 12) = 0;
		*(int*)((nint)a + 16) = 0;
		*(int*)((nint)a + 20) = 0;
	}

	internal static unsafe plt.AreaPlotParam_t* FillAreaPlotRange(NativeStd.AreaPlotVectorBase* a, plt.AreaPlotParam_t* _Ptr, uint _Count, plt.AreaPlotParam_t* _Val)
	{
		UninitializedFillAreaPlotParams(_Ptr, _Count, _Val, (NativeStd.AreaPlotAllocator*)((nint)a + 8));
		plt.AreaPlotParam_t* b = (plt.AreaPlotParam_t*)((nint)_Ptr + (int)(_Count * 44u));
		return b;
	}

	internal static unsafe NativeStd.AreaPlotAllocator* InitAreaPlotAllocator(NativeStd.AreaPlotAllocator* a)
	{
		return a;
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal static unsafe NativeStd.AreaPlotAllocator* InitAreaPlotAllocator(NativeStd.AreaPlotAllocator* a, NativeStd.AreaPlotAllocator* b)
	{
		return a;
	}

	/// <summary>
	/// Positions the cursor at _Ptr inside container _Pvector through SeekSeriesCursor and returns
	/// the cursor.
	/// </summary>
	internal static unsafe NativeStd.DfcCursor* InitDataSeriesCursor(NativeStd.DfcCursor* a, bc.ProfilePlotBase_t.DataSeriesInfo_t* _Ptr, NativeStd._Container_base_aux* _Pvector)
	{
		SeekSeriesCursor((NativeStd.PlotInfoIterator2*)a, _Ptr, _Pvector);
		return a;
	}

	/// <summary>
	/// Uses 12-byte elements, so 36 bytes give 3.
	/// </summary>
	internal static unsafe uint PlotInfoCapacity(NativeStd.PlotInfoVector* a)
	{
		int c;
		if (*(int*)((nint)a + 12) == 0)
		{
			c = 0;
		}
		else
		{
			c = (*(int*)((nint)a + 20) - *(int*)((nint)a + 12)) / 12;
		}

		uint b = (uint)c;
		return b;
	}

	internal static unsafe NativeStd.PlotInfoCursor* EndPlotInfos(NativeStd.PlotInfoVector* a, NativeStd.PlotInfoCursor* b)
	{
		AssignPlotInfoCursorRange(b, (plt.PlotInfo_t*)*(int*)((nint)a + 16), (NativeStd._Container_base_aux*)a);
		NativeStd.PlotInfoCursor* c = b;
		return c;
	}

	internal static unsafe uint PlotInfoCount(NativeStd.PlotInfoVector* a)
	{
		uint b = (uint)((*(int*)((nint)a + 16) - *(int*)((nint)a + 12)) / 12);
		return b;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool BuyPlotInfoStorage(NativeStd.PlotInfoVector* a, uint _Capacity)
	{
		*(int*)((nint)a + 12) = 0;
		*(int*)((nint)a + 16) = 0;
		*(int*)((nint)a + 20) = 0;
		bool b;
		if (_Capacity == 0u)
		{
			b = false;
		}
		else
		{
			if (CapacityPlotInfoVector(a) < _Capacity)
			{
				ThrowLengthError();
			}
			else
			{
				*(int*)((nint)a + 12) = (int)AllocatePlotInfos((NativeStd.Capacity357913941*)((nint)a + 8), _Capacity);
				*(int*)((nint)a + 16) = *(int*)((nint)a + 12);
				*(int*)((nint)a + 20) = *(int*)((nint)a + 12) + (int)_Capacity * 12;
			}

			b = true;
		}

		return b;
	}

	/// <summary>
	/// Destroys the used PlotInfo entries, frees the block sized by (limit minus first) / 12, and
	/// then zeroes the three addresses.
	/// </summary>
	internal static unsafe void TidyPlotInfoVector(NativeStd.PlotInfoVector* a)
	{
		if (*(int*)((nint)a + 12) != 0)
		{
			DestroyPlotInfoRange(a, (plt.PlotInfo_t*)*(int*)((nint)a + 12), (plt.PlotInfo_t*)*(int*)((nint)a + 16));
			FreePlotInfoBlock((NativeStd.Capacity357913941*)((nint)a + 8), (plt.PlotInfo_t*)*(int*)((nint)a + 12), (uint)((*(int*)((nint)a + 20) - *(int*)((nint)a + 12)) / 12));
		}

		*(int*)((nint)a + 12) = 0;
		*(int*)((nint)a + 16) = 0;
		*(int*)((nint)a + 20) = 0;
	}
}
