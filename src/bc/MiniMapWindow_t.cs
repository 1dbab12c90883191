/*
 * Hosts one MiniMap_t, docked to fill a sizable tool window, and keeps that window inside its
 * parent's client area. The window also anchors itself to whichever parent edges it lies nearer
 * to. WndProc edits each pending move or resize so the window never leaves the parent. While the
 * user drags, the anchor is pinned to top-left, and it is picked again when the resize ends.
 * Initialize anchors the window and creates the map display from the map display collection's
 * product selection and scale. The enable, disable and shutdown calls pass straight through to the
 * map control.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using helpers;

namespace bc
{
	internal partial class MiniMapWindow_t : Form
	{
		/// <summary>
		/// Sent before a window's size or position changes; its LParam points to a WINDOWPOS
		/// structure, and edits made to it in place change where the window ends up.
		/// </summary>
		private const int WM_WINDOWPOSCHANGING = 0x0046;

		/// <summary>
		/// Matches the native WINDOWPOS layout field for field and in order, so the pointer taken
		/// from LParam can be read and written directly; reordering or retyping a field would
		/// corrupt the message.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		private struct WindowPos_t
		{
			public IntPtr hwnd;
			public IntPtr hwndInsertAfter;
			public int x;
			public int y;
			public int cx;
			public int cy;
			public uint flags;
		}

		private MiniMap_t mMiniMap;

		/// <summary>
		/// Construction
		/// </summary>
		public MiniMapWindow_t()
		{
			
			mMiniMap = new MiniMap_t();

			// 
			// MiniMap_t
			// 
			mMiniMap.Dock = System.Windows.Forms.DockStyle.Fill;
			mMiniMap.Location = new System.Drawing.Point(0, 0);
			mMiniMap.Name = "mMiniMap";
			// Only a starting size: Dock Fill sizes the control to the form's client area once it
			// is added.
			mMiniMap.Size = new System.Drawing.Size(134, 128);
			mMiniMap.TabIndex = 0;
			// 
			// MiniMapWindow_t
			// 
			Text = Module1.GetResManager().GetString("Overview Map");
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			Width = 160;
			Height = 170;
			MinimumSize = new Size(120, 120);
			Controls.Add(mMiniMap);
		}

		unsafe public void Initialize()
		{
			// Chooses the anchor before the display is created; it does nothing while the window
			// has no parent.
			AnchorToParent();
			mMiniMap.CreateDisplay(Module1.GetMapDisplayCollection().ProductSelection(), Module1.GetMapDisplayCollection().Scale() );
			
		}

		public void DisableDisplay()
		{
			mMiniMap.DisableDisplay();
		}

		public void EnableDisplay()
		{
			mMiniMap.EnableDisplay();
		}

		public void Shutdown()
		{
			mMiniMap.Shutdown();
		}

		#region Defining Event Handlers. Override these functions to define behavior for a specific event.

		//******************************************************************************
		// OnResizeBegin
		//  
		protected override void OnResizeBegin(EventArgs e)
		{
			// The anchor stays top-left for the whole drag, so the anchor chosen earlier does not
			// make the parent's layout shift or stretch the window mid-resize; OnResizeEnd picks
			// it again.
			Anchor = AnchorStyles.Top | AnchorStyles.Left;
			base.OnResizeBegin(e);
		}

        //******************************************************************************
        // OnResizeEnd
        //  
        protected override void OnResizeEnd(EventArgs e)
		{
			// Picks the anchor again from the bounds the user ended with.
			AnchorToParent();
			base.OnResizeEnd(e);
		}

		//******************************************************************************
		// WndProc
		//  
		unsafe protected override void WndProc(ref Message aMessage)
		{
			// Only a parented window is clamped; without a parent the message passes through
			// unchanged.
			if( Parent != null && aMessage.Msg == WM_WINDOWPOSCHANGING )
			{
				WindowPos_t* lXyzWindowPosPtr = (WindowPos_t*)(aMessage.LParam.ToPointer());

				// Size is clamped first so the position checks below can always fit the whole
				// window. Example: parent client 800x600, requested x=700 and cx=900 gives cx=800;
				// then 700+800 > 800, so x becomes 0.
				lXyzWindowPosPtr->cx = Math.Min(lXyzWindowPosPtr->cx, Parent.ClientRectangle.Width);
				lXyzWindowPosPtr->cy = Math.Min(lXyzWindowPosPtr->cy, Parent.ClientRectangle.Height);

				// Negative coordinates would push the window past the parent's top or left edge.
				lXyzWindowPosPtr->x = Math.Max(lXyzWindowPosPtr->x, 0);
				lXyzWindowPosPtr->y = Math.Max(lXyzWindowPosPtr->y, 0);

				// Because cx is already at most the parent width and ClientRectangle starts at 0,
				// this shift never drives x below 0.
				if (lXyzWindowPosPtr->x + lXyzWindowPosPtr->cx > Parent.ClientRectangle.Right)
				{
					lXyzWindowPosPtr->x = Parent.ClientRectangle.Right - lXyzWindowPosPtr->cx;
				}

				if (lXyzWindowPosPtr->y + lXyzWindowPosPtr->cy > Parent.ClientRectangle.Bottom)
				{
					lXyzWindowPosPtr->y = Parent.ClientRectangle.Bottom - lXyzWindowPosPtr->cy;
				}
			}
			// The base handler receives the edited structure, so Windows applies the clamped
			// values.
			base.WndProc(ref aMessage);
		}

		#endregion

		#region Private Functions
		
		//******************************************************************************
		// AnchorToParent
		//  
		private void AnchorToParent()
		{
			// Anchors on each axis to the nearer half, judged by the window's right and bottom
			// edges rather than its centre.
			if( Parent != null )
			{
				uint lXyzAnchorStyle = (uint)AnchorStyles.None;

				// Example: parent client width 800 gives a midpoint of 400; a window whose Right
				// is 500 anchors Right, one whose Right is 300 anchors Left.
				if (this.Right >= Parent.ClientRectangle.Left + Parent.ClientRectangle.Width/2)
				{
					lXyzAnchorStyle |= (uint)AnchorStyles.Right;
				}
				else
				{
					lXyzAnchorStyle |= (uint)AnchorStyles.Left;
				}

				if (this.Bottom >= Parent.ClientRectangle.Top + Parent.ClientRectangle.Height/2)
				{
					lXyzAnchorStyle |= (uint)AnchorStyles.Bottom;
				}
				else
				{
					lXyzAnchorStyle |= (uint)AnchorStyles.Top;
				}

				Anchor = (AnchorStyles)lXyzAnchorStyle;
			}
		}


		#endregion

		#region Object Death
		//******************************************************************************
		// Dispose
		//  
		protected override void Dispose(bool disposing)
		{
			// The finally block makes sure the base form is disposed even if releasing the mini
			// map throws.
			if( disposing )
			{
				try
				{
					DisposeMiniMap();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				// On the finalizer path, only the base class is asked to clean up.
				base.Dispose(false);
			}
		}
		#endregion

	}
}
