/*
 * Navigates and maintains several ordered binary trees laid out in raw native memory. Each
 * container keeps a sentinel head node 24 bytes in, each iterator keeps its current node pointer 4
 * bytes in, and each node carries a nil flag that marks the sentinel. Positioning, stepping
 * forward and back, lower-bound search, subtree teardown, rotations and resets all read and write
 * these 32-bit link fields through small accessor helpers. Iterator operations first check that
 * the iterator is attached to a container, and call _invalid_parameter_noinfo on a detached
 * iterator, on dereferencing the head, or on stepping off an end. The rest holds fixed-offset
 * field views into database, geo and list records, angle and image-extension helpers, and the
 * type-only Boost foreach shims for the KML and JNX overlay id sets, whose cursor storage is
 * reinterpreted as an iterator.
 */
using System;
using System.Runtime.InteropServices;
internal partial class Module1
{
    /// <summary>
    /// Reads the node pointer through GetHeadPointer(map) as a 32-bit value, stores it in the
    /// iterator bound to map via SetKmlIteratorNode, and returns the same iterator for chaining.
    /// </summary>
    internal static unsafe NativeStd.KmlMap.const_iterator* InitTreeSetIterator(NativeStd.KmlMap* map, NativeStd.KmlMap.const_iterator* it)
    {
            SetKmlIteratorNode(it, (global::NativeStd.KmlTreeNodeBase._Node*)(*(int*)GetHeadPointer(map)), map);
            var result = it;
            return result;
    }
    /// <summary>
    /// Reinterprets the holder's address as the map itself, so the holder must begin with the map
    /// layout.
    /// </summary>
    internal static unsafe NativeStd.KmlMap.const_iterator* InitMaterialTableIterator(Materials.KmlMapHolder* holder, NativeStd.KmlMap.const_iterator* it)
    {
            InitTreeSetIterator(((NativeStd.KmlMap*)holder), it);
            var result = it;
            return result;
    }
    /// <summary>
    /// The tree-set map sits 280 bytes into the database record; the iterator is initialised
    /// through the holder and map views of that address and returned.
    /// </summary>
    internal static unsafe NativeStd.KmlMap.const_iterator* InitDatabaseTreeIterator(Database.Database_t* database, NativeStd.KmlMap.const_iterator* it)
    {
            InitMaterialTableIterator(((Materials.KmlMapHolder*)((IntPtr)database + 280)), it);
            var result = it;
            return result;
    }
    /// <summary>
    /// Follows the left-child link from _Pnode until the next left child has its nil flag set, and
    /// returns the smallest node of that subtree. Only the children's flags are tested, so _Pnode
    /// is expected to be a real node. Example: with root 20 whose left child is 10 and 10 has a nil
    /// left child, starting at 20 moves to 10 and stops there.
    /// </summary>
    internal static unsafe NativeStd.TreeNodes2._Node* LeftmostTreeNode(NativeStd.TreeNodes2._Node* _Pnode)
    {
            while (*(sbyte*)GetTrackNodeFlag((global::NativeStd.TreeNodes2._Node*)(*(Ptr32*)GetTrackLeftLink(_Pnode))) == 0)
            {
                _Pnode = (global::NativeStd.TreeNodes2._Node*)(*(Ptr32*)GetTrackLeftLink(_Pnode));
            }
            var leftmost = _Pnode;
            return leftmost;
    }
    /// <summary>
    /// Moves the iterator to its in-order successor. TrackRightLink serves as the right-child link
    /// and TrackHeadLink as the parent link, and the current node is the pointer stored 4 bytes
    /// into the iterator.
    /// </summary>
    internal static unsafe void AdvanceLinkedSetIterator(NativeStd.LinkedSet.const_iterator* it)
    {
            // Reports an iterator that belongs to no container; the remaining steps still read its
            // node pointer afterwards.
            if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)it))
            {
                _invalid_parameter_noinfo();
            }
            // A node whose nil flag is set, such as the head sentinel, cannot be advanced.
            // Otherwise, when a real right child exists, the successor is the leftmost node of
            // that right subtree, found with LeftmostTreeNode.
            if (*(sbyte*)GetTrackNodeFlag((global::NativeStd.TreeNodes2._Node*)(*(Ptr32*)(((IntPtr)it + 4).ToPointer()))) != 0)
            {
                _invalid_parameter_noinfo();
            }
            else if (*(sbyte*)GetTrackNodeFlag((global::NativeStd.TreeNodes2._Node*)(*(Ptr32*)GetTrackRightLink((global::NativeStd.TreeNodes2._Node*)(*(Ptr32*)(((IntPtr)it + 4).ToPointer()))))) == 0)
            {
                *(Ptr32*)(((IntPtr)it + 4).ToPointer()) = LeftmostTreeNode((global::NativeStd.TreeNodes2._Node*)(*(Ptr32*)GetTrackRightLink((global::NativeStd.TreeNodes2._Node*)(*(Ptr32*)(((IntPtr)it + 4).ToPointer())))));
            }
            else
            {
                // No right child: climb while the current node is its parent's right child. The
                // first parent reached from a left child is the successor, or the head sentinel
                // once the climb passes the root. With keys 10, 20 and 30 rooted at 20, advancing
                // from 10 lands on 20, and advancing from 30 climbs to 20 and then stops at the
                // head, which is end.
                NativeStd.TreeNodes2._Node* parent;
                while (true)
                {
                    parent = (global::NativeStd.TreeNodes2._Node*)(*(Ptr32*)GetTrackHeadLink((global::NativeStd.TreeNodes2._Node*)(*(Ptr32*)(((IntPtr)it + 4).ToPointer()))));
                    // Stops at the sentinel, or as soon as the current node is not the parent's
                    // right child; the last assignment after the loop then moves onto that parent.
                    if (*(sbyte*)GetTrackNodeFlag(parent) != 0 || *(Ptr32*)(((IntPtr)it + 4).ToPointer()) != *(Ptr32*)GetTrackRightLink(parent))
                    {
                        break;
                    }
                    *(Ptr32*)(((IntPtr)it + 4).ToPointer()) = parent;
                }
                *(Ptr32*)(((IntPtr)it + 4).ToPointer()) = parent;
            }
    }
    /// <summary>
    /// Advances in place and returns the same iterator, like a prefix increment.
    /// </summary>
    internal static unsafe NativeStd.LinkedSet.const_iterator* AdvanceLinkedSetIteratorChain(NativeStd.LinkedSet.const_iterator* it)
    {
            AdvanceLinkedSetIterator(it);
            var result = it;
            return result;
    }
    /// <summary>
    /// Reads the head sentinel pointer stored 24 bytes into the set and returns the address of the
    /// head's left link, the slot from which InitLinkedSetIterator takes its starting node.
    /// </summary>
    internal static unsafe NativeStd.TreeNodes2._Node** LinkedSetHead(NativeStd.LinkedSet* set)
    {
            var head = GetTrackLeftLink((global::NativeStd.TreeNodes2._Node*)(*(Ptr32*)(((IntPtr)set + 24).ToPointer())));
            return head;
    }
    /// <summary>
    /// Starts the iterator at the node read from the head's left link and binds it to set.
    /// </summary>
    internal static unsafe NativeStd.LinkedSet.const_iterator* InitLinkedSetIterator(NativeStd.LinkedSet* set, NativeStd.LinkedSet.const_iterator* it)
    {
            SetTrackIteratorNode(it, (global::NativeStd.TreeNodes2._Node*)(*(Ptr32*)LinkedSetHead(set)), set);
            var result = it;
            return result;
    }
    /// <summary>
    /// Reinterprets the material map's address as the linked set, so the map must begin with that
    /// layout.
    /// </summary>
    internal static unsafe NativeStd.LinkedSet.const_iterator* InitMaterialMapIterator(Materials.MaterialMap* map, NativeStd.LinkedSet.const_iterator* it)
    {
            InitLinkedSetIterator(((NativeStd.LinkedSet*)map), it);
            var result = it;
            return result;
    }
    /// <summary>
    /// The linked set lives 216 bytes into the database record.
    /// </summary>
    internal static unsafe NativeStd.LinkedSet.const_iterator* InitDatabaseLinkedIterator(Database.Database_t* database, NativeStd.LinkedSet.const_iterator* it)
    {
            InitMaterialMapIterator(((Materials.MaterialMap*)((IntPtr)database + 216)), it);
            var result = it;
            return result;
    }
    /// <summary>
    /// Returns the address of the string field 76 bytes into the exception record, not a copy, so
    /// the result is valid only while that record is.
    /// </summary>
    internal static unsafe NativeStd.NativeString* PositionKeyOf(Globals.Exception_t* exception)
    {
            var key = ((NativeStd.NativeString*)((IntPtr)exception + 76));
            return key;
    }
    /// <summary>
    /// The name field sits 8 bytes into the item; its address is returned.
    /// </summary>
    internal static unsafe Database.Name_t* ItemName(gfi.Item_t* item)
    {
            var name = ((Database.Name_t*)((IntPtr)item + 8));
            return name;
    }
    /// <summary>
    /// Reads the 32-bit integer 96 bytes into the list and casts it to ListType_t with no range
    /// check, so any stored number comes back as an enum value even if it matches no named member.
    /// </summary>
    internal static unsafe gfi.List_t.ListType_t FeatureListTypeOf(gfi.List_t* list)
    {
            var listType = (gfi.List_t.ListType_t)(*(int*)((IntPtr)list + 96));
            return listType;
    }
    /// <summary>
    /// The descriptor begins with its position string: CopyNativeStringValue copies aPosition into
    /// that leading string, and the descriptor is returned for chaining.
    /// </summary>
    internal static unsafe geo.PosDescriptor_t* SetPositionKey(geo.PosDescriptor_t* descriptor, NativeStd.NativeString* aPosition)
    {
            CopyNativeStringValue(((NativeStd.NativeString*)descriptor), aPosition);
            return descriptor;
    }
    /// <summary>
    /// Views the descriptor's leading string, the same field SetPositionKey writes.
    /// </summary>
    internal static unsafe NativeStd.NativeString* PositionKeyOfDescriptor(geo.PosDescriptor_t* descriptor)
    {
            var key = ((NativeStd.NativeString*)descriptor);
            return key;
    }
    /// <summary>
    /// Reinterprets the page as a position descriptor, so the page must begin with that layout, and
    /// passes it to ReleasePosDescriptor.
    /// </summary>
    internal static unsafe void ReleasePage(NativeStd.PageBase* page)
    {
            ReleasePosDescriptor(((geo.PosDescriptor_t*)page));
    }
    /// <summary>
    /// Reads the position format from the current settings on every call, so a settings change
    /// affects the next placement. PlaceOnGrid writes the result into position, which is then
    /// returned.
    /// </summary>
    internal static unsafe geo.Position_t* PlacePosition(geo.Position_t* position, geo.PosDescriptor_t* aDescriptor, geo.Grid_t* aGrid)
    {
            PlaceOnGrid(aGrid, position, aDescriptor, PositionFormatOf(CurrentSettings()));
            var result = position;
            return result;
    }
    /// <summary>
    /// Takes the text format from the current settings and delegates to the two-argument overload.
    /// </summary>
    internal static unsafe string PositionText(geo.Position_t* aPosition)
    {
            var text = PositionText(aPosition, PositionTextFormatOf(CurrentSettings()));
            return text;
    }
    /// <summary>
    /// Divides AngleUnitScale by a full turn in radians, giving the number of scale units per
    /// radian. For a scale of 360 this is about 57.2958. AngleUnitScale and Pi are read once and
    /// the quotient is stored, so they must be set before this runs.
    /// </summary>
    internal static void ComputeRadiansPerUnit()
    {
            RadiansPerUnit = AngleUnitScale / (2.0D * Pi);
    }
    /// <summary>
    /// Stores 180 / Pi, about 57.2958, in a static field so callers read a precomputed value.
    /// </summary>
    internal static void ComputeDegreesPerRadian()
    {
            DegreesPerRadian = 180.0D / Pi;
    }
    /// <summary>
    /// Upper-cases with the current culture, then folds the two long spellings onto three-letter
    /// forms. For example, jpeg becomes JPG, Tiff becomes TIF, and png becomes PNG with no other
    /// change. The comparison is exact, so .jpeg with a leading dot stays .JPEG. A null argument
    /// throws from ToUpper.
    /// </summary>
    internal static string NormalizeImageExtension(string aExtension)
    {
            string upper = null;
            upper = aExtension.ToUpper();
            // The two tests run in sequence on the same variable, but neither mapped result
            // matches the other test, so at most one rewrite applies.
            if (upper == "JPEG")
            {
                upper = "JPG";
            }
            if (upper == "TIFF")
            {
                upper = "TIF";
            }
            var result = upper;
            return result;
    }
    /// <summary>
    /// Views the list as a block list and empties it through EraseBlockList.
    /// </summary>
    internal static unsafe void ClearVector(NativeStd.GovlsList* list)
    {
            EraseBlockList(((NativeStd.BlockList*)list));
    }
    /// <summary>
    /// Positions the iterator at the node read from the map's leftmost link and binds it to map.
    /// </summary>
    internal static unsafe NativeStd.KmlOverlayMap.const_iterator* InitKmlOverlayEnd(NativeStd.KmlOverlayMap* map, NativeStd.KmlOverlayMap.const_iterator* it)
    {
            ResetEqConstIterator(it, *(int*)KmlOverlayLeftmostLink(map), map);
            var result = it;
            return result;
    }
    /// <summary>
    /// Positions the iterator at the head sentinel stored 24 bytes into the map, the position that
    /// KmlOverlayDataIdOf refuses to dereference.
    /// </summary>
    internal static unsafe NativeStd.KmlOverlayMap.const_iterator* InitKmlOverlayBegin(NativeStd.KmlOverlayMap* map, NativeStd.KmlOverlayMap.const_iterator* it)
    {
            ResetEqConstIterator(it, *(int*)((IntPtr)map + 24), map);
            var result = it;
            return result;
    }
    /// <summary>
    /// JNX counterpart of InitKmlOverlayEnd: starts at the node in the leftmost link, through
    /// ResetErConstIterator.
    /// </summary>
    internal static unsafe NativeStd.JnxOverlayMap.const_iterator* InitJnxOverlayEnd(NativeStd.JnxOverlayMap* map, NativeStd.JnxOverlayMap.const_iterator* it)
    {
            ResetErConstIterator(it, *(int*)JnxOverlayLeftmostLink(map), map);
            var result = it;
            return result;
    }
    /// <summary>
    /// JNX counterpart of InitKmlOverlayBegin: starts at the head sentinel at offset 24.
    /// </summary>
    internal static unsafe NativeStd.JnxOverlayMap.const_iterator* InitJnxOverlayBegin(NativeStd.JnxOverlayMap* map, NativeStd.JnxOverlayMap.const_iterator* it)
    {
            ResetErConstIterator(it, *(int*)((IntPtr)map + 24), map);
            var result = it;
            return result;
    }
    /// <summary>
    /// Returns the entry address from BlockEntryAt, which reports detached iterators and iterators
    /// sitting on the head.
    /// </summary>
    internal static unsafe NativeStd.BlockEntry* BlockEntryOf(NativeStd.BlockList.const_iterator* it)
    {
            var entry = BlockEntryAt(it);
            return entry;
    }
    /// <summary>
    /// Moves to the next node in place through StepBlockIterator and returns the same iterator.
    /// </summary>
    internal static unsafe NativeStd.BlockList.const_iterator* AdvanceBlockIterator(NativeStd.BlockList.const_iterator* it)
    {
            StepBlockIterator(it);
            var result = it;
            return result;
    }

    /// <summary>
    /// Negates ConstIteratorsEqual through an int flag. The U1 return attribute marshals the result
    /// as a one-byte boolean.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsBlockIteratorNotEqual(NativeStd.BlockList.const_iterator* it, NativeStd.BlockList.const_iterator* _Right)
    {
            var flag = (!ConstIteratorsEqual(it, _Right)) ? (int)(1) : (int)(0);
            bool notEqual = flag!=0;
            return notEqual;
    }
    /// <summary>
    /// Returns the id stored 12 bytes into the current node. Both a detached iterator and one whose
    /// node equals the head sentinel, at offset 24 of its container, are reported, because the head
    /// carries no id.
    /// </summary>
    internal static unsafe Database.KmlOverlayDataId_t* KmlOverlayDataIdOf(NativeStd.KmlOverlayMap.const_iterator* it)
    {
            if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)it))
            {
                _invalid_parameter_noinfo();
            }
            if (*(Ptr32*)(((IntPtr)it + 4).ToPointer()) == *(Ptr32*)(((IntPtr)GetIteratorContainer((NativeStd._Iterator_base_aux*)it) + 24).ToPointer()))
            {
                _invalid_parameter_noinfo();
            }
            var id = KmlOverlayDataIdField((NativeStd.KmlTreeNodes._Node*)(*(Ptr32*)(((IntPtr)it + 4).ToPointer())).ToPointer());
            return id;
    }
    /// <summary>
    /// Reinterprets the foreach wrapper as the KML overlay id set, so the wrapper must begin with
    /// that set.
    /// </summary>
    internal static unsafe NativeStd.KmlOverlayDataIdSet* ForeachKmlCursor(boost.foreach_detail_.KmlForeachWrapper* wrapper)
    {
            var set = ((NativeStd.KmlOverlayDataIdSet*)wrapper);
            return set;
    }
    /// <summary>
    /// Reinterprets the foreach wrapper as the JNX overlay id set, so the wrapper must begin with
    /// that set.
    /// </summary>
    internal static unsafe NativeStd.JnxOverlayDataIdSet* ForeachJnxCursor(boost.foreach_detail_.JnxForeachWrapper* wrapper)
    {
            var set = ((NativeStd.JnxOverlayDataIdSet*)wrapper);
            return set;
    }
    /// <summary>
    /// This method and the three below it each only reinterpret the pointer as the next layer down.
    /// The work happens in DestroyBlockStorage, reached after four casts of the same address.
    /// </summary>
    internal static unsafe void DestroyBlockRoot(NativeStd.BlockTreeRoot* root)
    {
            DestroyBlockNode(((NativeStd.BlockTreeBase*)root));
    }
    internal static unsafe void DestroyBlockNode(NativeStd.BlockTreeBase* tree)
    {
            DestroyBlockLink(((NativeStd.BlockTreeNodes*)tree));
    }
    internal static unsafe void DestroyBlockLink(NativeStd.BlockTreeNodes* nodes)
    {
            DestroyBlockSlot(((NativeStd.BlockTreeValue*)nodes));
    }
    internal static unsafe void DestroyBlockSlot(NativeStd.BlockTreeValue* value)
    {
            DestroyBlockStorage(((NativeStd.BlockTreeStorage*)value));
    }
    /// <summary>
    /// Returns its argument unchanged.
    /// </summary>
    internal static unsafe NativeStd.NativePointerOps* IdentityNodeTraits(NativeStd.NativePointerOps* traits)
    {
            return traits;
    }
    /// <summary>
    /// Returns the address of the id field at node offset 12; KmlOverlayDataIdValue passes it
    /// through unchanged.
    /// </summary>
    internal static unsafe Database.KmlOverlayDataId_t* KmlOverlayDataIdOfNode(NativeStd.KmlTreeNodes._Node* _Pnode)
    {
            var id = KmlOverlayDataIdValue(KmlOverlayDataIdField(_Pnode));
            return id;
    }
    /// <summary>
    /// Each KML tree node stores its key 12 bytes in. LowerBoundKmlOverlay and KmlOverlayDataIdOf
    /// both read the key through this address.
    /// </summary>
    internal static unsafe Database.KmlOverlayDataId_t* KmlOverlayDataIdField(NativeStd.KmlTreeNodes._Node* _Pnode)
    {
            var id = ((Database.KmlOverlayDataId_t*)((IntPtr)_Pnode + 12));
            return id;
    }
    /// <summary>
    /// Binds the iterator to the node chosen by LowerBoundKmlOverlay for _Keyval. That node may
    /// hold a larger key, or be the head sentinel, so the caller still compares keys to tell a hit
    /// from a miss.
    /// </summary>
    internal static unsafe NativeStd.KmlOverlayMap.iterator* FindKmlOverlayIterator(NativeStd.KmlOverlayMap* map, NativeStd.KmlOverlayMap.iterator* it, Database.KmlOverlayDataId_t* _Keyval)
    {
            SetKmlOverlayIteratorNode(it, LowerBoundKmlOverlay(map, _Keyval), map);
            var result = it;
            return result;
    }
    /// <summary>
    /// Delegates to InsertKmlOverlayCore, which fills inserted, and returns that same result
    /// pointer.
    /// </summary>
    internal static unsafe NativeStd.KmlOverlayInsertResult* InsertKmlOverlayKey(NativeStd.KmlOverlayMap* map, NativeStd.KmlOverlayInsertResult* inserted, Database.KmlOverlayDataId_t* _Keyval)
    {
            InsertKmlOverlayCore(map, inserted, _Keyval);
            var result = inserted;
            return result;
    }
    internal static unsafe Database.KmlOverlayDataId_t* KmlOverlayDataIdValue(Database.KmlOverlayDataId_t* _Val)
    {
            var value = _Val;
            return value;
    }
    /// <summary>
    /// JNX counterpart of FindKmlOverlayIterator, using LowerBoundJnxOverlay.
    /// </summary>
    internal static unsafe NativeStd.JnxOverlayMap.iterator* FindJnxOverlayIterator(NativeStd.JnxOverlayMap* map, NativeStd.JnxOverlayMap.iterator* it, Database.JnxOverlayDataId_t* _Keyval)
    {
            SetJnxOverlayIteratorNode(it, LowerBoundJnxOverlay(map, _Keyval), map);
            var result = it;
            return result;
    }
    /// <summary>
    /// JNX counterpart of InsertKmlOverlayKey: InsertJnxOverlayCore fills inserted, which is
    /// returned.
    /// </summary>
    internal static unsafe NativeStd.JnxOverlayInsertResult* InsertJnxOverlayKey(NativeStd.JnxOverlayMap* map, NativeStd.JnxOverlayInsertResult* inserted, Database.JnxOverlayDataId_t* _Keyval)
    {
            InsertJnxOverlayCore(map, inserted, _Keyval);
            var result = inserted;
            return result;
    }
    /// <summary>
    /// Checks that the iterator is attached and that its node is not the head sentinel at container
    /// offset 24, then returns the value address inside the current node from GetNodeValueAddress.
    /// </summary>
    internal static unsafe NativeStd.BlockEntry* BlockEntryAt(NativeStd.BlockList.const_iterator* it)
    {
            if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)it))
            {
                _invalid_parameter_noinfo();
            }
            if (*(Ptr32*)(((IntPtr)it + 4).ToPointer()) == *(Ptr32*)(((IntPtr)GetIteratorContainer((NativeStd._Iterator_base_aux*)it) + 24).ToPointer()))
            {
                _invalid_parameter_noinfo();
            }
            var entry = GetNodeValueAddress((global::NativeStd.GroundOverlayTree._Node*)(*(Ptr32*)(((IntPtr)it + 4).ToPointer())));
            return entry;
    }
    /// <summary>
    /// In-order successor for block trees. Here GetNodeLeftLink acts as the right-child link,
    /// GetNodeRootLink as the left-child link, and GetNodeRightLink as the parent link; the climb
    /// below and LeftmostBlockNode follow that arrangement.
    /// </summary>
    internal static unsafe void StepBlockIterator(NativeStd.BlockList.const_iterator* it)
    {
            if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)it))
            {
                _invalid_parameter_noinfo();
            }
            // A node with its nil flag set, such as the head, cannot be advanced. Otherwise a real
            // right child makes the successor the leftmost node of that right subtree.
            if (*(sbyte*)GetNodeIsNilFlag((global::NativeStd.OverlayDataTree._Node*)(*(Ptr32*)(((IntPtr)it + 4).ToPointer()))) != 0)
            {
                _invalid_parameter_noinfo();
            }
            else if (*(sbyte*)GetNodeIsNilFlag((global::NativeStd.OverlayDataTree._Node*)(*(Ptr32*)GetNodeLeftLink((global::NativeStd.GroundOverlayTree._Node*)(*(Ptr32*)(((IntPtr)it + 4).ToPointer()))))) == 0)
            {
                *(Ptr32*)(((IntPtr)it + 4).ToPointer()) = LeftmostBlockNode((global::NativeStd.BlockTreeNodes._Node*)(*(Ptr32*)GetNodeLeftLink((global::NativeStd.GroundOverlayTree._Node*)(*(Ptr32*)(((IntPtr)it + 4).ToPointer())))));
            }
            else
            {
                // No right child: climb while the current node is the right child of its parent.
                // The first ancestor reached from a left subtree comes next, or the head once the
                // root is passed.
                NativeStd.BlockTreeNodes._Node* parent;
                while (true)
                {
                    parent = (global::NativeStd.BlockTreeNodes._Node*)(*(Ptr32*)GetNodeRightLink((global::NativeStd.GroundOverlayTree._Node*)(*(Ptr32*)(((IntPtr)it + 4).ToPointer()))));
                    // Stops at a nil parent, or when the current node differs from the parent's
                    // right child, which is read through GetNodeLeftLink here.
                    if (*(sbyte*)GetNodeIsNilFlag((global::NativeStd.OverlayDataTree._Node*)(parent)) != 0 || *(Ptr32*)(((IntPtr)it + 4).ToPointer()) != *(Ptr32*)GetNodeLeftLink((global::NativeStd.GroundOverlayTree._Node*)(parent)))
                    {
                        break;
                    }
                    *(Ptr32*)(((IntPtr)it + 4).ToPointer()) = parent;
                }
                *(Ptr32*)(((IntPtr)it + 4).ToPointer()) = parent;
            }
    }
    /// <summary>
    /// Passes through to StepKmlOverlayConstIterator, which moves to the predecessor via
    /// DecrementKmlOverlayIterator; the mutable iterator is reinterpreted as the const one, so the
    /// two share a layout.
    /// </summary>
    internal static unsafe NativeStd.KmlOverlayMap.iterator* StepKmlOverlayIterator(NativeStd.KmlOverlayMap.iterator* it)
    {
            StepKmlOverlayConstIterator(((NativeStd.KmlOverlayMap.const_iterator*)it));
            var result = it;
            return result;
    }
    /// <summary>
    /// Binds the iterator to the node chosen by LowerBoundUintMap for *_Keyval, which is the head
    /// sentinel when no key qualifies.
    /// </summary>
    internal static unsafe NativeStd.TreeContainerCompact.iterator* FindUintMapIterator(NativeStd.TreeContainerCompact* map, NativeStd.TreeContainerCompact.iterator* it, uint* _Keyval)
    {
            SetUintMapIteratorNode(it, LowerBoundUintMap(map, _Keyval), map);
            var result = it;
            return result;
    }
    /// <summary>
    /// Positions the iterator at the node read from the list's GetTreeRootLink slot.
    /// </summary>
    internal static unsafe NativeStd.BlockList.iterator* InitBlockListEnd(NativeStd.BlockList* list, NativeStd.BlockList.iterator* it)
    {
            InitBlockIteratorAt(it, (global::NativeStd.BlockTreeNodes._Node*)(*(Ptr32*)GetTreeRootLink(list)), list);
            var result = it;
            return result;
    }
    /// <summary>
    /// Positions the iterator at the head sentinel held 24 bytes into the list, the node that
    /// BlockEntryAt refuses to dereference.
    /// </summary>
    internal static unsafe NativeStd.BlockList.iterator* InitBlockListBegin(NativeStd.BlockList* list, NativeStd.BlockList.iterator* it)
    {
            InitBlockIteratorAt(it, (NativeStd.BlockTreeNodes._Node*)(*(Ptr32*)(((IntPtr)list + 24).ToPointer())).ToPointer(), list);
            var result = it;
            return result;
    }
    /// <summary>
    /// Gives the list a fresh head from BuyBlockListHead and sets its nil flag. It then points the
    /// head-link, root-link and tail slots back at the head itself and zeroes the field at offset
    /// 28, leaving a tree whose only node is the sentinel.
    /// </summary>
    internal static unsafe void ResetBlockList(NativeStd.BlockList* list)
    {
            *(Ptr32*)(((IntPtr)list + 24).ToPointer()) = BuyBlockListHead(list);
            *(sbyte*)GetNodeIsNilFlag((global::NativeStd.OverlayDataTree._Node*)(*(Ptr32*)(((IntPtr)list + 24).ToPointer()))) = 1;
            *(Ptr32*)GetTreeHeadLink(list) = *(Ptr32*)(((IntPtr)list + 24).ToPointer());
            *(Ptr32*)GetTreeRootLink(list) = *(Ptr32*)(((IntPtr)list + 24).ToPointer());
            *(Ptr32*)BlockListTailLink(list) = *(Ptr32*)(((IntPtr)list + 24).ToPointer());
            *(Ptr32*)(((IntPtr)list + 28).ToPointer()) = IntPtr.Zero;
    }
    /// <summary>
    /// Follows GetNodeRootLink, the left-child link in this tree, until the next child is nil, and
    /// returns the smallest node of the subtree.
    /// </summary>
    internal static unsafe NativeStd.BlockTreeNodes._Node* LeftmostBlockNode(NativeStd.BlockTreeNodes._Node* _Pnode)
    {
            while (*(sbyte*)GetNodeIsNilFlag((global::NativeStd.OverlayDataTree._Node*)(*(Ptr32*)GetNodeRootLink((global::NativeStd.GroundOverlayTree._Node*)(_Pnode)))) == 0)
            {
                _Pnode = (global::NativeStd.BlockTreeNodes._Node*)(*(Ptr32*)GetNodeRootLink((global::NativeStd.GroundOverlayTree._Node*)(_Pnode)));
            }
            var leftmost = _Pnode;
            return leftmost;
    }
    
    /// <summary>
    /// Marked as a special-name member; it ignores other and returns traits, so this assignment
    /// copies nothing.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe NativeStd.NativePointerOps* AssignNodeTraits(NativeStd.NativePointerOps* traits, NativeStd.NativePointerOps* other)
    {
            return traits;
    }
    /// <summary>
    /// Releases the node's memory with delete. The allocator and count are not read, so only the
    /// single node at _Ptr is freed.
    /// </summary>
    internal static unsafe void FreeBlockNode(NativeStd.BlockAllocator* allocator, NativeStd.BlockTreeNodes._Node* _Ptr, uint count)
    {
            delete(((void*)_Ptr));
    }
    /// <summary>
    /// Forwards to NoopDestroyBlockPointer, whose body is empty, so the stored pointer and its
    /// target are left untouched.
    /// </summary>
    internal static unsafe void DestroyBlockPointer(NativeStd.BlockNodeAllocator* allocator, NativeStd.BlockTreeNodes._Node** _Ptr)
    {
            NoopDestroyBlockPointer(_Ptr);
    }
    /// <summary>
    /// Passes the exchange operator 20 bytes into the map to MaxAllocationCount. That method
    /// ignores its argument, so the answer is the same for every map.
    /// </summary>
    internal static unsafe uint KmlOverlayMaxSize(NativeStd.KmlOverlayMap* map)
    {
            var maxSize = MaxAllocationCount(((NativeStd.ExchangeOperator*)((IntPtr)map + 20)));
            return maxSize;
    }
    /// <summary>
    /// Buys a new head and sets its nil flag. It then points the root, leftmost and rightmost slots
    /// at the head and zeroes the field at offset 28, so the begin and end helpers both land on the
    /// head of the empty map.
    /// </summary>
    internal static unsafe void ResetKmlOverlayMap(NativeStd.KmlOverlayMap* map)
    {
            *(Ptr32*)(((IntPtr)map + 24).ToPointer()) = BuyKmlOverlayHead(map);
            *(sbyte*)KmlNodeIsNilFlag(*(Ptr32*)(((IntPtr)map + 24).ToPointer())) = 1;
            *(Ptr32*)KmlOverlayRootLink(map) = *(Ptr32*)(((IntPtr)map + 24).ToPointer());
            *(Ptr32*)KmlOverlayLeftmostLink(map) = *(Ptr32*)(((IntPtr)map + 24).ToPointer());
            *(Ptr32*)KmlOverlayRightmostLink(map) = *(Ptr32*)(((IntPtr)map + 24).ToPointer());
            *(Ptr32*)(((IntPtr)map + 28).ToPointer()) = IntPtr.Zero;
    }
    /// <summary>
    /// Lower-bound walk from the root. When the comparator at map offset 8 returns true for (node
    /// key, _Keyval), the node is too small and the walk goes right. Otherwise the node becomes the
    /// candidate and the walk goes left. With a less-than comparator and keys 10, 20 and 30,
    /// searching 20 returns 20, searching 25 returns 30, and searching 35 returns the head.
    /// </summary>
    internal static unsafe NativeStd.KmlTreeNodes._Node* LowerBoundKmlOverlay(NativeStd.KmlOverlayMap* map, Database.KmlOverlayDataId_t* _Keyval)
    {
            var node = *(Ptr32*)KmlOverlayRootLink(map);
            // The head sentinel at offset 24 is the answer when no node is ever taken as a
            // candidate, including on an empty map where the root is the head.
            var bound = *(Ptr32*)(((IntPtr)map + 24).ToPointer());
            while (*(sbyte*)KmlNodeIsNilFlag(node) == 0)
            {
                if (CompareKmlKeys((NativeStd.KmlMapCompare*)((IntPtr)map + 8), KmlOverlayDataIdOfNode((global::NativeStd.KmlTreeNodes._Node*)(node)), _Keyval))
                {
                    node = *(Ptr32*)KmlNodeRightLink(node);
                }
                else
                {
                    bound = node;
                    node = *(Ptr32*)KmlNodeLeftLink(node);
                }
            }
            var result = bound;
            return (global::NativeStd.KmlTreeNodes._Node*)(result);
    }
    /// <summary>
    /// The same lower-bound walk over JNX nodes, with GetSetNodeValue2 supplying each node's key
    /// and the comparator again at offset 8.
    /// </summary>
    internal static unsafe NativeStd.JnxTreeNodes._Node* LowerBoundJnxOverlay(NativeStd.JnxOverlayMap* map, Database.JnxOverlayDataId_t* _Keyval)
    {
            var node = *(Ptr32*)JnxOverlayRootLink(map);
            var bound = *(Ptr32*)(((IntPtr)map + 24).ToPointer());
            while (*(sbyte*)JnxNodeIsNilFlag(node) == 0)
            {
                if (CompareKeys((NativeStd.KeyedMapCompare*)((IntPtr)map + 8), GetSetNodeValue2(node), _Keyval))
                {
                    node = *(Ptr32*)JnxNodeRightLink(node);
                }
                else
                {
                    bound = node;
                    node = *(Ptr32*)JnxNodeLeftLink(node);
                }
            }
            var result = bound;
            return (global::NativeStd.JnxTreeNodes._Node*)(result);
    }
    /// <summary>
    /// Moves the iterator to its predecessor through DecrementKmlOverlayIterator and returns it.
    /// </summary>
    internal static unsafe NativeStd.KmlOverlayMap.const_iterator* StepKmlOverlayConstIterator(NativeStd.KmlOverlayMap.const_iterator* it)
    {
            DecrementKmlOverlayIterator(it);
            var result = it;
            return result;
    }
    /// <summary>
    /// The same lower-bound walk over uint keys read with UintNodeKey, using the comparer at map
    /// offset 8; the head at offset 24 is the fallback.
    /// </summary>
    internal static unsafe NativeStd.UintTreeNodes._Node* LowerBoundUintMap(NativeStd.TreeContainerCompact* map, uint* _Keyval)
    {
            var node = *(Ptr32*)UintMapRootLink(map);
            var bound = *(Ptr32*)(((IntPtr)map + 24).ToPointer());
            while (*(sbyte*)UintNodeIsNilFlag(node) == 0)
            {
                if (CompareUintKeys((NativeStd.MapComparer*)((IntPtr)map + 8), UintNodeKey(node), _Keyval))
                {
                    node = *(Ptr32*)UintNodeRightLink(node);
                }
                else
                {
                    bound = node;
                    node = *(Ptr32*)UintNodeLeftLink(node);
                }
            }
            var result = bound;
            return (global::NativeStd.UintTreeNodes._Node*)(result);
    }
    /// <summary>
    /// Ignores op and returns 71582788. The constant is positive, so the 0 &lt; limit test selects
    /// it and the fallback of 1 is not reached.
    /// </summary>
    internal static unsafe uint MaxAllocationCount(NativeStd.ExchangeOperator* op)
    {
            var limit = 71582788U;
            uint count;
            if (0U < limit)
            {
                count = limit;
            }
            else
            {
                count = 1U;
            }
            var result = count;
            return result;
    }
    /// <summary>
    /// Frees every node below the root held in GetTreeHeadLink, then points the root slot back at
    /// the head, zeroes offset 28 and resets the other two slots to the head. The head itself is
    /// kept, so the list ends empty but still usable.
    /// </summary>
    internal static unsafe void ClearBlockList(NativeStd.BlockList* list)
    {
            // Must run before the root slot is overwritten, because the old root is the only way
            // to reach the nodes being freed.
            DestroyBlockSubtree(list, (global::NativeStd.BlockTreeNodes._Node*)(*(Ptr32*)GetTreeHeadLink(list)));
            *(Ptr32*)GetTreeHeadLink(list) = *(Ptr32*)(((IntPtr)list + 24).ToPointer());
            *(Ptr32*)(((IntPtr)list + 28).ToPointer()) = IntPtr.Zero;
            *(Ptr32*)GetTreeRootLink(list) = *(Ptr32*)(((IntPtr)list + 24).ToPointer());
            *(Ptr32*)BlockListTailLink(list) = *(Ptr32*)(((IntPtr)list + 24).ToPointer());
    }
    /// <summary>
    /// Returns the address of the head's GetNodeLeftLink slot, which is the right-child link in
    /// this tree and the slot the reset and clear code point back at the head.
    /// </summary>
    internal static unsafe NativeStd.BlockTreeNodes._Node** BlockListTailLink(NativeStd.BlockList* list)
    {
            var tail = GetNodeLeftLink((global::NativeStd.GroundOverlayTree._Node*)(*(Ptr32*)(((IntPtr)list + 24).ToPointer())));
            return (global::NativeStd.BlockTreeNodes._Node**)(tail);
    }
    /// <summary>
    /// Allocates _Count KML nodes through AllocateArray; the map argument is not read.
    /// </summary>
    internal static unsafe NativeStd.KmlTreeNodes._Node* AllocateKmlNodes(NativeStd.KmlMapBase* map, uint _Count)
    {
            var nodes = AllocateArray<NativeStd.KmlTreeNodes._Node>(_Count, null);
            return nodes;
    }
    /// <summary>
    /// Moves to the in-order predecessor. From a nil node, such as the head, it jumps to the node
    /// in the head's right link. With a real left child, the predecessor is the rightmost node of
    /// that subtree, found by KmlRightmostNode.
    /// </summary>
    internal static unsafe void DecrementKmlOverlayIterator(NativeStd.KmlOverlayMap.const_iterator* it)
    {
            if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)it))
            {
                _invalid_parameter_noinfo();
            }
            if (*(sbyte*)KmlNodeIsNilFlag(*(Ptr32*)(((IntPtr)it + 4).ToPointer())) != 0)
            {
                *(Ptr32*)(((IntPtr)it + 4).ToPointer()) = *(Ptr32*)KmlNodeRightLink(*(Ptr32*)(((IntPtr)it + 4).ToPointer()));
                // Landing on a nil node again means there is nothing to step back to, so this is
                // reported.
                if (*(sbyte*)KmlNodeIsNilFlag(*(Ptr32*)(((IntPtr)it + 4).ToPointer())) != 0)
                {
                    _invalid_parameter_noinfo();
                }
            }
            else if (*(sbyte*)KmlNodeIsNilFlag(*(Ptr32*)KmlNodeLeftLink(*(Ptr32*)(((IntPtr)it + 4).ToPointer()))) == 0)
            {
                *(Ptr32*)(((IntPtr)it + 4).ToPointer()) = KmlRightmostNode(*(Ptr32*)KmlNodeLeftLink(*(Ptr32*)(((IntPtr)it + 4).ToPointer())));
            }
            else
            {
                // No left subtree: climb while the current node is its parent's left child, and
                // the parent where the climb stops comes next. With 10, 20 and 30 rooted at 20,
                // stepping back from 30 reaches 20 from the right, so 20 is next. From 10 the
                // climb passes 20 and the iterator ends on the head.
                NativeStd.KmlTreeNodes._Node* parent;
                while (true)
                {
                    parent = (global::NativeStd.KmlTreeNodes._Node*)(*(Ptr32*)KmlNodeParentLink(*(Ptr32*)(((IntPtr)it + 4).ToPointer())));
                    if (*(sbyte*)KmlNodeIsNilFlag(parent) != 0 || *(Ptr32*)(((IntPtr)it + 4).ToPointer()) != *(Ptr32*)KmlNodeLeftLink(parent))
                    {
                        break;
                    }
                    *(Ptr32*)(((IntPtr)it + 4).ToPointer()) = parent;
                }
                // Reports if the node reached carries the nil flag; otherwise the parent where the
                // climb stopped becomes current.
                if (*(sbyte*)KmlNodeIsNilFlag(*(Ptr32*)(((IntPtr)it + 4).ToPointer())) != 0)
                {
                    _invalid_parameter_noinfo();
                }
                else
                {
                    *(Ptr32*)(((IntPtr)it + 4).ToPointer()) = parent;
                }
            }
    }
    /// <summary>
    /// Binds the iterator to _Pnode within _Plist through its const-iterator view and returns it.
    /// </summary>
    internal static unsafe NativeStd.BlockList.iterator* InitBlockIteratorAt(NativeStd.BlockList.iterator* it, NativeStd.BlockTreeNodes._Node* _Pnode, NativeStd.BlockList* _Plist)
    {
            BindIteratorToNode(((NativeStd.BlockList.const_iterator*)it), (global::NativeStd.GroundOverlayTree._Node*)(_Pnode), _Plist);
            return it;
    }
    /// <summary>
    /// Returns the address 240 bytes into the node as a raw byte pointer.
    /// </summary>
    internal static unsafe sbyte* BlockNodeStorage(NativeStd.BlockTreeNodes._Node* _Pnode)
    {
            var storage = ((sbyte*)((IntPtr)_Pnode + 240));
            return storage;
    }
    /// <summary>
    /// Frees a subtree. It recurses into the right subtree (GetNodeLeftLink) and then moves down
    /// the left link (GetNodeRootLink) in the loop, so recursion depth grows only with right links.
    /// The next pointer is read before the node is torn down, because the node's memory is gone
    /// afterwards. DeallocateBlockNode destroys the entry first, then FreeBlockNode releases the
    /// memory; both receive the allocator at list offset 12.
    /// </summary>
    internal static unsafe void DestroyBlockSubtree(NativeStd.BlockList* list, NativeStd.BlockTreeNodes._Node* _Rootnode)
    {
            var next = _Rootnode;
            while (*(sbyte*)GetNodeIsNilFlag((global::NativeStd.OverlayDataTree._Node*)(next)) == 0)
            {
                DestroyBlockSubtree(list, (global::NativeStd.BlockTreeNodes._Node*)(*(Ptr32*)GetNodeLeftLink((global::NativeStd.GroundOverlayTree._Node*)(next))));
                next = (global::NativeStd.BlockTreeNodes._Node*)(*(Ptr32*)GetNodeRootLink((global::NativeStd.GroundOverlayTree._Node*)(next)));
                DeallocateBlockNode(((NativeStd.BlockAllocator*)((IntPtr)list + 12)), _Rootnode);
                FreeBlockNode(((NativeStd.BlockAllocator*)((IntPtr)list + 12)), _Rootnode, 1U);
                _Rootnode = next;
            }
    }
    /// <summary>
    /// Left rotation at _Wherenode. Its right child (GetNodeLeftLink) becomes the pivot, the
    /// pivot's left subtree moves under _Wherenode, and the pivot takes _Wherenode's place under
    /// the parent (GetNodeRightLink) or as root. _Wherenode then becomes the pivot's left child.
    /// With A having right child B whose left child is C, afterwards B holds A on its left and C
    /// hangs on A's right, and in-order order is unchanged.
    /// </summary>
    internal static unsafe void RotateBlockLeft(NativeStd.BlockList* list, NativeStd.BlockTreeNodes._Node* _Wherenode)
    {
            var pivot = *(Ptr32*)GetNodeLeftLink((global::NativeStd.GroundOverlayTree._Node*)(_Wherenode));
            *(Ptr32*)GetNodeLeftLink((global::NativeStd.GroundOverlayTree._Node*)(_Wherenode)) = *(Ptr32*)GetNodeRootLink((global::NativeStd.GroundOverlayTree._Node*)(pivot));
            // Only a real moved subtree gets its parent link rewritten; a nil child is left as it
            // is.
            if (*(sbyte*)GetNodeIsNilFlag((global::NativeStd.OverlayDataTree._Node*)(*(Ptr32*)GetNodeRootLink((global::NativeStd.GroundOverlayTree._Node*)(pivot)))) == 0)
            {
                *(Ptr32*)GetNodeRightLink((global::NativeStd.GroundOverlayTree._Node*)(*(Ptr32*)GetNodeRootLink((global::NativeStd.GroundOverlayTree._Node*)(pivot)))) = _Wherenode;
            }
            *(Ptr32*)GetNodeRightLink((global::NativeStd.GroundOverlayTree._Node*)(pivot)) = *(Ptr32*)GetNodeRightLink((global::NativeStd.GroundOverlayTree._Node*)(_Wherenode));
            // _Wherenode's parent link still holds the old parent here, and this three-way choice
            // depends on it; it is overwritten in the last statement. GetTreeHeadLink holds the
            // root.
            if ((IntPtr)_Wherenode == (IntPtr)((uint)(*(int*)GetTreeHeadLink(list))))
            {
                *(Ptr32*)GetTreeHeadLink(list) = pivot;
            }
            else if ((IntPtr)_Wherenode == (IntPtr)((uint)(*(int*)GetNodeRootLink((global::NativeStd.GroundOverlayTree._Node*)(*(Ptr32*)GetNodeRightLink((global::NativeStd.GroundOverlayTree._Node*)(_Wherenode)))))))
            {
                *(Ptr32*)GetNodeRootLink((global::NativeStd.GroundOverlayTree._Node*)(*(Ptr32*)GetNodeRightLink((global::NativeStd.GroundOverlayTree._Node*)(_Wherenode)))) = pivot;
            }
            else
            {
                *(Ptr32*)GetNodeLeftLink((global::NativeStd.GroundOverlayTree._Node*)(*(Ptr32*)GetNodeRightLink((global::NativeStd.GroundOverlayTree._Node*)(_Wherenode)))) = pivot;
            }
            *(Ptr32*)GetNodeRootLink((global::NativeStd.GroundOverlayTree._Node*)(pivot)) = _Wherenode;
            *(Ptr32*)GetNodeRightLink((global::NativeStd.GroundOverlayTree._Node*)(_Wherenode)) = pivot;
    }
    /// <summary>
    /// Follows GetNodeLeftLink, the right-child link in this tree, until the next child is nil, and
    /// returns the largest node of the subtree.
    /// </summary>
    internal static unsafe NativeStd.BlockTreeNodes._Node* RightmostBlockNode(NativeStd.BlockTreeNodes._Node* _Pnode)
    {
            while (*(sbyte*)GetNodeIsNilFlag((global::NativeStd.OverlayDataTree._Node*)(*(Ptr32*)GetNodeLeftLink((global::NativeStd.GroundOverlayTree._Node*)(_Pnode)))) == 0)
            {
                _Pnode = (global::NativeStd.BlockTreeNodes._Node*)(*(Ptr32*)GetNodeLeftLink((global::NativeStd.GroundOverlayTree._Node*)(_Pnode)));
            }
            var rightmost = _Pnode;
            return rightmost;
    }
    /// <summary>
    /// Right rotation, the mirror of RotateBlockLeft. The left child (GetNodeRootLink) becomes the
    /// pivot and its right subtree (GetNodeLeftLink) moves under _Wherenode. The pivot replaces
    /// _Wherenode under the parent or as root, and _Wherenode becomes the pivot's right child.
    /// </summary>
    internal static unsafe void RotateBlockRight(NativeStd.BlockList* list, NativeStd.BlockTreeNodes._Node* _Wherenode)
    {
            var pivot = *(Ptr32*)GetNodeRootLink((global::NativeStd.GroundOverlayTree._Node*)(_Wherenode));
            *(Ptr32*)GetNodeRootLink((global::NativeStd.GroundOverlayTree._Node*)(_Wherenode)) = *(Ptr32*)GetNodeLeftLink((global::NativeStd.GroundOverlayTree._Node*)(pivot));
            // The moved subtree's parent link is updated only when it is a real node.
            if (*(sbyte*)GetNodeIsNilFlag((global::NativeStd.OverlayDataTree._Node*)(*(Ptr32*)GetNodeLeftLink((global::NativeStd.GroundOverlayTree._Node*)(pivot)))) == 0)
            {
                *(Ptr32*)GetNodeRightLink((global::NativeStd.GroundOverlayTree._Node*)(*(Ptr32*)GetNodeLeftLink((global::NativeStd.GroundOverlayTree._Node*)(pivot)))) = _Wherenode;
            }
            *(Ptr32*)GetNodeRightLink((global::NativeStd.GroundOverlayTree._Node*)(pivot)) = *(Ptr32*)GetNodeRightLink((global::NativeStd.GroundOverlayTree._Node*)(_Wherenode));
            // The old parent link of _Wherenode is still in place and decides which parent slot
            // receives the pivot; it changes only in the final statement.
            if ((IntPtr)_Wherenode == (IntPtr)((uint)(*(int*)GetTreeHeadLink(list))))
            {
                *(Ptr32*)GetTreeHeadLink(list) = pivot;
            }
            else if ((IntPtr)_Wherenode == (IntPtr)((uint)(*(int*)GetNodeLeftLink((global::NativeStd.GroundOverlayTree._Node*)(*(Ptr32*)GetNodeRightLink((global::NativeStd.GroundOverlayTree._Node*)(_Wherenode)))))))
            {
                *(Ptr32*)GetNodeLeftLink((global::NativeStd.GroundOverlayTree._Node*)(*(Ptr32*)GetNodeRightLink((global::NativeStd.GroundOverlayTree._Node*)(_Wherenode)))) = pivot;
            }
            else
            {
                *(Ptr32*)GetNodeRootLink((global::NativeStd.GroundOverlayTree._Node*)(*(Ptr32*)GetNodeRightLink((global::NativeStd.GroundOverlayTree._Node*)(_Wherenode)))) = pivot;
            }
            *(Ptr32*)GetNodeLeftLink((global::NativeStd.GroundOverlayTree._Node*)(pivot)) = _Wherenode;
            *(Ptr32*)GetNodeRightLink((global::NativeStd.GroundOverlayTree._Node*)(_Wherenode)) = pivot;
    }
    /// <summary>
    /// Allocates _Count block nodes through AllocateArray; the allocator is not read.
    /// </summary>
    internal static unsafe NativeStd.BlockTreeNodes._Node* AllocateBlockNodes(NativeStd.BlockAllocator* allocator, uint _Count)
    {
            var nodes = AllocateArray<NativeStd.BlockTreeNodes._Node>(_Count, null);
            return nodes;
    }
    /// <summary>
    /// Tears down the node's stored entry through DestroyBlockNodeValue without releasing the
    /// node's memory.
    /// </summary>
    internal static unsafe void DeallocateBlockNode(NativeStd.BlockAllocator* allocator, NativeStd.BlockTreeNodes._Node* _Ptr)
    {
            DestroyBlockNodeValue(_Ptr);
    }
    /// <summary>
    /// Copies *_Val into the pointer slot at _Ptr through AllocateBlockLink; the allocator is not
    /// read.
    /// </summary>
    internal static unsafe void ConstructBlockLink(NativeStd.BlockNodeAllocator* allocator, NativeStd.BlockTreeNodes._Node** _Ptr, NativeStd.BlockTreeNodes._Node** _Val)
    {
            AllocateBlockLink(_Ptr, _Val);
    }
    /// <summary>
    /// Copies *_Val into the pointer slot at _Ptr through AllocateKmlLink; the allocator is not
    /// read.
    /// </summary>
    internal static unsafe void ConstructKmlLink(NativeStd.KmlAllocator* allocator, NativeStd.KmlTreeNodes._Node** _Ptr, NativeStd.KmlTreeNodes._Node** _Val)
    {
            AllocateKmlLink(_Ptr, _Val);
    }
    /// <summary>
    /// Calls InitKmlOverlayTag with the container and position and returns holder; this body
    /// removes nothing.
    /// </summary>
    internal static unsafe NativeStd.IteratorTagHolder* EraseKmlOverlayRange(NativeStd.IteratorTagHolder* holder, NativeStd.KmlOverlayDataIdSet* _Cont, NativeStd.KmlOverlayMap.iterator _Where)
    {
            InitKmlOverlayTag(holder, _Cont, _Where);
            var result = holder;
            return result;
    }
    /// <summary>
    /// Calls InitJnxOverlayTag with the container and position and returns holder; this body
    /// removes nothing.
    /// </summary>
    internal static unsafe NativeStd.IteratorTagHolderAlt* EraseJnxOverlayRange(NativeStd.IteratorTagHolderAlt* holder, NativeStd.JnxOverlayDataIdSet* _Cont, NativeStd.JnxOverlayMap.iterator _Where)
    {
            InitJnxOverlayTag(holder, _Cont, _Where);
            var result = holder;
            return result;
    }
    /// <summary>
    /// Always returns null, as does every Null* helper in this file; callers can use only the
    /// pointer type of the result, never its value.
    /// </summary>
    internal static unsafe boost.KmlForeachBeginType* NullKmlForeachBegin(NativeStd.KmlOverlayDataIdSet* set)
    {
            boost.KmlForeachBeginType* result = null;
            return result;
    }
    internal static unsafe boost.mpl.KmlForeachMplBeginType* NullForeachMplBegin(boost.KmlForeachBeginType* begin)
    {
            boost.mpl.KmlForeachMplBeginType* result = null;
            return result;
    }
    /// <summary>
    /// Returns null whatever the set or count is.
    /// </summary>
    internal static unsafe boost.mpl.ForeachMarker* NullKmlForeachCount(NativeStd.KmlOverlayDataIdSet* set, int count)
    {
            boost.mpl.ForeachMarker* result = null;
            return result;
    }
    internal static unsafe boost.mpl.KmlForeachMplStepType* NullForeachMplStep(boost.mpl.KmlForeachMplBeginType* begin, boost.mpl.ForeachMarker* marker)
    {
            boost.mpl.KmlForeachMplStepType* result = null;
            return result;
    }
    internal static unsafe boost.@foreach.KmlForeachRefType* NullKmlForeachRef(NativeStd.KmlOverlayDataIdSet** set, boost_foreach_argument_dependent_lookup_hack hack)
    {
            boost.@foreach.KmlForeachRefType* result = null;
            return result;
    }
    internal static unsafe boost.mpl.KmlForeachMplEndType* NullForeachMplEnd(boost.@foreach.KmlForeachRefType* reference)
    {
            boost.mpl.KmlForeachMplEndType* result = null;
            return result;
    }
    internal static unsafe boost.@foreach.KmlForeachRefEndType* NullKmlForeachRefEnd(NativeStd.KmlOverlayDataIdSet** set, boost_foreach_argument_dependent_lookup_hack hack)
    {
            boost.@foreach.KmlForeachRefEndType* result = null;
            return result;
    }
    internal static unsafe boost.mpl.KmlForeachMplNextType* NullForeachMplNext(boost.mpl.KmlForeachMplEndType* end, boost.@foreach.KmlForeachRefEndType* reference)
    {
            boost.mpl.KmlForeachMplNextType* result = null;
            return result;
    }
    internal static unsafe boost.mpl.KmlForeachMplCombineType* NullForeachMplCombine(boost.mpl.KmlForeachMplStepType* step, boost.mpl.KmlForeachMplNextType* next)
    {
            boost.mpl.KmlForeachMplCombineType* result = null;
            return result;
    }
    internal static unsafe boost.KmlForeachEndType* NullKmlForeachEnd(NativeStd.KmlOverlayDataIdSet* set)
    {
            boost.KmlForeachEndType* result = null;
            return result;
    }
    internal static unsafe boost.foreach_detail_.KmlForeachAtType* NullKmlForeachAt(NativeStd.KmlOverlayDataIdSet* set, boost.mpl.ForeachMarker* marker)
    {
            boost.foreach_detail_.KmlForeachAtType* result = null;
            return result;
    }

    /// <summary>
    /// True when the cursor and end iterators, each stored at the start of its auto_any storage,
    /// compare equal through KmlIteratorsEqual; tag is not read.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsKmlForeachAtEnd(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.auto_any_base* end, boost.foreach_detail_.KmlForeachAtType* tag)
    {
            bool atEnd = KmlIteratorsEqual(((NativeStd.KmlOverlayMap.const_iterator*)KmlForeachIterator(cur)), ((NativeStd.KmlOverlayMap.const_iterator*)KmlForeachIterator(end)));
            return atEnd;
    }
    /// <summary>
    /// Moves the cursor iterator forward in place through StepKmlOverlayIteratorForward.
    /// </summary>
    internal static unsafe void AdvanceKmlForeach(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.KmlForeachAtType* tag)
    {
            StepKmlOverlayIteratorForward(KmlForeachIterator(cur));
    }
    /// <summary>
    /// Reads the id under the cursor through KmlOverlayDataIdOfIterator, which reports a detached
    /// cursor or one sitting on the head.
    /// </summary>
    internal static unsafe Database.KmlOverlayDataId_t* CurrentKmlOverlayDataId(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.KmlForeachAtType* tag)
    {
            var id = KmlOverlayDataIdOfIterator(KmlForeachIterator(cur));
            return id;
    }
    /// <summary>
    /// JNX counterparts of the KML null-returning helpers; each one returns null.
    /// </summary>
    internal static unsafe boost.JnxForeachBeginType* NullJnxForeachBegin(NativeStd.JnxOverlayDataIdSet* set)
    {
            boost.JnxForeachBeginType* result = null;
            return result;
    }
    internal static unsafe boost.mpl.JnxForeachMplBeginType* NullJnxForeachMplBegin(boost.JnxForeachBeginType* begin)
    {
            boost.mpl.JnxForeachMplBeginType* result = null;
            return result;
    }
    internal static unsafe boost.mpl.ForeachMarker* NullJnxForeachCount(NativeStd.JnxOverlayDataIdSet* set, int count)
    {
            boost.mpl.ForeachMarker* result = null;
            return result;
    }
    internal static unsafe boost.mpl.JnxForeachMplStepType* NullJnxForeachMplStep(boost.mpl.JnxForeachMplBeginType* begin, boost.mpl.ForeachMarker* marker)
    {
            boost.mpl.JnxForeachMplStepType* result = null;
            return result;
    }
    internal static unsafe boost.@foreach.JnxForeachRefType* NullJnxForeachRef(NativeStd.JnxOverlayDataIdSet** set, boost_foreach_argument_dependent_lookup_hack hack)
    {
            boost.@foreach.JnxForeachRefType* result = null;
            return result;
    }
    internal static unsafe boost.mpl.JnxForeachMplEndType* NullJnxForeachMplEnd(boost.@foreach.JnxForeachRefType* reference)
    {
            boost.mpl.JnxForeachMplEndType* result = null;
            return result;
    }
    internal static unsafe boost.@foreach.JnxForeachRefEndType* NullJnxForeachRefEnd(NativeStd.JnxOverlayDataIdSet** set, boost_foreach_argument_dependent_lookup_hack hack)
    {
            boost.@foreach.JnxForeachRefEndType* result = null;
            return result;
    }
    internal static unsafe boost.mpl.JnxForeachMplNextType* NullJnxForeachMplNext(boost.mpl.JnxForeachMplEndType* end, boost.@foreach.JnxForeachRefEndType* reference)
    {
            boost.mpl.JnxForeachMplNextType* result = null;
            return result;
    }
    internal static unsafe boost.mpl.JnxForeachMplCombineType* NullJnxForeachMplCombine(boost.mpl.JnxForeachMplStepType* step, boost.mpl.JnxForeachMplNextType* next)
    {
            boost.mpl.JnxForeachMplCombineType* result = null;
            return result;
    }
    internal static unsafe boost.JnxForeachEndType* NullJnxForeachEnd(NativeStd.JnxOverlayDataIdSet* set)
    {
            boost.JnxForeachEndType* result = null;
            return result;
    }
    internal static unsafe boost.foreach_detail_.JnxForeachAtType* NullJnxForeachAt(NativeStd.JnxOverlayDataIdSet* set, boost.mpl.ForeachMarker* marker)
    {
            boost.foreach_detail_.JnxForeachAtType* result = null;
            return result;
    }

    /// <summary>
    /// JNX end test with the same shape as IsKmlForeachAtEnd, comparing through JnxIteratorsEqual.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsJnxForeachAtEnd(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.auto_any_base* end, boost.foreach_detail_.JnxForeachAtType* tag)
    {
            bool atEnd = JnxIteratorsEqual(((NativeStd.JnxOverlayMap.const_iterator*)JnxForeachIterator(cur)), ((NativeStd.JnxOverlayMap.const_iterator*)JnxForeachIterator(end)));
            return atEnd;
    }
    /// <summary>
    /// Advances the JNX cursor through StepSetIterator.
    /// </summary>
    internal static unsafe void AdvanceJnxForeach(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.JnxForeachAtType* tag)
    {
            StepSetIterator(JnxForeachIterator(cur));
    }
    /// <summary>
    /// GetSetValue supplies the JNX id under the cursor.
    /// </summary>
    internal static unsafe Database.JnxOverlayDataId_t* CurrentJnxOverlayDataId(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.JnxForeachAtType* tag)
    {
            var id = GetSetValue(JnxForeachIterator(cur));
            return id;
    }
    /// <summary>
    /// The body is empty, so the pointer it receives is left as it is.
    /// </summary>
    internal static unsafe void NoopDestroyBlockPointer(NativeStd.BlockTreeNodes._Node** _Ptr)
    {
    }
    /// <summary>
    /// Returns allocator and ignores other; each Return* helper below likewise returns its first
    /// argument unchanged.
    /// </summary>
    internal static unsafe NativeStd.BlockNodeAllocator* ReturnBlockAllocator(NativeStd.BlockNodeAllocator* allocator, NativeStd.NativePointerOps* other)
    {
            return allocator;
    }
    internal static unsafe NativeStd.KmlAllocator* ReturnKmlAllocator(NativeStd.KmlAllocator* allocator, NativeStd.ExchangeOperator* other)
    {
            return allocator;
    }
    internal static unsafe NativeStd.BlockAllocator* ReturnBlockNodeAllocator(NativeStd.BlockAllocator* allocator, NativeStd.NativePointerOps* other)
    {
            return allocator;
    }
    /// <summary>
    /// Passes flags 0, so DeallocateBlockNodeRaw destroys the entry but leaves the memory for
    /// FreeBlockNode.
    /// </summary>
    internal static unsafe void DestroyBlockNodeValue(NativeStd.BlockTreeNodes._Node* _Ptr)
    {
            DeallocateBlockNodeRaw(_Ptr, 0U);
    }
    /// <summary>
    /// PlacementAllocate returns a 4-byte slot at _Ptr; when it is not null, the 32-bit node
    /// pointer held in *_Val is written into it.
    /// </summary>
    internal static unsafe void AllocateBlockLink(NativeStd.BlockTreeNodes._Node** _Ptr, NativeStd.BlockTreeNodes._Node** _Val)
    {
            NativeStd.BlockTreeNodes._Node** slot;
            var location = ((void*)_Ptr);
            slot = ((NativeStd.BlockTreeNodes._Node**)PlacementAllocate(4U, location));
            // A null slot means no storage was provided, so nothing is written.
            if (slot != null)
            {
                *(Ptr32*)slot = *(Ptr32*)_Val;
            }
    }
    internal static unsafe NativeStd.KmlMapBase* ReturnKmlMapBase(NativeStd.KmlMapBase* map, NativeStd.ExchangeOperator* other)
    {
            return map;
    }
    /// <summary>
    /// KML version of AllocateBlockLink: gets a 4-byte slot at _Ptr and, if it is not null, copies
    /// the pointer from *_Val.
    /// </summary>
    internal static unsafe void AllocateKmlLink(NativeStd.KmlTreeNodes._Node** _Ptr, NativeStd.KmlTreeNodes._Node** _Val)
    {
            NativeStd.KmlTreeNodes._Node** slot;
            var location = ((void*)_Ptr);
            slot = ((NativeStd.KmlTreeNodes._Node**)PlacementAllocate(4U, location));
            if (slot != null)
            {
                *(Ptr32*)slot = *(Ptr32*)_Val;
            }
    }
    internal static unsafe NativeStd.AllocatorHolder* ReturnHeapTraits(NativeStd.AllocatorHolder* holder, NativeStd.NativePointerOps* other)
    {
            return holder;
    }
    internal static unsafe NativeStd.AllocatorHolder* ReturnHeapBase(NativeStd.AllocatorHolder* holder, NativeStd.ExchangeOperator* other)
    {
            return holder;
    }
    /// <summary>
    /// Always destroys the entry at offset 16. Bit 0 of flags also deletes the node, so flags 0
    /// keeps the memory and flags 1 frees it. The node pointer is returned either way.
    /// </summary>
    internal static unsafe void* DeallocateBlockNodeRaw(NativeStd.BlockTreeNodes._Node* node, uint flags)
    {
            DestroyBlockNodeStorage(node);
            if ((flags & 1) != 0)
            {
                delete(((void*)node));
            }
            var released = ((void*)node);
            return released;
    }
    /// <summary>
    /// The block entry starts 16 bytes into the node and is torn down through DestroyBlockEntry.
    /// </summary>
    internal static unsafe void DestroyBlockNodeStorage(NativeStd.BlockTreeNodes._Node* node)
    {
            DestroyBlockEntry(((NativeStd.BlockEntry*)((IntPtr)node + 16)));
    }
    /// <summary>
    /// Views the iterator as a const iterator and reads the id with KmlOverlayDataIdOf, including
    /// its attachment and end checks.
    /// </summary>
    internal static unsafe Database.KmlOverlayDataId_t* KmlOverlayDataIdOfIterator(NativeStd.KmlOverlayMap.iterator* it)
    {
            var id = KmlOverlayDataIdOf(((NativeStd.KmlOverlayMap.const_iterator*)it));
            return id;
    }
    /// <summary>
    /// Increments through the const-iterator view with IncrementKmlOverlayIterator and returns the
    /// same iterator.
    /// </summary>
    internal static unsafe NativeStd.KmlOverlayMap.iterator* StepKmlOverlayIteratorForward(NativeStd.KmlOverlayMap.iterator* it)
    {
            IncrementKmlOverlayIterator(((NativeStd.KmlOverlayMap.const_iterator*)it));
            var result = it;
            return result;
    }
    /// <summary>
    /// Copies the 32-bit set pointer from *t into the first word of cursor and returns cursor.
    /// </summary>
    internal static unsafe boost.foreach_detail_.KmlForeachCursorType* InitKmlForeachCursor(boost.foreach_detail_.KmlForeachCursorType* cursor, NativeStd.KmlOverlayDataIdSet** t)
    {
            *(Ptr32*)cursor = *(Ptr32*)t;
            return cursor;
    }
    /// <summary>
    /// JNX counterpart of InitKmlForeachCursor: copies the set pointer into the cursor's first
    /// word.
    /// </summary>
    internal static unsafe boost.foreach_detail_.JnxForeachCursorType* InitJnxForeachCursor(boost.foreach_detail_.JnxForeachCursorType* cursor, NativeStd.JnxOverlayDataIdSet** t)
    {
            *(Ptr32*)cursor = *(Ptr32*)t;
            return cursor;
    }
    /// <summary>
    /// Forwards to the three-argument overload with a default
    /// _Unchanged_checked_iterator_base_type_tag and returns it.
    /// </summary>
    internal static unsafe NativeStd.KmlOverlayMap.const_iterator* CheckedKmlConstIterator(NativeStd.KmlOverlayMap.const_iterator* it, NativeStd.KmlOverlayMap.const_iterator* _It)
    {
            NativeStd.KmlOverlayMap.const_iterator* result;
            var tag = default(NativeStd._Unchanged_checked_iterator_base_type_tag);
            CheckedKmlConstIterator(it, _It, tag);
            result = it;
            return result;
    }
    /// <summary>
    /// Forwards to the tagged overload and returns it, like CheckedKmlConstIterator.
    /// </summary>
    internal static unsafe NativeStd.KmlOverlayMap.iterator* CheckedKmlIterator(NativeStd.KmlOverlayMap.iterator* it, NativeStd.KmlOverlayMap.iterator* _It)
    {
            NativeStd.KmlOverlayMap.iterator* result;
            var tag = default(NativeStd._Unchanged_checked_iterator_base_type_tag);
            CheckedKmlIterator(it, _It, tag);
            result = it;
            return result;
    }
    /// <summary>
    /// JNX const version of the same forwarding.
    /// </summary>
    internal static unsafe NativeStd.JnxOverlayMap.const_iterator* CheckedJnxConstIterator(NativeStd.JnxOverlayMap.const_iterator* it, NativeStd.JnxOverlayMap.const_iterator* _It)
    {
            NativeStd.JnxOverlayMap.const_iterator* result;
            var tag = default(NativeStd._Unchanged_checked_iterator_base_type_tag);
            CheckedJnxConstIterator(it, _It, tag);
            result = it;
            return result;
    }
    /// <summary>
    /// JNX mutable version of the same forwarding.
    /// </summary>
    internal static unsafe NativeStd.JnxOverlayMap.iterator* CheckedJnxIterator(NativeStd.JnxOverlayMap.iterator* it, NativeStd.JnxOverlayMap.iterator* _It)
    {
            NativeStd.JnxOverlayMap.iterator* result;
            var tag = default(NativeStd._Unchanged_checked_iterator_base_type_tag);
            CheckedJnxIterator(it, _It, tag);
            result = it;
            return result;
    }
    /// <summary>
    /// The auto_any storage begins with the set pointer, so its address is returned as that
    /// pointer's slot.
    /// </summary>
    internal static unsafe NativeStd.KmlOverlayDataIdSet** KmlForeachCursorRef(boost.foreach_detail_.auto_any_base* any)
    {
            var cursor = ((NativeStd.KmlOverlayDataIdSet**)any);
            return cursor;
    }
    /// <summary>
    /// Returns t unchanged.
    /// </summary>
    internal static unsafe NativeStd.KmlOverlayDataIdSet* KmlForeachSource(NativeStd.KmlOverlayDataIdSet* t)
    {
            var source = t;
            return source;
    }
    /// <summary>
    /// AssignEqIterator sets it from r; the iterator is returned for chaining.
    /// </summary>
    internal static unsafe NativeStd.KmlOverlayMap.iterator* AssignKmlIterator(NativeStd.KmlOverlayMap.iterator* it, NativeStd.KmlOverlayDataIdSet* r)
    {
            AssignEqIterator(it, r);
            var result = it;
            return result;
    }
    /// <summary>
    /// RelinkEqIterator sets it from r; the iterator is returned for chaining.
    /// </summary>
    internal static unsafe NativeStd.KmlOverlayMap.iterator* AssignKmlIteratorCopy(NativeStd.KmlOverlayMap.iterator* it, NativeStd.KmlOverlayDataIdSet* r)
    {
            RelinkEqIterator(it, r);
            var result = it;
            return result;
    }
    /// <summary>
    /// The auto_any storage begins with the iterator; IsKmlForeachAtEnd, AdvanceKmlForeach and
    /// CurrentKmlOverlayDataId all rely on this view.
    /// </summary>
    internal static unsafe NativeStd.KmlOverlayMap.iterator* KmlForeachIterator(boost.foreach_detail_.auto_any_base* any)
    {
            var it = ((NativeStd.KmlOverlayMap.iterator*)any);
            return it;
    }
    /// <summary>
    /// JNX form of KmlForeachCursorRef: the storage begins with the set pointer.
    /// </summary>
    internal static unsafe NativeStd.JnxOverlayDataIdSet** JnxForeachCursorRef(boost.foreach_detail_.auto_any_base* any)
    {
            var cursor = ((NativeStd.JnxOverlayDataIdSet**)any);
            return cursor;
    }
    internal static unsafe NativeStd.JnxOverlayDataIdSet* JnxForeachSource(NativeStd.JnxOverlayDataIdSet* t)
    {
            var source = t;
            return source;
    }
    /// <summary>
    /// AssignErIterator sets it from r; the iterator is returned.
    /// </summary>
    internal static unsafe NativeStd.JnxOverlayMap.iterator* AssignJnxIterator(NativeStd.JnxOverlayMap.iterator* it, NativeStd.JnxOverlayDataIdSet* r)
    {
            AssignErIterator(it, r);
            var result = it;
            return result;
    }
    /// <summary>
    /// RelinkErIterator sets it from r; the iterator is returned.
    /// </summary>
    internal static unsafe NativeStd.JnxOverlayMap.iterator* AssignJnxIteratorCopy(NativeStd.JnxOverlayMap.iterator* it, NativeStd.JnxOverlayDataIdSet* r)
    {
            RelinkErIterator(it, r);
            var result = it;
            return result;
    }
    /// <summary>
    /// JNX form of KmlForeachIterator: the storage begins with the iterator.
    /// </summary>
    internal static unsafe NativeStd.JnxOverlayMap.iterator* JnxForeachIterator(boost.foreach_detail_.auto_any_base* any)
    {
            var it = ((NativeStd.JnxOverlayMap.iterator*)any);
            return it;
    }

    /// <summary>
    /// Returns tag unchanged; the iterator argument is not read.
    /// </summary>
    internal static unsafe NativeStd.bidirectional_iterator_tag* BidirectionalTagOf(NativeStd.bidirectional_iterator_tag* tag, NativeStd.KmlOverlayMap.iterator* it)
    {
            var result = tag;
            return result;
    }
}
