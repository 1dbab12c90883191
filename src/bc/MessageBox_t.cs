/*
 * A configurable message box form. Construction builds the designer layout, hides the link label
 * and the check box, and sets the caption from the "Information" resource string. Callers choose
 * the buttons with DisplayMode, which also picks an icon, and fill in text through the label,
 * link, check box and button properties. Each button carries a DialogResult, so clicking one
 * closes a modal ShowDialog with that result.
 */
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace bc
{
	internal partial class MessageBox_t : BaseAppForm_t
	{
		private IContainer components;

		private PictureBox mIcon;

		private Label mMessageLabel;

		private LinkLabel mLinkMessage;

		private CheckBox mCheckBox;

		private Button mYesButton;

		private Button mNoButton;

		private Button mOKButton;

		private Button mCancelButton;

		public MessageBox_t(Form aOwner) : base(aOwner)
		{
			bool flag = false;
			// If Initialize throws, flag stays false and the base disposal releases any controls
			// already created before the exception propagates.
			try
			{
				Initialize();
				flag = true;
			}
			finally
			{
				if (!flag)
				{
					base.Dispose(true);
				}
			}
		}

		public MessageBox_t()
		{
			bool flag = false;
			try
			{
				Initialize();
				flag = true;
			}
			finally
			{
				if (!flag)
				{
					base.Dispose(true);
				}
			}
		}

		public void DisplayMode(MessageBoxButtons aDisplayMode)
		{
			Icon icon = null;
			icon = null;
			MessageBoxButtons messageBoxButtons = aDisplayMode;
			// OK gets the warning icon, and OKCancel, YesNo and YesNoCancel get the question icon.
			// Any other mode, such as RetryCancel, passes a null icon, so no icon is shown.
			switch (messageBoxButtons)
			{
				case MessageBoxButtons.OK:
				{
					icon = SystemIcons.Warning;
					break;
				}
				case MessageBoxButtons.OKCancel:
				case MessageBoxButtons.YesNoCancel:
				case MessageBoxButtons.YesNo:
				{
					icon = SystemIcons.Question;
					break;
				}
				default:
				{
					break;
				}
			}
			DisplayMode(icon, aDisplayMode);
		}


		/// <summary>
		/// Shows aIcon (none when null) and only the buttons of aDisplayMode. Enter takes the first
		/// of OK and Yes that is shown, Escape the Cancel button, or No when there is no Cancel.
		/// </summary>
		public void DisplayMode(Icon aIcon, MessageBoxButtons aDisplayMode)
		{
			// ToBitmap makes a new bitmap on every call.
			mIcon.Image = (aIcon != null) ? aIcon.ToBitmap() : null;
			mIcon.Visible = (aIcon != null);

			mOKButton.Visible = (aDisplayMode == MessageBoxButtons.OK || aDisplayMode == MessageBoxButtons.OKCancel);
			mYesButton.Visible = (aDisplayMode == MessageBoxButtons.YesNo || aDisplayMode == MessageBoxButtons.YesNoCancel);
			mNoButton.Visible = mYesButton.Visible;
			mCancelButton.Visible = (aDisplayMode == MessageBoxButtons.OKCancel || aDisplayMode == MessageBoxButtons.YesNoCancel);

			// Example: YesNoCancel gives Yes for Enter and Cancel for Escape, while YesNo gives No
			// for Escape. For a mode outside these four, no button shows and both properties end
			// up null.
			AcceptButton = mOKButton.Visible ? mOKButton : (mYesButton.Visible ? mYesButton : null);
			CancelButton = mCancelButton.Visible ? mCancelButton : (mNoButton.Visible ? mNoButton : null);
		}

		/// <summary>
		/// Disposes the components the designer made.
		/// </summary>
		private void ControlDestroyedHandler()
		{
			if (components != null)
			{
				components.Dispose();
			}
		}
		
public Label Label
{
	get
	{
		Label result = mMessageLabel;
		return result;
	}
}


		
public LinkLabel LinkLabel
{
	get
	{
		LinkLabel result = mLinkMessage;
		return result;
	}
}


		
public CheckBox CheckBox
{
	get
	{
		CheckBox result = mCheckBox;
		return result;
	}
}


		
public Button CancelBtn
{
	get
	{
		Button result = mCancelButton;
		return result;
	}
}


		
public Button NoBtn
{
	get
	{
		Button result = mNoButton;
		return result;
	}
}


		
public Button OKBtn
{
	get
	{
		Button result = mOKButton;
		return result;
	}
}


		
public Button YesBtn
{
	get
	{
		Button result = mYesButton;
		return result;
	}
}

		/// <summary>
		/// The main layout has the inner layout in row 0 and the button row in row 1. In the inner
		/// layout the icon spans both rows on the left, with the message and the link to its right.
		/// In the button row the check box takes column 0 and the buttons take columns 2 to 5. A
		/// MaximumSize of 360 by 0 makes the labels wrap at 360 pixels and grow downward without
		/// limit.
		/// </summary>
		private void InitializeComponent()
		{
			TableLayoutPanel tableLayoutPanel;
			ComponentResourceManager componentResourceManager = null;
			TableLayoutPanel tableLayoutPanel1;
			TableLayoutPanel tableLayoutPanel2 = null;
			tableLayoutPanel = null;
			tableLayoutPanel1 = null;
			componentResourceManager = new ComponentResourceManager(typeof(MessageBox_t));
			mCheckBox = new CheckBox();
			mYesButton = new Button();
			mNoButton = new Button();
			mOKButton = new Button();
			mCancelButton = new Button();
			mMessageLabel = new Label();
			mIcon = new PictureBox();
			mLinkMessage = new LinkLabel();
			tableLayoutPanel2 = new TableLayoutPanel();
			tableLayoutPanel = new TableLayoutPanel();
			tableLayoutPanel1 = new TableLayoutPanel();
			tableLayoutPanel2.SuspendLayout();
			tableLayoutPanel.SuspendLayout();
			tableLayoutPanel1.SuspendLayout();
			((ISupportInitialize)mIcon).BeginInit();
			SuspendLayout();
			componentResourceManager.ApplyResources(tableLayoutPanel2, "theMainLayout");
			tableLayoutPanel2.BackColor = SystemColors.Window;
			tableLayoutPanel2.Controls.Add(tableLayoutPanel, 0, 1);
			tableLayoutPanel2.Controls.Add(tableLayoutPanel1, 0, 0);
			tableLayoutPanel2.Name = "theMainLayout";
			componentResourceManager.ApplyResources(tableLayoutPanel, "theButtonsLayout");
			tableLayoutPanel.BackColor = SystemColors.Control;
			tableLayoutPanel.Controls.Add(mCheckBox, 0, 0);
			tableLayoutPanel.Controls.Add(mYesButton, 2, 0);
			tableLayoutPanel.Controls.Add(mNoButton, 3, 0);
			tableLayoutPanel.Controls.Add(mOKButton, 4, 0);
			tableLayoutPanel.Controls.Add(mCancelButton, 5, 0);
			tableLayoutPanel.Name = "theButtonsLayout";
			componentResourceManager.ApplyResources(mCheckBox, "mCheckBox");
			mCheckBox.Name = "mCheckBox";
			mCheckBox.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(mYesButton, "mYesButton");
			mYesButton.DialogResult = System.Windows.Forms.DialogResult.Yes;
			mYesButton.Name = "mYesButton";
			mYesButton.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(mNoButton, "mNoButton");
			mNoButton.DialogResult = System.Windows.Forms.DialogResult.No;
			mNoButton.Name = "mNoButton";
			mNoButton.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(mOKButton, "mOKButton");
			mOKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			mOKButton.Name = "mOKButton";
			mOKButton.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(mCancelButton, "mCancelButton");
			mCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			mCancelButton.Name = "mCancelButton";
			mCancelButton.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(tableLayoutPanel1, "theInnerLayout");
			tableLayoutPanel1.Controls.Add(mMessageLabel, 1, 0);
			tableLayoutPanel1.Controls.Add(mIcon, 0, 0);
			tableLayoutPanel1.Controls.Add(mLinkMessage, 1, 1);
			tableLayoutPanel1.Name = "theInnerLayout";
			componentResourceManager.ApplyResources(mMessageLabel, "mMessageLabel");
			mMessageLabel.MaximumSize = new Size(360, 0);
			mMessageLabel.Name = "mMessageLabel";
			componentResourceManager.ApplyResources(mIcon, "mIcon");
			mIcon.Name = "mIcon";
			tableLayoutPanel1.SetRowSpan(mIcon, 2);
			mIcon.TabStop = false;
			componentResourceManager.ApplyResources(mLinkMessage, "mLinkMessage");
			mLinkMessage.MaximumSize = new Size(360, 0);
			mLinkMessage.Name = "mLinkMessage";
			mLinkMessage.TabStop = true;
			componentResourceManager.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(tableLayoutPanel2);
			Name = "MessageBox_t";
			tableLayoutPanel2.ResumeLayout(false);
			tableLayoutPanel2.PerformLayout();
			tableLayoutPanel.ResumeLayout(false);
			tableLayoutPanel.PerformLayout();
			tableLayoutPanel1.ResumeLayout(false);
			tableLayoutPanel1.PerformLayout();
			((ISupportInitialize)mIcon).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}

		private void Initialize()
		{
			InitializeComponent();
			// The link and the check box start hidden, so callers must make them visible to use
			// them.
			mLinkMessage.Visible = false;
			mCheckBox.Visible = false;
			Text = Module1.GetResManager2().GetString("Information");
		}

		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				// The designer components are disposed before the base form.
				try
				{
					ControlDestroyedHandler();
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
	}
}
