/*
 * Runs the wizard in one form. ShowPage puts one page at a time into a panel above a shared Back,
 * Next, Finish and Cancel row, and asks that page which buttons to show, enable and label. GetPage
 * builds pages on first use and caches them in mPages, so reading entries later gets the same
 * instances the user typed into. AddNewOpenCache passes the entries and mEvents to
 * Module1.RequestOpenCacheCreation. The success and failure events of mEvents go through
 * RunOnDialogThread to show the matching outcome page.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace bc
{
    /// <summary>
    /// The wizard that publishes a waypoint as a new OpenCaching geocache: user agreement, cache
    /// data, multi-cache stages, description and hints, then the outcome. Pages are made when
    /// first shown and keep what the user entered while the dialog lives. AddNewOpenCache sends
    /// the entries to the OpenCaching service (Module1.RequestOpenCacheCreation) and shows the
    /// success or the failure page when the answer comes.
    /// </summary>
    internal class OpenCachingCreateCacheDialog_t : BaseAppForm_t
    {
        public OpenCachingCreateCacheDialog_t( Form aOwner, WaypointTag_t aWaypointTag )
            : base( aOwner )
        {
            // Set only after every step succeeds; if InitializeComponent or the first ShowPage
            // throws, the finally block disposes the half-built form before the exception leaves
            // the constructor.
            bool lCompleted = false;
            try
            {
                mWaypointTag = aWaypointTag;
                mPages = new Dictionary<OpenCachingCreateCacheDialogPageManager_t.DialogPage_t, WizardPage_t>();
                mEvents = new OpenCachingCreateControllerEvents_t();
                // The handlers are attached here because AddNewOpenCache hands this same mEvents
                // object along with the request.
                mEvents.CacheCreationSuccess += HandleCacheCreationSuccess;
                mEvents.CacheCreationFailure += HandleCacheCreationFailure;
                InitializeComponent();
                // Showing the first page also sets mControlInView, which ConfigureButtons needs.
                ShowPage( OpenCachingCreateCacheDialogPageManager_t.DialogPage_t.eUserAgreementPage );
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

        /// <summary>
        /// The waypoint the new geocache is made from.
        /// </summary>
        public WaypointTag_t WaypointTag
        {
            get { return mWaypointTag; }
        }

        /// <summary>
        /// The page is swapped only when it differs from the one in view, and SetDefaultState runs
        /// on each swap, including a return to a page shown before. The buttons are refreshed and
        /// the page is focused on every call, so calling it with the page already in view just
        /// updates the button row.
        /// </summary>
        public void ShowPage( OpenCachingCreateCacheDialogPageManager_t.DialogPage_t aPage )
        {
            WizardPage_t lPage = GetPage( aPage );
            if ( mControlInView != lPage )
            {
                // Clear only detaches the old page; it stays cached in mPages with its entries.
                mPageHost.Controls.Clear();
                mControlInView = lPage;
                lPage.Dock = DockStyle.Fill;
                mPageHost.Controls.Add( lPage );
                lPage.SetDefaultState();
            }
            ConfigureButtons();
            lPage.Focus();
        }

        /// <summary>
        /// Sends the entries of the pages; the answer shows the success or the failure page.
        /// </summary>
        public void AddNewOpenCache()
        {
            // Each cast matches the type GetPage builds for that key.
            OpenCachingUserAgreementPage_t lAgreement = (OpenCachingUserAgreementPage_t)GetPage( OpenCachingCreateCacheDialogPageManager_t.DialogPage_t.eUserAgreementPage );
            OpenCacheDataEntryPage_t lData = (OpenCacheDataEntryPage_t)GetPage( OpenCachingCreateCacheDialogPageManager_t.DialogPage_t.eDataEntryPage );
            OpenCacheDescAndHintsPage_t lDescription = (OpenCacheDescAndHintsPage_t)GetPage( OpenCachingCreateCacheDialogPageManager_t.DialogPage_t.eDescAndHintsPage );
            Module1.RequestOpenCacheCreation( mWaypointTag, lAgreement.GeocacheCode, lData.GeocacheName, lData.GeocacheType, lData.TaskDifficulty, lData.TerrainDifficulty, lData.GeocacheSize, lDescription.GeocacheDescription, lDescription.GeocacheHint, lDescription.GeocacheTags, mEvents );
        }

        /// <summary>
        /// On a first request the page is built and stored; any key not named in the switch, such
        /// as eFailurePage, gets the failure page. For example, the first eSuccessPage request
        /// creates an OpenCacheCreationSuccessPage_t, and later requests return that same instance.
        /// </summary>
        private WizardPage_t GetPage( OpenCachingCreateCacheDialogPageManager_t.DialogPage_t aPage )
        {
            WizardPage_t lPage;
            if ( !mPages.TryGetValue( aPage, out lPage ) )
            {
                switch ( aPage )
                {
                    case OpenCachingCreateCacheDialogPageManager_t.DialogPage_t.eUserAgreementPage:
                        lPage = new OpenCachingUserAgreementPage_t( this );
                        break;
                    case OpenCachingCreateCacheDialogPageManager_t.DialogPage_t.eDataEntryPage:
                        lPage = new OpenCacheDataEntryPage_t( this );
                        break;
                    case OpenCachingCreateCacheDialogPageManager_t.DialogPage_t.eMultiCachePage:
                        lPage = new OpenCachingMultiCachePage_t( this );
                        break;
                    case OpenCachingCreateCacheDialogPageManager_t.DialogPage_t.eDescAndHintsPage:
                        lPage = new OpenCacheDescAndHintsPage_t( this );
                        break;
                    case OpenCachingCreateCacheDialogPageManager_t.DialogPage_t.eSuccessPage:
                        lPage = new OpenCacheCreationSuccessPage_t( this );
                        break;
                    default:
                        lPage = new OpenCacheCreationFailurePage_t( this );
                        break;
                }
                mPages.Add( aPage, lPage );
            }
            return lPage;
        }

        private void HandleCacheCreationSuccess( string aGeocacheId )
        {
            RunOnDialogThread( delegate { ShowPage( OpenCachingCreateCacheDialogPageManager_t.DialogPage_t.eSuccessPage ); } );
        }

        private void HandleCacheCreationFailure()
        {
            RunOnDialogThread( delegate { ShowPage( OpenCachingCreateCacheDialogPageManager_t.DialogPage_t.eFailurePage ); } );
        }

        /// <summary>
        /// If the event is raised off the dialog's thread, BeginInvoke queues the action there
        /// without waiting; otherwise it runs at once.
        /// </summary>
        private void RunOnDialogThread( MethodInvoker aAction )
        {
            if ( InvokeRequired )
            {
                BeginInvoke( aAction );
            }
            else
            {
                aAction();
            }
        }

        private void ConfigureButtons()
        {
            mBackButton.Visible = mControlInView.VisibleBack();
            mBackButton.Enabled = mControlInView.EnableBack();
            mNextButton.Visible = mControlInView.VisibleNext();
            mNextButton.Enabled = mControlInView.EnableNext();
            mNextButton.Text = mControlInView.NextText();
            mFinishButton.Visible = mControlInView.VisibleFinish();
            mFinishButton.Enabled = mControlInView.EnableFinish();
            mFinishButton.Text = mControlInView.FinishText();
            mCancelButton.Visible = mControlInView.VisibleCancel();
            mCancelButton.Enabled = mControlInView.EnableCancel();
            mCancelButton.Text = mControlInView.CancelText();
            // Enter goes to Finish if it is enabled, else to Next if it is enabled, else to
            // Cancel. For example, Next enabled and Finish disabled makes Enter act as Next.
            AcceptButton = mFinishButton.Enabled ? mFinishButton : ( mNextButton.Enabled ? mNextButton : (IButtonControl)mCancelButton );
        }

        /// <summary>
        /// Both clicks go to the page in view, which decides what follows.
        /// </summary>
        private void HandleBackClicked( object sender, EventArgs e )
        {
            mControlInView.HandleBackClicked( sender, e );
        }

        private void HandleNextClicked( object sender, EventArgs e )
        {
            mControlInView.HandleNextClicked( sender, e );
        }

        /// <summary>
        /// Finish and Cancel carry dialog results, so clicking them ends a modal ShowDialog with OK
        /// or Cancel. The row flows right to left, so Cancel, added first, sits at the right edge.
        /// </summary>
        private void InitializeComponent()
        {
            mPageHost = new Panel();
            mBackButton = new Button();
            mNextButton = new Button();
            mFinishButton = new Button();
            mCancelButton = new Button();
            FlowLayoutPanel lButtons = new FlowLayoutPanel();
            TableLayoutPanel lLayout = new TableLayoutPanel();
            lButtons.SuspendLayout();
            lLayout.SuspendLayout();
            SuspendLayout();

            mPageHost.Dock = DockStyle.Fill;
            mPageHost.MinimumSize = new Size( 480, 320 );

            mBackButton.Text = Module1.GetResManager2().GetString( "Back" );
            mBackButton.AutoSize = true;
            mBackButton.Click += HandleBackClicked;
            mNextButton.AutoSize = true;
            mNextButton.Click += HandleNextClicked;
            mFinishButton.AutoSize = true;
            mFinishButton.DialogResult = DialogResult.OK;
            mCancelButton.AutoSize = true;
            mCancelButton.DialogResult = DialogResult.Cancel;

            lButtons.FlowDirection = FlowDirection.RightToLeft;
            lButtons.AutoSize = true;
            lButtons.Dock = DockStyle.Fill;
            lButtons.Controls.Add( mCancelButton );
            lButtons.Controls.Add( mFinishButton );
            lButtons.Controls.Add( mNextButton );
            lButtons.Controls.Add( mBackButton );

            lLayout.Dock = DockStyle.Fill;
            lLayout.ColumnCount = 1;
            lLayout.RowCount = 2;
            lLayout.RowStyles.Add( new RowStyle( SizeType.Percent, 100F ) );
            lLayout.RowStyles.Add( new RowStyle( SizeType.AutoSize ) );
            lLayout.Controls.Add( mPageHost, 0, 0 );
            lLayout.Controls.Add( lButtons, 0, 1 );

            Text = Module1.GetResManager2().GetString( "Create OpenCaching Geocache" );
            CancelButton = mCancelButton;
            ClientSize = new Size( 520, 420 );
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add( lLayout );

            lButtons.ResumeLayout( false );
            lLayout.ResumeLayout( false );
            ResumeLayout( false );
        }

        private readonly WaypointTag_t mWaypointTag;
        private readonly Dictionary<OpenCachingCreateCacheDialogPageManager_t.DialogPage_t, WizardPage_t> mPages;
        private readonly OpenCachingCreateControllerEvents_t mEvents;
        /// <summary>
        /// Null until the constructor's first ShowPage.
        /// </summary>
        private WizardPage_t mControlInView;
        private Panel mPageHost;
        private Button mBackButton;
        private Button mNextButton;
        private Button mFinishButton;
        private Button mCancelButton;
    }
}
