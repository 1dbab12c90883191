/*
 * Provides low-level helpers for native containers that are reached through raw pointers. They
 * cover lower- and upper-bound key searches over five binary tree indexes, a red-black map tree
 * with its iterator, clearing, and node freeing. They also provide checked vector iterators over
 * track line segments and point blocks, plus small pointer wrappers used by foreach-style loops.
 * Most helpers read fields at fixed byte offsets and store pointers as 32-bit integers, so each
 * offset must match the native layout exactly. Checked iterators call _invalid_parameter_noinfo
 * when they are unbound, compared across containers or out of range. The managed helpers draw
 * WinForms controls, split a ";number" suffix off file names, and keep managed objects reachable
 * through GCHandle values stored as integers.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Design;
using System.IO.Compression;
using System.Management;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Forms;

internal unsafe partial class Module1
{


	/// <summary>
	/// Returns true when GetNodeRefD yields the same value for both arguments; x and y themselves
	/// are not compared.
	/// </summary>
	internal static bool IsSameRouteNode(boost.multi_index.detail.IndexIteratorNode* x, boost.multi_index.detail.IndexIteratorNode* y)
	{
		return GetNodeRefD(x) == GetNodeRefD(y);
	}

	/// <summary>
	/// Uses the same test as IsSameRouteNode, through GetNodeRefE.
	/// </summary>
	internal static bool IsSameTrackNode(boost.multi_index.detail.IndexNode* x, boost.multi_index.detail.IndexNode* y)
	{
		return GetNodeRefE(x) == GetNodeRefE(y);
	}

	/// <summary>
	/// The body is empty, so the pointer passed in is left untouched.
	/// </summary>
	internal static void ClearNodePointer(NativeStd.MapTreeNode._Node** _Ptr)
	{
	}

	/// <summary>
	/// Returns the allocator argument unchanged and never reads swapper; the other PassThrough
	/// helpers follow the same pattern.
	/// </summary>
	internal static NativeStd.NodeAllocator6* PassThroughDlk(NativeStd.NodeAllocator6* allocator, NativeStd.NativeSwapper3* swapper)
	{
		return allocator;
	}

	internal static NativeStd.AllocatorBase* PassThroughCxi(NativeStd.AllocatorBase* allocator, NativeStd.NativeSwapper3* swapper)
	{
		return allocator;
	}

	internal static void AllocateNodePointer(NativeStd.MapTreeNode._Node** _Ptr, NativeStd.MapTreeNode._Node** _Val)
	{
		NativeStd.MapTreeNode._Node** result;
		// Requests 4 bytes, the size of one 32-bit node pointer, at _Ptr through
		// PlacementAllocate. When that yields a non-null slot, it copies the node pointer held in
		// _Val into the slot.
		NativeStd.MapTreeNode._Node** allocated = (NativeStd.MapTreeNode._Node**)PlacementAllocate(4u, (void*)_Ptr);
		if (allocated != null)
		{
			*allocated = *_Val;
			result = allocated;
		}
		else
		{
			result = null;
		}
	}

	internal static NativeStd.AllocatorHolder* PassThroughHw(NativeStd.AllocatorHolder* allocator, NativeStd.NativeSwapper3* swapper)
	{
		return allocator;
	}

	/// <summary>
	/// Points the tagged reference at node through SetNodeRefC and returns that same reference;
	/// this_ is not used. The four Insert methods below follow the same pattern for their own node
	/// types.
	/// </summary>
	internal static boost.multi_index.detail.NodeRefC* InsertRouteNode(boost.multi_index.detail.IndexHeadA* this_, boost.multi_index.detail.NodeRefC* _Tagged, boost.multi_index.detail.NodeC* node)
	{
		SetNodeRefC(_Tagged, node);
		return _Tagged;
	}

	internal static boost.multi_index.detail.NodeRefA* InsertPlanNode(boost.multi_index.detail.IndexHeadB* this_, boost.multi_index.detail.NodeRefA* _Tagged, boost.multi_index.detail.NodeA* node)
	{
		SetNodeRefA(_Tagged, node);
		return _Tagged;
	}

	internal static boost.multi_index.detail.NodeRefB* InsertTrackNode(boost.multi_index.detail.IndexHeadC* this_, boost.multi_index.detail.NodeRefB* _Tagged, boost.multi_index.detail.NodeB* node)
	{
		SetNodeRefB(_Tagged, node);
		return _Tagged;
	}

	internal static boost.multi_index.detail.IndexIteratorNode* InsertLinkNode(boost.multi_index.detail.IndexBase* this_, boost.multi_index.detail.IndexIteratorNode* _Tagged, boost.multi_index.detail.LinkNode* node)
	{
		SetNodeRefD(_Tagged, node);
		return _Tagged;
	}

	internal static boost.multi_index.detail.IndexNode* InsertSegmentNode(boost.multi_index.detail.IndexHeadE* this_, boost.multi_index.detail.IndexNode* _Tagged, boost.multi_index.detail.NodeE* node)
	{
		SetNodeRefE(_Tagged, node);
		return _Tagged;
	}

	/// <summary>
	/// Copies the 32-bit pointer held at t into the first word of holder, so the holder keeps the
	/// address and not the pointed-to item. AssignDnh and AssignDns do the same for their types.
	/// </summary>
	internal static boost.foreach_detail_.AutoAnyHolderA* AssignDmw(boost.foreach_detail_.AutoAnyHolderA* holder, NativeStd.JsItem** t)
	{
		*(int*)holder = *(int*)t;
		return holder;
	}

	internal static boost.foreach_detail_.AutoAnyHolderB* AssignDnh(boost.foreach_detail_.AutoAnyHolderB* holder, NativeStd.ForeachSource** t)
	{
		*(int*)holder = *(int*)t;
		return holder;
	}

	internal static boost.foreach_detail_.AutoAnyHolderC* AssignDns(boost.foreach_detail_.AutoAnyHolderC* holder, NativeStd.GovlList** t)
	{
		*(int*)holder = *(int*)t;
		return holder;
	}

	/// <summary>
	/// Reinterprets the auto_any storage as the slot holding a JsItem pointer. This relies on that
	/// pointer sitting at offset 0 of the storage.
	/// </summary>
	internal static NativeStd.JsItem** GetAutoAnyPointerJs(boost.foreach_detail_.auto_any_base* autoAny)
	{
		return (NativeStd.JsItem**)autoAny;
	}

	internal static NativeStd.JsItem* CopyJsPointer(NativeStd.JsItem* t)
	{
		return t;
	}

	/// <summary>
	/// Positions result through AdvanceEeIteratorInternal, which calls SetEeIteratorToHead on r
	/// viewed as a SetContainerE. The backward variant below uses SetEeIteratorToRoot instead.
	/// </summary>
	internal static NativeStd.SetContainerE.const_iterator* AdvanceEeConstIterator(NativeStd.SetContainerE.const_iterator* result, NativeStd.JsItem* r)
	{
		AdvanceEeIteratorInternal(result, r);
		return result;
	}

	internal static NativeStd.SetContainerE.const_iterator* AdvanceEeConstIteratorBack(NativeStd.SetContainerE.const_iterator* result, NativeStd.JsItem* r)
	{
		RetreatEeIteratorInternal(result, r);
		return result;
	}

	/// <summary>
	/// Treats the auto_any storage itself as the iterator, so the iterator must be stored at its
	/// start.
	/// </summary>
	internal static NativeStd.SetContainerE.const_iterator* CastToEeConstIterator(boost.foreach_detail_.auto_any_base* autoAny)
	{
		return (NativeStd.SetContainerE.const_iterator*)autoAny;
	}

	internal static NativeStd.ForeachSource** GetAutoAnyPointerJt(boost.foreach_detail_.auto_any_base* autoAny)
	{
		return (NativeStd.ForeachSource**)autoAny;
	}

	internal static NativeStd.ForeachSource* CopyJtPointer(NativeStd.ForeachSource* t)
	{
		return t;
	}

	/// <summary>
	/// Follows the same scheme as the Ee pair, with r cast to a NativeContainer.
	/// </summary>
	internal static NativeStd.NativeContainer.const_iterator* AdvanceEsConstIterator(NativeStd.NativeContainer.const_iterator* result, NativeStd.ForeachSource* r)
	{
		AdvanceEsIteratorInternal(result, r);
		return result;
	}

	internal static NativeStd.NativeContainer.const_iterator* RetreatEsConstIterator(NativeStd.NativeContainer.const_iterator* result, NativeStd.ForeachSource* r)
	{
		RetreatEsIteratorInternal(result, r);
		return result;
	}

	internal static NativeStd.NativeContainer.const_iterator* CastToEsConstIterator(boost.foreach_detail_.auto_any_base* autoAny)
	{
		return (NativeStd.NativeContainer.const_iterator*)autoAny;
	}

	internal static NativeStd.GovlList** GetAutoAnyPointerJx(boost.foreach_detail_.auto_any_base* autoAny)
	{
		return (NativeStd.GovlList**)autoAny;
	}

	internal static NativeStd.GovlList* CopyJxPointer(NativeStd.GovlList* t)
	{
		return t;
	}

	/// <summary>
	/// Follows the same scheme for RouteTree, but the forward call positions through
	/// FindEkIteratorLast and the backward one through FindEkIteratorFirst.
	/// </summary>
	internal static NativeStd.RouteTree.const_iterator* AdvanceEkConstIterator(NativeStd.RouteTree.const_iterator* result, NativeStd.GovlList* r)
	{
		AdvanceEkIteratorInternal(result, r);
		return result;
	}

	internal static NativeStd.RouteTree.const_iterator* RetreatEkConstIterator(NativeStd.RouteTree.const_iterator* result, NativeStd.GovlList* r)
	{
		RetreatEkIteratorInternal(result, r);
		return result;
	}

	internal static NativeStd.RouteTree.const_iterator* CastToEkConstIterator(boost.foreach_detail_.auto_any_base* autoAny)
	{
		return (NativeStd.RouteTree.const_iterator*)autoAny;
	}

	/// <summary>
	/// Fills a two-word pair: the node pointer read from _Val1 goes to offset 0 and the one from
	/// _Val2 goes to offset 4. The four methods below differ only in node type.
	/// </summary>
	internal static NativeStd.PairAvp* AssignPairAvp(NativeStd.PairAvp* pair, boost.multi_index.detail.NodeC** _Val1, boost.multi_index.detail.NodeC** _Val2)
	{
		*(int*)pair = *(int*)_Val1;
		*(int*)((byte*)pair + 4) = *(int*)_Val2;
		return pair;
	}

	internal static NativeStd.PairAvq* AssignPairAvq(NativeStd.PairAvq* pair, boost.multi_index.detail.NodeA** _Val1, boost.multi_index.detail.NodeA** _Val2)
	{
		*(int*)pair = *(int*)_Val1;
		*(int*)((byte*)pair + 4) = *(int*)_Val2;
		return pair;
	}

	internal static NativeStd.PairAvr* AssignPairAvr(NativeStd.PairAvr* pair, boost.multi_index.detail.NodeB** _Val1, boost.multi_index.detail.NodeB** _Val2)
	{
		*(int*)pair = *(int*)_Val1;
		*(int*)((byte*)pair + 4) = *(int*)_Val2;
		return pair;
	}

	internal static NativeStd.PairAvs* AssignPairAvs(NativeStd.PairAvs* pair, boost.multi_index.detail.LinkNode** _Val1, boost.multi_index.detail.LinkNode** _Val2)
	{
		*(int*)pair = *(int*)_Val1;
		*(int*)((byte*)pair + 4) = *(int*)_Val2;
		return pair;
	}

	internal static NativeStd.PairAvt* AssignPairAvt(NativeStd.PairAvt* pair, boost.multi_index.detail.NodeE** _Val1, boost.multi_index.detail.NodeE** _Val2)
	{
		*(int*)pair = *(int*)_Val1;
		*(int*)((byte*)pair + 4) = *(int*)_Val2;
		return pair;
	}

	/// <summary>
	/// Returns v as is and ignores the int argument.
	/// </summary>
	internal static NativeStd.JsItem* CopyJsValue(NativeStd.JsItem* v, int unused)
	{
		return v;
	}

	/// <summary>
	/// Stores the JsItem address as a 32-bit integer in the handle's first word. UnwrapJsHandle
	/// reads it back, so the pair round-trips the same pointer; the Jt and Jx pairs work the same
	/// way.
	/// </summary>
	internal static boost.detail.JsHandle* WrapJsHandle(boost.detail.JsHandle* handle, NativeStd.JsItem* v)
	{
		*(int*)handle = (int)v;
		return handle;
	}

	internal static NativeStd.JsItem* UnwrapJsHandle(boost.detail.JsHandle* handle)
	{
		return (NativeStd.JsItem*)*(int*)handle;
	}

	internal static NativeStd.ForeachSource* CopyJtValue(NativeStd.ForeachSource* v, int unused)
	{
		return v;
	}

	internal static boost.detail.JtHandle* WrapJtHandle(boost.detail.JtHandle* handle, NativeStd.ForeachSource* v)
	{
		*(int*)handle = (int)v;
		return handle;
	}

	internal static NativeStd.ForeachSource* UnwrapJtHandle(boost.detail.JtHandle* handle)
	{
		return (NativeStd.ForeachSource*)*(int*)handle;
	}

	internal static NativeStd.GovlList* CopyJxValue(NativeStd.GovlList* v, int unused)
	{
		return v;
	}

	internal static boost.detail.JxHandle* WrapJxHandle(boost.detail.JxHandle* handle, NativeStd.GovlList* v)
	{
		*(int*)handle = (int)v;
		return handle;
	}

	internal static NativeStd.GovlList* UnwrapJxHandle(boost.detail.JxHandle* handle)
	{
		return (NativeStd.GovlList*)*(int*)handle;
	}

	/// <summary>
	/// Casts the JsItem to a SetContainerE, then lets SetEeIteratorToHead write the position into
	/// this_.
	/// </summary>
	internal static NativeStd.SetContainerE.const_iterator* AdvanceEeIteratorInternal(NativeStd.SetContainerE.const_iterator* this_, NativeStd.JsItem* c)
	{
		SetEeIteratorToHead((NativeStd.SetContainerE*)c, this_);
		return this_;
	}

	internal static NativeStd.SetContainerE.const_iterator* RetreatEeIteratorInternal(NativeStd.SetContainerE.const_iterator* this_, NativeStd.JsItem* c)
	{
		SetEeIteratorToRoot((NativeStd.SetContainerE*)c, this_);
		return this_;
	}

	internal static NativeStd.NativeContainer.const_iterator* AdvanceEsIteratorInternal(NativeStd.NativeContainer.const_iterator* this_, NativeStd.ForeachSource* c)
	{
		SetEsIteratorToHead((NativeStd.NativeContainer*)c, this_);
		return this_;
	}

	internal static NativeStd.NativeContainer.const_iterator* RetreatEsIteratorInternal(NativeStd.NativeContainer.const_iterator* this_, NativeStd.ForeachSource* c)
	{
		SetEsIteratorToRoot((NativeStd.NativeContainer*)c, this_);
		return this_;
	}

	/// <summary>
	/// FindEkIteratorLast writes the RouteTree position into this_.
	/// </summary>
	internal static NativeStd.RouteTree.const_iterator* AdvanceEkIteratorInternal(NativeStd.RouteTree.const_iterator* this_, NativeStd.GovlList* c)
	{
		FindEkIteratorLast((NativeStd.RouteTree*)c, this_);
		return this_;
	}

	internal static NativeStd.RouteTree.const_iterator* RetreatEkIteratorInternal(NativeStd.RouteTree.const_iterator* this_, NativeStd.GovlList* c)
	{
		FindEkIteratorFirst((NativeStd.RouteTree*)c, this_);
		return this_;
	}

	/// <summary>
	/// Lower-bound walk: if a node's waypoint id is not less than x, that node becomes the best
	/// candidate and the search goes left; otherwise the search goes right. The result is the first
	/// node whose key is not less than x, or the y passed in when every key is less. Example: with
	/// keys 1, 3, 3, 5 and x = 3 it returns the first 3; with x = 6 it returns the original y.
	/// </summary>
	internal static boost.multi_index.detail.NodeC* FindLowerBoundAvp(boost.multi_index.detail.NodeC* top, boost.multi_index.detail.NodeC* y, boost.multi_index.WaypointKey* key, gdb.WaypointId_t* x, NativeStd.WaypointMapCompare* comp)
	{
		while (top != null)
		{
			if (!CompareWaypointKeys(comp, ReturnWaypointId((boost.multi_index.detail.WaypointKeyBase*)key, ToWaypointId((boost.multi_index.detail.NodeHandlerA*)top)), x))
			{
				y = top;
				// The link slot holds a raw 32-bit link address, which NodeFromLinkSlot maps back
				// to the node containing it; a null link ends the loop.
				top = (boost.multi_index.detail.NodeC*)NodeFromLinkSlot((boost.multi_index.detail.LinkA*)*(int*)LeftLinkOfNode(top));
			}
			else
			{
				top = (boost.multi_index.detail.NodeC*)NodeFromLinkSlot((boost.multi_index.detail.LinkA*)*(int*)RightLinkOfNode(top));
			}
		}
		return y;
	}

	/// <summary>
	/// Upper-bound walk: a node becomes the candidate only when x is strictly less than its key, so
	/// equal keys are passed on the right. With keys 1, 3, 3, 5 and x = 3 it returns 5; with x = 5
	/// it returns the y passed in. Together with FindLowerBoundAvp this gives the range of equal
	/// keys.
	/// </summary>
	internal static boost.multi_index.detail.NodeC* FindUpperBoundAvp(boost.multi_index.detail.NodeC* top, boost.multi_index.detail.NodeC* y, boost.multi_index.WaypointKey* key, gdb.WaypointId_t* x, NativeStd.WaypointMapCompare* comp)
	{
		while (top != null)
		{
			if (CompareWaypointKeys(comp, x, ReturnWaypointId((boost.multi_index.detail.WaypointKeyBase*)key, ToWaypointId((boost.multi_index.detail.NodeHandlerA*)top))))
			{
				y = top;
				top = (boost.multi_index.detail.NodeC*)NodeFromLinkSlot((boost.multi_index.detail.LinkA*)*(int*)LeftLinkOfNode(top));
			}
			else
			{
				top = (boost.multi_index.detail.NodeC*)NodeFromLinkSlot((boost.multi_index.detail.LinkA*)*(int*)RightLinkOfNode(top));
			}
		}
		return y;
	}

	/// <summary>
	/// Lower bound over the route index through the secondary links and IsRouteIdLess, with the
	/// same rule as FindLowerBoundAvp.
	/// </summary>
	internal static boost.multi_index.detail.NodeA* FindLowerBoundAvq(boost.multi_index.detail.NodeA* top, boost.multi_index.detail.NodeA* y, boost.multi_index.RouteKey* key, gdb.RouteId_t* x, NativeStd.RouteComparer* comp)
	{
		while (top != null)
		{
			if (!IsRouteIdLess(comp, ReturnRouteIdNoIndex((NativeStd.KeyExtractorB*)key, CastToRouteId((boost.multi_index.detail.NodeHandlerB*)top)), x))
			{
				y = top;
				top = (boost.multi_index.detail.NodeA*)GetRouteNodeFromLink((boost.multi_index.detail.LinkA*)*(int*)SecondaryLeftLink(top));
			}
			else
			{
				top = (boost.multi_index.detail.NodeA*)GetRouteNodeFromLink((boost.multi_index.detail.LinkA*)*(int*)SecondaryRightLink(top));
			}
		}
		return y;
	}

	/// <summary>
	/// Upper bound over the route index; a node is kept only when x is strictly less than its route
	/// id.
	/// </summary>
	internal static boost.multi_index.detail.NodeA* FindUpperBoundAvq(boost.multi_index.detail.NodeA* top, boost.multi_index.detail.NodeA* y, boost.multi_index.RouteKey* key, gdb.RouteId_t* x, NativeStd.RouteComparer* comp)
	{
		while (top != null)
		{
			if (IsRouteIdLess(comp, x, ReturnRouteIdNoIndex((NativeStd.KeyExtractorB*)key, CastToRouteId((boost.multi_index.detail.NodeHandlerB*)top))))
			{
				y = top;
				top = (boost.multi_index.detail.NodeA*)GetRouteNodeFromLink((boost.multi_index.detail.LinkA*)*(int*)SecondaryLeftLink(top));
			}
			else
			{
				top = (boost.multi_index.detail.NodeA*)GetRouteNodeFromLink((boost.multi_index.detail.LinkA*)*(int*)SecondaryRightLink(top));
			}
		}
		return y;
	}

	/// <summary>
	/// Lower bound over the track index through the tertiary links.
	/// </summary>
	internal static boost.multi_index.detail.NodeB* FindLowerBoundAvr(boost.multi_index.detail.NodeB* top, boost.multi_index.detail.NodeB* y, boost.multi_index.TrackKey* key, gdb.TrackId_t* x, NativeStd.TrackMapCompare* comp)
	{
		while (top != null)
		{
			if (!CompareTrackKeys(comp, ReturnTrackIdNoIndex((NativeStd.KeyExtractorC*)key, CastToTrackId((boost.multi_index.detail.NodeHandlerC*)top)), x))
			{
				y = top;
				top = (boost.multi_index.detail.NodeB*)GetTrackNodeFromLink((boost.multi_index.detail.LinkA*)*(int*)TertiaryLeftLink((boost.multi_index.detail.NodeB*)top));
			}
			else
			{
				top = (boost.multi_index.detail.NodeB*)GetTrackNodeFromLink((boost.multi_index.detail.LinkA*)*(int*)TertiaryRightLink((boost.multi_index.detail.NodeB*)top));
			}
		}
		return y;
	}

	/// <summary>
	/// Upper bound over the track index; nodes with keys equal to x are passed on the right.
	/// </summary>
	internal static boost.multi_index.detail.NodeB* FindUpperBoundAvr(boost.multi_index.detail.NodeB* top, boost.multi_index.detail.NodeB* y, boost.multi_index.TrackKey* key, gdb.TrackId_t* x, NativeStd.TrackMapCompare* comp)
	{
		while (top != null)
		{
			if (CompareTrackKeys(comp, x, ReturnTrackIdNoIndex((NativeStd.KeyExtractorC*)key, CastToTrackId((boost.multi_index.detail.NodeHandlerC*)top))))
			{
				y = top;
				top = (boost.multi_index.detail.NodeB*)GetTrackNodeFromLink((boost.multi_index.detail.LinkA*)*(int*)TertiaryLeftLink((boost.multi_index.detail.NodeB*)top));
			}
			else
			{
				top = (boost.multi_index.detail.NodeB*)GetTrackNodeFromLink((boost.multi_index.detail.LinkA*)*(int*)TertiaryRightLink((boost.multi_index.detail.NodeB*)top));
			}
		}
		return y;
	}

	/// <summary>
	/// Lower bound over the KML overlay index through the quaternary links.
	/// </summary>
	internal static boost.multi_index.detail.LinkNode* FindLowerBoundAvs(boost.multi_index.detail.LinkNode* top, boost.multi_index.detail.LinkNode* y, boost.multi_index.KmlKey* key, gdb.KmlOverlayDataId_t* x, NativeStd.KmlMapCompare* comp)
	{
		while (top != null)
		{
			if (!CompareKmlKeys(comp, ReturnKmlIdNoIndex((NativeStd.KeyExtractorD*)key, CastToKmlOverlayDataId((boost.multi_index.detail.NodeHandlerD*)top)), x))
			{
				y = top;
				top = (boost.multi_index.detail.LinkNode*)GetKmlNodeFromLink((boost.multi_index.detail.LinkA*)*(int*)QuaternaryLeftLink(top));
			}
			else
			{
				top = (boost.multi_index.detail.LinkNode*)GetKmlNodeFromLink((boost.multi_index.detail.LinkA*)*(int*)QuaternaryRightLink(top));
			}
		}
		return y;
	}

	/// <summary>
	/// Upper bound over the KML overlay index.
	/// </summary>
	internal static boost.multi_index.detail.LinkNode* FindUpperBoundAvs(boost.multi_index.detail.LinkNode* top, boost.multi_index.detail.LinkNode* y, boost.multi_index.KmlKey* key, gdb.KmlOverlayDataId_t* x, NativeStd.KmlMapCompare* comp)
	{
		while (top != null)
		{
			if (CompareKmlKeys(comp, x, ReturnKmlIdNoIndex((NativeStd.KeyExtractorD*)key, CastToKmlOverlayDataId((boost.multi_index.detail.NodeHandlerD*)top))))
			{
				y = top;
				top = (boost.multi_index.detail.LinkNode*)GetKmlNodeFromLink((boost.multi_index.detail.LinkA*)*(int*)QuaternaryLeftLink(top));
			}
			else
			{
				top = (boost.multi_index.detail.LinkNode*)GetKmlNodeFromLink((boost.multi_index.detail.LinkA*)*(int*)QuaternaryRightLink(top));
			}
		}
		return y;
	}

	/// <summary>
	/// Lower bound over the JNX overlay index through the quinary links and CompareKeys.
	/// </summary>
	internal static boost.multi_index.detail.NodeE* FindLowerBoundAvt(boost.multi_index.detail.NodeE* top, boost.multi_index.detail.NodeE* y, boost.multi_index.JnxKey* key, gdb.JnxOverlayDataId_t* x, NativeStd.KeyedMapCompare* comp)
	{
		while (top != null)
		{
			if (!CompareKeys(comp, ReturnJnxIdNoIndex((NativeStd.KeyExtractorE*)key, CastToJnxOverlayDataId((boost.multi_index.detail.NodeHandlerE*)top)), x))
			{
				y = top;
				top = (boost.multi_index.detail.NodeE*)GetJnxNodeFromLink((boost.multi_index.detail.LinkA*)*(int*)QuinaryLeftLink(top));
			}
			else
			{
				top = (boost.multi_index.detail.NodeE*)GetJnxNodeFromLink((boost.multi_index.detail.LinkA*)*(int*)QuinaryRightLink(top));
			}
		}
		return y;
	}

	/// <summary>
	/// Upper bound over the JNX overlay index.
	/// </summary>
	internal static boost.multi_index.detail.NodeE* FindUpperBoundAvt(boost.multi_index.detail.NodeE* top, boost.multi_index.detail.NodeE* y, boost.multi_index.JnxKey* key, gdb.JnxOverlayDataId_t* x, NativeStd.KeyedMapCompare* comp)
	{
		while (top != null)
		{
			if (CompareKeys(comp, x, ReturnJnxIdNoIndex((NativeStd.KeyExtractorE*)key, CastToJnxOverlayDataId((boost.multi_index.detail.NodeHandlerE*)top))))
			{
				y = top;
				top = (boost.multi_index.detail.NodeE*)GetJnxNodeFromLink((boost.multi_index.detail.LinkA*)*(int*)QuinaryLeftLink(top));
			}
			else
			{
				top = (boost.multi_index.detail.NodeE*)GetJnxNodeFromLink((boost.multi_index.detail.LinkA*)*(int*)QuinaryRightLink(top));
			}
		}
		return y;
	}

	/// <summary>
	/// Clears the debug iterator bookkeeping through InitIteratorBaseAux; ResetIteratorBaseCxa
	/// delegates here.
	/// </summary>
	internal static NativeStd.IteratorBaseCxd* ResetIteratorBase(NativeStd.IteratorBaseCxd* this_)
	{
		InitIteratorBaseAux((NativeStd._Iterator_base_aux*)this_);
		return this_;
	}

	internal static NativeStd.IteratorBaseCxa* ResetIteratorBaseCxa(NativeStd.IteratorBaseCxa* this_)
	{
		ResetIteratorBase((NativeStd.IteratorBaseCxd*)this_);
		return this_;
	}

	/// <summary>
	/// Builds a checked iterator on the map tree. It resets the bookkeeping, stores the node at
	/// offset 4, then registers the iterator with the list through AdoptContainer. A null list is
	/// reported after the node has already been stored.
	/// </summary>
	internal static NativeStd.ListContainer2.const_iterator* InitializeListIterator(NativeStd.ListContainer2.const_iterator* this_, NativeStd.MapTreeNode._Node* _Pnode, NativeStd.ListContainer2* _Plist)
	{
		ResetIteratorBaseCxa((NativeStd.IteratorBaseCxa*)this_);
		*(int*)((byte*)this_ + 4) = (int)_Pnode;
		if (_Plist == null)
		{
			_invalid_parameter_noinfo();
		}
		AdoptContainer((NativeStd._Iterator_base_aux*)this_, (NativeStd._Container_base_aux*)_Plist);
		return this_;
	}

	/// <summary>
	/// Follows the link at offset 0 until the next node is the sentinel, whose byte at offset 161
	/// is nonzero, and returns the last real node reached. _Pnode itself must not be the sentinel.
	/// </summary>
	internal static NativeStd.MapTreeNode._Node* FindLeftmostNode5(NativeStd.MapTreeNode._Node* _Pnode)
	{
		while (*GetNodeColorFlag4(*GetNodeLeftLink7(_Pnode)) == 0)
		{
			_Pnode = *GetNodeLeftLink7(_Pnode);
		}
		return _Pnode;
	}

	internal static void IncrementTreeIterator2(NativeStd.ListContainer2.const_iterator* this_)
	{
		// current aliases the iterator's stored node pointer at offset 4, so each assignment below
		// moves the iterator itself.
		NativeStd.MapTreeNode._Node** current = (NativeStd.MapTreeNode._Node**)((byte*)this_ + 4);
		// An iterator that is not bound to a container is reported before any node is read.
		if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)this_))
		{
			_invalid_parameter_noinfo();
		}
		// Incrementing while on the sentinel is reported and the position is not changed.
		// Otherwise, when the link at offset 8 leads to a real node, the successor is the leftmost
		// node below it.
		if (*GetNodeColorFlag4(*current) != 0)
		{
			_invalid_parameter_noinfo();
		}
		else if (*GetNodeColorFlag4(*GetNodeParentLink4(*current)) == 0)
		{
			*current = FindLeftmostNode5(*GetNodeParentLink4(*current));
		}
		else
		{
			// Here the offset-8 link is the sentinel, so the walk climbs through the link at
			// offset 4. It keeps climbing while the current node is the offset-8 child of the node
			// above. The first ancestor reached from its other side is the successor, or the
			// sentinel when the current node was the last one.
			NativeStd.MapTreeNode._Node* next;
			while (true)
			{
				next = *GetNodeRightLink7(*current);
				if (*GetNodeColorFlag4(next) != 0 || *current != *GetNodeParentLink4(next))
				{
					break;
				}
				*current = next;
			}
			*current = next;
		}
	}

	/// <summary>
	/// Pre-increment form: advances this_ and returns it.
	/// </summary>
	internal static NativeStd.ListContainer2.const_iterator* IncrementAndReturnIterator(NativeStd.ListContainer2.const_iterator* this_)
	{
		IncrementTreeIterator2(this_);
		return this_;
	}

	/// <summary>
	/// Reads the node pointer at offset 4 without any checks.
	/// </summary>
	internal static NativeStd.MapTreeNode._Node* GetIteratorNode7(NativeStd.ListContainer2.const_iterator* this_)
	{
		return *(NativeStd.MapTreeNode._Node**)((byte*)this_ + 4);
	}

	internal static bool IsIteratorNotEqual(NativeStd.ListContainer2.const_iterator* this_, NativeStd.ListContainer2.const_iterator* _Right)
	{
		return !IsIteratorEqual(this_, _Right);
	}

	/// <summary>
	/// this_ must be bound and both iterators must share a container, else
	/// _invalid_parameter_noinfo runs. Equality then compares only the node pointers stored at
	/// offset 4.
	/// </summary>
	internal static bool IsIteratorEqual(NativeStd.ListContainer2.const_iterator* this_, NativeStd.ListContainer2.const_iterator* _Right)
	{
		if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)this_) || !AreIteratorBasesEqual((NativeStd._Iterator_base_aux*)this_, (NativeStd._Iterator_base_aux*)_Right))
		{
			_invalid_parameter_noinfo();
		}
		return *(int*)((byte*)this_ + 4) == *(int*)((byte*)_Right + 4);
	}

	/// <summary>
	/// The byte at offset 161 of a node is nonzero only for the sentinel, and every tree loop in
	/// this class stops on it.
	/// </summary>
	internal static sbyte* GetNodeColorFlag4(NativeStd.MapTreeNode._Node* _Pnode)
	{
		return (sbyte*)_Pnode + 161;
	}

	/// <summary>
	/// A node's map value starts at offset 12, after its three link words.
	/// </summary>
	internal static void DestroyNodeMap(NativeStd.MapTreeNode._Node* _Ptr)
	{
		DestroyMap((gdb.Map_t*)((byte*)_Ptr + 12));
	}

	/// <summary>
	/// Runs DestroyNodeMap on the node, and releases the memory only when bit 0 of flags is set.
	/// The node pointer is returned either way.
	/// </summary>
	internal static void* DeallocateNode2(NativeStd.MapTreeNode._Node* this_, uint flags)
	{
		DestroyNodeMap(this_);
		if ((flags & 1u) != 0u)
		{
			delete(this_);
		}
		return this_;
	}

	/// <summary>
	/// Passes flags 0, so this only destroys the node; DeleteNodeWithSize does the freeing.
	/// </summary>
	internal static void DeleteNode(NativeStd.MapTreeNode._Node* _Ptr)
	{
		DeallocateNode2(_Ptr, 0u);
	}

	internal static void DeleteNodeCxi(NativeStd.AllocatorBase* this_, NativeStd.MapTreeNode._Node* _Ptr)
	{
		DeleteNode(_Ptr);
	}

	/// <summary>
	/// Frees the node's memory; count is not read.
	/// </summary>
	internal static void DeleteNodeWithSize(NativeStd.AllocatorBase* this_, NativeStd.MapTreeNode._Node* _Ptr, uint count)
	{
		delete(_Ptr);
	}

	/// <summary>
	/// Frees a whole subtree. Each pass first recurses into the part behind the offset-8 link, then
	/// reads the offset-0 link while the node is still valid, then destroys and frees the node. The
	/// walk stops at the sentinel, so an empty subtree does nothing.
	/// </summary>
	internal static void EraseTreeRecursive(NativeStd.ListContainer2* this_, NativeStd.MapTreeNode._Node* _Rootnode)
	{
		NativeStd.MapTreeNode._Node* _Pnode = _Rootnode;
		while (*GetNodeColorFlag4(_Pnode) == 0)
		{
			EraseTreeRecursive(this_, *GetNodeParentLink4(_Pnode));
			_Pnode = *GetNodeLeftLink7(_Pnode);
			// Destruction must come before freeing, or DestroyMap would run on released memory.
			DeleteNodeCxi((NativeStd.AllocatorBase*)((byte*)this_ + 12), _Rootnode);
			DeleteNodeWithSize((NativeStd.AllocatorBase*)((byte*)this_ + 12), _Rootnode, 1u);
			_Rootnode = _Pnode;
		}
	}

	/// <summary>
	/// Node links live at offsets 0, 4 and 8, and this helper returns the one at offset 4.
	/// </summary>
	internal static NativeStd.MapTreeNode._Node** GetNodeRightLink7(NativeStd.MapTreeNode._Node* _Pnode)
	{
		return (NativeStd.MapTreeNode._Node**)((byte*)_Pnode + 4);
	}

	/// <summary>
	/// The head (sentinel) pointer is stored at offset 24 of the container; this helper and the two
	/// below reach its links.
	/// </summary>
	internal static NativeStd.MapTreeNode._Node** GetHeadRightLink(NativeStd.ListContainer2* this_)
	{
		return GetNodeRightLink7(*(NativeStd.MapTreeNode._Node**)((byte*)this_ + 24));
	}

	internal static NativeStd.MapTreeNode._Node** GetNodeLeftLink7(NativeStd.MapTreeNode._Node* _Pnode)
	{
		return (NativeStd.MapTreeNode._Node**)_Pnode;
	}

	internal static NativeStd.MapTreeNode._Node** GetHeadLeftLink(NativeStd.ListContainer2* this_)
	{
		return GetNodeLeftLink7(*(NativeStd.MapTreeNode._Node**)((byte*)this_ + 24));
	}

	internal static NativeStd.MapTreeNode._Node** GetNodeParentLink4(NativeStd.MapTreeNode._Node* _Pnode)
	{
		return (NativeStd.MapTreeNode._Node**)((byte*)_Pnode + 8);
	}

	internal static NativeStd.MapTreeNode._Node** GetHeadParentLink(NativeStd.ListContainer2* this_)
	{
		return GetNodeParentLink4(*(NativeStd.MapTreeNode._Node**)((byte*)this_ + 24));
	}

	/// <summary>
	/// Empties the tree by erasing every node reached from the head's offset-4 link. It then sets
	/// the count at offset 28 to 0 and points all three head links back at the head, which is the
	/// empty state.
	/// </summary>
	internal static void ClearTree(NativeStd.ListContainer2* this_)
	{
		EraseTreeRecursive(this_, *GetHeadRightLink(this_));
		*GetHeadRightLink(this_) = *(NativeStd.MapTreeNode._Node**)((byte*)this_ + 24);
		*(int*)((byte*)this_ + 28) = 0;
		*GetHeadLeftLink(this_) = *(NativeStd.MapTreeNode._Node**)((byte*)this_ + 24);
		*GetHeadParentLink(this_) = *(NativeStd.MapTreeNode._Node**)((byte*)this_ + 24);
	}

	/// <summary>
	/// Derives RadiansScale2 from RadiansNumerator2 and ScaleDivisor2, so it must run after both
	/// are set. Example: numerator 6.0 and divisor 3.0 give 1.0. A zero divisor gives infinity or
	/// NaN rather than an exception, because this is double division.
	/// </summary>
	internal static void ComputeRadiansScale2()
	{
		RadiansScale2 = RadiansNumerator2 / (2.0 * ScaleDivisor2);
	}

	/// <summary>
	/// Example: a divisor of 90.0 gives 2.0; this too must run after ScaleDivisor2 is set.
	/// </summary>
	internal static void ComputeDegreesScale2()
	{
		DegreesScale2 = 180.0 / ScaleDivisor2;
	}

	/// <summary>
	/// Reaches the managed properties object through the GCHandle stored at offset 8 of the native
	/// object, then tells it that the map product changed.
	/// </summary>
	internal static void RefreshMapProduct(bc.NativeObject* this_)
	{
		GetPropertiesFromHandle((GcHandleHolder2*)((byte*)this_ + 8)).MapProductChanged();
	}

	/// <summary>
	/// Allocates a normal GCHandle for t, which keeps t from being collected, and stores its IntPtr
	/// as a 32-bit integer in holder. Each wrap needs a matching FreeHandle, or the object stays
	/// reachable.
	/// </summary>
	internal static GcHandleHolder2* WrapPropertiesHandle(GcHandleHolder2* holder, bc.SimpleJnxOverlayProperties_t t)
	{
		*(int*)holder = GCHandle.ToIntPtr(GCHandle.Alloc(t)).ToInt32();
		return holder;
	}

	/// <summary>
	/// Rebuilds the GCHandle from the stored integer, frees it, and zeroes the holder so the old
	/// value is not used again.
	/// </summary>
	[DebuggerStepThrough]
	internal static void FreeHandle(GcHandleHolder2* holder)
	{
		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)holder));
		handle.Free();
		*(int*)holder = 0;
	}

	/// <summary>
	/// Rebuilds the GCHandle from the stored integer and casts its Target. The holder must have
	/// been filled by WrapPropertiesHandle and not yet freed.
	/// </summary>
	internal static bc.SimpleJnxOverlayProperties_t GetPropertiesFromHandle(GcHandleHolder2* holder)
	{
		bc.SimpleJnxOverlayProperties_t result = default(bc.SimpleJnxOverlayProperties_t);
		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)holder));
		result = (bc.SimpleJnxOverlayProperties_t)handle.Target;
		return result;
	}

	/// <summary>
	/// Draws the label's text with its own color and font inside Label.Bounds, which are in the
	/// parent's coordinates, so aGraphics must use that space. A new brush is made on each call,
	/// and its holder is disposed when drawing ends.
	/// </summary>
	internal static void DrawLabelText(Label aLabel, Graphics aGraphics)
	{
		checked
		{
			using (Native.BrushHolder brushHolder = new Native.BrushHolder(new SolidBrush(aLabel.ForeColor)))
			{
				aGraphics.DrawString(aLabel.Text, aLabel.Font, brushHolder.Get(), (RectangleF)aLabel.Bounds, StringFormat.GenericDefault);
			}
			return;
		}
	}

	/// <summary>
	/// Stretches the image to the control's bounds in parent coordinates; DrawImage throws when
	/// Image is null.
	/// </summary>
	internal static void DrawPictureBoxImage(PictureBox aPictureBox, Graphics aGraphics)
	{
		Rectangle bounds = aPictureBox.Bounds;
		aGraphics.DrawImage(aPictureBox.Image, bounds);
	}

	internal static gdi.Size_t* GetImageListSize(gdi.ImageList_t* this_, gdi.Size_t* _Outptr)
	{
		// Reads width and height from offsets 4 and 8 as unsigned values and converts them to
		// float, so a stored -1 becomes about 4.29e9.
		SetSize(_Outptr, (float)(uint)(*(int*)((byte*)this_ + 4)), (float)(uint)(*(int*)((byte*)this_ + 8)));
		return _Outptr;
	}

	/// <summary>
	/// Applies the same formula as ComputeRadiansScale2 to the B fields; the C pair below uses the
	/// C fields.
	/// </summary>
	internal static void ComputeRadiansScaleB()
	{
		RadiansScaleB = RadiansNumeratorB / (2.0 * ScaleDivisorB);
	}

	internal static void ComputeDegreesScaleB()
	{
		DegreesScaleB = 180.0 / ScaleDivisorB;
	}

	internal static void ComputeRadiansScaleC()
	{
		RadiansScaleC = RadiansNumeratorC / (2.0 * ScaleDivisorC);
	}

	internal static void ComputeDegreesScaleC()
	{
		DegreesScaleC = 180.0 / ScaleDivisorC;
	}

	/// <summary>
	/// Builds an iterator at the vector's first element, whose pointer is stored at offset 12.
	/// </summary>
	internal static NativeStd.SegmentIterator* CreateVectorFromContainer(NativeStd.SegmentVector* this_, NativeStd.SegmentIterator* _Outptr)
	{
		InitializeSegmentIterator(_Outptr, *(gdb.TrackLineSegment_t**)((byte*)this_ + 12), (NativeStd._Container_base_aux*)this_);
		return _Outptr;
	}

	internal static gdb.TrackLinePointBlock_t* GetPointBlockFromIterator(NativeStd.PointBlockIterator* this_)
	{
		return GetPointBlockAt(this_);
	}

	/// <summary>
	/// Checked step over 48-byte point blocks. The iterator must be bound, and its position at
	/// offset 4 must be below the container's end pointer at offset 16, compared unsigned.
	/// </summary>
	internal static NativeStd.PointBlockIterator* IncrementPointBlockIterator(NativeStd.PointBlockIterator* this_)
	{
		if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)this_))
		{
			_invalid_parameter_noinfo();
		}
		if ((uint)(*(int*)((byte*)this_ + 4)) >= (uint)(*(int*)((byte*)GetIteratorContainer((NativeStd._Iterator_base_aux*)this_) + 16)))
		{
			_invalid_parameter_noinfo();
		}
		*(int*)((byte*)this_ + 4) = *(int*)((byte*)this_ + 4) + 48;
		return this_;
	}

	internal static gdb.TrackLineSegment_t* GetSegmentFromVector(NativeStd.SegmentIterator* this_)
	{
		return GetSegmentAt(this_);
	}

	/// <summary>
	/// Uses the same checks as IncrementPointBlockIterator but steps 24 bytes per segment.
	/// </summary>
	internal static NativeStd.SegmentIterator* IncrementSegmentIterator(NativeStd.SegmentIterator* this_)
	{
		if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)this_))
		{
			_invalid_parameter_noinfo();
		}
		if ((uint)(*(int*)((byte*)this_ + 4)) >= (uint)(*(int*)((byte*)GetIteratorContainer((NativeStd._Iterator_base_aux*)this_) + 16)))
		{
			_invalid_parameter_noinfo();
		}
		*(int*)((byte*)this_ + 4) = *(int*)((byte*)this_ + 4) + 24;
		return this_;
	}

	/// <summary>
	/// The position must be strictly below end, so dereferencing an end iterator is reported.
	/// </summary>
	internal static gdb.TrackLineSegment_t* GetSegmentAt(NativeStd.SegmentIterator* this_)
	{
		if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)this_))
		{
			_invalid_parameter_noinfo();
		}
		if ((uint)(*(int*)((byte*)this_ + 4)) >= (uint)(*(int*)((byte*)GetIteratorContainer((NativeStd._Iterator_base_aux*)this_) + 16)))
		{
			_invalid_parameter_noinfo();
		}
		// Returns the stored position itself, which is the address of the current segment element.
		return *(gdb.TrackLineSegment_t**)((byte*)this_ + 4);
	}

	internal static gdb.TrackLinePointBlock_t* GetPointBlockAt(NativeStd.PointBlockIterator* this_)
	{
		if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)this_))
		{
			_invalid_parameter_noinfo();
		}
		if ((uint)(*(int*)((byte*)this_ + 4)) >= (uint)(*(int*)((byte*)GetIteratorContainer((NativeStd._Iterator_base_aux*)this_) + 16)))
		{
			_invalid_parameter_noinfo();
		}
		return *(gdb.TrackLinePointBlock_t**)((byte*)this_ + 4);
	}

	/// <summary>
	/// The polyline lies at offset 20 inside a point block, after the box at offset 0.
	/// </summary>
	internal static geo.Polyline_t* GetPolylineOfBlock(gdb.TrackLinePointBlock_t* this_)
	{
		geo.Polyline_t* result = (geo.Polyline_t*)((byte*)this_ + 20);
		return result;
	}

	internal static geo.Box_t* GetBoxOfBlock(gdb.TrackLinePointBlock_t* this_)
	{
		geo.Box_t* result = (geo.Box_t*)this_;
		return result;
	}

	/// <summary>
	/// Same contract as IsIteratorEqual, applied to point-block iterators.
	/// </summary>
	internal static bool IsIteratorEqualDu(NativeStd.PointBlockIterator* this_, NativeStd.PointBlockIterator* _Right)
	{
		if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)this_) || !AreIteratorBasesEqual((NativeStd._Iterator_base_aux*)this_, (NativeStd._Iterator_base_aux*)_Right))
		{
			_invalid_parameter_noinfo();
		}
		return *(int*)((byte*)this_ + 4) == *(int*)((byte*)_Right + 4);
	}

	internal static bool IsIteratorNotEqualDu(NativeStd.PointBlockIterator* this_, NativeStd.PointBlockIterator* _Right)
	{
		return !IsIteratorEqualDu(this_, _Right);
	}

	internal static NativeStd.BlockVector* CastSegmentToMy(gdb.TrackLineSegment_t* this_)
	{
		return (NativeStd.BlockVector*)this_;
	}

	internal static NativeStd.IteratorBaseCxr* ResetIteratorBaseCxr(NativeStd.IteratorBaseCxr* this_)
	{
		InitIteratorBaseAux((NativeStd._Iterator_base_aux*)this_);
		return this_;
	}

	internal static NativeStd.IteratorBaseCxp* ResetIteratorBaseCxp(NativeStd.IteratorBaseCxp* this_)
	{
		ResetIteratorBaseCxr((NativeStd.IteratorBaseCxr*)this_);
		return this_;
	}

	/// <summary>
	/// Accepts any position from begin (offset 12 of the vector) through end (offset 16) inclusive,
	/// so an end iterator is valid here. A null vector or an out-of-range pointer is reported
	/// before the iterator is bound.
	/// </summary>
	internal static NativeStd.SegmentIterator* InitializeSegmentIterator(NativeStd.SegmentIterator* this_, gdb.TrackLineSegment_t* _Ptr, NativeStd._Container_base_aux* _Pvector)
	{
		ResetIteratorBaseCxp((NativeStd.IteratorBaseCxp*)this_);
		if (_Pvector == null || (uint)(*(int*)((byte*)_Pvector + 12)) > (uint)_Ptr || (uint)_Ptr > (uint)(*(int*)((byte*)_Pvector + 16)))
		{
			_invalid_parameter_noinfo();
		}
		AdoptContainer((NativeStd._Iterator_base_aux*)this_, _Pvector);
		*(int*)((byte*)this_ + 4) = (int)_Ptr;
		return this_;
	}

	/// <summary>
	/// Builds the end iterator from the pointer at offset 16.
	/// </summary>
	internal static NativeStd.SegmentIterator* CreateVectorIteratorFromNa(NativeStd.SegmentVector* this_, NativeStd.SegmentIterator* _Outptr)
	{
		InitializeSegmentIterator(_Outptr, *(gdb.TrackLineSegment_t**)((byte*)this_ + 16), (NativeStd._Container_base_aux*)this_);
		return _Outptr;
	}

	/// <summary>
	/// Same contract as IsIteratorEqual, applied to segment iterators.
	/// </summary>
	internal static bool IsIteratorEqualDv(NativeStd.SegmentIterator* this_, NativeStd.SegmentIterator* _Right)
	{
		if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)this_) || !AreIteratorBasesEqual((NativeStd._Iterator_base_aux*)this_, (NativeStd._Iterator_base_aux*)_Right))
		{
			_invalid_parameter_noinfo();
		}
		return *(int*)((byte*)this_ + 4) == *(int*)((byte*)_Right + 4);
	}

	internal static bool IsIteratorNotEqualDv(NativeStd.SegmentIterator* this_, NativeStd.SegmentIterator* _Right)
	{
		return !IsIteratorEqualDv(this_, _Right);
	}

	/// <summary>
	/// Reinterprets the track line as its segment vector, which must therefore start at offset 0.
	/// </summary>
	internal static NativeStd.SegmentVector* CastTrackLineToNa(gdb.TrackLine_t* this_)
	{
		return (NativeStd.SegmentVector*)this_;
	}

	/// <summary>
	/// Reads the number after the last ';': "map.img;3" gives 3, "a;b;12" gives 12, and a name
	/// without ';' gives 2000. An empty or non-numeric suffix makes Convert.ToInt32 throw a
	/// FormatException.
	/// </summary>
	internal static int ParseFileVersion(string aFilename)
	{
		int version;
		int separatorIndex = aFilename.LastIndexOf(";");
		version = ((separatorIndex != -1) ? System.Convert.ToInt32(aFilename.Substring(separatorIndex + 1)) : 2000);
		return version;
	}

	/// <summary>
	/// Keeps everything before the last ';', so "a;b;12" becomes "a;b"; names without ';' are
	/// returned unchanged.
	/// </summary>
	internal static string StripFileVersion(string aFilename)
	{
		string result;
		int separatorIndex = aFilename.LastIndexOf(";");
		result = ((separatorIndex != -1) ? aFilename.Substring(0, separatorIndex) : aFilename);
		return result;
	}

	/// <summary>
	/// Returns the address of the vector stored at offset 88; GetProductFieldB uses offset 112.
	/// </summary>
	internal static NativeStd.EntryVector* GetProductFieldA(tdb.Product_t* this_)
	{
		return (NativeStd.EntryVector*)((byte*)this_ + 88);
	}

	internal static NativeStd.EntryVector* GetProductFieldB(tdb.Product_t* this_)
	{
		return (NativeStd.EntryVector*)((byte*)this_ + 112);
	}

	/// <summary>
	/// Reaches the dialog through the GCHandle stored at offset 8 and closes it.
	/// </summary>
	internal static void CloseUpdateObserver(bc.UpdateObserver_t* this_)
	{
		GetSoftwareUpdateDialog((SoftwareUpdateDialogHandle*)((byte*)this_ + 8)).Close();
	}

	/// <summary>
	/// Uses the same handle scheme as WrapPropertiesHandle, for a SoftwareUpdateDialog_t.
	/// </summary>
	internal static SoftwareUpdateDialogHandle* WrapSoftwareUpdateDialogHandle(SoftwareUpdateDialogHandle* handle, bc.SoftwareUpdateDialog_t t)
	{
		*(int*)handle = GCHandle.ToIntPtr(GCHandle.Alloc(t)).ToInt32();
		return handle;
	}
}
