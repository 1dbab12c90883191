using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace bc
{
	/// <summary>
	/// The map: the 2D map view on the right of the main window, the view tools of the tool belt
	/// (hand, zoom, pointer, ruler) acting on it, the balloons over it and the tide and current
	/// markers on it.
	/// </summary>
	internal partial class MainForm_t
	{
		private MapView2d_t mMapView;

		partial void InitializeMap()
		{
			mMapView = new MapView2d_t();
			mMapView.Name = "mMapView";
			mMapView.Dock = DockStyle.Fill;
			mMainSplit.Panel2.Controls.Add( mMapView );
			mMapView.CreateDisplay();
			mMapView.EnableDisplay();

			// The belt starts on its default tool, the hand: the view tools are registered before
			// the map becomes their target, together with the tools registered before (the
			// creation tools).
			ToolBelt_t lToolBelt = Module1.GetToolBelt();
			lToolBelt.AddTool( ToolBelt_t.ToolType_t.eHand, new HandTool_t() );
			lToolBelt.AddTool( ToolBelt_t.ToolType_t.eZoom, new ZoomTool_t() );
			lToolBelt.AddTool( ToolBelt_t.ToolType_t.ePointer, new PointerTool_t() );
			lToolBelt.AddTool( ToolBelt_t.ToolType_t.eRuler, new Ruler_t() );
			Native.ToolOverlayIntf_t lOverlay = mMapView as Native.ToolOverlayIntf_t;
			unsafe
			{
				lToolBelt.AddToolTarget( mMapView, lOverlay, mMapView.ViewController(), Module1.GetDisplayNearestSearch( (map.Display_t*)mMapView.Display() ), mStatusLabel );
				Module1.GetBalloonManagerInstance().Initialize( mMapView, mMapView.Projector(), mMapView.Events() );
			}
			lToolBelt.Enable();

			TideCurrentViewer_t.Instance.Initialize( this, new List<Native.ToolOverlayIntf_t> { lOverlay } );
		}

		partial void ShutdownMap()
		{
			TideCurrentViewer_t.Instance.Close();
			Module1.GetToolBelt().Shutdown();
			mMapView.Shutdown();
		}
	}
}
