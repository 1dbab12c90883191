/*
 * A single borderless form that collects one button per minimized form and sits at the
 * bottom-right corner of a parent control. It moves again whenever that control or its owner moves
 * or resizes. MoveToTray builds an animator for the form, and MinimizeToTray adds a hidden button
 * if none exists yet, registers the animator in mRunningAnimators and starts it. When the
 * animation finishes, the button appears, MinimizeFinished is raised and that animator is
 * released. Clicking a button removes it and shows its form again, and closing a form that is in
 * the tray removes its buttons. Initialize must run before use, since repositioning and fading
 * depend on the fields it sets.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using helpers;
using System.ComponentModel;

namespace bc
{
	#region class MinimizedFormTray_t

	internal partial class MinimizedFormTray_t : Form
	{
		#region Member Variables

		private Control mParentControl;
		/// <summary>
		/// The one shared tray, created on first access through Instance.
		/// </summary>
		private static MinimizedFormTray_t mInstance = null;
		private FormAnimator_t mAnimator;
		/// <summary>
		/// The animator most recently created by MoveToTray; MinimizeToTray reads it, so it must be
		/// set before that call.
		/// </summary>
		private FormAnimator_t mMinimizingAnimator;
		/// <summary>
		/// The minimize animators still running, by the form each one minimizes. Each is released
		/// when its own animation finishes.
		/// </summary>
		private Dictionary<Form, FormAnimator_t> mRunningAnimators = new Dictionary<Form, FormAnimator_t>();
		private ToolTip mToolTip;
		private ToolTip mMessageBalloonToolTip;
		private FlowLayoutPanel mFlowLayoutPanel;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Guards only the creation of the singleton.
		/// </summary>
		private static readonly object mSyncLock = new object();

		#endregion

		#region Member Functions
		//******************************************************************************
		// MinimizedFormTray_t
		//  
		private MinimizedFormTray_t()
		{
			InitializeComponent();
			// Replaces the balloon tooltip made in InitializeComponent with one that is not in
			// components, which is why DisposeComponents disposes it by itself.
			mMessageBalloonToolTip = new ToolTip();
			mMessageBalloonToolTip.IsBalloon = true;
		}

		//******************************************************************************
		// Initialize
		//  
		public void Initialize( Form aOwner, Control aParentControl )
		{
			// As an owned form, the tray stays above its owner.
			Owner = aOwner;
			mParentControl = aParentControl;
			// Both the parent control and the owner trigger repositioning: moving the owner
			// changes the control's screen position even though the control's own Location stays
			// the same.
			mParentControl.LocationChanged += HandleParentMoved;
			mParentControl.SizeChanged += HandleParentMoved;
			Owner.LocationChanged += HandleParentMoved;
			Owner.SizeChanged += HandleParentMoved;

			// This is the notifier's TrayChanged event, which is separate from this class's own
			// TrayChanged event.
			Module1.GetNotifier().TrayChanged += HandleTrayChanged;

			// This animator fades the tray itself; every fade handler checks it for null, so fades
			// do nothing before Initialize.
			mAnimator = new FormAnimator_t(this);
			RepositionForm();
		}


		//******************************************************************************
		// MoveToTray
		//  
		public void MoveToTray(Form aForm, string aToolTipText, Image aImage)
		{
			Image lImage = null;
			lImage = aImage;

			// Created before MinimizeToTray, which subscribes to and starts this animator. Each
			// call replaces the previous one of the same form; another form's runs to its end.
			ReleaseMinimizingAnimator(aForm);
			mMinimizingAnimator = new FormAnimator_t(aForm);

			if (aImage == null)
			{
				// In some cases there is no cover image that we can use for the minimize tray,
				//	but the form has been initialized prior to calling this function and 
				//	therefore should have a valid thumbnail image that we can use
				lImage = mMinimizingAnimator.ThumbnailImage;
			}

			MinimizeToTray(aForm, aToolTipText, lImage);
		}

		//******************************************************************************
		// MoveToTray
		//  
		public void MoveToTray(Form aForm, string aToolTipText)
		{
			ReleaseMinimizingAnimator(aForm);
			mMinimizingAnimator = new FormAnimator_t(aForm);
			// Use the animator image
			MinimizeToTray(aForm, aToolTipText, mMinimizingAnimator.ThumbnailImage);
		}

		//******************************************************************************
		// ReleaseMinimizingAnimator
		//  
		private void ReleaseMinimizingAnimator(Form aForm)
		{
			FormAnimator_t lAnimator = null;
			// Only an animator registered by MinimizeToTray is released; a form with none
			// registered is left alone.
			if (mRunningAnimators.TryGetValue(aForm, out lAnimator))
			{
				mRunningAnimators.Remove(aForm);
				// The handler is unsubscribed before disposal so a disposed animator cannot call
				// back into the tray.
				lAnimator.MinimizeAnimationFinished -= HandleMinimizeAnimationComplete;
				((IDisposable)(lAnimator)).Dispose();
				// The shared field is cleared only when it points at the animator being released,
				// so a newer animator for another form survives.
				if (mMinimizingAnimator == lAnimator)
				{
					mMinimizingAnimator = null;
				}
			}
		}

		//******************************************************************************
		// DisplayMessage
		//  
		public void DisplayMessage( Form aForm )
		{
			MinimizedFormTrayButton_t lMinimizedFormButton = null;
			lMinimizedFormButton = GetWindowButton(aForm);

			if (lMinimizedFormButton != null)
			{
				// The balloon shows the text given as aToolTipText to MoveToTray, and only once
				// the button is visible.
				DisplayMessage(lMinimizedFormButton, lMinimizedFormButton.MinimizeMessage);
			}
		}

		//******************************************************************************
		// ContainsForm
		//  
		public bool ContainsForm(Form aForm)
		{
			MinimizedFormTrayButton_t lMinimizedFormButton = null;
			lMinimizedFormButton = GetWindowButton(aForm);

			return lMinimizedFormButton != null;
		}

		#region Singleton
		//******************************************************************************
		// Instance
		//  
		public static MinimizedFormTray_t Instance
		{
			get
			{
				// The second check inside the lock keeps two threads from both creating a tray.
				if (mInstance == null)
				{
					using (new bc.SyncLock( mSyncLock ))
					{
						if (mInstance == null)
						{
							mInstance = new MinimizedFormTray_t();
						}
					}
				}

				return mInstance;
			}
		}
		#endregion

		#region UI Event Handlers

		//******************************************************************************
		// HandleTrayChanged
		//  
		private void HandleTrayChanged(object sender, EventArgs e)
		{
			// The count includes buttons that are still hidden during their animation. An empty
			// tray hides; the first button shows the tray and starts a fade-out; with two or more
			// buttons nothing changes because the tray is already shown.
			if (mFlowLayoutPanel.Controls.Count == 0)
			{
				Hide();
			}
			else if (mFlowLayoutPanel.Controls.Count == 1)
			{
				Show();

				if (mAnimator != null)
				{
					mAnimator.FadeOut();
				}
			}
		}

		//******************************************************************************
		// HandleParentMoved
		//  
		private void HandleParentMoved(object sender, EventArgs e)
		{
			RepositionForm();
		}

		//******************************************************************************
		// HandleMouseEnter
		//  
		private void HandleMouseEnter(object sender, EventArgs e)
		{
			if (mAnimator != null)
			{
				mAnimator.FadeIn();
			}
		}

		//******************************************************************************
		// HandleMouseLeave
		//  
		private void HandleMouseLeave(object sender, EventArgs e)
		{
			if (mAnimator != null)
			{
				Point lCursorPosition = Cursor.Position;
				// MouseLeave also fires when the cursor moves from one button to another, so the
				// tray fades out only once the cursor has left its whole screen rectangle.
				if( !RectangleToScreen(ClientRectangle).Contains(lCursorPosition))
				{
					mAnimator.FadeOut();
				}
			}
		}

		//******************************************************************************
		// HandleMinimizeAnimationComplete
		//  
		private void HandleMinimizeAnimationComplete(object sender, EventArgs e)
		{
			MinimizedFormTrayButton_t lButton = null;

			// The cast expects the animator to raise the event with the minimized form as sender;
			// any other sender throws InvalidCastException.
			lButton = GetWindowButton((Form)sender);

			if (lButton != null)
			{
				// The button appears only now, when the animation reaches it; the private
				// DisplayMessage skips buttons that are still hidden.
				lButton.Visible = true;

				if (MinimizeFinished != null)
				{
					// Raised with the button as sender and null arguments.
					MinimizeFinished(lButton, null);
				}
			}

			// Unsubscribe and dispose the animator of this form so that a later minimize starts
			// from a fresh animator and does not trigger this handler twice. Another form's
			// animator keeps running.
			ReleaseMinimizingAnimator((Form)sender);
		}
        #endregion
        #region Events

        //******************************************************************************
        // TrayChanged
        //  
        public event EventHandler TrayChanged;

        //******************************************************************************
        // MinimizeFinished
        //  
        public event EventHandler MinimizeFinished;

		#endregion

		//******************************************************************************
		// InitializeComponent
		//  
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.mToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.mMessageBalloonToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.mFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // mMessageBalloonToolTip
            // 
            this.mMessageBalloonToolTip.IsBalloon = true;
            // 
            // mFlowLayoutPanel
            // 
            this.mFlowLayoutPanel.AutoSize = true;
            this.mFlowLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.mFlowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mFlowLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.mFlowLayoutPanel.MinimumSize = new System.Drawing.Size(1, 1);
            this.mFlowLayoutPanel.Name = "mFlowLayoutPanel";
            this.mFlowLayoutPanel.Size = new System.Drawing.Size(483, 60);
            this.mFlowLayoutPanel.TabIndex = 0;
            // 
            // MinimizedFormTray_t
            // 
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.ClientSize = new System.Drawing.Size(483, 60);
            this.Controls.Add(this.mFlowLayoutPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "MinimizedFormTray_t";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "MinimizedFormTray";
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		//******************************************************************************
		// GetWindowButton
		//  
		private MinimizedFormTrayButton_t GetWindowButton(Form aForm)
		{
			MinimizedFormTrayButton_t lWindowButton = null;

			// This is a linear scan that returns the first button whose Form is the same object as
			// aForm.
			foreach (Control lControl in mFlowLayoutPanel.Controls)
			{
				lWindowButton = lControl as MinimizedFormTrayButton_t;

				if (lWindowButton != null && lWindowButton.Form == aForm)
				{
					return lWindowButton;
				}
			}

			return null;
		}

		//******************************************************************************
		// MinimizeToTray
		//  
		private void MinimizeToTray(Form aForm, string aToolTipText, Image aImage)
		{
			Button lButton = null;

			lButton = GetWindowButton(aForm);

			// A form that already has a button reuses it, but the animation below still runs
			// again.
			if (lButton == null)
			{
				lButton = new MinimizedFormTrayButton_t(aForm, aToolTipText);
				lButton.Image = aImage;
				lButton.BackColor = SystemColors.ButtonFace;
				lButton.Size = new Size(45, 45);
				lButton.Click += HandleRestoreFromTray;

				// The hover tooltip shows the form's caption, while aToolTipText is stored as the
				// button's balloon message.
				mToolTip.SetToolTip(lButton, aForm.Text);

				mFlowLayoutPanel.Controls.Add(lButton);

				// Adding the button can grow the auto-sized tray, so the location is recomputed to
				// keep its bottom-right corner pinned.
				RepositionForm();

				lButton.MouseLeave += HandleMouseLeave;
				lButton.MouseEnter += HandleMouseEnter;
                lButton.Margin = new Padding( 0 );
				// The button stays hidden until HandleMinimizeAnimationComplete makes it visible.
				lButton.Visible = false;

				// Closing a minimized form removes its button from the tray.
				aForm.FormClosing += HandleWindowInTrayClosing;

				// This is the tray's own event, raised only when a new button was added.
				if (TrayChanged != null)
				{
					TrayChanged(lButton, new EventArgs());
				}
			}

			// The handler is subscribed before the animator is registered and started, so a finish
			// is never missed; ReleaseMinimizingAnimator already removed any earlier entry for
			// this form.
			mMinimizingAnimator.MinimizeAnimationFinished += HandleMinimizeAnimationComplete;
			mRunningAnimators[aForm] = mMinimizingAnimator;
			mMinimizingAnimator.MinimizeTo(lButton);
		}

		//******************************************************************************
		// HandleRestoreFromTray
		//  
		private void HandleRestoreFromTray(object sender, System.EventArgs e)
		{
			MinimizedFormTrayButton_t lWindowButton = null;
			Form lForm = null;

			lWindowButton = sender as MinimizedFormTrayButton_t;

			if (lWindowButton != null)
			{
				// The hover handlers are detached because the button leaves the tray.
				lWindowButton.MouseLeave -= HandleMouseLeave;
				lWindowButton.MouseEnter -= HandleMouseEnter;

				lForm = lWindowButton.Form;

				if (lForm != null)
				{
					// The button is removed before the form is shown; the form's closing handler
					// is dropped because the form is no longer in the tray.
					mFlowLayoutPanel.Controls.Remove(lWindowButton);
					lForm.Show();
					lForm.FormClosing -= HandleWindowInTrayClosing;
				}
			}

			// Raised even when the sender was not a tray button.
			if (TrayChanged != null)
			{
				TrayChanged(sender, e);
			}
		}

		//******************************************************************************
		// HandleWindowInTrayClosing
		//  
		private void HandleWindowInTrayClosing(object sender, FormClosingEventArgs e)
		{
			Button lMinimizedFormTrayBtn = null;
			Form lForm = null;
			lMinimizedFormTrayBtn = null;

			bool lIsClosing = false;

			lForm = (Form)sender;

			lMinimizedFormTrayBtn = GetWindowButton(lForm);

			// The handler removes itself and does not cancel the close, since e is never changed.
			lForm.FormClosing -= HandleWindowInTrayClosing;

			// Each pass searches again, so every button for this form is removed. Each pass also
			// hides the balloon shown for the main window.
			while (lMinimizedFormTrayBtn != null)
			{
				lIsClosing = true;
				mFlowLayoutPanel.Controls.Remove(lMinimizedFormTrayBtn);
				lMinimizedFormTrayBtn = GetWindowButton(lForm);
				Form lParentWindow = Module1.GetApplication().MainWindowHandle;
				mMessageBalloonToolTip.Hide(lParentWindow);
			}

			// TrayChanged is raised only if at least one button was removed.
			if (lIsClosing)
			{
				if (TrayChanged != null)
				{
					TrayChanged(this, new EventArgs());
				}
			}
		}

		#endregion

		//******************************************************************************
		// RepositionForm
		//  
		/// <summary>
		/// Keeps the tray in the bottom-right corner of the parent control, on screen.
		/// </summary>
		private void RepositionForm()
		{
			// Returns early before Initialize has run or after the parent control has been
			// disposed.
			if (mParentControl == null || mParentControl.IsDisposed)
			{
				return;
			}

			// Example: a client area at screen (100,50) sized 800x600 gives Right 900 and Bottom
			// 650, so a 483x60 tray goes to (417,590).
			Rectangle lParentBounds = mParentControl.RectangleToScreen(mParentControl.ClientRectangle);
			Location = new Point(lParentBounds.Right - Width, lParentBounds.Bottom - Height);
		}

		//******************************************************************************
		// DisplayMessage
		//  
		/// <summary>
		/// Shows aMessage in a balloon over the tray button.
		/// </summary>
		private void DisplayMessage(MinimizedFormTrayButton_t aButton, string aMessage)
		{
			if (!string.IsNullOrEmpty(aMessage) && aButton.Visible)
			{
				// The balloon points at the button centre, using integer division (a 45x45 button
				// gives 22,22), and closes after 5000 ms.
				mMessageBalloonToolTip.Show(aMessage, aButton, aButton.Width / 2, aButton.Height / 2, 5000);
			}
		}

		//******************************************************************************
		// DisposeComponents
		//  
		/// <summary>
		/// Stops following the parent and the notifier and releases the animators and tooltips.
		/// </summary>
		private void DisposeComponents()
		{
			// Undoes the subscriptions made in Initialize.
			if (mParentControl != null)
			{
				mParentControl.LocationChanged -= HandleParentMoved;
				mParentControl.SizeChanged -= HandleParentMoved;
			}
			if (Owner != null)
			{
				Owner.LocationChanged -= HandleParentMoved;
				Owner.SizeChanged -= HandleParentMoved;
			}
			if (mAnimator != null)
			{
				// The notifier is unsubscribed only when mAnimator is set, because Initialize sets
				// up both; before Initialize the notifier is left untouched.
				Module1.GetNotifier().TrayChanged -= HandleTrayChanged;
				mAnimator.Dispose();
				mAnimator = null;
			}
			// Disposes animators that are still mid-animation and then empties the map.
			foreach (FormAnimator_t lAnimator in mRunningAnimators.Values)
			{
				lAnimator.Dispose();
			}
			mRunningAnimators.Clear();
			if (mMinimizingAnimator != null)
			{
				mMinimizingAnimator.Dispose();
				mMinimizingAnimator = null;
			}
			// This tooltip is not part of components, so it has to be disposed here explicitly.
			mMessageBalloonToolTip.Dispose();
			if (components != null)
			{
				components.Dispose();
			}
		}

		#region Define virtual functions for behavior that is common to windows implementing this interface
		//******************************************************************************
		// Dispose
		//  
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					DisposeComponents();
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
	#endregion

	#region class MinimizedFormTrayButton_t
	/// <summary>
	/// A tray button that remembers the form it restores and the message shown in its balloon.
	/// </summary>
	public class MinimizedFormTrayButton_t : Button
	{
		#region Member Variables
		private System.ComponentModel.Container components;
		private Form mForm;
		private string mMinimizeMessage;
		#endregion
		
		#region Member Functions
		//******************************************************************************
		// MinimizedFormTrayButton_t
		//  
		public MinimizedFormTrayButton_t(Form aForm, string aMinimizeMessage)
		{
			mForm = aForm;
			mMinimizeMessage = aMinimizeMessage;
		}
		#endregion

		#region Properties
		//******************************************************************************
		// Form
		//  
		public Form Form
		{
			get
			{
				return mForm;
			}
		}

		//******************************************************************************
		// MinimizeMessage
		//  
		public string MinimizeMessage
		{
			get
			{
				return mMinimizeMessage;
			}
		}

		#region Component Framework
		//******************************************************************************
		// DisposeComponents
		//  
		private void DisposeComponents()
		{
			if (components != null)
			{
				((IDisposable)(components)).Dispose();
			}
		}
		#endregion
		#endregion

		#region Object Death
		//******************************************************************************
		// Dispose
		//  
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					DisposeComponents();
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

	#endregion

}
