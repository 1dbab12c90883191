/*
 * Lets the user pick an existing list inside a destination folder or name a new one there. The
 * constructor fills the combo box with the folder's lists that accept data and preselects one
 * option, and clicks or typing in either group's controls check that group's radio button. The OK
 * handler either takes the selected list or creates a new one, stores it for DisplayGroup and
 * closes with DialogResult.OK; after Cancel, DisplayGroup stays null.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using aw;

namespace bc
{
    internal partial class ListSelectionDialog_t : BaseAppForm_t
    {
        public unsafe ListSelectionDialog_t(Form aOwner, ListFolderTag_t aDestinationFolder)
            : base(aOwner)
        {
            mDestinationFolder = aDestinationFolder;
            // Stays null unless the OK handler succeeds.
            mDisplayGroup = null;

            Boolean lDisposeSelf = true;
            try
            {
                InitializeComponent();

                Text = Module1.ToManagedString(Module1.GetProductName(Module1.GetAppMetaData()));
                // The designer text is a format string, and the folder name goes into its first
                // placeholder.
                mDescription.Text = string.Format(mDescription.Text, mDestinationFolder.Name);

                // Populate combo box.

                mExistingListCombo.BeginUpdate();

                foreach (DisplayGroup_t lDisplayGroup in aDestinationFolder.Children)
                {
                    ListTag_t lList = lDisplayGroup as ListTag_t;
                    // Only ListTag_t children whose CanSendDataTo is true are offered; other
                    // display groups are skipped.
                    if ((lList != null) && lList.CanSendDataTo)
                    {
                        mExistingListCombo.Items.Add(new ComboBoxItem_t(lList));
                    }
                }

                mExistingListCombo.EndUpdate();

                // With no matching list, the existing-list controls are hidden and only the
                // new-name option remains.
                if (mExistingListCombo.Items.Count == 0)
                {
                    // There are no existing lists, so prompt for a new name.

                    mExistingListButton.Visible = false;
                    mExistingListLabel.Visible = false;
                    mExistingListCombo.Visible = false;

                    // Checking this raises CheckedChanged, which moves focus to the name box.
                    mNewListButton.Checked = true;
                }
                else
                {
                    // There are existing lists to choose from, choose the first.

                    mExistingListButton.Checked = true;
                    // Selecting the first item gives the existing-list path in the OK handler a
                    // selection to read.
                    mExistingListCombo.SelectedIndex = 0;
                }

                // Localize buttons.

                mOKButton.Text = Module1.GetResManager2().GetString("OK");
                mCancelButton.Text = Module1.GetResManager2().GetString("Cancel");

                // Construction is done.

                lDisposeSelf = false;
            }
            finally
            {
                if (lDisposeSelf)
                {
                    base.Dispose(true);
                }
            }
        }

        public DisplayGroup_t DisplayGroup
        {
            get
            {
                return mDisplayGroup;
            }
        }

        private void InitializeComponent()
        {
            TableLayoutPanel lMainPanel;

            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ListSelectionDialog_t));
            TableLayoutPanel theButtonLayout;
            TableLayoutPanel theInnerLayout;
            lMainPanel = new TableLayoutPanel();
            theButtonLayout = new TableLayoutPanel();
            mCancelButton = new Button();
            mOKButton = new Button();
            mExistingListButton = new RadioButton();
            mNewListButton = new RadioButton();
            mDescription = new Label();
            mExistingListCombo = new ComboBox();
            mNewListTextBox = new TextBox();
            mExistingListLabel = new Label();
            theInnerLayout = new TableLayoutPanel();
            Label theNewListLabel = new Label();
            lMainPanel.SuspendLayout();
            theButtonLayout.SuspendLayout();
            theInnerLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // theMainPanel
            // 
            resources.ApplyResources(lMainPanel, "theTableLayoutPanel");
            lMainPanel.BackColor = SystemColors.Window;
            lMainPanel.Controls.Add(theButtonLayout, 0, 1);
            lMainPanel.Controls.Add(theInnerLayout, 0, 0);
            lMainPanel.Name = "theTableLayoutPanel";
            // 
            // theButtonLayout
            // 
            resources.ApplyResources(theButtonLayout, "theButtonLayout");
            theButtonLayout.BackColor = SystemColors.Control;
            theButtonLayout.Controls.Add(mCancelButton, 2, 0);
            theButtonLayout.Controls.Add(mOKButton, 1, 0);
            theButtonLayout.Name = "theButtonLayout";
            // 
            // mCancelButton
            // 
            resources.ApplyResources(mCancelButton, "mCancelButton");
            mCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            mCancelButton.Name = "mCancelButton";
            // 
            // mOKButton
            // 
            resources.ApplyResources(mOKButton, "mOKButton");
            mOKButton.Name = "mOKButton";
            mOKButton.Click += new EventHandler(HandleOKButtonClick);
            // 
            // theInnerLayout
            // 
            resources.ApplyResources(theInnerLayout, "theInnerLayout");
            theInnerLayout.Controls.Add(mExistingListButton, 1, 1);
            theInnerLayout.Controls.Add(mNewListButton, 1, 3);
            theInnerLayout.Controls.Add(mDescription, 0, 0);
            theInnerLayout.Controls.Add(mExistingListCombo, 2, 2);
            theInnerLayout.Controls.Add(mNewListTextBox, 2, 4);
            theInnerLayout.Controls.Add(mExistingListLabel, 2, 1);
            theInnerLayout.Controls.Add(theNewListLabel, 2, 3);
            theInnerLayout.Name = "theInnerLayout";
            // 
            // mExistingListButton
            // 
            resources.ApplyResources(mExistingListButton, "mExistingListButton");
            mExistingListButton.Name = "mExistingListButton";
            mExistingListButton.TabStop = true;
            mExistingListButton.UseVisualStyleBackColor = true;
            // 
            // mNewListButton
            // 
            resources.ApplyResources(mNewListButton, "mNewListButton");
            mNewListButton.Name = "mNewListButton";
            mNewListButton.TabStop = true;
            mNewListButton.UseVisualStyleBackColor = true;
            mNewListButton.CheckedChanged += new EventHandler(HandleNewListButtonCheckedChanged);
            // 
            // mDescription
            // 
            resources.ApplyResources(mDescription, "mDescription");
            theInnerLayout.SetColumnSpan(mDescription, 3);
            mDescription.Name = "mDescription";
            // 
            // mExistingListCombo
            // 
            mExistingListCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            mExistingListCombo.FormattingEnabled = true;
            resources.ApplyResources(mExistingListCombo, "mExistingListCombo");
            mExistingListCombo.Name = "mExistingListCombo";
            mExistingListCombo.Click += new EventHandler(HandleExistingListOptionClick);
            // 
            // mNewListTextBox
            // 
            resources.ApplyResources(mNewListTextBox, "mNewListTextBox");
            mNewListTextBox.Name = "mNewListTextBox";
            mNewListTextBox.TextChanged += new EventHandler(HandleNewListOptionClick);
            mNewListTextBox.Click += new EventHandler(HandleNewListOptionClick);
            // 
            // mExistingListLabel
            // 
            resources.ApplyResources(mExistingListLabel, "mExistingListLabel");
            mExistingListLabel.Name = "mExistingListLabel";
            mExistingListLabel.Click += new EventHandler(HandleExistingListOptionClick);
            // 
            // theNewListLabel
            // 
            resources.ApplyResources(theNewListLabel, "theNewListLabel");
            theNewListLabel.Name = "theNewListLabel";
            theNewListLabel.Click += new EventHandler(HandleNewListOptionClick);
            // 
            // ListSelectionDialog_t
            // 
            AcceptButton = mOKButton;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(lMainPanel);
            this.Name = "ListSelectionDialog_t";
            lMainPanel.ResumeLayout(false);
            lMainPanel.PerformLayout();
            theButtonLayout.ResumeLayout(false);
            theButtonLayout.PerformLayout();
            theInnerLayout.ResumeLayout(false);
            theInnerLayout.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Typing in the name box fires HandleNewListOptionClick, which checks this radio button;
        /// the focus test keeps that from calling Focus on a box that already has it.
        /// </summary>
        private void HandleNewListButtonCheckedChanged(object sender, EventArgs e)
        {
            // Focus the text box when the radio button is checked.

            if (mNewListButton.Checked && !mNewListTextBox.ContainsFocus)
            {
                mNewListTextBox.Focus();
            }
        }

        /// <summary>
        /// Takes the chosen list, or makes the new one in the destination folder, and closes the
        /// dialog. A new name the folder refuses is reported and the dialog stays open.
        /// </summary>
        private void HandleOKButtonClick(object sender, EventArgs e)
        {
            if (mExistingListButton.Checked)
            {
                ComboBoxItem_t lItem = mExistingListCombo.SelectedItem as ComboBoxItem_t;
                if (lItem == null)
                {
                    // With no selected item the dialog stays open and DisplayGroup is unchanged.
                    return;
                }
                mDisplayGroup = lItem.mList;
            }
            else
            {
                string lName = mNewListTextBox.Text.Trim();
                // The default message is passed by ref, so CanRenameTo can replace it with its own
                // reason; for an empty or all-space name CanRenameTo is not called and this
                // default message is shown.
                string lError = Module1.GetResManager2().GetString("Please enter a name for the new list.");
                if (lName.Length == 0 || !mDestinationFolder.CanRenameTo(lName, ref lError))
                {
                    MessageBox.Show(this, lError, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    mNewListTextBox.Focus();
                    return;
                }
                // Uses the trimmed name, and the new list becomes the dialog's result.
                mDisplayGroup = mDestinationFolder.CreateList(true, lName);
            }

            // The OK button has no DialogResult of its own, so the result is set only here, after
            // a list was obtained.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Wired to clicks on the combo box and its label.
        /// </summary>
        private void HandleExistingListOptionClick(object sender, EventArgs e)
        {
            // Check the existing options radio when the user clicks the group or the combo box.

            mExistingListButton.Checked = true;
        }

        /// <summary>
        /// Wired to the name box's Click and TextChanged and to the new-list label's Click.
        /// </summary>
        private void HandleNewListOptionClick(object sender, EventArgs e)
        {
            // Check the new list option when the user clicks the group or text box.

            mNewListButton.Checked = true;
        }

        /// <summary>
        /// Disposes the components the designer made.
        /// </summary>
        private void FreeResources()
        {
            if ( components != null )
            {
                components.Dispose();
            }
        }

        protected override void Dispose(Boolean aDisposing)
        {
            if (aDisposing)
            {
                try
                {
                    FreeResources();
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

        private System.ComponentModel.IContainer components;
        private Label mDescription;
        private RadioButton mExistingListButton;
        private Label mExistingListLabel;
        private ComboBox mExistingListCombo;
        private RadioButton mNewListButton;
        private TextBox mNewListTextBox;
        private Button mOKButton;
        private Button mCancelButton;
        private ListFolderTag_t mDestinationFolder;
        private DisplayGroup_t mDisplayGroup;
    }
}
