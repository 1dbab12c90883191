/*
 * Shows a waypoint list above right-aligned OK and Cancel buttons. OK stays disabled until a row
 * is selected, and it is re-checked on every selection or range change. A double click on a
 * selected row closes the dialog with OK, after which SelectedWaypointTag reads the pick from the
 * list.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace bc
{
    /// <summary>
    /// Lets the user pick one waypoint from all points in the user data, for example to insert it
    /// into a route. OK is enabled only while a row is selected; a double click on a row picks it.
    /// </summary>
    internal class WaypointListDialog_t : BaseAppForm_t
    {
        private WaypointList_t mWaypointList;
        private Button mOKButton;
        private Button mCancelButton;

        public WaypointListDialog_t()
        {
            bool lSucceeded = false;
            try
            {
                InitializeComponent();
                UpdateButtons();
                lSucceeded = true;
            }
            finally
            {
                // A throw during setup disposes the half-built form, because the caller never
                // receives it.
                if (!lSucceeded) base.Dispose(true);
            }
        }

        /// <summary>The waypoint picked, or null when none is selected.</summary>
        public WaypointTag_t SelectedWaypointTag()
        {
            return mWaypointList.SelectedWaypointTag();
        }

        private void UpdateButtons()
        {
            mOKButton.Enabled = mWaypointList.SelectedIndices.Count > 0;
        }

        private void HandleSelectionChanged(object aSender, EventArgs aArgs)
        {
            UpdateButtons();
        }

        private void HandleListDoubleClick(object aSender, EventArgs aArgs)
        {
            // A double click with nothing selected leaves the dialog open.
            if (mWaypointList.SelectedIndices.Count > 0)
                DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            TableLayoutPanel theLayout = new TableLayoutPanel();
            FlowLayoutPanel theButtons = new FlowLayoutPanel();
            mWaypointList = new WaypointList_t();
            mOKButton = new Button();
            mCancelButton = new Button();
            theLayout.SuspendLayout();
            theButtons.SuspendLayout();
            SuspendLayout();

            mWaypointList.Name = "mWaypointList";
            mWaypointList.Dock = DockStyle.Fill;
            mWaypointList.SelectedIndexChanged += HandleSelectionChanged;
            mWaypointList.VirtualItemsSelectionRangeChanged += (s, e) => UpdateButtons();
            mWaypointList.DoubleClick += HandleListDoubleClick;

            mOKButton.Name = "mOKButton";
            mOKButton.Text = Module1.GetResManager2().GetString("OK");
            mOKButton.MinimumSize = new Size(80, 24);
            mOKButton.AutoSize = true;
            mOKButton.DialogResult = DialogResult.OK;
            mCancelButton.Name = "mCancelButton";
            mCancelButton.Text = Module1.GetResManager2().GetString("Cancel");
            mCancelButton.MinimumSize = new Size(80, 24);
            mCancelButton.AutoSize = true;
            mCancelButton.DialogResult = DialogResult.Cancel;

            theButtons.FlowDirection = FlowDirection.RightToLeft;
            theButtons.AutoSize = true;
            theButtons.Dock = DockStyle.Fill;
            theButtons.Controls.Add(mCancelButton);
            theButtons.Controls.Add(mOKButton);

            theLayout.ColumnCount = 1;
            theLayout.RowCount = 2;
            theLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            theLayout.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            theLayout.Dock = DockStyle.Fill;
            theLayout.Padding = new Padding(6);
            theLayout.Controls.Add(mWaypointList, 0, 0);
            theLayout.Controls.Add(theButtons, 0, 1);

            AcceptButton = mOKButton;
            CancelButton = mCancelButton;
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(360, 420);
            MinimumSize = new Size(240, 240);
            MinimizeBox = false;
            MaximizeBox = false;
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = Module1.GetResManager2().GetString("Select Waypoint");
            Name = "WaypointListDialog_t";
            Controls.Add(theLayout);

            theButtons.ResumeLayout(false);
            theButtons.PerformLayout();
            theLayout.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
