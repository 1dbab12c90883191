namespace Native
{
	internal unsafe partial class OverlayFactoryHandle : System.IDisposable
	{
		private static void* mcFinalizedPtr;
		private gcs.OverlayFactory_t* mPtr;

		/// <summary>
		/// Explicit disposal destroys the native object. The finalizer path calls FinalizePointer
		/// instead, because other managed objects may already be gone at that point.
		/// </summary>
		protected virtual void Dispose(bool aDisposing)
		{
			if (aDisposing)
			{
				DestroyPointer();
			}
			else
			{
				FinalizePointer();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			// Once Dispose(true) has run, the finalizer must not run again and repeat the release.
			System.GC.SuppressFinalize(this);
		}

		static OverlayFactoryHandle()
		{
			// The value -1 is used as a marker distinct from null, so it cannot be confused with a
			// real or empty pointer.
			mcFinalizedPtr = (void*)(-1);
		}

		/// <summary>
		/// The handle takes the given pointer and releases it on Dispose or finalization. A null
		/// pointer is accepted.
		/// </summary>
		public OverlayFactoryHandle(gcs.OverlayFactory_t* p)
		{
			mPtr = p;
		}

		public void Reset()
		{
			// Releases the current pointer and leaves the handle holding null.
			Reset(null);
		}

		/// <summary>
		/// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
		/// mark (mcFinalizedPtr) is never deleted.
		/// </summary>
		public unsafe void Reset(gcs.OverlayFactory_t* aPtr)
		{
			gcs.OverlayFactory_t* lOld = mPtr;
			mPtr = aPtr;
			if (lOld != aPtr && lOld != null && lOld != mcFinalizedPtr)
			{
				Module1.@delete(lOld);
			}
		}

		/// <summary>
		/// Explicit dispose: deletes the held object and leaves the handle empty.
		/// </summary>
		private unsafe void DestroyPointer()
		{
			Reset((gcs.OverlayFactory_t*)null);
		}

		/// <summary>
		/// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
		/// </summary>
		private unsafe void FinalizePointer()
		{
			Reset((gcs.OverlayFactory_t*)mcFinalizedPtr);
		}

		/// <summary>
		/// The held pointer, for member access (operator->).
		/// </summary>
		public unsafe gcs.OverlayFactory_t* op_MemberSelection()
		{
			return mPtr;
		}
	}
}
namespace Native
{
	internal unsafe partial class OverlayFactoryClientHandle : System.IDisposable
	{
		private static void* mcFinalizedPtr;
		private bc.OverlayFactoryClient_t* mPtr;

		protected virtual void Dispose(bool aDisposing)
		{
			if (aDisposing)
			{
				DestroyPointer();
			}
			else
			{
				FinalizePointer();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}

		static OverlayFactoryClientHandle()
		{
			mcFinalizedPtr = (void*)(-1);
		}

		public OverlayFactoryClientHandle(bc.OverlayFactoryClient_t* p)
		{
			mPtr = p;
		}

		public void Reset()
		{
			Reset(null);
		}

		/// <summary>
		/// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
		/// mark (mcFinalizedPtr) is never deleted.
		/// </summary>
		public unsafe void Reset(bc.OverlayFactoryClient_t* aPtr)
		{
			bc.OverlayFactoryClient_t* lOld = mPtr;
			mPtr = aPtr;
			if (lOld != aPtr && lOld != null && lOld != mcFinalizedPtr)
			{
				Module1.@delete(lOld);
			}
		}

		/// <summary>
		/// Explicit dispose: deletes the held object and leaves the handle empty.
		/// </summary>
		private unsafe void DestroyPointer()
		{
			Reset((bc.OverlayFactoryClient_t*)null);
		}

		/// <summary>
		/// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
		/// </summary>
		private unsafe void FinalizePointer()
		{
			Reset((bc.OverlayFactoryClient_t*)mcFinalizedPtr);
		}

		/// <summary>
		/// The held pointer; null when the handle is empty.
		/// </summary>
		public unsafe bc.OverlayFactoryClient_t* Get()
		{
			return mPtr;
		}
	}
}
namespace Native
{
	internal unsafe partial class OverlayDataIdHandle : System.IDisposable
	{
		private static void* mcFinalizedPtr;
		private Database.JnxOverlayDataId_t* mPtr;

		protected virtual void Dispose(bool aDisposing)
		{
			if (aDisposing)
			{
				DestroyPointer();
			}
			else
			{
				FinalizePointer();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}

		static OverlayDataIdHandle()
		{
			mcFinalizedPtr = (void*)(-1);
		}

		/// <summary>
		/// Returns one of two interop marker strings according to whether a pointer is held, rather
		/// than a bool.
		/// </summary>
		public string op_Implicit()
		{
			string _Result;
			if (mPtr != null)
			{
				_Result = Interop._detail_class._safe_true;
			}
			else
			{
				_Result = Interop._detail_class._safe_false;
			}
			return _Result;
		}

		/// <summary>
		/// Returns true only when no pointer is held.
		/// </summary>
		public bool op_LogicalNot()
		{
			bool _Result;
			if (mPtr == null)
			{
				_Result = true;
			}
			else
			{
				_Result = false;
			}
			return _Result;
		}

		public OverlayDataIdHandle(Database.JnxOverlayDataId_t* p)
		{
			mPtr = p;
		}

		public void Reset()
		{
			Reset(null);
		}

		/// <summary>
		/// Creates an empty handle; op_LogicalNot reports true until a pointer is assigned.
		/// </summary>
		public OverlayDataIdHandle()
		{
			mPtr = null;
		}

		/// <summary>
		/// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
		/// mark (mcFinalizedPtr) is never deleted.
		/// </summary>
		public unsafe void Reset(Database.JnxOverlayDataId_t* aPtr)
		{
			Database.JnxOverlayDataId_t* lOld = mPtr;
			mPtr = aPtr;
			if (lOld != aPtr && lOld != null && lOld != mcFinalizedPtr)
			{
				Module1.@delete(lOld);
			}
		}

		/// <summary>
		/// Explicit dispose: deletes the held object and leaves the handle empty.
		/// </summary>
		private unsafe void DestroyPointer()
		{
			Reset((Database.JnxOverlayDataId_t*)null);
		}

		/// <summary>
		/// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
		/// </summary>
		private unsafe void FinalizePointer()
		{
			Reset((Database.JnxOverlayDataId_t*)mcFinalizedPtr);
		}

		/// <summary>
		/// The held pointer of aHandle (operator*).
		/// </summary>
		public static unsafe Database.JnxOverlayDataId_t* op_PointerDereference(OverlayDataIdHandle aHandle)
		{
			return aHandle.mPtr;
		}
	}
}
