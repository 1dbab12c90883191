/*
 * Relays three map display notifications to managed subscribers: screen size changed, scale
 * updated and drawing finished. Each public On* method raises its matching event. The constructor
 * allocates a zeroed native observer and stores a handle to this object 8 bytes into it. Shutdown
 * frees that handle, and DisposeManaged also deletes the observer.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace bc
{
	internal abstract partial class MapEvents_t : IDisposable
	{
		private ScreenSizeHandler_t mScreenSizeChanged;

		private ScaleUpdatedHandler_t mScaleUpdated;

		private MapDrawingStateHandler_t mMapFinishedDrawing;

		/// <summary>
		/// The native block belongs to this object; it is null once DisposeManaged has run.
		/// </summary>
		private unsafe MapEventsObserver_t* mObserver;

		public virtual event ScreenSizeHandler_t ScreenSizeChanged
		{
			// Each event's accessors lock on the instance, so concurrent subscribes and
			// unsubscribes cannot lose each other's change.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				mScreenSizeChanged = (ScreenSizeHandler_t)Delegate.Combine(mScreenSizeChanged, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				mScreenSizeChanged = (ScreenSizeHandler_t)Delegate.Remove(mScreenSizeChanged, value);
			}
		}

		protected virtual void raise_ScreenSizeChanged()
		{
			// Copying the delegate to a local first means an unsubscribe between the test and the
			// call cannot leave a null to invoke.
			ScreenSizeHandler_t handler = null;
			handler = mScreenSizeChanged;
			if (handler != null)
			{
				handler();
			}
		}

		public virtual event ScaleUpdatedHandler_t ScaleUpdated
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				mScaleUpdated = (ScaleUpdatedHandler_t)Delegate.Combine(mScaleUpdated, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				mScaleUpdated = (ScaleUpdatedHandler_t)Delegate.Remove(mScaleUpdated, value);
			}
		}

		protected virtual void raise_ScaleUpdated()
		{
			ScaleUpdatedHandler_t handler = null;
			handler = mScaleUpdated;
			if (handler != null)
			{
				handler();
			}
		}

		public virtual event MapDrawingStateHandler_t MapFinishedDrawing
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				mMapFinishedDrawing = (MapDrawingStateHandler_t)Delegate.Combine(mMapFinishedDrawing, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				mMapFinishedDrawing = (MapDrawingStateHandler_t)Delegate.Remove(mMapFinishedDrawing, value);
			}
		}

		protected virtual void raise_MapFinishedDrawing()
		{
			MapDrawingStateHandler_t handler = null;
			handler = mMapFinishedDrawing;
			if (handler != null)
			{
				handler();
			}
		}

		public void OnMapFinishedDrawing()
		{
			// With no subscribers, this call does nothing.
			raise_MapFinishedDrawing();
		}

		public void OnScreenSizeChanged()
		{
			raise_ScreenSizeChanged();
		}

		public void OnScaleUpdated()
		{
			raise_ScaleUpdated();
		}

		/// <summary>
		/// Makes the native observer through which the display's scale, size and drawing events
		/// reach these events: it holds a handle to this object 8 bytes in (Module1.Notify*).
		/// </summary>
		protected unsafe MapEvents_t(map.DisplayIntf_t* aDisplay)
		{
			// The block is zeroed, so the handle slot at offset 8 reads 0 until
			// AllocateMapEventsHandle fills it; Shutdown tests that zero.
			mObserver = (MapEventsObserver_t*)Module1.NewZeroedBlock((uint)sizeof(MapEventsObserver_t));
			Module1.AllocateMapEventsHandle((NativeStd.MapEventsHandle*)((byte*)mObserver + 8), this);
		}

		/// <summary>
		/// Stops the observer from reaching this object: its handle is released, so the object
		/// can be collected.
		/// </summary>
		public unsafe void Shutdown()
		{
			// The handle is skipped when the observer is gone or its slot still reads zero.
			if ( mObserver != null && *(int*)((byte*)mObserver + 8) != 0 )
			{
				Module1.FreeMapEventsHandle((NativeStd.MapEventsHandle*)((byte*)mObserver + 8));
			}
		}

		/// <summary>
		/// Releases the observer's handle and deletes the native observer.
		/// </summary>
		private unsafe void DisposeManaged()
		{
			// A second call finds mObserver null and does nothing. Shutdown must come before the
			// delete because it reads the handle inside the block.
			if ( mObserver != null )
			{
				Shutdown();
				Module1.@delete( mObserver );
				mObserver = null;
			}
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// Only explicit disposal frees the native memory; with disposing false the method does
			// nothing.
			if (disposing)
			{
				DisposeManaged();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
