/*
 * A user control that shows a route's name and, when that route is the active route plan,
 * data-bound labels for total time, distance, fuel and boat name. It also works out where its
 * balloon sits on the map, which is the position of the route's first via point. The constructor
 * must set the route plan before the controls are built and filled, and then it subscribes to the
 * units, active-route and map-display events. Each of those handlers except the units one
 * recomputes the position and raises PositionChanged through the Position setter. Dispose removes
 * the same subscriptions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace bc
{
    partial class RouteProperties_t : System.Windows.Forms.UserControl, PositionableIntf_t
    {
        private RouteTag_t mRoute;
		/// <summary>
		/// Null unless the route passed to the constructor is the active route plan's route;
		/// Display uses it to choose between binding and removing the total labels.
		/// </summary>
		private RoutePlan_t mRoutePlan;
		/// <summary>
		/// Cached balloon position, compared against new values in the Position setter.
		/// </summary>
		private PositionTag_t mPosition;

		public virtual event EventHandler PositionChanged;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container mComponents = null;
       

#region Internal Methods

        /// <summary>
        /// Constructor
        /// </summary>
        public RouteProperties_t(RouteTag_t aRteTag)
        {
			// Stays false if any step below throws, so the finally block tears the control down.
			bool good = false;
			try
			{
				mRoute = aRteTag;
				// The object casts make this a reference comparison, so an equal but separate
				// RouteTag_t instance does not pick up the route plan.
				if ((Module1.GetActiveDataInstance().ActiveRoutePlanIsKnown()) &&
					((object)Module1.GetActiveDataInstance().RoutePlan().RouteTag == (object)aRteTag))
				{
                    mRoutePlan = Module1.GetActiveDataInstance().RoutePlan();
				}
				// Display reads the labels and mRoutePlan, so it must run after
				// InitializeComponent and after mRoutePlan is set.
				InitializeComponent();
				Display();
				mPosition = CalculateBalloonPosition();

				Native.Singleton_t<UnitsEvents_t>.Instance.UnitsUpdated += new UnitsUpdatedHandler_t(HandleUnitsUpdated);

				Module1.GetActiveDataInstance().Events().ActiveRouteUpdated += 
					new ActiveDataEventHandler_t(HandleActiveRouteDataUpdated);

				Module1.GetMapDisplayCollection().Events().ScreenSizeChanged += 
					new ScreenSizeHandler_t(HandleScreenSizeChanged);

                Module1.GetMapDisplayCollection().Events().ScaleUpdated +=
                    new ScaleUpdatedHandler_t(HandleScaleUpdated);
                Module1.GetMapDisplayCollection().Events().MapFinishedDrawing +=
                    new MapDrawingStateHandler_t(HandleMapFinishedDrawing);

				good = true;
			}
			finally
			{
				if (!good)
				{
					// This calls the base Dispose directly, so the override's unsubscribe step
					// does not run on this path.
					base.Dispose(true);
				}
			}
        }

		public RouteTag_t Route
		{
			get { return mRoute; }
		}

		public virtual PositionTag_t Position 
		{ 
			get
			{
				return mPosition;
			}
			set
			{
				// A null current position forces the event even when the new value matches.
				if (Module1.PositionTagEquals(mPosition, null) || Module1.PositionTagNotEquals(value, mPosition))
				{
					mPosition = value;
					this.OnPositionChanged(EventArgs.Empty);
				}
			}
		}

#endregion


#region Windows Form Designer generated code
		private TableLayoutPanel mMainLayout;
        private PictureBox mRoutePicture;
        private Label mName;
        private Label mBoat;
        private Label mFuel;
        private Label mLength;
        private Label mTime;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RouteProperties_t));
            this.mMainLayout = new System.Windows.Forms.TableLayoutPanel();
            this.mName = new System.Windows.Forms.Label();
            this.mBoat = new System.Windows.Forms.Label();
            this.mRoutePicture = new System.Windows.Forms.PictureBox();
            this.mLength = new System.Windows.Forms.Label();
            this.mTime = new System.Windows.Forms.Label();
            this.mFuel = new System.Windows.Forms.Label();
            this.mMainLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mRoutePicture)).BeginInit();
            this.SuspendLayout();
            // 
            // mMainLayout
            // 
            resources.ApplyResources(this.mMainLayout, "mMainLayout");
            this.mMainLayout.Controls.Add(this.mName, 1, 0);
            this.mMainLayout.Controls.Add(this.mBoat, 2, 2);
            this.mMainLayout.Controls.Add(this.mRoutePicture, 0, 0);
            this.mMainLayout.Controls.Add(this.mLength, 1, 1);
            this.mMainLayout.Controls.Add(this.mTime, 2, 1);
            this.mMainLayout.Controls.Add(this.mFuel, 1, 2);
            this.mMainLayout.Name = "mMainLayout";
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
            // mBoat
            // 
            resources.ApplyResources(this.mBoat, "mBoat");
            this.mBoat.Name = "mBoat";
            // 
            // mRoutePicture
            // 
            resources.ApplyResources(this.mRoutePicture, "mRoutePicture");
            this.mRoutePicture.Name = "mRoutePicture";
            this.mMainLayout.SetRowSpan(this.mRoutePicture, 2);
            this.mRoutePicture.TabStop = false;
            // 
            // mLength
            // 
            resources.ApplyResources(this.mLength, "mLength");
            this.mLength.Name = "mLength";
            // 
            // mTime
            // 
            resources.ApplyResources(this.mTime, "mTime");
            this.mTime.Name = "mTime";
            // 
            // mFuel
            // 
            resources.ApplyResources(this.mFuel, "mFuel");
            this.mFuel.Name = "mFuel";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mMainLayout);
            this.Name = "RouteProperties_t";
            this.mMainLayout.ResumeLayout(false);
            this.mMainLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mRoutePicture)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
#endregion

#region internal Methods

        private void Display()
        {
            mName.Text = mRoute.Name;
            
            if(mRoutePlan!=null)
            {
                // Each label's Text follows its route plan property when that property changes.
                mTime.DataBindings.Add("Text", mRoutePlan, "TotalTime", false, DataSourceUpdateMode.OnPropertyChanged);
                mLength.DataBindings.Add("Text", mRoutePlan, "TotalDistance", false, DataSourceUpdateMode.OnPropertyChanged);
                mFuel.DataBindings.Add("Text", mRoutePlan, "TotalFuel", false, DataSourceUpdateMode.OnPropertyChanged);
                mBoat.DataBindings.Add("Text", mRoutePlan, "CurrentBoatName", false, DataSourceUpdateMode.OnPropertyChanged);
            }
            else
            {
                // Without a route plan, only the name and picture remain in the layout.
                mMainLayout.Controls.Remove(mTime);
                mMainLayout.Controls.Remove(mLength);
                mMainLayout.Controls.Remove(mFuel);
                mMainLayout.Controls.Remove(mBoat);
            }
        }

		private void OnPositionChanged(EventArgs aArgs)
		{
			if(PositionChanged != null)
				PositionChanged(this, aArgs);
		}

        private void HandleActiveRouteDataUpdated()
		{
			mPosition = null;
			// This assigns the property after clearing the field, so PositionChanged is raised here.
			Position = CalculateBalloonPosition();
		}

		private void HandleUnitsUpdated()
		{
            // Only the length label is re-read on a units change.
            Module1.ReadDataBindings(mLength);
		}

		private void HandleScaleUpdated()
		{
			Position = CalculateBalloonPosition();
		}

		private void HandleScreenSizeChanged()
		{
			Position = CalculateBalloonPosition();
		}

		private void HandleMapFinishedDrawing()
		{
			Position = CalculateBalloonPosition();
		}

        /// <summary>
        /// The balloon sits at the route's first via point (its waypoint's position); a route
        /// without via points gives an empty position.
        /// </summary>
        private unsafe PositionTag_t CalculateBalloonPosition()
        {
            // A route with a null or empty via point list yields a default PositionTag_t instead
            // of failing on the index.
            if (mRoute.ViaPoints == null || mRoute.ViaPoints.Count == 0)
            {
                return new PositionTag_t();
            }
            // Looks up the first via point's waypoint by id and uses its position.
            return WaypointTag_t.Waypoint(mRoute.ViaPoints[0].WaypointId).Position;
        }

        /// <summary>
        /// Drops the subscriptions made by the constructor.
        /// </summary>
        private void DisposeComponents()
        {
            // Removing a new delegate instance works because delegate removal matches on target
            // and method, not on instance.
            Native.Singleton_t<UnitsEvents_t>.Instance.UnitsUpdated -= new UnitsUpdatedHandler_t(HandleUnitsUpdated);
            Module1.GetActiveDataInstance().Events().ActiveRouteUpdated -= new ActiveDataEventHandler_t(HandleActiveRouteDataUpdated);
            Module1.GetMapDisplayCollection().Events().ScreenSizeChanged -= new ScreenSizeHandler_t(HandleScreenSizeChanged);
            Module1.GetMapDisplayCollection().Events().ScaleUpdated -= new ScaleUpdatedHandler_t(HandleScaleUpdated);
            Module1.GetMapDisplayCollection().Events().MapFinishedDrawing -= new MapDrawingStateHandler_t(HandleMapFinishedDrawing);
        }

        protected override void Dispose(bool aDisposing)
        {
            if (aDisposing)
            {
                try
                {
                    // Clean up any components being used.
                    DisposeComponents();
                }
                finally
                {
                    // The finally block makes sure the base disposal still runs even if
                    // unsubscribing throws.
                    base.Dispose(true);
                }
            }
            else
            {
                // When not disposing, the event sources are left alone and only the base class
                // cleans up.
                base.Dispose(false);
            }
        }

#endregion

    }//end-of-RouteProperties_t

}//end-of-namespace
