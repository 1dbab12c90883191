/*
 * A toolbar with a single drop-down list for choosing a map detail level. A change of choice is
 * passed to HandleDetailLevelChanged.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;

// ======================================================================
// Detail Level Toolbar
// ======================================================================
namespace bc
{
    internal partial class DetailLevelToolbar_t : Native.ClickThroughToolStrip_t
    {
        private System.Windows.Forms.ToolStripComboBox mDetailLevelCombo;

        public System.Windows.Forms.ToolStripComboBox DetailLevelCombo
        {
            get { return mDetailLevelCombo; }
        }

        /// <summary>
        /// DropDownList limits the choice to the listed levels. The toolbar starts hidden and
        /// undocked at (3, 24).
        /// </summary>
        private void InitializeComponent()
        {
            mDetailLevelCombo = new System.Windows.Forms.ToolStripComboBox();
            mDetailLevelCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            mDetailLevelCombo.FlatStyle = FlatStyle.System;
            mDetailLevelCombo.Name = "mDetailLevelCombo";
            mDetailLevelCombo.Size = new System.Drawing.Size(70, 25);
            mDetailLevelCombo.ToolTipText = Module1.GetResManager().GetString("Select a map detail level");
            mDetailLevelCombo.SelectedIndexChanged += new System.EventHandler(HandleDetailLevelChanged);

            this.Dock = DockStyle.None;
            Items.AddRange(new ToolStripItem[] { mDetailLevelCombo });
            this.Location = new Point(3, 24);
            this.Name = "DetailLevelToolbar_t";
            this.Size = new Size(70, 25);
            this.TabIndex = 1;
            this.Visible = false;
        }

        // Dispose method
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // true comes from an explicit Dispose and false from the finalizer. Either way, the
            // base class is given the same flag.
            if (disposing)
            {
                try
                {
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
