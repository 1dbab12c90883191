/*
 * Shows a track's name, length, area, elapsed time and average speed in a small panel, and keeps a
 * balloon position at the centre of the track's bounding box. The constructor builds the controls,
 * binds the labels to the track tag, computes the first position and subscribes to unit,
 * active-track and map-display events. Map and track events recompute the position through the
 * Position setter, which raises PositionChanged when the value changes, while unit events refresh
 * the distance, speed and area labels. Disposal unsubscribes those handlers before the base
 * control is disposed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace bc
{
	/// <summary>
	/// A control that shows the properties of a single track.
	/// </summary>
	partial class TrackProperties_t : UserControl, PositionableIntf_t
	{
		#region Fields
		private TrackTag_t mTrack;
		private PositionTag_t mPosition;
		#endregion

		#region PositionableIntf_t Members
		public TrackTag_t Track
		{
			get
			{
				return mTrack;
			}
		}

		/// <sumamry>
		/// Event raised when the Position property is changed.
		/// </summary>
		public virtual event EventHandler PositionChanged;

		/// <sumamry>
		/// Raises the PositionChanged event.
		/// </summary>
		/// <param name="aArgs">Event args</param>
		private void OnPositionChanged(EventArgs aArgs)
		{
			if (PositionChanged != null)
			{
				PositionChanged(this, aArgs);
			}
		}

		/// <sumamry>
		/// Position of the attached balloon.
		/// </summary>
		public virtual PositionTag_t Position
		{
			get
			{
				return mPosition;
			}
			set
			{
				// The event fires when no position is stored yet or the new tag differs from the
				// stored one, so setting the same position again raises nothing.
				if (Module1.PositionTagEquals(mPosition, null) || Module1.PositionTagNotEquals(value, mPosition))
				{
					mPosition = value;
					OnPositionChanged(EventArgs.Empty);
				}
			}
		}
		#endregion

		#region Constructors
		/// <summary>
		/// Creates a track properties control.
		/// </summary>
		/// <param name="aTrkTag">Tag which contains the track's data to display.</param>
		public TrackProperties_t(TrackTag_t aTrkTag)
		{
			mTrack = aTrkTag;
			// Stays false if any step below throws, so the finally block disposes the partly built
			// control before the exception leaves the constructor.
			bool initialized = false;
			try
			{
				InitializeComponent();
				mTrackPicture.Image = Module1.GetResManager().Image("Track_30");
				Display();
				// Computed after Display and assigned to the field directly, so no PositionChanged
				// is raised during construction.
				mPosition = CalculateBalloonPosition();

				// register required events.
				Native.Singleton_t<UnitsEvents_t>.Instance.UnitsUpdated += new UnitsUpdatedHandler_t(HandleUnitsUpdated);
				Module1.GetActiveDataInstance().Events().ActiveTrackUpdated += new ActiveDataEventHandler_t(HandleActiveTrackUpdated);
				Module1.GetMapDisplayCollection().Events().ScreenSizeChanged += new ScreenSizeHandler_t(HandleScreenSizeChanged);
				Module1.GetMapDisplayCollection().Events().ScaleUpdated += new ScaleUpdatedHandler_t(HandleScaleUpdated);
				Module1.GetMapDisplayCollection().Events().MapFinishedDrawing += new MapDrawingStateHandler_t(HandleMapFinishedDrawing);

				initialized = true;
			}
			finally
			{
				if (!initialized)
				{
					base.Dispose(true);
				}
			}
		}
		#endregion

		#region Layout
		private System.ComponentModel.Container mComponents = null;

		private System.Windows.Forms.TableLayoutPanel mMainLayout;
		private System.Windows.Forms.PictureBox mTrackPicture;
		private System.Windows.Forms.Label mName;
		private System.Windows.Forms.Label mLength;
		private System.Windows.Forms.Label mSpeed;
		private System.Windows.Forms.Label mTime;
		private System.Windows.Forms.Label mArea;

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TrackProperties_t));
			this.mMainLayout = new System.Windows.Forms.TableLayoutPanel();
			this.mTrackPicture = new System.Windows.Forms.PictureBox();
			this.mName = new System.Windows.Forms.Label();
			this.mLength = new System.Windows.Forms.Label();
			this.mArea = new System.Windows.Forms.Label();
			this.mTime = new System.Windows.Forms.Label();
			this.mSpeed = new System.Windows.Forms.Label();
			this.mMainLayout.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mTrackPicture)).BeginInit();
			this.SuspendLayout();
			// 
			// mMainLayout
			// 
			resources.ApplyResources(this.mMainLayout, "mMainLayout");
			this.mMainLayout.Controls.Add(this.mTrackPicture, 0, 0);
			this.mMainLayout.Controls.Add(this.mName, 1, 0);
			this.mMainLayout.Controls.Add(this.mLength, 1, 1);
			this.mMainLayout.Controls.Add(this.mArea, 2, 1);
			this.mMainLayout.Controls.Add(this.mTime, 1, 2);
			this.mMainLayout.Controls.Add(this.mSpeed, 2, 2);
			this.mMainLayout.Name = "mMainLayout";
			// 
			// mTrackPicture
			// 
			resources.ApplyResources(this.mTrackPicture, "mTrackPicture");
			this.mTrackPicture.Name = "mTrackPicture";
			this.mMainLayout.SetRowSpan(this.mTrackPicture, 3);
			this.mTrackPicture.TabStop = false;
			// 
			// mName
			// 
			this.mName.AutoEllipsis = true;
			resources.ApplyResources(this.mName, "mName");
			this.mName.BackColor = System.Drawing.SystemColors.Window;
			this.mMainLayout.SetColumnSpan(this.mName, 2);
			this.mName.MaximumSize = new System.Drawing.Size(200, 0);
			this.mName.Name = "mName";
			// 
			// mLength
			// 
			resources.ApplyResources(this.mLength, "mLength");
			this.mLength.Name = "mLength";
			// 
			// mArea
			// 
			resources.ApplyResources(this.mArea, "mArea");
			this.mArea.Name = "mArea";
			// 
			// mTime
			// 
			resources.ApplyResources(this.mTime, "mTime");
			this.mTime.Name = "mTime";
			// 
			// mSpeed
			// 
			resources.ApplyResources(this.mSpeed, "mSpeed");
			this.mSpeed.Name = "mSpeed";
			// 
			// TrackProperties_t
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.mMainLayout);
			this.Name = "TrackProperties_t";
			this.mMainLayout.ResumeLayout(false);
			this.mMainLayout.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.mTrackPicture)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		private void Display()
		{
			Binding timeBinding = null;
			Binding lengthBinding = null;
			Binding areaBinding = null;
			Binding speedBinding = null;

			// Tracks with no positive elapsed time drop the time and speed labels from the layout,
			// though their bindings are still created below.
			if (mTrack.ElapsedTime <= TimeSpan.Zero)
			{
				mMainLayout.Controls.Remove(mTime);
				mMainLayout.Controls.Remove(mSpeed);
			}

			// Databind time.
			timeBinding = new Binding("Text",
									  mTrack,
									  "ElapsedTime",
									  true,
									  DataSourceUpdateMode.OnPropertyChanged);
			// Formatting is enabled on each binding, and the Format handler turns the raw value
			// into display text.
			timeBinding.Format += new ConvertEventHandler(Native.Singleton_t<DataBindingConverter_t>.Instance.HandleTimeSpanFormat);
			mTime.DataBindings.Add(timeBinding);


			// Name
			mName.Text = mTrack.Name;
				
			// Databind length
			lengthBinding = new Binding("Text",
										mTrack,
										"Length",
										true,
										DataSourceUpdateMode.OnPropertyChanged);
			lengthBinding.Format += new ConvertEventHandler(Native.Singleton_t<DataBindingConverter_t>.Instance.HandleDistanceFormat);
			mLength.DataBindings.Add(lengthBinding);

			// Databind area
			areaBinding = new Binding("Text",
										mTrack,
										"Area",
										true,
										DataSourceUpdateMode.OnPropertyChanged);
			areaBinding.Format += new ConvertEventHandler(Native.Singleton_t<DataBindingConverter_t>.Instance.HandleAreaFormat);
			mArea.DataBindings.Add(areaBinding);

			// Databind speed
			speedBinding = new Binding("Text",
									   mTrack,
									   "AvgSpeed",
									   true,
									   DataSourceUpdateMode.OnPropertyChanged);
			speedBinding.Format += new ConvertEventHandler(Native.Singleton_t<DataBindingConverter_t>.Instance.HandleSpeedFormat);
			mSpeed.DataBindings.Add(speedBinding);
		}
		#endregion

		#region EventHandling
		/// <sumamry>
		/// Handler for ActiveTrackUpdated events.
		/// </summary>
		private void HandleActiveTrackUpdated()
		{
			// Reset tag to regenerate value.
			mPosition = null;
			// With the field cleared, the setter's null test applies, so PositionChanged is raised
			// even when the new centre equals the old one.
			Position = CalculateBalloonPosition();
		}

		/// <sumamry>
		/// Handler for UnitsUpdated events.
		/// </summary>
		private void HandleUnitsUpdated()
		{
			// The time label is not part of this refresh.
			Module1.ReadDataBindings(mLength);
			Module1.ReadDataBindings(mSpeed);
			Module1.ReadDataBindings(mArea);
		}

		/// <sumamry>
		/// Handler for ScaleUpdated events.
		/// </summary>
		private void HandleScaleUpdated()
		{
			Position = CalculateBalloonPosition();
		}

		/// <sumamry>
		/// Handler for ScreenSizeChanged events.
		/// </summary>
		private void HandleScreenSizeChanged()
		{
			Position = CalculateBalloonPosition();
		}

		/// <sumamry>
		/// Handler for MapFinishedDrawing events.
		/// </summary>
		private void HandleMapFinishedDrawing()
		{
			Position = CalculateBalloonPosition();
		}
		#endregion

		/// <summary>
		/// The balloon sits at the middle of the track's bounding box (corners at +4 and +12 of
		/// the box); a track without a box gives an empty position.
		/// </summary>
		private unsafe PositionTag_t CalculateBalloonPosition()
		{
			// A track without a bounding box yields a default tag instead of a computed centre.
			geo.Box_t* lBox = mTrack.BoundingBox;
			if (lBox == null)
			{
				return new PositionTag_t();
			}
			geo.Position_t* lBegin = Module1.BoxBegin(lBox);
			geo.Position_t* lEnd = Module1.BoxEnd(lBox);
			// Each coordinate is the mean of the matching int fields of the two corners, summed as
			// long so large values cannot overflow, then halved with truncation toward zero; begin
			// (10, 20) and end (30, 41) give (20, 30).
			geo.Position_t lCenter;
			*(int*)&lCenter = (int)(((long)*(int*)lBegin + *(int*)lEnd) / 2);
			*((int*)&lCenter + 1) = (int)(((long)*((int*)lBegin + 1) + *((int*)lEnd + 1)) / 2);
			return new PositionTag_t(&lCenter);
		}

		/// <summary>
		/// Drops the subscriptions made by the constructor.
		/// </summary>
		private void ReleaseManagedResources()
		{
			// Each removal passes a new delegate, which still detaches the handler because
			// delegates with the same target and method compare equal.
			Native.Singleton_t<UnitsEvents_t>.Instance.UnitsUpdated -= new UnitsUpdatedHandler_t(HandleUnitsUpdated);
			Module1.GetActiveDataInstance().Events().ActiveTrackUpdated -= new ActiveDataEventHandler_t(HandleActiveTrackUpdated);
			Module1.GetMapDisplayCollection().Events().ScreenSizeChanged -= new ScreenSizeHandler_t(HandleScreenSizeChanged);
			Module1.GetMapDisplayCollection().Events().ScaleUpdated -= new ScaleUpdatedHandler_t(HandleScaleUpdated);
			Module1.GetMapDisplayCollection().Events().MapFinishedDrawing -= new MapDrawingStateHandler_t(HandleMapFinishedDrawing);
		}

		#region IDisposable Members

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The finally block makes sure the base control is disposed even if an
				// unsubscription throws.
				try
				{
					ReleaseManagedResources();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}
		#endregion
	}
}
