using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

internal partial class Module1
{
   /// <summary>
   /// Returns target and ignores source, so no data is moved between the two nodes.
   /// </summary>
   internal static unsafe NativeStd.NativeMovable* PassThroughNode(NativeStd.NativeMovable* target, NativeStd.NativeMovable* source)
   {
      return target;
   }

   internal static unsafe NativeStd.IteratorBase2* CopyRangeFromHeadOffset(NativeStd.VectorBase* vector, NativeStd.IteratorBase2* iterator)
   {
      // Offset 12 holds the pointer to the first element, so the iterator is placed at the start
      // of the vector and bound to it as its container.
      SetIteratorPosition(iterator, *(bc.DataExporter_t***)((nint)vector + 12), (NativeStd._Container_base_aux*)vector);
      NativeStd.IteratorBase2* result = iterator;
      return result;
   }

   internal static unsafe NativeStd.IteratorBase2* CopyRangeFromTailOffset(NativeStd.VectorBase* vector, NativeStd.IteratorBase2* iterator)
   {
      // Offset 16 holds the pointer one past the last constructed element, so this gives the end
      // position; compare the head variant, which reads offset 12.
      SetIteratorPosition(iterator, *(bc.DataExporter_t***)((nint)vector + 16), (NativeStd._Container_base_aux*)vector);
      NativeStd.IteratorBase2* result = iterator;
      return result;
   }

   internal static unsafe bc.DataExporter_t** GetElementAtIndex(NativeStd.VectorBase* vector, uint _Pos)
   {
      // Valid positions are 0 up to count minus one; any larger value is reported through
      // _invalid_parameter_noinfo.
      if (_Pos >= GetVectorCount(vector))
      {
         _invalid_parameter_noinfo();
      }
      // Pointer arithmetic on the first-element pointer steps in element-sized slots. For example,
      // _Pos 2 yields the address of the third slot, two pointer widths past the start.
      bc.DataExporter_t** element = *(bc.DataExporter_t***)((nint)vector + 12) + _Pos;
      return element;
   }

   internal static unsafe Globals.ExporterVector* TransferPointer(Globals.ExporterVectorHolder* holder)
   {
      // Ownership moves to the caller: ReleasePointer zeroes the holder, so the holder no longer
      // refers to the vector afterwards.
      Globals.ExporterVector* result = ReleasePointer((NativeStd.VectorHolder2*)holder);
      return result;
   }

   /// <summary>
   /// Overwrites the stored pointer without reading or destroying the previous one, so the caller
   /// decides what happens to any old vector.
   /// </summary>
   internal static unsafe NativeStd.VectorHolder2* SetPointerValue(NativeStd.VectorHolder2* holder, Globals.ExporterVector* _Ptr)
   {
      *(Globals.ExporterVector**)holder = _Ptr;
      return holder;
   }

   internal static unsafe void ClearConverterPluginVector(NativeStd.ListBase* list)
   {
      // Offset 12 is the first-element pointer; when it is zero nothing was ever allocated and
      // only the three pointer slots are zeroed below.
      if (*(int*)((nint)list + 12) != 0)
      {
         // The constructed range runs from the first pointer (offset 12) to the last pointer
         // (offset 16); each element is destroyed in place before its memory is released.
         DestroyConverterPluginRange(list, *(plg.ConverterPlugin_t**)((nint)list + 12), *(plg.ConverterPlugin_t**)((nint)list + 16));
         // The element count is the byte span from first (offset 12) to end of storage (offset 20)
         // divided by the 176-byte element stride. For example, a span of 1760 bytes gives a count
         // of 10.
         FreeConverterPluginBlock((NativeStd.ConverterPluginAllocator*)((nint)list + 8), *(plg.ConverterPlugin_t**)((nint)list + 12), (uint)((*(int*)((nint)list + 20) - *(int*)((nint)list + 12)) / 176));
      }
      *(int*)((nint)list + 12) = 0;
      *(int*)((nint)list + 16) = 0;
      *(int*)((nint)list + 20) = 0;
   }

   /// <summary>
   /// Two iterators are equal when they hold the same element pointer, after checking that they may
   /// be compared at all.
   /// </summary>
   [return: MarshalAs(UnmanagedType.U1)]
   internal static unsafe bool AreConverterIteratorsEqual(NativeStd.PluginIterator* iterator, NativeStd.PluginIterator* _Right)
   {
      // The left iterator must be bound to a container, and AreIteratorBasesEqual must accept the
      // pair; otherwise the invalid-parameter handler is called before the pointers are compared.
      if (!IteratorHasContainer((NativeStd._Iterator_base_aux*)iterator) || !AreIteratorBasesEqual((NativeStd._Iterator_base_aux*)iterator, (NativeStd._Iterator_base_aux*)_Right))
      {
         _invalid_parameter_noinfo();
      }
      int equal;
      // Offset 4 is the element-pointer slot written by BindConverterIterator.
      if (*(int*)((nint)iterator + 4) == *(int*)((nint)_Right + 4))
      {
         equal = 1;
      }
      else
      {
         equal = 0;
      }
      bool result = equal != 0;
      return result;
   }

   /// <summary>
   /// Forwards to BindConverterIterator, which performs the range check against the container, and
   /// returns the same iterator.
   /// </summary>
   internal static unsafe NativeStd.ListIterator* AssignConverterIterator(NativeStd.ListIterator* iterator, plg.ConverterPlugin_t* _Ptr, NativeStd._Container_base_aux* _Pvector)
   {
      BindConverterIterator((NativeStd.PluginIterator*)iterator, _Ptr, _Pvector);
      return iterator;
   }

   internal static unsafe uint GetMultiIndexSizeA(boost.multi_index.ContainerA* container)
   {
      // Reads the 32-bit value at offset 12 as the element count. The four sibling size readers
      // below use the same offset on their own container types.
      uint size = (uint)(*(int*)((nint)container + 12));
      return size;
   }

   internal static unsafe uint GetMultiIndexSizeB(boost.multi_index.ContainerB* container)
   {
      uint size = (uint)(*(int*)((nint)container + 12));
      return size;
   }

   internal static unsafe uint GetMultiIndexSizeC(boost.multi_index.ContainerC* container)
   {
      uint size = (uint)(*(int*)((nint)container + 12));
      return size;
   }

   internal static unsafe uint GetMultiIndexSizeD(boost.multi_index.ContainerD* container)
   {
      uint size = (uint)(*(int*)((nint)container + 12));
      return size;
   }

   internal static unsafe uint GetMultiIndexSizeE(boost.multi_index.ContainerE* container)
   {
      uint size = (uint)(*(int*)((nint)container + 12));
      return size;
   }

   /// <summary>
   /// The capacity is not read from the vector. It is the fixed limit from
   /// ComputeMaxAllocationSize, applied to the allocator at offset 8.
   /// </summary>
   internal static unsafe uint GetStylesheetCapacity(NativeStd.BlockVectorBase* vector)
   {
      uint capacity = ComputeMaxAllocationSize((NativeStd.NativeMovable*)((nint)vector + 8));
      return capacity;
   }

   internal static unsafe void DestroyStylesheetRange(NativeStd.BlockVectorBase* vector, plg.Stylesheet_t* _First, plg.Stylesheet_t* _Last)
   {
      // Uses the allocator at offset 8 of the vector, the same slot used by the capacity and copy
      // helpers.
      DestroyStylesheetElements(_First, _Last, (NativeStd.NativeMovable*)((nint)vector + 8), default(NativeStd._Nonscalar_ptr_iterator_tag));
   }

   /// <summary>
   /// The count argument is ignored; the whole block is released with a single delete on its start
   /// pointer.
   /// </summary>
   internal static unsafe void FreeStylesheetBlock(NativeStd.NativeMovable* allocator, plg.Stylesheet_t* _Ptr, uint count)
   {
      delete((void*)_Ptr);
   }

   internal static unsafe plg.Stylesheet_t* AllocateStylesheetBlock(NativeStd.NativeMovable* allocator, uint _Count)
   {
      // Allocates room for _Count stylesheet elements without constructing them;
      // ConstructStylesheet or UninitializedCopyStylesheets fills the slots afterwards.
      plg.Stylesheet_t* block = AllocateArray<plg.Stylesheet_t>(_Count, null);
      return block;
   }

   /// <summary>
   /// Read-then-zero hands the stored pointer to the caller. Only the first 32-bit word is cleared,
   /// which is the word the pointer was read from.
   /// </summary>
   internal static unsafe Globals.ExporterVector* ReleasePointer(NativeStd.VectorHolder2* holder)
   {
      Globals.ExporterVector* result;
      Globals.ExporterVector* pointer = *(Globals.ExporterVector**)holder;
      *(int*)holder = 0;
      result = pointer;
      return result;
   }

   internal static unsafe void DestroyConverterPluginRange(NativeStd.ListBase* list, plg.ConverterPlugin_t* _First, plg.ConverterPlugin_t* _Last)
   {
      // Converter plugins use the allocator at offset 8 of the list, matching the free call in
      // ClearConverterPluginVector.
      DestroyConverterPluginElements(_First, _Last, (NativeStd.ConverterPluginAllocator*)((nint)list + 8), default(NativeStd._Nonscalar_ptr_iterator_tag));
   }

   internal static unsafe void FreeConverterPluginBlock(NativeStd.ConverterPluginAllocator* allocator, plg.ConverterPlugin_t* _Ptr, uint count)
   {
      // As with stylesheet blocks, the element count is ignored and one delete releases the whole
      // block.
      delete((void*)_Ptr);
   }

   internal static unsafe NativeStd.PluginIterator* BindConverterIterator(NativeStd.PluginIterator* iterator, plg.ConverterPlugin_t* _Ptr, NativeStd._Container_base_aux* _Pvector)
   {
      // The iterator is reset first, so a failed range check below still leaves it in its reset
      // state rather than with stale data.
      ResetConverterIteratorWrapper((NativeStd.ConverterIteratorWrapper*)iterator);
      // The pointer must lie between the container's first (offset 12) and last (offset 16)
      // pointers, both ends included, so the one-past-the-end position is accepted. A null
      // container or an out-of-range pointer goes to the invalid-parameter handler.
      if (_Pvector == null || (uint)(*(int*)((nint)_Pvector + 12)) > (nuint)(nint)_Ptr || !((nuint)(nint)_Ptr <= (uint)(*(int*)((nint)_Pvector + 16))))
      {
         _invalid_parameter_noinfo();
      }
      // The container is attached before the element pointer is stored at offset 4, the slot that
      // comparisons and dereferences read.
      AdoptContainer((NativeStd._Iterator_base_aux*)iterator, _Pvector);
      *(plg.ConverterPlugin_t**)((nint)iterator + 4) = _Ptr;
      return iterator;
   }

   internal static unsafe NativeStd.BlockIterator* BindStylesheetIterator(NativeStd.BlockIterator* iterator, plg.Stylesheet_t* _Ptr, NativeStd._Container_base_aux* _Pvector)
   {
      // Same reset, range check and binding as BindConverterIterator, applied to stylesheet
      // storage.
      ResetStylesheetIteratorWrapper((NativeStd.StylesheetIteratorWrapper*)iterator);
      if (_Pvector == null || (uint)(*(int*)((nint)_Pvector + 12)) > (nuint)(nint)_Ptr || !((nuint)(nint)_Ptr <= (uint)(*(int*)((nint)_Pvector + 16))))
      {
         _invalid_parameter_noinfo();
      }
      AdoptContainer((NativeStd._Iterator_base_aux*)iterator, _Pvector);
      *(plg.Stylesheet_t**)((nint)iterator + 4) = _Ptr;
      return iterator;
   }

   /// <summary>
   /// The wrapper and base reset helpers below only pass down to InitIteratorBaseAux on the shared
   /// iterator base.
   /// </summary>
   internal static unsafe NativeStd.ConverterIteratorWrapper* ResetConverterIteratorWrapper(NativeStd.ConverterIteratorWrapper* iterator)
   {
      ResetConverterIteratorBase((NativeStd.ConverterIteratorBase*)iterator);
      return iterator;
   }

   internal static unsafe NativeStd.StylesheetIteratorWrapper* ResetStylesheetIteratorWrapper(NativeStd.StylesheetIteratorWrapper* iterator)
   {
      ResetStylesheetIteratorBase((NativeStd.StylesheetIteratorBase*)iterator);
      return iterator;
   }

   internal static unsafe NativeStd.ConverterIteratorBase* ResetConverterIteratorBase(NativeStd.ConverterIteratorBase* iterator)
   {
      InitIteratorBaseAux((NativeStd._Iterator_base_aux*)iterator);
      return iterator;
   }

   internal static unsafe NativeStd.StylesheetIteratorBase* ResetStylesheetIteratorBase(NativeStd.StylesheetIteratorBase* iterator)
   {
      InitIteratorBaseAux((NativeStd._Iterator_base_aux*)iterator);
      return iterator;
   }

   /// <summary>
   /// Returns a fixed element limit. Because the constant is above zero, the first branch is taken
   /// and the constant itself is returned; the value 1 would apply only to a zero constant.
   /// </summary>
   internal static unsafe uint ComputeMaxAllocationSize(NativeStd.NativeMovable* allocator)
   {
      uint maxCount = 71582788u;
      uint limited;
      if (0u < maxCount)
      {
         limited = maxCount;
      }
      else
      {
         limited = 1u;
      }
      uint result = limited;
      return result;
   }

   internal static unsafe plg.Stylesheet_t* UninitializedCopyStylesheets(NativeStd.BlockVectorBase* vector, NativeStd.BlockIterator _First, NativeStd.BlockIterator _Last, plg.Stylesheet_t* _Ptr)
   {
      // Copy-constructs the elements from _First to _Last into raw memory starting at _Ptr, using
      // the vector's allocator at offset 8, and returns what the range copier returns.
      plg.Stylesheet_t* result = UninitializedCopyStylesheetRange(_First, _Last, _Ptr, (NativeStd.NativeMovable*)((nint)vector + 8));
      return result;
   }

   /// <summary>
   /// Returns holder unchanged; the allocator argument is not read.
   /// </summary>
   internal static unsafe NativeStd.AllocatorHolder* PassThroughAllocator(NativeStd.AllocatorHolder* holder, NativeStd.NativeMovable* allocator)
   {
      return holder;
   }

   /// <summary>
   /// The tag carries no data and ignores both arguments. Only its type matters to helpers that
   /// take a tag parameter.
   /// </summary>
   internal static unsafe NativeStd._Nonscalar_ptr_iterator_tag MakeStylesheetIteratorTag(plg.Stylesheet_t** first, plg.Stylesheet_t** last)
   {
      NativeStd._Nonscalar_ptr_iterator_tag tag = default(NativeStd._Nonscalar_ptr_iterator_tag);
      return tag;
   }

   internal static unsafe void DestroyStylesheetElements(plg.Stylesheet_t* _First, plg.Stylesheet_t* _Last, NativeStd.NativeMovable* _Al, NativeStd._Nonscalar_ptr_iterator_tag tag)
   {
      // Walks the half-open range from _First up to but not including _Last. An empty range
      // (_First equal to _Last) destroys nothing.
      while ((nint)_First != (nint)_Last)
      {
         DestroyStylesheetElement(_Al, _First);
         // Stylesheet elements are 60 bytes apart. For example, three elements span 180 bytes, so
         // the loop runs three times.
         _First = (plg.Stylesheet_t*)((nint)_First + 60);
      }
   }

   internal static unsafe NativeStd._Nonscalar_ptr_iterator_tag MakeConverterIteratorTag(plg.ConverterPlugin_t** first, plg.ConverterPlugin_t** last)
   {
      NativeStd._Nonscalar_ptr_iterator_tag tag = default(NativeStd._Nonscalar_ptr_iterator_tag);
      return tag;
   }

   internal static unsafe void DestroyConverterPluginElements(plg.ConverterPlugin_t* _First, plg.ConverterPlugin_t* _Last, NativeStd.ConverterPluginAllocator* _Al, NativeStd._Nonscalar_ptr_iterator_tag tag)
   {
      while ((nint)_First != (nint)_Last)
      {
         DestroyConverterPluginElement(_Al, _First);
         // Converter plugin elements are 176 bytes apart, the same stride used to derive the count
         // in ClearConverterPluginVector.
         _First = (plg.ConverterPlugin_t*)((nint)_First + 176);
      }
   }

   /// <summary>
   /// The allocator is not used; destruction goes straight to DestroyStylesheet.
   /// </summary>
   internal static unsafe void DestroyStylesheetElement(NativeStd.NativeMovable* allocator, plg.Stylesheet_t* _Ptr)
   {
      DestroyStylesheet(_Ptr);
   }

   internal static unsafe void DestroyConverterPluginElement(NativeStd.ConverterPluginAllocator* allocator, plg.ConverterPlugin_t* _Ptr)
   {
      DestroyConverterPlugin(_Ptr);
   }

   /// <summary>
   /// Reads the raw element pointer from a stylesheet iterator by way of GetUncheckedStylesheet and
   /// GetIteratorPointer; no range check is made on this path.
   /// </summary>
   internal static unsafe plg.Stylesheet_t* GetStylesheetFromIterator(NativeStd.BlockIterator* _It)
   {
      plg.Stylesheet_t* stylesheet;
      NativeStd._Different_checked_iterator_base_type_tag tag = default(NativeStd._Different_checked_iterator_base_type_tag);
      stylesheet = GetUncheckedStylesheet(_It, tag);
      return stylesheet;
   }

   internal static unsafe NativeStd._Nonscalar_ptr_iterator_tag MakeStylesheetIteratorTagChecked(NativeStd.BlockIterator* iterator, plg.Stylesheet_t** pointer)
   {
      NativeStd._Nonscalar_ptr_iterator_tag tag = default(NativeStd._Nonscalar_ptr_iterator_tag);
      return tag;
   }

   internal static unsafe void DestroyStylesheet(plg.Stylesheet_t* _Ptr)
   {
      // Flag 0 runs the destructor in place without freeing memory, because the elements live
      // inside a block that FreeStylesheetBlock releases separately.
      DeleteStylesheetIfOwned(_Ptr, 0u);
   }

   /// <summary>
   /// Bit 0 of flags decides whether the memory is freed after destruction; other bits are ignored.
   /// The original pointer is returned either way.
   /// </summary>
   internal static unsafe void* DeleteStylesheetIfOwned(plg.Stylesheet_t* stylesheet, uint flags)
   {
      DestructStylesheet(stylesheet);
      if ((flags & 1u) != 0u)
      {
         delete((void*)stylesheet);
      }
      void* result = (void*)stylesheet;
      return result;
   }

   /// <summary>
   /// Copy-constructs *_Val into the uninitialized slot _Ptr; the allocator is not used.
   /// </summary>
   internal static unsafe void ConstructStylesheet(NativeStd.NativeMovable* allocator, plg.Stylesheet_t* _Ptr, plg.Stylesheet_t* _Val)
   {
      CopyConstructStylesheet(_Ptr, _Val);
   }

   internal static unsafe plg.Stylesheet_t* GetUncheckedStylesheet(NativeStd.BlockIterator* _It, NativeStd._Different_checked_iterator_base_type_tag tag)
   {
      plg.Stylesheet_t* stylesheet = GetIteratorPointer(_It);
      return stylesheet;
   }

   internal static unsafe plg.Stylesheet_t* GetIteratorPointer(NativeStd.BlockIterator* iterator)
   {
      // Offset 4 is the element pointer stored by BindStylesheetIterator.
      plg.Stylesheet_t* stylesheet = *(plg.Stylesheet_t**)((nint)iterator + 4);
      return stylesheet;
   }

   internal static unsafe doc.Output_t* CreateOutputForDatabase(doc.Output_t* aStream, gdb.Database_t* aDatabase)
   {
      // WriteDatabaseOutput takes the database first and the stream second, so the arguments are
      // swapped here; its result is returned unchanged.
      doc.Output_t* output = WriteDatabaseOutput(aDatabase, aStream);
      return output;
   }

   /// <summary>
   /// The holder is treated as set when its first word is non-zero.
   /// </summary>
   [return: MarshalAs(UnmanagedType.U1)]
   internal static unsafe bool HasAppName(Globals.AppNameHolder* holder)
   {
      int hasValue;
      if (*(int*)holder != 0)
      {
         hasValue = 1;
      }
      else
      {
         hasValue = 0;
      }
      bool result = hasValue != 0;
      return result;
   }

   internal static unsafe doc.AppName_t* AssignAppName(doc.AppName_t* target, doc.AppName_t* source)
   {
      // Copies the string value from source into target, and the same target is returned.
      CopyNativeStringValue((NativeStd.NativeString*)target, (NativeStd.NativeString*)source);
      return target;
   }

   internal static unsafe void ClearAppName(doc.AppName_t* appName)
   {
      TidyNativeString((NativeStd.NativeString*)appName);
   }

   /// <summary>
   /// Clears the string first; bit 0 of flags then decides whether the object's own memory is
   /// deleted.
   /// </summary>
   internal static unsafe void* DestroyAppNameIfOwned(doc.AppName_t* appName, uint flags)
   {
      ClearAppName(appName);
      if ((flags & 1u) != 0u)
      {
         delete((void*)appName);
      }
      void* result = (void*)appName;
      return result;
   }

   /// <summary>
   /// A non-null app name is destroyed with flag 1, so it is also freed. The holder is then zeroed,
   /// so calling this twice is harmless.
   /// </summary>
   internal static unsafe void ResetAppNameHolder(Globals.AppNameHolder* holder)
   {
      doc.AppName_t* appName = *(doc.AppName_t**)holder;
      if (appName != null)
      {
         DestroyAppNameIfOwned(appName, 1u);
      }
      *(int*)holder = 0;
   }

   internal static unsafe void ReleaseAppNameHolder(Globals.AppNameHolder* holder)
   {
      ResetAppNameHolder(holder);
   }

   /// <summary>
   /// Stores the stream pointer without touching any previous value.
   /// </summary>
   internal static unsafe NativeStd.StreamAutoPtr* SetStreamPointer(NativeStd.StreamAutoPtr* holder, bin.ostream* _Ptr)
   {
      *(bin.ostream**)holder = _Ptr;
      return holder;
   }

   internal static unsafe Globals.StreamHolder* SetStreamHolderPointer(Globals.StreamHolder* holder, bin.ostream* aPtr)
   {
      SetStreamPointer((NativeStd.StreamAutoPtr*)holder, aPtr);
      return holder;
   }

   internal static unsafe void ResetStreamHolder(Globals.StreamHolder* holder)
   {
      ResetStreamPointer((NativeStd.StreamAutoPtr*)holder);
   }

   internal static unsafe void ResetErrorTextHolder(Globals.NativeBuffer* holder)
   {
      ResetErrorTextPointer((NativeStd.ErrorTextAutoPtr*)holder);
   }

   internal static unsafe Globals.NativeBuffer* AssignErrorText(Globals.NativeBuffer* target, Globals.NativeBuffer* aPtr)
   {
      // The source holder is released first, which zeroes it, and its pointer is then stored in
      // target, so ownership moves from aPtr to target.
      SetErrorTextPointer((NativeStd.ErrorTextAutoPtr*)target, ReleaseErrorTextPointer(aPtr));
      return target;
   }

   internal static unsafe err.ErrorTextModuleIntf_t* ReleaseErrorTextPointer(Globals.NativeBuffer* holder)
   {
      err.ErrorTextModuleIntf_t* errorText = ReleaseErrorTextOwnership((NativeStd.ErrorTextAutoPtr*)holder);
      return errorText;
   }

   internal static unsafe NativeStd.ErrorTextAutoPtr* SetErrorTextPointer(NativeStd.ErrorTextAutoPtr* holder, err.ErrorTextModuleIntf_t* _Ptr)
   {
      *(err.ErrorTextModuleIntf_t**)holder = _Ptr;
      return holder;
   }

   /// <summary>
   /// Returns target without reading source.
   /// </summary>
   internal static unsafe NativeStd.ErrorTextAutoPtrRef* CopyErrorTextIterator(NativeStd.ErrorTextAutoPtrRef* target, NativeStd.ErrorTextAutoPtrRef* source)
   {
      return target;
   }

   internal static unsafe err.ErrorTextModuleIntf_t* ReleaseErrorTextOwnership(NativeStd.ErrorTextAutoPtr* holder)
   {
      err.ErrorTextModuleIntf_t* result;
      // Read-then-zero: the caller becomes the owner of the error-text object, and the holder is
      // left empty.
      err.ErrorTextModuleIntf_t* errorText = *(err.ErrorTextModuleIntf_t**)holder;
      *(int*)holder = 0;
      result = errorText;
      return result;
   }

   internal static unsafe sbyte* GetExceptionMessage(Globals.Exception_t* exception)
   {
      // The message text sits in an IlBuffer embedded at offset 44 of the exception object.
      sbyte* message = GetBufferChars((NativeStd.IlBuffer*)((nint)exception + 44));
      return message;
   }

   internal static unsafe ushort GetExceptionCode(Globals.Exception_t* exception)
   {
      // The code is a 16-bit value at offset 72.
      ushort code = *(ushort*)((nint)exception + 72);
      return code;
   }

   internal static unsafe NativeStd.IlBuffer* GetExceptionSubId(Globals.Exception_t* exception)
   {
      // Returns the address of the embedded sub-id buffer at offset 104, not a copy.
      // ResetExceptionSubIdValue writes the same field.
      NativeStd.IlBuffer* subId = (NativeStd.IlBuffer*)((nint)exception + 104);
      return subId;
   }

   internal static unsafe void ResetFileError(win.FileError_t* fileError)
   {
      ResetError((win.Error_t*)fileError);
   }

   internal static unsafe void ResetClipText(win.OClipText_t* clipText)
   {
      ResetClipData((win.OClipData_t*)clipText);
   }

   /// <summary>
   /// Releases the owned value through ReleaseOwnedValueHolder.
   /// </summary>
   internal static unsafe void ResetAlyHolder(Globals.OwnedValueHolder* holder)
   {
      ReleaseOwnedValueHolder(holder);
   }

   [return: MarshalAs(UnmanagedType.U1)]
   internal static unsafe bool HasAlyValue(Globals.OwnedValueHolder* holder)
   {
      int hasValue;
      if (*(int*)holder != 0)
      {
         hasValue = 1;
      }
      else
      {
         hasValue = 0;
      }
      bool result = hasValue != 0;
      return result;
   }

   [return: MarshalAs(UnmanagedType.U1)]
   internal static unsafe bool IsPositionNotEqual(geo.Position_t* lhs, geo.Position_t* rhs)
   {
      int notEqual;
      // Defined as the negation of ArePositionsEqual, so both functions always give opposite
      // answers.
      if (!ArePositionsEqual(lhs, rhs))
      {
         notEqual = 1;
      }
      else
      {
         notEqual = 0;
      }
      bool result = notEqual != 0;
      return result;
   }

   [return: MarshalAs(UnmanagedType.U1)]
   internal static unsafe bool IsSemicircleNotEqual(geo.Semicircle_t* lhs, geo.Semicircle_t* rhs)
   {
      int differs;
      // Two semicircles count as equal when neither is less than the other. For example, with
      // values 5 and 5 both tests fail and the result is false (not different); with 4 and 5 the
      // first test succeeds and the result is true.
      if (!SemicircleLessThan(lhs, rhs) && !SemicircleLessThan(rhs, lhs))
      {
         differs = 0;
      }
      else
      {
         differs = 1;
      }
      bool result = differs != 0;
      return result;
   }

   [return: MarshalAs(UnmanagedType.U1)]
   internal static unsafe bool IsPositionEqual(geo.Position_t* position, geo.Position_t* rhs)
   {
      bool result;
      // A position is treated here as two semicircles, at offsets 0 and 4. The first pair is
      // compared and, if it differs, the second is not checked.
      if (IsSemicircleNotEqual((geo.Semicircle_t*)position, (geo.Semicircle_t*)rhs))
      {
         result = false;
      }
      else
      {
         // Reached only when the first semicircles match; the result then depends only on the
         // second pair at offset 4.
         result = IsSemicircleEqual((geo.Semicircle_t*)((nint)position + 4), (geo.Semicircle_t*)((nint)rhs + 4));
      }
      return result;
   }

   [return: MarshalAs(UnmanagedType.U1)]
   internal static unsafe bool ArePositionsEqual(geo.Position_t* lhs, geo.Position_t* rhs)
   {
      bool result = IsPositionEqual(lhs, rhs);
      return result;
   }

   /// <summary>
   /// Empties the list and disposes every element that implements IDisposable.
   /// </summary>
   internal static void DisposeAndClearList<T>(IList<T> aList)
   {
      try
      {
         // Walking from the last index down means RemoveAt never shifts an element that is still
         // to be visited.
         for (int index = aList.Count - 1; index >= 0; index--)
         {
            T item = aList[index];
            // Each item is removed before it is disposed, so a disposed object is not left behind
            // in the list.
            aList.RemoveAt(index);
            IDisposable disposable = (object)item as IDisposable;
            if (disposable != null)
            {
               disposable.Dispose();
            }
         }
      }
      catch (IndexOutOfRangeException)
      {
         // An index error, such as the list shrinking underneath the loop, is handled by clearing
         // whatever is left. Any other exception thrown by Dispose propagates and leaves the items
         // at lower indices in the list.
         aList.Clear();
      }
   }

   internal static unsafe void ResetEraseSegmentHolder(Globals.EraseSegmentHolder* holder)
   {
      // Destroys and frees any held erase segment, then leaves the holder empty.
      ReleaseEraseSegmentHolder(holder);
   }

   [return: MarshalAs(UnmanagedType.U1)]
   internal static unsafe bool HasEraseSegment(Globals.EraseSegmentHolder* holder)
   {
      int hasValue;
      if (*(int*)holder != 0)
      {
         hasValue = 1;
      }
      else
      {
         hasValue = 0;
      }
      bool result = hasValue != 0;
      return result;
   }

   internal static unsafe void ReleaseEraseSegmentHolder(Globals.EraseSegmentHolder* holder)
   {
      // A null segment is skipped; in both cases the holder word is zeroed afterwards.
      bc.EraseSegment_t* segment = *(bc.EraseSegment_t**)holder;
      if (segment != null)
      {
         DestroyEraseSegmentIfOwned(segment, 1u);
      }
      *(int*)holder = 0;
   }

   /// <summary>
   /// Runs the destructor, then frees memory only when bit 0 of flags is set, and returns the
   /// original pointer.
   /// </summary>
   internal static unsafe void* DestroyEraseSegmentIfOwned(bc.EraseSegment_t* segment, uint flags)
   {
      DestructEraseSegment(segment);
      if ((flags & 1u) != 0u)
      {
         delete((void*)segment);
      }
      void* result = (void*)segment;
      return result;
   }

   internal static unsafe Point ToSystemPoint(gdi.Point_t* aPoint)
   {
      Point result;
      // Reads the float X at offset 0 and the float Y at offset 4, then converts through double to
      // int, which truncates toward zero. For example, (3.7, -3.7) becomes (3, -3).
      Point point = new Point((int)(double)(*(float*)aPoint), (int)(double)(*(float*)((nint)aPoint + 4)));
      result = point;
      return result;
   }

   /// <summary>
   /// Zeroing the first word is what HasPositionValue and the position-assign helpers treat as
   /// holding no position.
   /// </summary>
   internal static unsafe Globals.GlobalStateUnit* ClearPositionHolder(Globals.GlobalStateUnit* holder)
   {
      *(int*)holder = 0;
      return holder;
   }

   internal static unsafe Globals.GlobalStateUnit* AssignPositionToHolder(Globals.GlobalStateUnit* holder, geo.Position_t* rhs)
   {
      SetPositionValue(holder, rhs);
      Globals.GlobalStateUnit* result = holder;
      return result;
   }

   /// <summary>
   /// The polyline's position vector is at offset 4; it is copied into nodes, and nodes is
   /// returned.
   /// </summary>
   internal static unsafe NativeStd.PolylineNodeList* CopyPolylineNodes(geo.Polyline_t* polyline, NativeStd.PolylineNodeList* nodes)
   {
      CopyPositionVector((NativeStd.PositionVector*)((nint)polyline + 4), nodes);
      NativeStd.PolylineNodeList* result = nodes;
      return result;
   }

   internal static unsafe void AssignPositionHolderFrom(Globals.GlobalStateUnit* holder, Globals.GlobalStateUnit* rhs)
   {
      // Self-assignment is skipped, so a holder is never cleared and then read from itself.
      if ((nint)holder != (nint)rhs)
      {
         if (HasPositionValue(rhs))
         {
            // The first word of rhs is read as a pointer to its position, and that position is
            // copied into holder.
            SetPositionValue(holder, (geo.Position_t*)*(uint*)rhs);
         }
         else
         {
            // When rhs is empty, the target is cleared as well, so the two holders stay in step.
            ClearPositionValue(holder);
         }
      }
   }

   internal static unsafe Globals.GlobalStateUnit* AssignPositionHolderCopy(Globals.GlobalStateUnit* holder, Globals.GlobalStateUnit* rhs)
   {
      AssignPositionHolderFrom(holder, rhs);
      Globals.GlobalStateUnit* result = holder;
      return result;
   }

   /// <summary>
   /// Destroys and frees any held move line, then leaves the holder empty.
   /// </summary>
   internal static unsafe void ResetMoveLineHolder(Globals.MoveLineHolder* holder)
   {
      ReleaseMoveLineHolder(holder);
   }

   [return: MarshalAs(UnmanagedType.U1)]
   internal static unsafe bool HasMoveLine(Globals.MoveLineHolder* holder)
   {
      int hasValue;
      if (*(int*)holder != 0)
      {
         hasValue = 1;
      }
      else
      {
         hasValue = 0;
      }
      bool result = hasValue != 0;
      return result;
   }

   internal static unsafe void ReleaseMoveLineHolder(Globals.MoveLineHolder* holder)
   {
      // Same null check, destroy-and-free with flag 1, then zeroing, as the erase segment holder.
      bc.MoveLine_t* moveLine = *(bc.MoveLine_t**)holder;
      if (moveLine != null)
      {
         DestroyMoveLineIfOwned(moveLine, 1u);
      }
      *(int*)holder = 0;
   }

   internal static unsafe void* DestroyMoveLineIfOwned(bc.MoveLine_t* moveLine, uint flags)
   {
      // Bit 0 of flags controls whether the move line's memory is freed after its destructor runs.
      DestructMoveLine(moveLine);
      if ((flags & 1u) != 0u)
      {
         delete((void*)moveLine);
      }
      void* result = (void*)moveLine;
      return result;
   }

   internal static unsafe uint GetGdiImageWidth(gdi.GdiPlusImage_t* image)
   {
      // Width is read from offset 12 and height, below, from offset 16 of the image object.
      uint width = (uint)(*(int*)((nint)image + 12));
      return width;
   }

   internal static unsafe uint GetGdiImageHeight(gdi.GdiPlusImage_t* image)
   {
      uint height = (uint)(*(int*)((nint)image + 16));
      return height;
   }

   internal static unsafe void ResetImageHolder(Globals.ImageAutoPtr* holder)
   {
      ReleaseImageAutoPtr((NativeStd.GdiImageAutoPtr*)holder);
   }

   internal static unsafe void ResetBitmapHolder(Globals.BitmapHolder* holder)
   {
      ReleaseBitmapAutoPtr((NativeStd.BitmapAutoPtr*)holder);
   }

   /// <summary>
   /// Tries three loaders in order and keeps the first one that produces an image; the result is
   /// copied into thumbnail.
   /// </summary>
   internal static void LoadThumbnailWithFallback(ref Native.ImageHolder thumbnail, FileInfo aFileInfo, int aMaxThumbnailSize)
   {
      Native.ImageHolder loaded = new Native.ImageHolder();
      bool assigned = false;
      bool completed = false;
      try
      {
         try
         {
            Native.ImageHolder primary = null;
            LoadThumbnailPrimary(ref primary, aFileInfo, aMaxThumbnailSize);
            // AssignLoadedThumbnail returns false when the result is still empty, which is what
            // sends control on to the next loader.
            if (!AssignLoadedThumbnail(loaded, primary))
            {
               Native.ImageHolder secondary = null;
               LoadThumbnailSecondary(ref secondary, aFileInfo, aMaxThumbnailSize);
               if (!AssignLoadedThumbnail(loaded, secondary))
               {
                  Native.ImageHolder tertiary = null;
                  LoadThumbnailTertiary(ref tertiary, aFileInfo, aMaxThumbnailSize);
                  // The last loader's result is taken as-is; if it is empty, thumbnail receives an
                  // empty holder.
                  AssignLoadedThumbnail(loaded, tertiary);
               }
            }
            // thumbnail gets its own holder built from loaded, because loaded is disposed in the
            // finally block that follows.
            thumbnail = new Native.ImageHolder(loaded);
            assigned = true;
         }
         finally
         {
            ((IDisposable)loaded).Dispose();
         }
         completed = true;
      }
      finally
      {
         // If disposing loaded throws after thumbnail was set, the new thumbnail is disposed so it
         // is not handed back half-finished.
         if (!completed && assigned)
         {
            ((IDisposable)thumbnail).Dispose();
         }
      }
   }

   private static bool AssignLoadedThumbnail(Native.ImageHolder target, Native.ImageHolder image)
   {
      try
      {
         // Assigns image into target. image is disposed in every case, even when the assignment
         // throws.
         target.op_Assign(image);
      }
      finally
      {
         image.Dispose();
      }
      // Success means target now holds a non-null image.
      return target.op_Implicit() != null;
   }

   internal static unsafe Gdiplus.Bitmap* GetBitmapFromHolder(Globals.BitmapHolder* holder)
   {
      Gdiplus.Bitmap* bitmap = GetBitmapPointer((NativeStd.BitmapAutoPtr*)holder);
      return bitmap;
   }

   internal static unsafe gdi.GdiPlusImage_t* GetImageFromHolder(Globals.ImageAutoPtr* holder)
   {
      gdi.GdiPlusImage_t* image = GetGdiImagePointer((NativeStd.GdiImageAutoPtr*)holder);
      return image;
   }

   internal static unsafe Gdiplus.Bitmap* GetBitmapPointer(NativeStd.BitmapAutoPtr* holder)
   {
      // Reads the bitmap pointer from the holder's first word without giving up ownership.
      Gdiplus.Bitmap* bitmap = *(Gdiplus.Bitmap**)holder;
      return bitmap;
   }

   internal static unsafe gdi.GdiPlusImage_t* TakeImageFromHolder(Globals.ImageAutoPtr* holder)
   {
      // Unlike GetImageFromHolder, this takes ownership: the holder is zeroed and the caller must
      // release the image.
      gdi.GdiPlusImage_t* image = ReleaseGdiImagePointer((NativeStd.GdiImageAutoPtr*)holder);
      return image;
   }

   /// <summary>
   /// Stores the pointer without releasing any image held before.
   /// </summary>
   internal static unsafe NativeStd.GdiImageAutoPtr* SetGdiImagePointer(NativeStd.GdiImageAutoPtr* holder, gdi.GdiPlusImage_t* _Ptr)
   {
      *(gdi.GdiPlusImage_t**)holder = _Ptr;
      return holder;
   }

   internal static unsafe gdi.GdiPlusImage_t* GetGdiImagePointer(NativeStd.GdiImageAutoPtr* holder)
   {
      gdi.GdiPlusImage_t* image = *(gdi.GdiPlusImage_t**)holder;
      return image;
   }

   internal static unsafe gdi.GdiPlusImage_t* ReleaseGdiImagePointer(NativeStd.GdiImageAutoPtr* holder)
   {
      gdi.GdiPlusImage_t* result;
      // Read-then-zero, so the auto-pointer no longer owns the image.
      gdi.GdiPlusImage_t* image = *(gdi.GdiPlusImage_t**)holder;
      *(int*)holder = 0;
      result = image;
      return result;
   }

   internal static unsafe Globals.ImageAutoPtr.ImageAutoPtrRef* InitImageAutoPtr(Globals.ImageAutoPtr* autoPtr, Globals.ImageAutoPtr.ImageAutoPtrRef* reference)
   {
      // Stores the address of autoPtr in the reference's first word, so the reference points back
      // to its auto-pointer.
      SetImageAutoPtrTarget(reference, autoPtr);
      Globals.ImageAutoPtr.ImageAutoPtrRef* result = reference;
      return result;
   }

   internal static unsafe Globals.ImageAutoPtr.ImageAutoPtrRef* SetImageAutoPtrTarget(Globals.ImageAutoPtr.ImageAutoPtrRef* reference, Globals.ImageAutoPtr* aAutoPtr)
   {
      *(Globals.ImageAutoPtr**)reference = aAutoPtr;
      return reference;
   }

   internal static unsafe Gdiplus.Status LockBitmapBits(Gdiplus.Bitmap* bitmap, Gdiplus.Rect* rect, uint flags, int format, Gdiplus.BitmapData* lockedBitmapData)
   {
      // The native GDI+ bitmap handle is at offset 4. The lock status is passed through
      // SetImageLastStatus, whose return value is handed back.
      Gdiplus.Status status = SetImageLastStatus((Gdiplus.Image*)bitmap, GdipBitmapLockBits(*(Gdiplus.GpBitmap**)((nint)bitmap + 4), rect, flags, format, lockedBitmapData));
      return status;
   }

   /// <summary>
   /// The layout is four 32-bit integers: X, Y, width, height.
   /// </summary>
   internal static unsafe Gdiplus.Rect* SetRectValues(Gdiplus.Rect* target, int x, int y, int width, int height)
   {
      *(int*)target = x;
      *(int*)((nint)target + 4) = y;
      *(int*)((nint)target + 8) = width;
      *(int*)((nint)target + 12) = height;
      return target;
   }

   internal static unsafe gdi.Point_t* SetPointToZero(gdi.Point_t* point)
   {
      // Both coordinates are set to 0 through the PointF initializer, which treats this point as a
      // PointF.
      InitPointF((Gdiplus.PointF*)point, 0f, 0f);
      return point;
   }

   /// <summary>
   /// Copies X and Y from location, then width and height from size, into consecutive float slots.
   /// </summary>
   internal static unsafe Gdiplus.RectF* SetRectFFromParts(Gdiplus.RectF* target, Gdiplus.PointF* location, Gdiplus.SizeF* size)
   {
      *(float*)target = *(float*)location;
      *(float*)((nint)target + 4) = *(float*)((nint)location + 4);
      *(float*)((nint)target + 8) = *(float*)size;
      *(float*)((nint)target + 12) = *(float*)((nint)size + 4);
      return target;
   }

   internal static unsafe gdi.Rect_t* SetRectFromPointAndSize(gdi.Rect_t* target, gdi.Point_t* aUpperLeft, gdi.Size_t* aSize)
   {
      // gdi.Point_t, gdi.Size_t and gdi.Rect_t are reinterpreted as their GDI+ float counterparts,
      // so they must share that two- and four-float layout.
      SetRectFFromParts((Gdiplus.RectF*)target, (Gdiplus.PointF*)aUpperLeft, (Gdiplus.SizeF*)aSize);
      return target;
   }

   internal static unsafe void ResetExceptionSubIdValue(Globals.Exception_t* exception, NativeStd.IlBuffer* aSubId)
   {
      // Overwrites the sub-id buffer at offset 104, the same field that GetExceptionSubId returns.
      CopyIlBufferValue((NativeStd.IlBuffer*)((nint)exception + 104), aSubId);
   }

   internal static void LoadImageListIcons(ImageList aImageList)
   {
      ComponentResourceManager resources = null;
      // Clearing first makes the four images below take indices 0 to 3 in the order added: file,
      // file_web, file_bad, folder.
      aImageList.Images.Clear();
      // The images come from the resources tied to bc.FilesListView_t.
      resources = new ComponentResourceManager(typeof(bc.FilesListView_t));
      aImageList.Images.Add((Image)resources.GetObject("file"));
      aImageList.Images.Add((Image)resources.GetObject("file_web"));
      aImageList.Images.Add((Image)resources.GetObject("file_bad"));
      aImageList.Images.Add((Image)resources.GetObject("folder"));
   }

   internal static Uri CreateUriFromObject(object theObj)
   {
      Uri uri = null;
      Uri result;
      // Null input gives null without calling ToString.
      if (theObj == null)
      {
         result = null;
      }
      else
      {
         uri = TryCreateUri(theObj.ToString());
         // File-scheme URIs are dropped, so only non-file URIs (or null) come back.
         if (uri != null && uri.IsFile)
         {
            uri = null;
         }
         result = uri;
      }
      return result;
   }

   internal static void LogObjectString(object aObject)
   {
      // Null objects are skipped, so LogString never receives a null string from here.
      if (aObject != null)
      {
         LogString(aObject.ToString());
      }
   }

   /// <summary>
   /// Has no body; receiving this notification changes no state here. The same holds for the other
   /// empty listener handlers that follow.
   /// </summary>
   internal static unsafe void OnOperationStarted(fnd.ManagerListenerIntf_t* listener)
   {
   }

   internal static unsafe void OnOperationCancelled(fnd.ManagerListenerIntf_t* listener)
   {
   }

   internal static unsafe void OnLoadProgress(fnd.ManagerListenerIntf_t* listener, NativeStd.LoadProgressInfo* progress)
   {
   }

   internal static unsafe void OnPointResultReceived(fnd.ManagerListenerIntf_t* listener, fnd.PointResult_t* result)
   {
   }

   internal static unsafe void OnAreaResultReceived(fnd.ManagerListenerIntf_t* listener, fnd.AreaResult_t* result)
   {
   }

   internal static unsafe void OnStreetResultReceived(fnd.ManagerListenerIntf_t* listener, fnd.StreetResult_t* result)
   {
   }

   internal static unsafe void OnActivitySummaryReceived(fnd.ManagerListenerIntf_t* listener, gca.ActivitySummary_t* summary)
   {
   }

   internal static unsafe void OnGeocacheResultReceived(fnd.ManagerListenerIntf_t* listener, occ.GeocacheResult_t* result)
   {
   }

   internal static unsafe void OnFindDataReceived(fnd.ManagerListenerIntf_t* listener, Globals.FindData* findData)
   {
      // The only listener callback here that acts: it empties the received find-data vector.
      ClearFindData(findData);
   }

   internal static unsafe void OnUserDataReceived(fnd.ManagerListenerIntf_t* listener, fnd.UserDataResult_t* result)
   {
   }

   internal static unsafe void OnResultBatchReceived(fnd.ManagerListenerIntf_t* listener, Globals.ResultBatch* batch)
   {
   }

   internal static unsafe void OnAdventureResultReceived(fnd.ManagerListenerIntf_t* listener, fnd.AdventureResult_t* result)
   {
   }

   internal static unsafe void OnYelpResultReceived(fnd.ManagerListenerIntf_t* listener, fnd.YelpResult_t* result)
   {
   }

   internal static unsafe void OnMarkerFindResultReceived(fnd.ManagerListenerIntf_t* listener, acp.MarkerFindResult_t* result)
   {
   }

   internal static unsafe void OnDistanceChanged(fnd.ManagerListenerIntf_t* listener, geo.Semidiff_t* value)
   {
   }

   internal static unsafe void OnBearingChanged(fnd.ManagerListenerIntf_t* listener, geo.Semidiff_t* value)
   {
   }

   internal static unsafe void OnHeadingChanged(fnd.ManagerListenerIntf_t* listener, geo.Semidiff_t* value)
   {
   }

   internal static unsafe void OnSpeedChanged(fnd.ManagerListenerIntf_t* listener, geo.Semidiff_t* value)
   {
   }

   internal static unsafe void OnAltitudeChanged(fnd.ManagerListenerIntf_t* listener, geo.Semidiff_t* value)
   {
   }

   internal static unsafe void OnAccuracyChanged(fnd.ManagerListenerIntf_t* listener, geo.Semidiff_t* value)
   {
   }

   internal static unsafe void OnBoundsChanged(fnd.ManagerListenerIntf_t* listener, geo.Semidiff_t* value)
   {
   }

   internal static unsafe void OnZoomChanged(fnd.ManagerListenerIntf_t* listener, geo.Semidiff_t* value)
   {
   }

   internal static unsafe void OnSearchBegin(fnd.ManagerListenerIntf_t* listener)
   {
   }

   internal static unsafe void OnSearchEnd(fnd.ManagerListenerIntf_t* listener)
   {
   }

   internal static unsafe void OnSearchPaused(fnd.ManagerListenerIntf_t* listener)
   {
   }

   internal static unsafe void OnSearchResumed(fnd.ManagerListenerIntf_t* listener)
   {
   }

   internal static unsafe void OnSearchCancelled(fnd.ManagerListenerIntf_t* listener)
   {
   }

   internal static unsafe void OnSearchFailed(fnd.ManagerListenerIntf_t* listener)
   {
   }

   internal static unsafe void OnSearchCompleted(fnd.ManagerListenerIntf_t* listener)
   {
   }

   internal static unsafe void OnSearchReset(fnd.ManagerListenerIntf_t* listener)
   {
   }

   internal static unsafe void OnSearchTimeout(fnd.ManagerListenerIntf_t* listener)
   {
   }

   internal static unsafe void OnStatusChanged(fnd.ManagerListenerIntf_t* listener, NativeStd.IlBuffer* status)
   {
   }

   internal static unsafe void ClearFindData(Globals.FindData* findData)
   {
      // The find data is treated as a vector and emptied with ClearFindDataVector.
      ClearFindDataVector((NativeStd.FindDataVector*)findData);
   }

   internal static unsafe void OnFindDistanceChanged(bc.FindManagerListener_t* listener, geo.Semidiff_t* value)
   {
   }

   internal static unsafe void OnFindBearingChanged(bc.FindManagerListener_t* listener, geo.Semidiff_t* value)
   {
   }

   internal static unsafe void OnFindHeadingChanged(bc.FindManagerListener_t* listener, geo.Semidiff_t* value)
   {
   }

   internal static unsafe void OnFindSpeedChanged(bc.FindManagerListener_t* listener, geo.Semidiff_t* value)
   {
   }

   internal static unsafe void OnFindAltitudeChanged(bc.FindManagerListener_t* listener, geo.Semidiff_t* value)
   {
   }

   internal static unsafe void OnFindAccuracyChanged(bc.FindManagerListener_t* listener, geo.Semidiff_t* value)
   {
   }

   internal static unsafe void OnFindZoomChanged(bc.FindManagerListener_t* listener, geo.Semidiff_t* value)
   {
   }

   internal static unsafe void ResetPrintCanvasImage(bc.PrintCanvasImageBase_t* canvas)
   {
      // The bitmap holder sits at offset 4 of the canvas; setting it to null leaves the canvas
      // with no image.
      SetBitmapPointer((global::Globals.BitmapRef*)((Globals.BitmapHolder*)((nint)canvas + 4)), null);
   }

   internal static int GetRowHeightForView(bc.FindViewType_t aViewType)
   {
      int height;
      // Detailed view rows are 40 high; every other view type uses 10.
      if (aViewType == bc.FindViewType_t.eDetailed)
      {
         height = 40;
      }
      else
      {
         height = 10;
      }
      return height;
   }

   internal static bc.FindController_t GetFindControllerInstance()
   {
      // Every search helper here goes through this shared instance.
      bc.FindController_t controller = bc.FindController_t.Instance;
      return controller;
   }

   internal static unsafe void ClearParserData(fnd.Parser_t* parser)
   {
      // The parser's data vector sits at offset 8.
      ClearParserDataVector((NativeStd.ParserDataVector*)((nint)parser + 8));
   }

   internal static void FindAdventuresByAuthor(string aAuthorName)
   {
      bc.AdventureFindFilter_t filter = null;
      filter = new bc.AdventureFindFilter_t(aAuthorName);
      // Builds a filter from the author name and passes it to the controller's Find.
      GetFindControllerInstance().Find(filter);
   }

   internal static unsafe void FindMapFeaturesNear(geo.Position_t* aPosition)
   {
      bc.MapFeatureFindFilter_t filter = null;
      // The two constants are passed unchanged to the filter's constructor; the search is then
      // anchored at aPosition via FindNear.
      filter = new bc.MapFeatureFindFilter_t(202, 0);
      GetFindControllerInstance().FindNear(filter, aPosition);
   }
}
