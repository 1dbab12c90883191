using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualC;
using System.Runtime.InteropServices;

namespace bc
{
	/// <summary>
	/// Class derived from ComboBox which supports selecting boats.
	/// </summary>
	internal partial class BoatComboBox_t : ComboBox
	{
		#region Private data members

		private string mNoSelectionText;
		BoatDataManager_t mBoatDataManager;
		private EventHandler mBoatChangedHandler;

		private static int scBoxPadding = 2;
		#endregion

		/// <summary>
		/// Constructor for BoatComboBox objects.
		/// </summary>
		public BoatComboBox_t()
		{
			// Internal state
			mNoSelectionText = String.Empty;
			// Each combo box creates its own BoatDataManager_t.
			mBoatDataManager = new BoatDataManager_t();

			// The flag is set only after every property has been applied. If a setter throws, the
			// finally block disposes the half-built control.
			bool dispose = false;
			try
			{
				// Control properties
				DrawMode = DrawMode.OwnerDrawFixed;
				DropDownStyle = ComboBoxStyle.DropDownList;

				// Set a minimum width of 120 pixels.
				Size minSize = new Size( 120, 0 );
				MinimumSize = minSize;
				dispose = true;
			}
			finally
			{
				if( !dispose ) base.Dispose(true);
			}
		}


		/// <summary>
		/// Suspend the combo box so all update requests will be ignored until the combo
		/// box is resumed again.
		/// </summary>
		public void Suspend()
		{
			// Removing a handler that is not attached has no effect, so calling Suspend twice is
			// harmless.
			Module1.GetBoatChangesBroadcaster().BoatDataChanged -=
				new BoatDataChangedHandler_t( UpdateComboBoxItems );
		}

		/// <summary>
		/// Resume the boat combo box and cause its contents to be updated.
		/// </summary>
		public void Resume()
		{
			// Every Resume adds a handler. Calls to Resume without a matching Suspend subscribe
			// UpdateComboBoxItems more than once.
			Module1.GetBoatChangesBroadcaster().BoatDataChanged +=
				new BoatDataChangedHandler_t( UpdateComboBoxItems );

			// The items are refreshed right away, so any changes missed while the box was
			// suspended are picked up.
			UpdateComboBoxItems();
		}

		/// <summary>
		/// Gets or sets the string to show for no selection.
		/// </summary>
		public string NoSelectionText
		{
			get
			{
				return mNoSelectionText;
			}
			set
			{
				// Set the new string to show for no selection.
				mNoSelectionText = value;
			}
		}

		/// <summary>
		/// The selected boat, or null when none is selected.
		/// </summary>
		public BoatTag_t SelectedBoat
		{
			get
			{
				cp.BoatComboBoxItem_t item = SelectedItem as cp.BoatComboBoxItem_t;
				return (item != null) ? item.Boat : null;
			}
		}

		/// <summary>
		/// Selects the boat stored under aBoatId; an id the list does not hold selects nothing.
		/// </summary>
		public void SelectBoat(int aBoatId)
		{
			for (int index = 0; index < Items.Count; index++)
			{
				cp.BoatComboBoxItem_t item = Items[index] as cp.BoatComboBoxItem_t;
				if (item != null && item.Boat.BoatId == aBoatId)
				{
					SelectedIndex = index;
					return;
				}
			}
			SelectedIndex = -1;
		}

		#region Public events

		/// <summary>
		/// The boat combo box has been moved to show a new boat.
		/// </summary>
		public event EventHandler BoatChanged
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { mBoatChangedHandler = (EventHandler)Delegate.Combine(mBoatChangedHandler, value); }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { mBoatChangedHandler = (EventHandler)Delegate.Remove(mBoatChangedHandler, value); }
		}

		[System.Runtime.CompilerServices.SpecialName]
		protected void raise_BoatChanged(object value0, EventArgs value1)
		{
			EventHandler handler = mBoatChangedHandler;
			if (handler != null)
				handler(value0, value1);
		}

		#endregion

		#region BoatComboBox_t Implementation

		/// <summary>
		/// OnSelectedIndexChanged will be invoked when the combo boxes selected index has changed.
		/// </summary>
		/// <param name="aEventArgs">Additional arguments describing this event.</param>
		protected override void OnSelectedIndexChanged(EventArgs aEventArgs)
		{
			// Invoke the base class version of OnSelectedIndexChanged.
			base.OnSelectedIndexChanged(aEventArgs);

			// Tell the boat changed event to raise an event to the parent.
			OnBoatChanged(EventArgs.Empty);
		}

		/// <summary>
		/// OnBoatChanged will declare a BoatChanged event and raise it to alert
		/// any other windows that the boat changed.
		/// </summary>
		/// <param name="e">no extra event arguments are passed to this event</param>
		protected virtual void OnBoatChanged(EventArgs e)
		{
			raise_BoatChanged(this, e);
		}

		#endregion

		/// <summary>
		/// Fills the list with the stored boats, keeping the boat that was selected (by its id)
		/// selected when it is still there.
		/// </summary>
		private void UpdateComboBoxItems()
		{
			int selectedBoatId = -1;
			cp.BoatComboBoxItem_t selected = SelectedItem as cp.BoatComboBoxItem_t;
			if (selected != null)
				selectedBoatId = selected.Boat.BoatId;

			BeginUpdate();
			try
			{
				Items.Clear();
				foreach (BoatTag_t boat in mBoatDataManager.GetBoats())
				{
					int index = Items.Add(new cp.BoatComboBoxItem_t(boat));
					if (boat.BoatId == selectedBoatId)
						SelectedIndex = index;
				}
			}
			finally
			{
				EndUpdate();
			}
		}

		/// <summary>
		/// Owner drawn: the boat's name, or NoSelectionText when no boat is selected.
		/// </summary>
		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			e.DrawBackground();
			string text = (e.Index >= 0 && e.Index < Items.Count) ? Items[e.Index].ToString() : mNoSelectionText;
			Rectangle bounds = new Rectangle(e.Bounds.X + scBoxPadding, e.Bounds.Y, Math.Max(0, e.Bounds.Width - 2 * scBoxPadding), e.Bounds.Height);
			TextRenderer.DrawText(e.Graphics, text, e.Font ?? Font, bounds, e.ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
			e.DrawFocusRectangle();
			base.OnDrawItem(e);
		}

		/// <summary>
		/// Stops following boat changes and closes the combo box's boat data manager.
		/// </summary>
		private void ReleaseBoats()
		{
			Suspend();
			mBoatDataManager.Dispose();
		}

		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool aDisposing)
		{
			if (aDisposing)
			{
				try
				{
					ReleaseBoats();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
				base.Dispose(false);
		}
	}
}
