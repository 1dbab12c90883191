/*
 * A feature draw tool for birds-eye imagery that passes region start, update and finish calls
 * straight to its three matching events. It builds on FeatureDrawTool_t, which supplies the
 * cursor, and hands the base class a new BirdsEyeImageryDraw_t as its draw object. mEnabled starts
 * true; Disable clears it, and IsInhibited then reports the tool inhibited on any control.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Diagnostics; // for debugging

using trx;
using geo;
using Native;
using Globals;
using gui;
using NativeStd;

namespace bc
{
    class BirdsEyeImageryDrawTool_t : FeatureDrawTool_t, BirdsEyeImageryToolIntf_t
    {
        /// <summary>
        /// Each instance gets its own new BirdsEyeImageryDraw_t, which is passed on to the base
        /// constructor.
        /// </summary>
        public BirdsEyeImageryDrawTool_t() : base( /* fakey */ new BirdsEyeImageryDraw_t() )
        {
        }

        public void Disable()
        {
            this.mEnabled = false;
        }

        public void Enable()
        {
            this.mEnabled = true;
        }

        /// <summary>
        /// Start, Updated and Finish each raise only their matching event, and do nothing when it
        /// has no subscribers.
        /// </summary>
        public unsafe void Start( geo.Region_t* aRegion )
        {
            this.raise_SelectionAreaStarted( aRegion );
        }

        public unsafe void Updated( geo.Region_t* aRegion )
        {
            this.raise_SelectionAreaChanged( aRegion );
        }

        public unsafe void Finish( geo.Region_t* aRegion )
        {
            this.raise_SelectionAreaFinished( aRegion );
        }

        /// <summary>
        /// There is no SetCursor override here, so each target panel gets the feature draw cursor
        /// from FeatureDrawTool_t.
        /// </summary>
        public void SetDefaultCursor()
        {
            // convert mTargets.Keys to a managed collection and enumerate
            Dictionary<Panel, ToolTarget_t>.KeyCollection collection = this.mTargets.Keys;
            foreach( Panel control in collection ) {
                this.SetCursor( control );
            }
        }

        [ return: MarshalAs( UnmanagedType.U1 ) ]
        public override bool IsInhibited( Control aControl )
        {
            // A cleared mEnabled inhibits the tool whatever the base class decides.
            return base.IsInhibited( aControl ) || !this.mEnabled;
        }

        // public variables or properties
        public bool mEnabled = true;

        public virtual event AreaChangedHandler_t SelectionAreaChanged;
        /// <summary>
        /// Copying the event to a local before the null check means a handler that unsubscribes
        /// concurrently cannot cause a null call.
        /// </summary>
        protected virtual unsafe void raise_SelectionAreaChanged( geo.Region_t* value0 )
        {
            AreaChangedHandler_t handler = null;

            handler = this.SelectionAreaChanged;
            if ( handler != null ) {
                handler( value0 );
            }
        }

        public virtual event AreaChangedHandler_t SelectionAreaFinished;
        protected virtual unsafe void raise_SelectionAreaFinished( geo.Region_t* value0 )
        {
            AreaChangedHandler_t handler = null;

            handler = this.SelectionAreaFinished;
            if ( handler != null ) {
                handler( value0 );
            }
        }

        public virtual event AreaChangedHandler_t SelectionAreaStarted;
        protected virtual unsafe void raise_SelectionAreaStarted( geo.Region_t* value0 )
        {
            AreaChangedHandler_t handler = null;

            handler = this.SelectionAreaStarted;
            if ( handler != null ) {
                handler( value0 );
            }
        }
    }
}
