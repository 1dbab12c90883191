using System;
using System.Drawing;
using System.Windows.Forms;

namespace bc
{
    /// <summary>
    /// Base of the message dialogs that carry a "Do not show this message again" box. A derived
    /// dialog picks its icon and buttons with DisplayMode, puts its text in Label, offers a static
    /// ShouldDisplay that reads its user setting, and writes the setting back in SaveSettings.
    /// SaveSettings runs when the dialog closes with any answer but Cancel, so a cancelled dialog
    /// leaves the setting as it was.
    /// </summary>
    internal abstract class DontShowThisMessageAgainDialog_t : BaseAppForm_t
    {
        public DontShowThisMessageAgainDialog_t()
            : base()
        {
            InitializeComponent();
        }

        public DontShowThisMessageAgainDialog_t( Form aOwner )
            : base( aOwner )
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows aIcon beside the text and the buttons that aButtons names: OK alone, OK and
        /// Cancel, or Yes and No (the OK and Cancel buttons relabelled, answering Yes and No).
        /// Other button sets fall back to OK and Cancel.
        /// </summary>
        protected void DisplayMode( Icon aIcon, MessageBoxButtons aButtons )
        {
            mIconBox.Image = ( aIcon != null ) ? aIcon.ToBitmap() : null;
            switch ( aButtons )
            {
                case MessageBoxButtons.OK:
                    mOKButton.Text = Module1.GetResManager2().GetString( "OK" );
                    mOKButton.DialogResult = DialogResult.OK;
                    mCancelButton.Visible = false;
                    AcceptButton = mOKButton;
                    CancelButton = mOKButton;
                    break;
                case MessageBoxButtons.YesNo:
                    mOKButton.Text = Module1.GetResManager2().GetString( "Yes" );
                    mOKButton.DialogResult = DialogResult.Yes;
                    mCancelButton.Text = Module1.GetResManager2().GetString( "No" );
                    mCancelButton.DialogResult = DialogResult.No;
                    mCancelButton.Visible = true;
                    AcceptButton = mOKButton;
                    CancelButton = mCancelButton;
                    break;
                default:
                    mOKButton.Text = Module1.GetResManager2().GetString( "OK" );
                    mOKButton.DialogResult = DialogResult.OK;
                    mCancelButton.Text = Module1.GetResManager2().GetString( "Cancel" );
                    mCancelButton.DialogResult = DialogResult.Cancel;
                    mCancelButton.Visible = true;
                    AcceptButton = mOKButton;
                    CancelButton = mCancelButton;
                    break;
            }
        }

        /// <summary>
        /// Writes the dialog's user setting from DoNotShowAgain (and, where it matters, from
        /// DialogResult).
        /// </summary>
        protected abstract void SaveSettings();

        public bool DoNotShowAgain
        {
            get { return mDoNotShowAgainCheckBox.Checked; }
        }

        protected Label Label
        {
            get { return mLabel; }
        }

        protected Button OKBtn
        {
            get { return mOKButton; }
        }

        protected CheckBox DoNotShowAgainCheckBox
        {
            get { return mDoNotShowAgainCheckBox; }
        }

        protected override void OnFormClosed( FormClosedEventArgs e )
        {
            if ( DialogResult != DialogResult.Cancel )
            {
                SaveSettings();
            }
            base.OnFormClosed( e );
        }

        private void InitializeComponent()
        {
            mIconBox = new PictureBox();
            mLabel = new Label();
            mDoNotShowAgainCheckBox = new CheckBox();
            mOKButton = new Button();
            mCancelButton = new Button();
            TableLayoutPanel layout = new TableLayoutPanel();
            FlowLayoutPanel buttons = new FlowLayoutPanel();
            layout.SuspendLayout();
            buttons.SuspendLayout();
            SuspendLayout();

            mIconBox.Size = new Size( 32, 32 );
            mIconBox.SizeMode = PictureBoxSizeMode.CenterImage;
            mIconBox.Margin = new Padding( 10 );

            mLabel.AutoSize = true;
            mLabel.MaximumSize = new Size( 360, 0 );
            mLabel.Anchor = AnchorStyles.Left;
            mLabel.Margin = new Padding( 3, 10, 10, 10 );

            mDoNotShowAgainCheckBox.AutoSize = true;
            mDoNotShowAgainCheckBox.Text = Module1.GetResManager2().GetString( "Do not show this message again" );
            mDoNotShowAgainCheckBox.Margin = new Padding( 10, 3, 3, 3 );

            mOKButton.Text = Module1.GetResManager2().GetString( "OK" );
            mOKButton.DialogResult = DialogResult.OK;
            mOKButton.AutoSize = true;
            mCancelButton.Text = Module1.GetResManager2().GetString( "Cancel" );
            mCancelButton.DialogResult = DialogResult.Cancel;
            mCancelButton.AutoSize = true;

            buttons.FlowDirection = FlowDirection.RightToLeft;
            buttons.AutoSize = true;
            buttons.Dock = DockStyle.Fill;
            buttons.Controls.Add( mCancelButton );
            buttons.Controls.Add( mOKButton );

            layout.ColumnCount = 2;
            layout.RowCount = 3;
            layout.AutoSize = true;
            layout.Dock = DockStyle.Fill;
            layout.ColumnStyles.Add( new ColumnStyle( SizeType.AutoSize ) );
            layout.ColumnStyles.Add( new ColumnStyle( SizeType.Percent, 100F ) );
            layout.Controls.Add( mIconBox, 0, 0 );
            layout.Controls.Add( mLabel, 1, 0 );
            layout.Controls.Add( mDoNotShowAgainCheckBox, 0, 1 );
            layout.SetColumnSpan( mDoNotShowAgainCheckBox, 2 );
            layout.Controls.Add( buttons, 0, 2 );
            layout.SetColumnSpan( buttons, 2 );

            AutoScaleMode = AutoScaleMode.Font;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            AcceptButton = mOKButton;
            CancelButton = mCancelButton;
            Controls.Add( layout );

            buttons.ResumeLayout( false );
            buttons.PerformLayout();
            layout.ResumeLayout( false );
            layout.PerformLayout();
            ResumeLayout( false );
            PerformLayout();
        }

        private PictureBox mIconBox;
        private Label mLabel;
        private CheckBox mDoNotShowAgainCheckBox;
        private Button mOKButton;
        private Button mCancelButton;
    }
}
