/*
 * Low-level helpers for native structures that are reached through raw pointers and fixed byte
 * offsets. They copy and move ranges of fixed-size elements, turn checked iterators into bare
 * pointers, work with rectangles and colours, and keep float values paired with a set flag. They
 * also hold the set flags and positions of a profile selection record, and walk and search a node
 * tree of selection listeners. The helpers are thin, so most calls go through one or two wrappers
 * before the byte offsets are read or written. Each offset and element size here must match the
 * layout of the structure it is applied to.
 */
using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// Both tag parameters go unused; the call is passed straight on to UninitializedMoveCpg with
	/// the same range, destination and allocator.
	/// </summary>
	internal static unsafe plt.Cpg** MoveElements(plt.Cpg** _First, plt.Cpg** _Last, plt.Cpg** _Dest, NativeStd.CpgAllocator* _Al, NativeStd._Undefined_move_tag param4, NativeStd._Range_checked_iterator_tag param5)
	{
		return Module1.UninitializedMoveCpg(_First, _Last, _Dest, _Al);
	}

	/// <summary>
	/// Copies [_First, _Last) so that it ends just before _Dest, and returns the start of the
	/// written block. For example, with 3 pointers, result is _Dest - 3 and 12 bytes are moved, 4
	/// bytes per slot. memmove_s allows the source and destination to overlap. An empty or reversed
	/// range copies nothing and returns _Dest itself or a pointer above it.
	/// </summary>
	internal static unsafe plt.Cpg** CopyBackwardPointers(plt.Cpg** _First, plt.Cpg** _Last, plt.Cpg** _Dest, NativeStd.random_access_iterator_tag param3, NativeStd._Scalar_ptr_iterator_tag param4, NativeStd._Range_checked_iterator_tag param5)
	{
		int num = (int)(_Last - _First);
		plt.Cpg** result = _Dest - num;
		if (num > 0)
		{
			Module1.memmove_s((void*)result, (uint)(num * 4), (void*)_First, (uint)(num * 4));
		}
		return result;
	}

	internal static unsafe double* CopyDoubleRange(NativeStd.DoubleVectorBase* vector, double* _First, double* _Last, double* _Ptr)
	{
		// The allocator that UninitializedCopyDoubles needs is taken from 8 bytes into the vector
		// object, not passed in by the caller.
		return Module1.UninitializedCopyDoubles(_First, _Last, _Ptr, (NativeStd.DoubleAllocator*)((byte*)vector + 8));
	}

	internal static unsafe void DestroyTickMark(plt.TickMark_t* _Ptr)
	{
		// Flags 0 runs DisposeTickMark only; the memory itself is not freed, because bit 0 is
		// clear.
		Module1.DeleteTickMark(_Ptr, 0U);
	}

	internal static unsafe bc.ProfileRoutePlot_t.RouteProfileSeries_t.DepthPoint_t* ConstructDepthPoint(NativeStd.DepthPointVectorBase* vector, bc.ProfileRoutePlot_t.RouteProfileSeries_t.DepthPoint_t* _First, bc.ProfileRoutePlot_t.RouteProfileSeries_t.DepthPoint_t* _Last, bc.ProfileRoutePlot_t.RouteProfileSeries_t.DepthPoint_t* _Ptr)
	{
		// Like CopyDoubleRange: the allocator is read from offset 8 of the vector object.
		return Module1.UninitializedCopyDepthPoints(_First, _Last, _Ptr, (NativeStd.NativeStructOne*)((byte*)vector + 8));
	}

	/// <summary>
	/// Has an empty body, so destroying a depth point leaves its memory exactly as it was.
	/// </summary>
	internal static unsafe void DestroyDepthPoint(bc.ProfileRoutePlot_t.RouteProfileSeries_t.DepthPoint_t* _Ptr)
	{
	}

	internal static unsafe bc.ProfileRoutePlot_t.RouteProfileSeries_t.ViapointInfo_t* ConstructViapointInfo(NativeStd.ViapointVectorBase* vector, bc.ProfileRoutePlot_t.RouteProfileSeries_t.ViapointInfo_t* _First, bc.ProfileRoutePlot_t.RouteProfileSeries_t.ViapointInfo_t* _Last, bc.ProfileRoutePlot_t.RouteProfileSeries_t.ViapointInfo_t* _Ptr)
	{
		// The allocator again comes from offset 8 of the vector object.
		return Module1.UninitializedCopyViapoints(_First, _Last, _Ptr, (NativeStd.NativeStructTwo*)((byte*)vector + 8));
	}

	internal static unsafe void DestroyViapointInfo(bc.ProfileRoutePlot_t.RouteProfileSeries_t.ViapointInfo_t* _Ptr)
	{
	}

	/// <summary>
	/// Builds a 24-byte symbol type in memory the caller already owns at _Ptr, copying from _Val.
	/// </summary>
	internal static unsafe void AllocateSymbolType(plt.ConverterSymbolType_t* _Ptr, plt.ConverterSymbolType_t* _Val)
	{
		void* place = (void*)_Ptr;
		plt.ConverterSymbolType_t* ptr = (plt.ConverterSymbolType_t*)Module1.PlacementAllocate(24U, place);
		// The constructor runs only when PlacementAllocate gives back a non-null address.
		if (ptr != null)
		{
			Module1.ConstructSymbolType(ptr, _Val);
		}
	}

	internal static unsafe void DestroyRouteProfileSeries(bc.ProfileRoutePlot_t.RouteProfileSeries_t* _Ptr)
	{
		// As with tick marks, flags 0 disposes the series but leaves its storage allocated.
		Module1.DeleteRouteProfileSeries(_Ptr, 0U);
	}

	internal static unsafe void DestroyAreaPlotParam(plt.AreaPlotParam_t* _Ptr)
	{
	}

	internal static unsafe void DestroyPlotInfo(plt.PlotDetail.PlotInfo_t* _Ptr)
	{
	}

	internal static unsafe void DestroyCqdNode(NativeStd.CqdElement* _Ptr)
	{
	}

	/// <summary>
	/// Bit 0 of flags decides whether the storage is released after disposal; any other bits are
	/// ignored. The same pointer is returned either way, even after it has been deleted.
	/// </summary>
	internal static unsafe void* DeleteTickMark(plt.TickMark_t* tickMark, uint flags)
	{
		Module1.DisposeTickMark(tickMark);
		if ((flags & 1U) != 0U)
		{
			delete((void*)tickMark);
		}
		return (void*)tickMark;
	}

	/// <summary>
	/// Same pattern as DeleteTickMark: the series is always disposed, and it is deleted only when
	/// bit 0 is set.
	/// </summary>
	internal static unsafe void* DeleteRouteProfileSeries(bc.ProfileRoutePlot_t.RouteProfileSeries_t* series, uint flags)
	{
		Module1.DisposeRouteProfileSeries(series);
		if ((flags & 1U) != 0U)
		{
			delete((void*)series);
		}
		return (void*)series;
	}

	/// <summary>
	/// The element pointer of these iterator and cursor types sits 4 bytes in; the first 4 bytes
	/// are not read here.
	/// </summary>
	internal static unsafe plt.ConverterDataType_t* ReadConverterDataPointer(NativeStd.ConverterIterator* iterator)
	{
		return *(plt.ConverterDataType_t**)((byte*)iterator + 4);
	}

	internal static unsafe plt.ConverterDataType_t* ReadDewDataPointer(NativeStd.ConverterCursor* cursor)
	{
		return *(plt.ConverterDataType_t**)((byte*)cursor + 4);
	}

	internal static unsafe plt.ConverterSymbolType_t* ReadSymbolTypePointer(NativeStd.SymbolIterator* iterator)
	{
		return *(plt.ConverterSymbolType_t**)((byte*)iterator + 4);
	}

	internal static unsafe plt.ConverterSymbolType_t* ReadDexSymbolPointer(NativeStd.SymbolCursor* cursor)
	{
		return *(plt.ConverterSymbolType_t**)((byte*)cursor + 4);
	}

	/// <summary>
	/// Unwraps a checked double iterator into its bare element pointer; the tag only picks this
	/// overload.
	/// </summary>
	internal static unsafe double* GetDoubleIteratorBase(NativeStd.StandardUnitHolder* _It, NativeStd._Different_checked_iterator_base_type_tag param1)
	{
		double* result = Module1.GetDoubleIteratorPointer(_It);
		return result;
	}

	internal static unsafe bc.ProfileRoutePlot_t.RouteProfileSeries_t.DepthPoint_t* GetDepthPointIteratorBase(NativeStd.DepthPointVector* _It, NativeStd._Different_checked_iterator_base_type_tag param1)
	{
		bc.ProfileRoutePlot_t.RouteProfileSeries_t.DepthPoint_t* result = Module1.GetDepthPointIteratorPointer(_It);
		return result;
	}

	/// <summary>
	/// Returns the tag unchanged; the iterator argument is not read.
	/// </summary>
	internal static unsafe NativeStd.random_access_iterator_tag* PassThroughIterator(NativeStd.random_access_iterator_tag* tag, plt.PlotIntf_t*** iterator)
	{
		NativeStd.random_access_iterator_tag* result = tag;
		return result;
	}

	internal static unsafe NativeStd.random_access_iterator_tag* PassThroughConverterIterator(NativeStd.random_access_iterator_tag* tag, plt.ConverterDataType_t** iterator)
	{
		NativeStd.random_access_iterator_tag* result = tag;
		return result;
	}

	/// <summary>
	/// Adds the number of 24-byte elements between the two pointers to *_Off rather than
	/// overwriting it. For example, a 72-byte gap adds 3. The division truncates, so a partial
	/// element is not counted.
	/// </summary>
	internal static unsafe void CountConverterDataElements(plt.ConverterDataType_t* _First, plt.ConverterDataType_t* _Last, int* _Off, NativeStd.random_access_iterator_tag param3)
	{
		*_Off += (int)(((byte*)_Last - (byte*)_First) / 24);
	}

	/// <summary>
	/// Moves the pointer by _Off elements of 24 bytes each, in place; a negative _Off moves it
	/// backwards.
	/// </summary>
	internal static unsafe void AdvanceConverterDataPointer(plt.ConverterDataType_t** _Where, int _Off, NativeStd.random_access_iterator_tag param2)
	{
		*_Where = (plt.ConverterDataType_t*)((byte*)*_Where + 24 * _Off);
	}

	/// <summary>
	/// Assigns elements from the back of the source to the back of the destination, one 24-byte
	/// step at a time. Because of this order, a destination that overlaps the source and lies after
	/// it still reads each element before it is overwritten. The return value is the first element
	/// written, or _Dest unchanged for an empty range.
	/// </summary>
	internal static unsafe plt.ConverterDataType_t* MoveBackwardConverterData(plt.ConverterDataType_t* _First, plt.ConverterDataType_t* _Last, plt.ConverterDataType_t* _Dest, NativeStd.forward_iterator_tag param3, NativeStd._Nonscalar_ptr_iterator_tag param4, NativeStd._Range_checked_iterator_tag param5)
	{
		while (_First != _Last)
		{
			_Last = (plt.ConverterDataType_t*)((byte*)_Last - 24);
			_Dest = (plt.ConverterDataType_t*)((byte*)_Dest - 24);
			Module1.AssignDataType(_Dest, _Last);
		}
		return _Dest;
	}

	/// <summary>
	/// The same backward loop with 36-byte elements, each assigned through AssignYSeriesInfo.
	/// </summary>
	internal static unsafe bc.ProfilePlotBase_t.YSeriesInfo_t* MoveBackwardYSeriesInfo(bc.ProfilePlotBase_t.YSeriesInfo_t* _First, bc.ProfilePlotBase_t.YSeriesInfo_t* _Last, bc.ProfilePlotBase_t.YSeriesInfo_t* _Dest, NativeStd.forward_iterator_tag param3, NativeStd._Nonscalar_ptr_iterator_tag param4, NativeStd._Range_checked_iterator_tag param5)
	{
		while (_First != _Last)
		{
			_Last = (bc.ProfilePlotBase_t.YSeriesInfo_t*)((byte*)_Last - 36);
			_Dest = (bc.ProfilePlotBase_t.YSeriesInfo_t*)((byte*)_Dest - 36);
			Module1.AssignYSeriesInfo(_Dest, _Last);
		}
		return _Dest;
	}

	/// <summary>
	/// Backward assignment with 36-byte steps, each element assigned through AssignDataSeriesInfo.
	/// </summary>
	internal static unsafe bc.ProfilePlotBase_t.DataSeriesInfo_t* MoveBackwardDataSeriesInfo(bc.ProfilePlotBase_t.DataSeriesInfo_t* _First, bc.ProfilePlotBase_t.DataSeriesInfo_t* _Last, bc.ProfilePlotBase_t.DataSeriesInfo_t* _Dest, NativeStd.forward_iterator_tag param3, NativeStd._Nonscalar_ptr_iterator_tag param4, NativeStd._Range_checked_iterator_tag param5)
	{
		while (_First != _Last)
		{
			_Last = (bc.ProfilePlotBase_t.DataSeriesInfo_t*)((byte*)_Last - 36);
			_Dest = (bc.ProfilePlotBase_t.DataSeriesInfo_t*)((byte*)_Dest - 36);
			Module1.AssignDataSeriesInfo(_Dest, _Last);
		}
		return _Dest;
	}

	/// <summary>
	/// Backward assignment with 24-byte steps, each element assigned through AssignSymbolType.
	/// </summary>
	internal static unsafe plt.ConverterSymbolType_t* MoveBackwardSymbolType(plt.ConverterSymbolType_t* _First, plt.ConverterSymbolType_t* _Last, plt.ConverterSymbolType_t* _Dest, NativeStd.forward_iterator_tag param3, NativeStd._Nonscalar_ptr_iterator_tag param4, NativeStd._Range_checked_iterator_tag param5)
	{
		while (_First != _Last)
		{
			_Last = (plt.ConverterSymbolType_t*)((byte*)_Last - 24);
			_Dest = (plt.ConverterSymbolType_t*)((byte*)_Dest - 24);
			Module1.AssignSymbolType(_Dest, _Last);
		}
		return _Dest;
	}

	/// <summary>
	/// Backward assignment with 568-byte elements; the step size must match the full size of the
	/// series structure.
	/// </summary>
	internal static unsafe bc.ProfileRoutePlot_t.RouteProfileSeries_t* MoveBackwardRouteProfileSeries(bc.ProfileRoutePlot_t.RouteProfileSeries_t* _First, bc.ProfileRoutePlot_t.RouteProfileSeries_t* _Last, bc.ProfileRoutePlot_t.RouteProfileSeries_t* _Dest, NativeStd.forward_iterator_tag param3, NativeStd._Nonscalar_ptr_iterator_tag param4, NativeStd._Range_checked_iterator_tag param5)
	{
		while (_First != _Last)
		{
			_Last = (bc.ProfileRoutePlot_t.RouteProfileSeries_t*)((byte*)_Last - 568);
			_Dest = (bc.ProfileRoutePlot_t.RouteProfileSeries_t*)((byte*)_Dest - 568);
			Module1.AssignRouteProfileSeries(_Dest, _Last);
		}
		return _Dest;
	}

	/// <summary>
	/// Backward copy with 44-byte steps, each element copied through CopyAreaPlotParam.
	/// </summary>
	internal static unsafe plt.AreaPlotParam_t* MoveBackwardAreaPlotParam(plt.AreaPlotParam_t* _First, plt.AreaPlotParam_t* _Last, plt.AreaPlotParam_t* _Dest, NativeStd.forward_iterator_tag param3, NativeStd._Nonscalar_ptr_iterator_tag param4, NativeStd._Range_checked_iterator_tag param5)
	{
		while (_First != _Last)
		{
			_Last = (plt.AreaPlotParam_t*)((byte*)_Last - 44);
			_Dest = (plt.AreaPlotParam_t*)((byte*)_Dest - 44);
			Module1.CopyAreaPlotParam(_Dest, _Last);
		}
		return _Dest;
	}

	/// <summary>
	/// Gives back the bare depth-point pointer held inside the checked iterator.
	/// </summary>
	internal static unsafe bc.ProfileRoutePlot_t.RouteProfileSeries_t.DepthPoint_t* GetDepthPointBase(NativeStd.DepthPointIterator* _It, NativeStd._Different_checked_iterator_base_type_tag param1)
	{
		bc.ProfileRoutePlot_t.RouteProfileSeries_t.DepthPoint_t* result = Module1.ReadDepthPointIterator(_It);
		return result;
	}

	internal static unsafe bc.ProfileRoutePlot_t.RouteProfileSeries_t.ViapointInfo_t* GetViapointInfoBase(NativeStd.Iterator32* _It, NativeStd._Different_checked_iterator_base_type_tag param1)
	{
		bc.ProfileRoutePlot_t.RouteProfileSeries_t.ViapointInfo_t* result = Module1.ReadViapointIterator(_It);
		return result;
	}

	/// <summary>
	/// Goes through SwapSeriesImpl to SwapSeriesFields, which does the real exchange.
	/// </summary>
	internal static unsafe void SwapSeries(NativeStd.PlotInfoElement* _Left, NativeStd.PlotInfoElement* _Right)
	{
		Module1.SwapSeriesImpl(_Left, _Right);
	}

	internal static unsafe plt.Cpg** GetCpgIteratorBase(NativeStd.CpgIterator* _It, NativeStd._Different_checked_iterator_base_type_tag param1)
	{
		plt.Cpg** result = Module1.ReadCpgIterator(_It);
		return result;
	}

	/// <summary>
	/// Identity on the tag; the iterator argument is not used.
	/// </summary>
	internal static unsafe NativeStd.random_access_iterator_tag* PassThroughCpgIterator(NativeStd.random_access_iterator_tag* tag, plt.Cpg*** iterator)
	{
		NativeStd.random_access_iterator_tag* result = tag;
		return result;
	}

	/// <summary>
	/// Reads the element pointer at offset 4 of the iterator, the same offset the converter
	/// iterators above use.
	/// </summary>
	internal static unsafe double* GetDoubleIteratorPointer(NativeStd.StandardUnitHolder* iterator)
	{
		return *(double**)((byte*)iterator + 4);
	}

	internal static unsafe bc.ProfileRoutePlot_t.RouteProfileSeries_t.DepthPoint_t* GetDepthPointIteratorPointer(NativeStd.DepthPointVector* iterator)
	{
		return *(bc.ProfileRoutePlot_t.RouteProfileSeries_t.DepthPoint_t**)((byte*)iterator + 4);
	}

	internal static unsafe bc.ProfileRoutePlot_t.RouteProfileSeries_t.DepthPoint_t* ReadDepthPointIterator(NativeStd.DepthPointIterator* iterator)
	{
		return *(bc.ProfileRoutePlot_t.RouteProfileSeries_t.DepthPoint_t**)((byte*)iterator + 4);
	}

	internal static unsafe bc.ProfileRoutePlot_t.RouteProfileSeries_t.ViapointInfo_t* ReadViapointIterator(NativeStd.Iterator32* iterator)
	{
		return *(bc.ProfileRoutePlot_t.RouteProfileSeries_t.ViapointInfo_t**)((byte*)iterator + 4);
	}

	internal static unsafe plt.Cpg** ReadCpgIterator(NativeStd.CpgIterator* iterator)
	{
		return *(plt.Cpg***)((byte*)iterator + 4);
	}

	/// <summary>
	/// Writes *_Val into _Count pointer slots, 4 bytes apart. A count of 0 writes nothing; _Val is
	/// read again on each pass.
	/// </summary>
	internal static unsafe void FillPlotIntfRange(plt.PlotIntf_t** _First, uint _Count, plt.PlotIntf_t** _Val, NativeStd._Range_checked_iterator_tag param3)
	{
		while (0U < _Count)
		{
			_Count -= 1U;
			*_First = *_Val;
			_First = (plt.PlotIntf_t**)((byte*)_First + 4);
		}
	}

	/// <summary>
	/// Forward counterpart of CopyBackwardPointers: the block is written starting at _Dest, and the
	/// return value is _Dest + num, one past the last copied slot.
	/// </summary>
	internal static unsafe plt.PlotIntf_t** CopyPlotIntfRange(plt.PlotIntf_t** _First, plt.PlotIntf_t** _Last, plt.PlotIntf_t** _Dest, NativeStd.BufferAllocator* param3, NativeStd._Scalar_ptr_iterator_tag param4, NativeStd._Range_checked_iterator_tag param5)
	{
		uint num = (uint)(_Last - _First);
		plt.PlotIntf_t** result = _Dest + num;
		if (num > 0U)
		{
			Module1.memmove_s((void*)_Dest, num * 4U, (void*)_First, num * 4U);
		}
		return result;
	}

	internal static unsafe void SwapSeriesImpl(NativeStd.PlotInfoElement* _Left, NativeStd.PlotInfoElement* _Right)
	{
		Module1.SwapSeriesFields(_Left, _Right);
	}

	/// <summary>
	/// Fills _Count slots of 4 bytes each with *_Val, in the same way as FillPlotIntfRange.
	/// </summary>
	internal static unsafe void FillCpgRange(plt.Cpg** _First, uint _Count, plt.Cpg** _Val, NativeStd._Range_checked_iterator_tag param3)
	{
		while (0U < _Count)
		{
			_Count -= 1U;
			*_First = *_Val;
			_First = (plt.Cpg**)((byte*)_First + 4);
		}
	}

	/// <summary>
	/// Swapping an element with itself is skipped. Only the two strings at offsets 0 and 28 are
	/// exchanged.
	/// </summary>
	internal static unsafe void SwapSeriesFields(NativeStd.PlotInfoElement* left, NativeStd.PlotInfoElement* _Right)
	{
		if (left != _Right)
		{
			Module1.SwapNativeStrings((NativeStd.NativeString*)left, (NativeStd.NativeString*)_Right);
			Module1.SwapNativeStrings((NativeStd.NativeString*)((byte*)left + 28), (NativeStd.NativeString*)((byte*)_Right + 28));
		}
	}

	/// <summary>
	/// Returns an empty default tag; the pointed-to value is never read.
	/// </summary>
	internal static unsafe NativeStd._Int_iterator_tag CreateIntIteratorTag(int* value)
	{
		NativeStd._Int_iterator_tag result = default(NativeStd._Int_iterator_tag);
		return result;
	}

	/// <summary>
	/// Returns 1 only for a true overlap. The comparisons are strict, so rectangles that only share
	/// an edge do not count: if self's right is 10 and rect's left is 10, the result is 0.
	/// </summary>
	internal static unsafe int RectFIntersects(Gdiplus.RectF* self, Gdiplus.RectF* rect)
	{
		return (Module1.GetRectFLeft(self) < Module1.GetRectFRight(rect) && Module1.GetRectFTop(self) < Module1.GetRectFBottom(rect) && Module1.GetRectFRight(self) > Module1.GetRectFLeft(rect) && Module1.GetRectFBottom(self) > Module1.GetRectFTop(rect)) ? 1 : 0;
	}

	/// <summary>
	/// Fails through _invalid_parameter_noinfo when _Pos is not below the element count. The
	/// element address comes from the data pointer at offset 12 of the container plus 16 bytes per
	/// rectangle.
	/// </summary>
	internal static unsafe gdi.Rect_t* GetRectAt(NativeStd.RectContainer* rects, uint _Pos)
	{
		if (_Pos >= Module1.GetVectorCount(rects))
		{
			_invalid_parameter_noinfo();
		}
		return (gdi.Rect_t*)(*(byte**)((byte*)rects + 12) + _Pos * 16U);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool AnyRectIntersects(gdi.Rect_t* rect, NativeStd.RectContainer* aRects)
	{
		for (uint num = 0U; num < Module1.GetVectorCount(aRects); num += 1U)
		{
			if (Module1.RectFIntersects((Gdiplus.RectF*)rect, (Gdiplus.RectF*)Module1.GetRectAt(aRects, num)) != 0)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Rounds towards negative infinity by going through double, so -1.5 gives -2.
	/// </summary>
	internal static float floorf(float _X)
	{
		return (float)Math.Floor((double)_X);
	}

	internal static float floor(float _X)
	{
		return Module1.floorf(_X);
	}

	internal static double AbsoluteDouble(double _X)
	{
		return Math.Abs(_X);
	}

	/// <summary>
	/// The float value is stored at offset 0 and the set flag at offset 4. The flag is raised on
	/// each assignment, even when the value is 0.
	/// </summary>
	internal static unsafe void AssignFlaggedFloat(Globals.FlaggedFloat* target, float* aValue)
	{
		*(float*)target = *aValue;
		*(sbyte*)((byte*)target + 4) = 1;
	}

	internal static unsafe Globals.FlaggedFloatRef* AssignFlaggedFloatRef(Globals.FlaggedFloatRef* target, float* rhs)
	{
		Module1.AssignFlaggedFloat((Globals.FlaggedFloat*)target, rhs);
		Globals.FlaggedFloatRef* result = target;
		return result;
	}

	/// <summary>
	/// Moves only the X and Y origin; the width and height stay the same.
	/// </summary>
	internal static unsafe void OffsetRectF(Gdiplus.RectF* rect, float dx, float dy)
	{
		*(float*)rect = *(float*)rect + dx;
		*(float*)((byte*)rect + 4) = *(float*)((byte*)rect + 4) + dy;
	}

	/// <summary>
	/// The overlap is left = larger left, top = larger top, width = smaller right minus left, and
	/// height = smaller bottom minus top. For a (0,0,10,10) and b (5,5,10,10) this gives (5,5,5,5)
	/// and returns 1. All four edges are read before c is written, so c may be the same rectangle
	/// as a or b.
	/// </summary>
	internal static unsafe int IntersectRectF(Gdiplus.RectF* c, Gdiplus.RectF* a, Gdiplus.RectF* b)
	{
		float num = (Module1.GetRectFRight(a) < Module1.GetRectFRight(b)) ? Module1.GetRectFRight(a) : Module1.GetRectFRight(b);
		float num2 = (Module1.GetRectFBottom(a) < Module1.GetRectFBottom(b)) ? Module1.GetRectFBottom(a) : Module1.GetRectFBottom(b);
		float num3 = (Module1.GetRectFLeft(a) > Module1.GetRectFLeft(b)) ? Module1.GetRectFLeft(a) : Module1.GetRectFLeft(b);
		float num4 = (Module1.GetRectFTop(a) > Module1.GetRectFTop(b)) ? Module1.GetRectFTop(a) : Module1.GetRectFTop(b);
		*(float*)c = num3;
		*(float*)((byte*)c + 4) = num4;
		*(float*)((byte*)c + 8) = num - num3;
		*(float*)((byte*)c + 12) = num2 - num4;
		// c is written even when there is no overlap, and it can then have a width or height of
		// zero or less. The result is 1 only when IsRectFEmpty reports non-empty.
		return (Module1.IsRectFEmpty(c) == 0) ? 1 : 0;
	}

	/// <summary>
	/// Replaces self with its overlap with rect; the three-argument overload reads before writing,
	/// so this is allowed.
	/// </summary>
	internal static unsafe int IntersectRectF(Gdiplus.RectF* self, Gdiplus.RectF* rect)
	{
		return Module1.IntersectRectF(self, self, rect);
	}

	/// <summary>
	/// Resets both the value and the set flag to 0, the opposite of AssignFlaggedFloat, and returns
	/// the same pointer.
	/// </summary>
	internal static unsafe Globals.FlaggedFloat* ClearFlaggedFloat(Globals.FlaggedFloat* target)
	{
		*(float*)target = 0f;
		*(sbyte*)((byte*)target + 4) = 0;
		return target;
	}

	internal static unsafe Globals.FlaggedFloatRef* ClearFlaggedFloatRef(Globals.FlaggedFloatRef* target)
	{
		Module1.ClearFlaggedFloat((Globals.FlaggedFloat*)target);
		return target;
	}

	internal static unsafe void ResetRouteHandle(Globals.CpdBase* handle)
	{
		Module1.ReleaseLayerIntfHolder((NativeStd.LayerIntfHolder*)handle);
	}

	internal static unsafe gdi.Color_t* SetColorFromColorRef(gdi.Color_t* color, uint aColorRef, byte aAlpha)
	{
		// Splits a colour reference into bytes: bits 0-7, 8-15 and 16-23 go into the three colour
		// channels after alpha, and bits 24-31 are dropped. For example, 0x00FF8000 gives 0x00,
		// 0x80 and 0xFF, in that order.
		Module1.SetColorArgb((Gdiplus.Color*)color, aAlpha, (byte)(aColorRef & 255U), (byte)((aColorRef >> 8 & 255U) & 255U), (byte)(aColorRef >> 16 & 255U));
		return color;
	}

	/// <summary>
	/// Forward copy of doubles, 8 bytes each. It returns _Dest + num, and it skips memmove_s for
	/// empty or reversed ranges.
	/// </summary>
	internal static unsafe double* CopyDoubleRangeForward(double* _First, double* _Last, double* _Dest, NativeStd.random_access_iterator_tag param3, NativeStd._Scalar_ptr_iterator_tag param4, NativeStd._Range_checked_iterator_tag param5)
	{
		int num = (int)(_Last - _First);
		double* result = _Dest + num;
		if (num > 0)
		{
			Module1.memmove_s((void*)_Dest, (uint)(num * 8), (void*)_First, (uint)(num * 8));
		}
		return result;
	}

	internal static unsafe double* MinDoublePointer(double* _Left, double* _Right)
	{
		// On equal values _Left is returned, and MaxDoublePointer does the same on ties.
		return (*_Right < *_Left) ? _Right : _Left;
	}

	internal static unsafe gdb.RoutePointIntf_t* GetCurrentRoutePoint(gdb.Route_t.const_iterator* iterator)
	{
		// The byte at offset 12 chooses the source. When it is non-zero, the segment found through
		// the iterator part at offset 4 is returned; when it is zero, the route node found through
		// the part at offset 16 is returned.
		return (*((byte*)iterator + 12) != 0) ? ((gdb.RoutePointIntf_t*)Module1.GetSegmentFromIterator((NativeStd.KeyContainer.IteratorBase*)((byte*)iterator + 4))) : ((gdb.RoutePointIntf_t*)Module1.GetRouteNodeFromFi((NativeStd.RouteNodeList.ItemIteratorBase*)((byte*)iterator + 16)));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool RouteIteratorNotEqual(gdb.Route_t.const_iterator* lhs, gdb.Route_t.const_iterator* rhs)
	{
		return !Module1.RouteIteratorEquals(lhs, rhs);
	}

	internal static unsafe NativeStd.ItemList.ItemIteratorBase* InitRouteIteratorBegin(NativeStd.ItemList* list, NativeStd.ItemList.ItemIteratorBase* iterator)
	{
		// The list's head node is read from offset 20. The begin position is the node reached
		// through the link that PrevLinkOfMa returns for that head.
		Module1.InitFiIterator((NativeStd.RouteNodeList.ItemIteratorBase*)iterator, (NativeStd.RouteNodeListBase._Node*)*(NativeStd.ItemList._Node**)Module1.PrevLinkOfMa((NativeStd.ma._Node*)(*(NativeStd.ItemList._Node**)((byte*)list + 20))), (NativeStd.RouteNodeList*)list);
		return iterator;
	}

	internal static unsafe NativeStd.ItemList.ItemIteratorBase* InitRouteIteratorEnd(NativeStd.ItemList* list, NativeStd.ItemList.ItemIteratorBase* iterator)
	{
		// The end position is the head node itself, so begin equals end when the head links back
		// to itself.
		Module1.InitFiIterator((NativeStd.RouteNodeList.ItemIteratorBase*)iterator, (NativeStd.RouteNodeListBase._Node*)(*(NativeStd.ItemList._Node**)((byte*)list + 20)), (NativeStd.RouteNodeList*)list);
		return iterator;
	}

	internal static unsafe gdb.Route_t.Segment_t* GetSegmentFromIterator(NativeStd.KeyContainer.IteratorBase* iterator)
	{
		return Module1.GetSegmentAt(iterator);
	}

	internal static unsafe double* MaxDoublePointer(double* _Left, double* _Right)
	{
		return (*_Left < *_Right) ? _Right : _Left;
	}

	/// <summary>
	/// Writes only the double at offset 8 of the vector; other fields are left as they are.
	/// </summary>
	internal static unsafe void SetVectorMagnitude(geo.Vector_t* vector, double* aRange)
	{
		*(double*)((byte*)vector + 8) = *aRange;
	}

	internal static unsafe gdi.Size_t* SubtractPointsToSize(gdi.Size_t* size, gdi.Point_t* lhs, gdi.Point_t* rhs)
	{
		// Subtracts rhs from lhs for both X and Y, giving the change from rhs to lhs.
		Module1.SetSize(size, *(float*)lhs - *(float*)rhs, *(float*)((byte*)lhs + 4) - *(float*)((byte*)rhs + 4));
		return size;
	}

	internal static unsafe gdi.Color_t* ClearColor(gdi.Color_t* color)
	{
		Module1.SetColorArgb((Gdiplus.Color*)color, 0, 0, 0, 0);
		return color;
	}

	internal static unsafe void ReleaseListHeader(NativeStd.ListenerSetBase* header)
	{
		Module1.DestroyListenerTree((NativeStd.TreeMap2*)header);
	}

	/// <summary>
	/// The three selection slots each have a flag byte at 36, 37 or 38 and a position at 40, 48 or
	/// 56. Clearing a flag leaves the stored position in place.
	/// </summary>
	internal static unsafe void ClearSelectorFlag(bc.ProfileSelection_t* selection)
	{
		*(sbyte*)((byte*)selection + 36) = 0;
	}

	internal static unsafe void SetSelectorValue(bc.ProfileSelection_t* selection, double* aSelectorXValue)
	{
		*(sbyte*)((byte*)selection + 36) = 1;
		// The flag is raised before the position is stored, under the same slot pairing: flag 36
		// goes with position 40.
		Module1.StoreSelectionPosition(selection, aSelectorXValue, (geo.Position_t*)((byte*)selection + 40));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsSelectorSet(bc.ProfileSelection_t* selection)
	{
		return *((byte*)selection + 36) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsSelectionSet(bc.ProfileSelection_t* selection)
	{
		return *((byte*)selection + 37) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsAuxSelectionSet(bc.ProfileSelection_t* selection)
	{
		return *((byte*)selection + 38) != 0;
	}

	/// <summary>
	/// Hands out the address inside the record, not a copy, so writes through it change the
	/// selection record itself.
	/// </summary>
	internal static unsafe geo.Position_t* GetSelectorPosition(bc.ProfileSelection_t* selection)
	{
		return (geo.Position_t*)((byte*)selection + 40);
	}

	internal static unsafe geo.Position_t* GetSelectionPosition(bc.ProfileSelection_t* selection)
	{
		return (geo.Position_t*)((byte*)selection + 48);
	}

	internal static unsafe geo.Position_t* GetAuxSelectionPosition(bc.ProfileSelection_t* selection)
	{
		return (geo.Position_t*)((byte*)selection + 56);
	}

	internal static unsafe void ClearSelectionFlag(bc.ProfileSelection_t* selection)
	{
		*(sbyte*)((byte*)selection + 37) = 0;
	}

	internal static unsafe void SetSelectionValue(bc.ProfileSelection_t* selection, double* aSelectionXValue)
	{
		*(sbyte*)((byte*)selection + 37) = 1;
		// Selection slot: flag byte 37 goes with the position at offset 48.
		Module1.StoreSelectionPosition(selection, aSelectionXValue, (geo.Position_t*)((byte*)selection + 48));
	}

	internal static unsafe void ClearAuxSelectionFlag(bc.ProfileSelection_t* selection)
	{
		*(sbyte*)((byte*)selection + 38) = 0;
	}

	internal static unsafe void SetAuxSelectionValue(bc.ProfileSelection_t* selection, double* aSelectionXValue)
	{
		*(sbyte*)((byte*)selection + 38) = 1;
		// Auxiliary slot: flag byte 38 goes with the position at offset 56.
		Module1.StoreSelectionPosition(selection, aSelectionXValue, (geo.Position_t*)((byte*)selection + 56));
	}

	internal static unsafe NativeStd.TreeMap2.iterator* BeginListenerIterator(NativeStd.TreeMap2* tree, NativeStd.TreeMap2.iterator* iterator)
	{
		// The tree's head node is at offset 24. Its left link points to the leftmost node, which
		// is where iteration starts.
		Module1.MakeIteratorAt(iterator, *Module1.GetListenerTreeLeftmostLink(tree), tree);
		return iterator;
	}

	internal static unsafe NativeStd.TreeMap2.iterator* EndListenerIterator(NativeStd.TreeMap2* tree, NativeStd.TreeMap2.iterator* iterator)
	{
		// The end iterator points at the head node; GetListenerAtIterator rejects this position.
		Module1.MakeIteratorAt(iterator, *(NativeStd.ListenerTreeNodes._Node**)((byte*)tree + 24), tree);
		return iterator;
	}

	internal static unsafe bc.ProfileSelection_t.Listener_t** DereferenceListenerIterator(NativeStd.TreeMap2.iterator* iterator)
	{
		return Module1.GetListenerAtIterator((NativeStd.TreeMap2.const_iterator*)iterator);
	}

	internal static unsafe NativeStd.TreeMap2.iterator* IncrementListenerIterator(NativeStd.TreeMap2.iterator* iterator)
	{
		Module1.IncrementConstIterator3((NativeStd.TreeMap2.const_iterator*)iterator);
		return iterator;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ConstIteratorNotEquals2(NativeStd.TreeMap2.const_iterator* iterator, NativeStd.TreeMap2.const_iterator* _Right)
	{
		return !Module1.ConstIteratorEquals2(iterator, _Right);
	}

	/// <summary>
	/// Passes the same address down through several wrapper types until ReleaseListenerAllocHolder
	/// finally acts on it.
	/// </summary>
	internal static unsafe void ReleaseListenerList(NativeStd.ListenerTreeBase* list)
	{
		Module1.ReleaseListenerTree((NativeStd.ListenerTreeVal*)list);
	}

	internal static unsafe void ReleaseListenerTree(NativeStd.ListenerTreeVal* tree)
	{
		Module1.ReleaseListenerNodes((NativeStd.ListenerTreeNodes*)tree);
	}

	internal static unsafe void ReleaseListenerNodes(NativeStd.ListenerTreeNodes* nodes)
	{
		Module1.ReleaseListenerHead((NativeStd.ListenerTreeHead*)nodes);
	}

	internal static unsafe void ReleaseListenerHead(NativeStd.ListenerTreeHead* head)
	{
		Module1.ReleaseListenerAllocHolder((NativeStd.ListenerAllocHolder*)head);
	}

	/// <summary>
	/// In a tree node, the links are at offsets 0, 4 and 8. Offset 12 holds the listener pointer,
	/// 16 the colour, and 17 the nil flag.
	/// </summary>
	internal static unsafe sbyte* GetListenerNodeNilFlag(NativeStd.ListenerTreeNodes._Node* _Pnode)
	{
		return (sbyte*)((byte*)_Pnode + 17);
	}

	internal static unsafe bc.ProfileSelection_t.Listener_t** GetNodeListenerPointer(NativeStd.ListenerTreeNodes._Node* _Pnode)
	{
		// The listener slot sits 12 bytes into the node.
		return Module1.PassThroughListener(Module1.GetNodeListenerSlot(_Pnode));
	}

	internal static unsafe NativeStd.ListenerTreeNodes._Node** GetNodeLeftLink6(NativeStd.ListenerTreeNodes._Node* _Pnode)
	{
		return (NativeStd.ListenerTreeNodes._Node**)_Pnode;
	}

	internal static unsafe NativeStd.ListenerTreeNodes._Node** GetNodeRightLink6(NativeStd.ListenerTreeNodes._Node* _Pnode)
	{
		return (NativeStd.ListenerTreeNodes._Node**)((byte*)_Pnode + 8);
	}

	internal static unsafe NativeStd.ListenerInsertResult* InsertListener(NativeStd.TreeMap2* tree, NativeStd.ListenerInsertResult* insertResult, bc.ProfileSelection_t.Listener_t** _Keyval)
	{
		Module1.InsertListenerNode(tree, insertResult, _Keyval);
		NativeStd.ListenerInsertResult* result = insertResult;
		return result;
	}

	internal static unsafe NativeStd.ListenerTreeNodes._Node** GetListenerTreeLeftmostLink(NativeStd.TreeMap2* tree)
	{
		// The leftmost node is reached through the left link of the head node at offset 24.
		return Module1.GetNodeLeftLink6(*(NativeStd.ListenerTreeNodes._Node**)((byte*)tree + 24));
	}

	internal static unsafe NativeStd.ListenerTreeNodes._Node** GetListenerTreeRootLink(NativeStd.TreeMap2* tree)
	{
		// The root is reached through the parent link of the head node.
		return Module1.GetListenerNodeParentLink(*(NativeStd.ListenerTreeNodes._Node**)((byte*)tree + 24));
	}

	internal static unsafe bc.ProfileSelection_t.Listener_t** PassThroughListener(bc.ProfileSelection_t.Listener_t** _Val)
	{
		return _Val;
	}

	internal static unsafe NativeStd.ListenerAllocator* PassThroughStdB(NativeStd.ListenerAllocator* allocator)
	{
		return allocator;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ListenerLessThan(NativeStd.ListenerTreeTraits* traits, bc.ProfileSelection_t.Listener_t** _Left, bc.ProfileSelection_t.Listener_t** _Right)
	{
		// Orders listeners by their pointer values compared as unsigned 32-bit numbers, so the
		// order is by address and not by any listener field.
		return (uint)(*(int*)_Left) < (uint)(*(int*)_Right);
	}

	internal static unsafe NativeStd.TreeMap2.iterator* MakeIteratorAt(NativeStd.TreeMap2.iterator* iterator, NativeStd.ListenerTreeNodes._Node* _Pnode, NativeStd.TreeMap2* _Plist)
	{
		Module1.InitIterator((NativeStd.TreeMap2.const_iterator*)iterator, _Pnode, _Plist);
		return iterator;
	}

	internal static unsafe NativeStd.TreeMap2.iterator* StepBackIterator(NativeStd.TreeMap2.iterator* iterator)
	{
		Module1.StepBackConstIterator((NativeStd.TreeMap2.const_iterator*)iterator);
		return iterator;
	}

	internal static unsafe bc.ProfileSelection_t.Listener_t** GetListenerAtIterator(NativeStd.TreeMap2.const_iterator* iterator)
	{
		// Fails through _invalid_parameter_noinfo when the iterator has no container or points at
		// the head node at offset 24 of its container; in both cases there is no listener to
		// return.
		if (!Module1.IteratorHasContainer((NativeStd._Iterator_base_aux*)iterator))
		{
			_invalid_parameter_noinfo();
		}
		if (*(int*)((byte*)iterator + 4) == *(int*)((byte*)Module1.GetIteratorContainer((NativeStd._Iterator_base_aux*)iterator) + 24))
		{
			_invalid_parameter_noinfo();
		}
		return Module1.GetNodeListenerSlot(*(NativeStd.ListenerTreeNodes._Node**)((byte*)iterator + 4));
	}

	internal static unsafe NativeStd.TreeMap2.const_iterator* IncrementConstIterator3(NativeStd.TreeMap2.const_iterator* iterator)
	{
		Module1.StepListenerIteratorForward(iterator);
		return iterator;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ConstIteratorEquals2(NativeStd.TreeMap2.const_iterator* iterator, NativeStd.TreeMap2.const_iterator* _Right)
	{
		// Comparing iterators from different containers, or one with no container, fails through
		// _invalid_parameter_noinfo. Otherwise only the node pointers at offset 4 are compared.
		if (!Module1.IteratorHasContainer((NativeStd._Iterator_base_aux*)iterator) || !Module1.AreIteratorBasesEqual((NativeStd._Iterator_base_aux*)iterator, (NativeStd._Iterator_base_aux*)_Right))
		{
			_invalid_parameter_noinfo();
		}
		return *(int*)((byte*)iterator + 4) == *(int*)((byte*)_Right + 4);
	}

	internal static unsafe NativeStd.ListenerTreeNodes._Node* GetIteratorNode6(NativeStd.TreeMap2.const_iterator* iterator)
	{
		return *(NativeStd.ListenerTreeNodes._Node**)((byte*)iterator + 4);
	}

	internal static unsafe sbyte* GetListenerNodeColorFlag(NativeStd.ListenerTreeNodes._Node* _Pnode)
	{
		return (sbyte*)((byte*)_Pnode + 16);
	}

	internal static unsafe NativeStd.ListenerTreeNodes._Node** GetListenerNodeParentLink(NativeStd.ListenerTreeNodes._Node* _Pnode)
	{
		return (NativeStd.ListenerTreeNodes._Node**)((byte*)_Pnode + 4);
	}

	internal static unsafe bc.ProfileSelection_t.Listener_t** GetNodeListenerSlot(NativeStd.ListenerTreeNodes._Node* _Pnode)
	{
		return (bc.ProfileSelection_t.Listener_t**)((byte*)_Pnode + 12);
	}

	internal static unsafe uint GetListSize(NativeStd.TreeMap2* tree)
	{
		// The result is what MaxCount reports for the allocator at offset 20 of the tree, not a
		// count of the nodes.
		return Module1.MaxCount((NativeStd.ListenerAllocator*)((byte*)tree + 20));
	}
}
