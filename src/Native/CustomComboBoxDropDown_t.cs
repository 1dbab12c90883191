/*
 * Replaces a ToolStripComboBox's own drop-down list with a borderless popup form that hosts any
 * control. Initialize shrinks the combo's native list and hooks its DropDown event. On each
 * drop-down the form is placed under the combo, or moved to stay on screen, and shown. The native
 * list is then closed, and a 10 ms timer moves focus into the control. Clicking the control,
 * pressing Return or Escape, losing focus, or hiding the control all hide the form. Initialize
 * must run before the first drop-down, since the handlers use the combo and control it stores.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Native
{
	public partial class CustomComboBoxDropDown_t : IDisposable
	{
		public CustomComboBoxDropDown_t ()
			: base()
		{
			mForm = new Form ();
			mTimer = new Timer ();

			mForm.StartPosition = FormStartPosition.Manual;
			mForm.FormBorderStyle = FormBorderStyle.None;
			mForm.Hide ();
			mForm.ShowInTaskbar = false;

			mTimer.Interval = 10;
			mTimer.Tick += HandleTimerTick;
		}

		public void Hide ()
		{
			mForm.Hide ();
		}

		public void Initialize (ToolStripComboBox aComboBox, Control aControl)
		{
			mComboBox = aComboBox;
			mControl = aControl;

			// A one-pixel height keeps the native list almost invisible for the moment it is open,
			// before HandleComboDropDown closes it.
			mComboBox.DropDownHeight = 1;
			mComboBox.DropDown += HandleComboDropDown;

			mControl.Dock = DockStyle.Fill;
			
			Color tColor = mComboBox.BackColor;
			mControl.BackColor = tColor;

			mControl.Click += HandleControlClick;
			mControl.KeyDown += HandleControlKeyDown;
			mControl.LostFocus += HandleControlLostFocus;
			mControl.VisibleChanged += HandleControlVisibilityChanged;

			mForm.Controls.Add (mControl);
		}

		public virtual Size DropDownSize
		{
			get { Size tReturn = mForm.Size; return tReturn; }
			set { mForm.Size = value; }
		}
		
		protected virtual void DisplayControl ()
		{
			Point tPoint;
			Rectangle tScreen;
			Rectangle tFormBounds;
			Rectangle tDropBounds;

			// These are the bounds of the monitor showing the combo, so the popup is kept on that
			// monitor.
			tScreen = Screen.FromControl (mComboBox.ComboBox).Bounds;

			tPoint = mComboBox.ComboBox.PointToScreen (Point.Empty);
			// The popup starts just below the combo: a combo at screen Y 900 with Height 21 gives
			// Y 921.
			tPoint.Y += mComboBox.Height;
			mForm.Location = tPoint;

			tDropBounds = mForm.Bounds;

			if (tDropBounds.Bottom > tScreen.Bottom)
			{
				// With a 200-pixel form on a 1080-pixel screen, the bottom would be 1121, so Y
				// becomes 921 - (21 + 200) = 700 and the form sits directly above the combo.
				tPoint.Y -= (mComboBox.Height + mForm.Height);
				mForm.Location = tPoint;
			}

			tFormBounds = mForm.Bounds;

			if (tFormBounds.Right > tScreen.Right)
			{
				// This aligns the form's right edge with the combo's right edge: a 300-wide form
				// under a 120-wide combo moves 180 pixels left.
				tPoint.X -= (mForm.Width - mComboBox.Width);
				mForm.Location = tPoint;
			}

			mForm.Show ();
		}
		
		private void HandleComboDropDown (object aSender, EventArgs aCurEvent)
		{
			// A Return, Escape or other hide may have left the control hidden, and it must be
			// visible again before the form is shown.
			mControl.Visible = true;

			if (!mForm.Visible)
			{
				DisplayControl ();
			}

			// The native list is closed at once so that only the popup form is seen.
			mComboBox.DroppedDown = false;

			// Focus is moved later, on a timer tick, rather than inside this DropDown handler.
			mTimer.Enabled = true;
		}

		private void HandleControlVisibilityChanged (object aSender, EventArgs aCurEvent)
		{
			if (!mControl.Visible)
			{
				mForm.Hide ();
			}
		}
		
		private void HandleControlClick (object aSender, EventArgs aCurEvent)
		{
			mForm.Hide ();
			mComboBox.Focus ();
		}
		
		private void HandleControlKeyDown (object aSender, KeyEventArgs e)
		{
			if ((e.KeyCode == Keys.Return) || (e.KeyCode == Keys.Escape))
			{
				mForm.Hide ();
			}
		}
		
		private void HandleControlLostFocus (object aSender, EventArgs aCurEvent)
		{
			mForm.Hide ();
		}
		
		private void HandleTimerTick (object aSender, EventArgs aCurEvent)
		{
			// The timer is only stopped once a visible, unfocused control has been selected. Each
			// tick also closes the native list again if it has reopened.
			if ((!mControl.Focused) && (mControl.Visible))
			{
				mControl.Select ();
				
				mTimer.Enabled = false;
			}
			
			if (mComboBox.DroppedDown)
			{
				mComboBox.DroppedDown = false;
			}
		}
		
		protected Form Form
		{
			get { Form tReturn = mForm; return tReturn; }
			set { mForm = value; }
		}
		
		protected Timer Timer
		{
			get { Timer tReturn = mTimer; return tReturn; }
			set { mTimer = value; }
		}

		private ToolStripComboBox mComboBox;
		private Control mControl;
		private Form mForm;
		private Timer mTimer;

		/// <summary>
		/// Unhooks the combo box and the control, and disposes the timer and the popup form that
		/// this instance made (the form disposes the control it hosts).
		/// </summary>
		private void ReleaseResources()
		{
			mTimer.Enabled = false;
			mTimer.Tick -= HandleTimerTick;
			mTimer.Dispose();
			if (mComboBox != null)
			{
				mComboBox.DropDown -= HandleComboDropDown;
			}
			if (mControl != null)
			{
				mControl.Click -= HandleControlClick;
				mControl.KeyDown -= HandleControlKeyDown;
				mControl.LostFocus -= HandleControlLostFocus;
				mControl.VisibleChanged -= HandleControlVisibilityChanged;
			}
			mForm.Dispose();
		}

		#region IDisposable Members

		/// <summary>
		/// Nothing is released when aDisposing is false, so the form and timer are only touched
		/// when called from Dispose().
		/// </summary>
		protected virtual void Dispose(bool aDisposing)
		{
			if (aDisposing)
			{
				ReleaseResources();
			}
		}

		public void Dispose()
		{
			Dispose(true);

			System.GC.SuppressFinalize(this);
		}

		#endregion IDisposable Members
	}
}
