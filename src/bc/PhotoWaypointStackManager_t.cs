/*
 * A singleton that rebuilds photo waypoint stacks for the selected display group and shows a
 * selection balloon for a stack. Initialize subscribes to scale updates and display group
 * selection changes and then builds the stacks once. mLastScaleFactor holds the factor of the last
 * rebuild, so a scale update with the same factor is ignored.
 */
using System;
using geo;
using tdb;
using helpers;


namespace bc
{
	partial class PhotoWaypointStackManager_t : IDisposable
	{
		/// <summary>
		/// Set by every rebuild and compared on each scale update.
		/// </summary>
		private double mLastScaleFactor;
		//  The various balloons that pop up when clicking on a waypoint;
		//  They should only ever be visible one at a time;
		BalloonPopupIntf_t mBalloon;
		/// <summary>
		/// The instance is created on first access through Instance.
		/// </summary>
		private static PhotoWaypointStackManager_t mInstance = null;
		private static readonly object mSyncLock = new object();

		#region Object Death
		//******************************************************************************
		// Dispose
		//  
		protected virtual void Dispose(bool disposing)
		{
			if( disposing )
			{
			}
		}

        //******************************************************************************
        // Dispose
        //  
        public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		#endregion

		#region Member Functions

		//******************************************************************************
		// Initialize
		//  
		public void Initialize()
		{
			// Each call adds one more subscription, so calling Initialize twice would make every
			// handler run twice.
			Module1.GetMapDisplayCollection().Events().ScaleUpdated += new ScaleUpdatedHandler_t(HandleScaleUpdated);
            Module1.GetSelection().Events().DisplayGroupSelectionChanged += new SelectedDisplayGroupChangedHandler_t(HandleDisplayGroupSelectionChanged);
			
			// Builds the first stacks right away instead of waiting for an event.
			UpdatePhotoStacks();
		}

		//******************************************************************************
		// DisplayPhotoWaypointSelectionBalloon
		//  
		unsafe public void DisplayPhotoWaypointSelectionBalloon(DisplayGroup_t aDisplayGroup, uint * aStackId, geo.Position_t * aPosition )
		{
		    PhotoWaypointSelectionBalloon_t lBalloonContainer = null;

			// The caller's stack id and position pointers are handed on to the balloon's content.
			lBalloonContainer = new PhotoWaypointSelectionBalloon_t(aDisplayGroup, aStackId,aPosition);
			// The eSingleton priority is passed to the balloon manager, and mBalloon is replaced
			// by the newly added balloon.
			mBalloon = Module1.GetBalloonManagerInstance().AddControl(lBalloonContainer, new PositionTag_t(aPosition), BalloonPopupIntf_t.BalloonPriority_t.eSingleton);
			mBalloon.ClientOwner = true;
			mBalloon.Closable = true;
			mBalloon.ShowPopup();
		}
		#endregion


		#region Singleton

		//******************************************************************************
		// PhotoWaypointStackManager_t
		//  
		private PhotoWaypointStackManager_t()
		{
			mLastScaleFactor = 0;
		}

		//******************************************************************************
		// Instance
		//  
		public static PhotoWaypointStackManager_t Instance
		{
			get
			{
				if (mInstance == null)
				{
					using (new bc.SyncLock(mSyncLock))
					{
						if (mInstance == null)
						{
							mInstance = new PhotoWaypointStackManager_t();
						}
					}
				}

				return mInstance;
			}
		}

		#endregion

		#region Event Handlers

		//******************************************************************************
		// HandleDisplayGroupSelectionChanged
		//  
		private void HandleDisplayGroupSelectionChanged(DisplayGroup_t aGroup)
		{
			UpdatePhotoStacks();
		}

		//******************************************************************************
		// HandleScaleUpdated
		//  
		private void HandleScaleUpdated()
		{
			// The stacks depend on the scale only: a pan or a redraw at the same scale keeps them.
			if (Module1.GetPhotoStackScaleFactor() != mLastScaleFactor)
			{
				// The comparison is exact: a last factor of 2.0 followed by 2.0 skips the rebuild,
				// while 4.0 rebuilds.
				UpdatePhotoStacks();
			}
		}

		//******************************************************************************
		// UpdatePhotoStacks
		//  
		private void UpdatePhotoStacks()
		{
			// The factor is recorded before the rebuild so later scale events compare against the
			// value actually used.
			mLastScaleFactor = Module1.GetPhotoStackScaleFactor();
			Module1.UpdatePhotoWaypointStacks(Module1.GetSelection().SelectedDisplayGroup(), mLastScaleFactor);
		}

		//******************************************************************************
		// HandleSingletonBalloonRemoved
		//  
		private void HandleSingletonBalloonRemoved()
		{
			mBalloon = null;
		}
		#endregion



	}
}
