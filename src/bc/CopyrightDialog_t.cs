/*
 * Builds a fixed-size dialog whose filled, read-only text box sits above an auto-sized OK row; OK
 * both accepts and cancels.
 */
using System.Drawing;
using System.Windows.Forms;

namespace bc
{
    /// <summary>
    /// The copyright notices opened from the About box: a read-only text with the notices of the
    /// program and the components it uses, from the "Copyright Notices" resource, and an OK
    /// button.
    /// </summary>
    internal class CopyrightDialog_t : BaseAppForm_t
    {
        public CopyrightDialog_t( Form aOwner )
            : base( aOwner )
        {
            // If building the controls or reading the resources throws, the half-built form is
            // disposed before the exception leaves the constructor.
            bool lCompleted = false;
            try
            {
                InitializeComponent();
                Text = Module1.GetResManager2().GetString( "Copyright Information" );
                mNotices.Text = Module1.GetResManager2().GetString( "Copyright Notices" );
                lCompleted = true;
            }
            finally
            {
                if ( !lCompleted )
                {
                    base.Dispose( true );
                }
            }
        }

        private void InitializeComponent()
        {
            mNotices = new TextBox();
            Button lOK = new Button();
            TableLayoutPanel lLayout = new TableLayoutPanel();
            lLayout.SuspendLayout();
            SuspendLayout();

            mNotices.Multiline = true;
            mNotices.ReadOnly = true;
            mNotices.ScrollBars = ScrollBars.Vertical;
            mNotices.BackColor = SystemColors.Window;
            mNotices.Dock = DockStyle.Fill;
            mNotices.TabStop = false;

            lOK.Text = Module1.GetResManager2().GetString( "OK" );
            lOK.DialogResult = DialogResult.OK;
            lOK.Anchor = AnchorStyles.Right;
            lOK.AutoSize = true;

            lLayout.Dock = DockStyle.Fill;
            lLayout.ColumnCount = 1;
            lLayout.RowCount = 2;
            lLayout.RowStyles.Add( new RowStyle( SizeType.Percent, 100F ) );
            lLayout.RowStyles.Add( new RowStyle( SizeType.AutoSize ) );
            lLayout.Padding = new Padding( 8 );
            lLayout.Controls.Add( mNotices, 0, 0 );
            lLayout.Controls.Add( lOK, 0, 1 );

            AcceptButton = lOK;
            CancelButton = lOK;
            ClientSize = new Size( 480, 360 );
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add( lLayout );

            lLayout.ResumeLayout( false );
            ResumeLayout( false );
        }

        /// <summary>
        /// Filled with the notices only after InitializeComponent has created it.
        /// </summary>
        private TextBox mNotices;
    }
}
