/*
 * Runs an initializer on a background worker behind a modal progress dialog, then closes with OK
 * or Cancel, or asks the user to fix problems. Showing the form starts InitializeModules on the
 * worker, and progress reports drive the bar and status label. The completion handler maps the
 * initializer's result to a dialog result, or fills the fixable list and swaps to the question
 * panel. The Fix button reuses the same worker with FixModules and closes with OK when it ends.
 * Each run attaches its handlers before starting and removes them on completion, so only one set
 * is attached at a time.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;

namespace bc
{
    partial class InitializerForm_t : Form
    {
        private IContainer components = null; // visual studio generated -- do not delete
        private TableLayoutPanel mWorkingPanel;
        private PictureBox mLogo;
        private Label mSystemNowLabel;
        private ProgressBar mProgressBar;
        private TableLayoutPanel mQuestionPanel;
        private ListBox mFixableList;

        /// <summary>
        /// Passed to the worker as its argument, and also queried on the UI thread for fixable
        /// areas and critical error text.
        /// </summary>
        private InitializerBase_t mInitializer;
        /// <summary>
        /// One worker serves both the initialization run and the fix run, with its handlers swapped
        /// between them.
        /// </summary>
        private BackgroundWorker mWorker;
        private ToolTip mToolTip;

        public InitializerForm_t(InitializerBase_t aInitializer)
        {
            mInitializer = aInitializer;
            mWorker = new BackgroundWorker();

            try
            {
                this.InitializeComponent();

                // push logo onto dialog
                this.Icon = Module1.GetResManager().Icon("Application");
                this.mLogo.Image = this.Icon.ToBitmap();

                // set the dialog title
                this.Text = String.Format(Module1.GetResManager().GetString("App Initialization"), Native.AppMetaData_t.ProductName());

                // center modal over appropriate screen
                var screen = Module1.DialogScreen();
                this.Bounds = Module1.CenterOnScreen(screen, base.Size);

                // show the progress panel
                this.ShowWorkingPanel();

                // wire up background worker
                mWorker.WorkerReportsProgress = true;
                mWorker.WorkerSupportsCancellation = true;
                // These first-run handlers are removed in HandleInitializeModulesCompleted before
                // the Fix button attaches the fix handlers.
                mWorker.DoWork += InitializeModules;
                mWorker.ProgressChanged += HandleWorkerProgressChanged;
                mWorker.RunWorkerCompleted += HandleInitializeModulesCompleted;

            }
            catch (Exception)
            {
                // Releases what the form had already created before rethrowing, since the caller
                // never receives a form to dispose.
                base.Dispose(true);
                throw;
            }
        }

        // visual studio generated -- do not modify
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InitializerForm_t));
            this.mFixableList = new System.Windows.Forms.ListBox();
            this.mQuestionPanel = new System.Windows.Forms.TableLayoutPanel();
            this.mWorkingPanel = new System.Windows.Forms.TableLayoutPanel();
            this.mSystemNowLabel = new System.Windows.Forms.Label();
            this.mProgressBar = new System.Windows.Forms.ProgressBar();
            this.mLogo = new System.Windows.Forms.PictureBox();
            this.mToolTip = new System.Windows.Forms.ToolTip(this.components);
            System.Windows.Forms.Label theMessageLabel = new System.Windows.Forms.Label();
            System.Windows.Forms.Label theWarningMessage = new System.Windows.Forms.Label();
            System.Windows.Forms.Button theFixButton = new System.Windows.Forms.Button();
            System.Windows.Forms.Button theCancelButton = new System.Windows.Forms.Button();
            System.Windows.Forms.Panel theFixListPanel = new System.Windows.Forms.Panel();
            System.Windows.Forms.TableLayoutPanel theButtonOnTheery = new System.Windows.Forms.TableLayoutPanel();
            System.Windows.Forms.TableLayoutPanel theMainLayout = new System.Windows.Forms.TableLayoutPanel();
            System.Windows.Forms.TableLayoutPanel theMessageLayout = new System.Windows.Forms.TableLayoutPanel();
            theFixListPanel.SuspendLayout();
            theButtonOnTheery.SuspendLayout();
            theMainLayout.SuspendLayout();
            this.mQuestionPanel.SuspendLayout();
            this.mWorkingPanel.SuspendLayout();
            theMessageLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // theMessageLabel
            // 
            resources.ApplyResources(theMessageLabel, "theMessage");
            theMessageLabel.Name = "theMessage";
            // 
            // theWarningMessage
            // 
            resources.ApplyResources(theWarningMessage, "theWarningMessage");
            theWarningMessage.Name = "theWarningMessage";
            // 
            // theFixButton
            // 
            resources.ApplyResources(theFixButton, "theFixButton");
            theFixButton.Name = "theFixButton";
            this.mToolTip.SetToolTip(theFixButton, resources.GetString("theFixButton.ToolTip"));
            theFixButton.UseVisualStyleBackColor = true;
            theFixButton.Click += new System.EventHandler(this.HandleFixButtonClicked);
            // 
            // theCancelButton
            // 
            resources.ApplyResources(theCancelButton, "theCancelButton");
            theCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            theCancelButton.Name = "theCancelButton";
            theCancelButton.UseVisualStyleBackColor = true;
            // 
            // theFixListPanel
            // 
            theFixListPanel.Controls.Add(this.mFixableList);
            resources.ApplyResources(theFixListPanel, "theFixListPanel");
            theFixListPanel.Name = "theFixListPanel";
            // 
            // mFixableList
            // 
            this.mFixableList.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.mFixableList, "mFixableList");
            this.mFixableList.FormattingEnabled = true;
            this.mFixableList.Name = "mFixableList";
            this.mFixableList.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.mFixableList.TabStop = false;
            // 
            // theButtonOnTheery
            // 
            resources.ApplyResources(theButtonOnTheery, "theButtonLayout");
            theButtonOnTheery.Controls.Add(theCancelButton, 1, 0);
            theButtonOnTheery.Controls.Add(theFixButton, 0, 0);
            theButtonOnTheery.Name = "theButtonLayout";
            // 
            // theMainLayout
            // 
            resources.ApplyResources(theMainLayout, "theMainLayout");
            theMainLayout.Controls.Add(this.mQuestionPanel, 0, 1);
            theMainLayout.Controls.Add(this.mWorkingPanel, 0, 0);
            theMainLayout.Name = "theMainLayout";
            // 
            // mQuestionPanel
            // 
            resources.ApplyResources(this.mQuestionPanel, "mQuestionPanel");
            this.mQuestionPanel.Controls.Add(theWarningMessage, 0, 2);
            this.mQuestionPanel.Controls.Add(theFixListPanel, 0, 1);
            this.mQuestionPanel.Controls.Add(theMessageLabel, 0, 0);
            this.mQuestionPanel.Controls.Add(theButtonOnTheery, 0, 3);
            this.mQuestionPanel.Name = "mQuestionPanel";
            // 
            // mWorkingPanel
            // 
            resources.ApplyResources(this.mWorkingPanel, "mWorkingPanel");
            this.mWorkingPanel.Controls.Add(theMessageLayout, 1, 0);
            this.mWorkingPanel.Controls.Add(this.mLogo, 0, 0);
            this.mWorkingPanel.Name = "mWorkingPanel";
            // 
            // theMessageLayout
            // 
            resources.ApplyResources(theMessageLayout, "theMessageLayout");
            theMessageLayout.Controls.Add(this.mSystemNowLabel, 0, 0);
            theMessageLayout.Controls.Add(this.mProgressBar, 0, 1);
            theMessageLayout.Name = "theMessageLayout";
            // 
            // mSystemNowLabel
            // 
            resources.ApplyResources(this.mSystemNowLabel, "mSystemNowLabel");
            this.mSystemNowLabel.MinimumSize = new System.Drawing.Size(100, 0);
            this.mSystemNowLabel.Name = "mSystemNowLabel";
            // 
            // mProgressBar
            // 
            resources.ApplyResources(this.mProgressBar, "mProgressBar");
            this.mProgressBar.MarqueeAnimationSpeed = 25;
            this.mProgressBar.Name = "mProgressBar";
            this.mProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            // 
            // mLogo
            // 
            resources.ApplyResources(this.mLogo, "mLogo");
            this.mLogo.Name = "mLogo";
            this.mLogo.TabStop = false;
            // 
            // InitializerForm_t
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(theMainLayout);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InitializerForm_t";
            this.Shown += new System.EventHandler(this.HandleFormShown);
            theFixListPanel.ResumeLayout(false);
            theButtonOnTheery.ResumeLayout(false);
            theMainLayout.ResumeLayout(false);
            theMainLayout.PerformLayout();
            this.mQuestionPanel.ResumeLayout(false);
            this.mQuestionPanel.PerformLayout();
            this.mWorkingPanel.ResumeLayout(false);
            this.mWorkingPanel.PerformLayout();
            theMessageLayout.ResumeLayout(false);
            theMessageLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Starting here means the dialog is already on screen before any progress report or result
        /// arrives.
        /// </summary>
        private void HandleFormShown(object sender, EventArgs e)
        {
            // kick off the module initialization
            mWorker.RunWorkerAsync(mInitializer);
        }

        private void HandleFixButtonClicked(object sender, EventArgs e)
        {
            // start up the progress dialog
            this.mSystemNowLabel.Text = "";
            this.mProgressBar.Value = 0;
            ShowWorkingPanel();

            // trigger the module fixes
            mWorker.DoWork += this.FixModules;
            // HandleWorkerProgressChanged was detached when the first run completed, so it is
            // attached again here.
            mWorker.ProgressChanged += HandleWorkerProgressChanged;
            mWorker.RunWorkerCompleted += HandleFixModulesCompleted;
            mWorker.RunWorkerAsync(mInitializer);
        }
        
        // Entry point of the worker thread that runs the initializer and returns its InitializerResult_t 
        private void InitializeModules(object sender, DoWorkEventArgs e)
        {
            InitializerBase_t initializer = null;
            initializer = (InitializerBase_t)(e.Argument);
            // The initializer's result becomes e.Result, which HandleInitializeModulesCompleted
            // reads. An exception thrown here reaches that handler as e.Error instead.
            e.Result = initializer.Run((BackgroundWorker)sender);
        }

        // Entry point of the worker thread that runs the initializer's fixes
        private void FixModules(object sender, DoWorkEventArgs e)
        {
            InitializerBase_t initializer = null;
            initializer = (InitializerBase_t)(e.Argument);
            // No result is stored; HandleFixModulesCompleted does not look at one.
            initializer.Fix((BackgroundWorker)sender);
        }

        private void HandleInitializeModulesCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // disconnect the event handlers
            mWorker.DoWork -= this.InitializeModules;
            mWorker.ProgressChanged -= this.HandleWorkerProgressChanged;
            // Without these removals the Fix run would also execute InitializeModules and this
            // completion handler again.
            mWorker.RunWorkerCompleted -= this.HandleInitializeModulesCompleted;

            // close out the progress bar
            mProgressBar.Value = 100;

            // An exception from the initializer is shown in a message box and the dialog ends with
            // Cancel. The switch is skipped because reading e.Result throws while Error is set.
            if (e.Error != null)
            {
                MessageBox.Show(this, 
                                e.Error.Message, 
                                Module1.GetResManager2().GetString("Error"), 
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Hand);
                this.DialogResult = DialogResult.Cancel;
                return;
            }

            InitializerBase_t.InitializerResult_t result;
            result = (InitializerBase_t.InitializerResult_t)(e.Result);

            switch (result)
            {       
                case InitializerBase_t.InitializerResult_t.eSucceed:
                    this.DialogResult = DialogResult.OK;
                    break;

                case InitializerBase_t.InitializerResult_t.eCancelled:
                    this.DialogResult = DialogResult.Cancel;
                    break;

                // The dialog stays open: the list shows the initializer's fixable areas, and the
                // question panel offers Fix or Cancel.
                case InitializerBase_t.InitializerResult_t.eFixableProblem:
                    this.mFixableList.DataSource = this.mInitializer.GetFixableAreas();
                    ShowQuestionPanel();
                    break;

                case InitializerBase_t.InitializerResult_t.eCriticalError:
                    MessageBox.Show(this, 
                                    this.mInitializer.GetCriticalError(), 
                                    Module1.GetResManager2().GetString("Error"), 
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Hand);

                    this.DialogResult = DialogResult.Cancel;
                    break;
            }
        }

        /// <summary>
        /// The dialog result is OK whether or not the fix run raised an error, since e.Error is not
        /// examined.
        /// </summary>
        private void HandleFixModulesCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // disconnect the event handlers
            mWorker.DoWork -= this.FixModules;
            mWorker.ProgressChanged -= this.HandleWorkerProgressChanged;
            mWorker.RunWorkerCompleted -= this.HandleFixModulesCompleted;
            
            // close out the progress bar
            mProgressBar.Value = 100;
            // always quit
            this.DialogResult = DialogResult.OK;
        }

        private void HandleWorkerProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // system now
            string systemNow = null;
            // A percentage of -1 means no measurable progress: the bar turns to a marquee and
            // keeps its previous value. For example, ReportProgress(40, "x") shows 40 on a
            // continuous bar, while ReportProgress(-1, null) switches to the marquee.
            if (e.ProgressPercentage != (-1))
            {
                // if this is a percentage, display that
                mProgressBar.Value = e.ProgressPercentage;
                mProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            }
            else
            {
                // if not, switch back to a marquee
                mProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            }
            // grab userstate -- if it exists, and if its not null or empty, display it
            if (e.UserState != null)
            {
                // Only a non-empty string replaces the label text; other user-state types and
                // empty strings leave the previous text shown.
                systemNow = e.UserState as string;
                if (String.IsNullOrEmpty(systemNow) == false)
                {
                    mSystemNowLabel.Text = systemNow;
                }
            }
        }

        /// <summary>
        /// These two helpers keep just one of the two panels visible.
        /// </summary>
        private void ShowWorkingPanel()
        {
            this.mWorkingPanel.Visible = true;
            this.mQuestionPanel.Visible = false;
        }

        private void ShowQuestionPanel()
        {
            this.mWorkingPanel.Visible = false;
            this.mQuestionPanel.Visible = true;
        }

        private void ReleaseManagedState()
        {
            mWorker.Dispose();
            if (components != null)
            {
                components.Dispose();
            }
        }

        /// <summary>
        /// On explicit dispose, the worker and designer components are released first, and the
        /// finally still runs the base Form cleanup if that throws. The finalizer path only calls
        /// the base.
        /// </summary>
        protected override void Dispose(Boolean aDisposing)
        {
            if (aDisposing)
            {
                try
                {
                    ReleaseManagedState();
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
