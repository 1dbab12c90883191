/*
 * A flow layout panel that finds its child picture boxes by index. It re-raises its symbols' mouse
 * events as its own ImageClick (left button only) and ImageHover events. When it becomes visible,
 * it widens its label to fit the parent.
 */
using System;
using cli;

using System.Windows.Forms;

namespace Native
{
	internal class ImageGroup_t : FlowLayoutPanel
	{
		#region Members

		/// <summary>
		/// Returns the first IndexedPictureBox_t child whose Index matches and skips other control
		/// types; returns null when none matches.
		/// </summary>
		public IndexedPictureBox_t FindImage ( int aIndex )
		{
			IndexedPictureBox_t ret = null;

			foreach ( Control c in Controls )
			{
				ret = c as IndexedPictureBox_t;

				if ( ret != null && ret.Index == aIndex )
				{
					return ret;
				}
			}

			return null;
		}

		public void HandleSymbolMouseEnter ( object sender, EventArgs e )
		{
			// Just forward it on.
			raise_ImageHover ( sender, e );
		}

		public void HandleSymbolMouseDown ( object sender, MouseEventArgs e )
		{
			if ( e.Button == MouseButtons.Left )
			{
				// Just forward it on.
				raise_ImageClick ( sender, e );
			}
		}

		#endregion Members

		#region Properties
		public string GroupName
		{
			get
			{
				return mName;
			}
		}

		// Member variables
		private string mName;
		private Label mLabel;
		private ToolTip mToolTip;

		#endregion Properties

		#region Events

		public event EventHandler ImageClick;
		public event EventHandler ImageHover;

		#endregion Events

		#region Event Processing

		// My events
		protected void raise_ImageClick ( object aSender, EventArgs aArgs )
		{
			// The handler is copied to a local first, so an unsubscribe between the null check and
			// the call can't leave it null.
			EventHandler handler = ImageClick;
			if ( handler != null )
			{
				handler ( aSender, aArgs );
			}
		}

		protected void raise_ImageHover ( object aSender, EventArgs aArgs )
		{
			EventHandler handler = ImageHover;
			if ( handler != null )
			{
				handler ( aSender, aArgs );
			}
		}

		protected override void OnVisibleChanged ( EventArgs aArgs )
		{
			// Base class
			base.OnVisibleChanged ( aArgs );
			if ( Visible )
			{
				// Resize labels.
				mLabel.Width = Parent.Width - SystemInformation.VerticalScrollBarWidth - 2;
			}
		}

		#endregion Event Processing

		#region Overrides

		protected override void Dispose ( bool aDisposing )
		{
			if (aDisposing)
			{
				try
				{
					ReleaseResources();
				}
				finally
				{
					// This is in finally so that base disposal runs even when ReleaseResources
					// throws.
					base.Dispose (true);
				}
			}
			else
			{
				base.Dispose (false);
			}
		}

		#endregion Overrides

		#region Private functions

		private void ReleaseResources ()
		{
		}

		#endregion Private functions
	}
}
