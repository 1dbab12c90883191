using System.ComponentModel;
using System.Windows.Forms;
namespace bc
{
	partial class QueueTransferDialog_t : BaseAppForm_t
	{
		public unsafe QueueTransferDialog_t(Form aOwner, NativeStd.TrackIdSet* aSonarTracks) : base(aOwner)
		{	
			try
			{
				InitializeComponent();
				Text = Module1.GetResManager2().GetString("Warning");
				mExplanation.Text = Module1.GetResManager2().GetString("SonarFileTransferWarning");
				mPrompt.Text = Module1.GetResManager2().GetString("SonarTransferPromptText");
				AddItems( aSonarTracks );
			}
			catch
			{
				base.Dispose(true);
				throw;
			}
		}

		public unsafe QueueTransferDialog_t(Form aOwner, string aDestinationName, NativeStd.KmlOverlayDataIdSet* aKovls, NativeStd.JnxOverlayDataIdSet* aJovls) : base(aOwner)
		{
			try
			{
				InitializeComponent();
				Text = Module1.GetResManager2().GetString("Warning");
				mExplanation.Text = string.Format(mExplanation.Text, aDestinationName);
				AddItems( aKovls, aJovls );
			}
			catch
			{
				base.Dispose(true);
				throw;
			}
		}


		/// <summary>
		/// Lists the sonar tracks by name, in the set's order (an id is 12 bytes into its node).
		/// </summary>
		unsafe void AddItems(NativeStd.TrackIdSet* aSonarTracks)
		{
			mItemList.BeginUpdate();
			if (aSonarTracks != null) {
				byte* lHead = Module1.TreeHead(aSonarTracks);
				for (byte* lNode = (byte*)*(uint*)lHead; lNode != lHead; lNode = Module1.TreeNextNode(lNode, lHead)) {
					mItemList.Items.Add(TrackTag_t.Track((gdb.TrackId_t*)(lNode + 12)).Name);
				}
			}
			mItemList.EndUpdate();
		}

		/// <summary>
		/// Lists the overlays by name: the KML overlays, then the BirdsEye overlays, each set in
		/// its own order. The id sets are the program's native sets (Module1.TreeWalk.cs): an
		/// id is 12 bytes into its node.
		/// </summary>
		unsafe void AddItems(NativeStd.KmlOverlayDataIdSet* aKovls, NativeStd.JnxOverlayDataIdSet* aJovls)
		{
			mItemList.BeginUpdate();
			if (aKovls != null) {
				byte* lHead = Module1.TreeHead(aKovls);
				for (byte* lNode = (byte*)*(uint*)lHead; lNode != lHead; lNode = Module1.TreeNextNode(lNode, lHead)) {
					mItemList.Items.Add(KmlOverlayTag_t.Overlay((Database.KmlOverlayDataId_t*)(lNode + 12)).Name);
				}
			}
			if (aJovls != null) {
				byte* lHead = Module1.TreeHead(aJovls);
				for (byte* lNode = (byte*)*(uint*)lHead; lNode != lHead; lNode = Module1.TreeNextNode(lNode, lHead)) {
					mItemList.Items.Add(JnxOverlayTag_t.Overlay((gdb.JnxOverlayDataId_t*)(lNode + 12)).Name);
				}
			}
			mItemList.EndUpdate();
		}

		#region Windows Form Designer generated code

		//Required method for Designer support - do not modify
		//the contents of this method with the code editor.
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(bc.QueueTransferDialog_t));
			this.mExplanation = new System.Windows.Forms.Label();
			this.mItemList = new System.Windows.Forms.ListBox();
			this.mPrompt = new System.Windows.Forms.Label();
			this.mTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.mButtonLayout = new System.Windows.Forms.TableLayoutPanel();
			this.mYesButton = new System.Windows.Forms.Button();
			this.mNoButton = new System.Windows.Forms.Button();
			this.mTableLayoutPanel.SuspendLayout();
			this.mButtonLayout.SuspendLayout();
			this.SuspendLayout();
			// 
			// mExplanation
			// 
			resources.ApplyResources(this.mExplanation, "mExplanation");
			this.mExplanation.MaximumSize = new System.Drawing.Size(325, 0);
			this.mExplanation.Name = "mExplanation";
			// 
			// mItemList
			// 
			resources.ApplyResources(this.mItemList, "mItemList");
			this.mItemList.FormattingEnabled = true;
			this.mItemList.Name = "mItemList";
			// 
			// mPrompt
			// 
			resources.ApplyResources(this.mPrompt, "mPrompt");
			this.mPrompt.MaximumSize = new System.Drawing.Size(325, 0);
			this.mPrompt.Name = "mPrompt";
			// 
			// mTableLayoutPanel
			// 
			resources.ApplyResources(this.mTableLayoutPanel, "mTableLayoutPanel");
			this.mTableLayoutPanel.Controls.Add(this.mExplanation, 0, 0);
			this.mTableLayoutPanel.Controls.Add(this.mPrompt, 0, 2);
			this.mTableLayoutPanel.Controls.Add(this.mItemList, 0, 1);
			this.mTableLayoutPanel.Controls.Add(this.mButtonLayout, 0, 3);
			this.mTableLayoutPanel.Name = "mTableLayoutPanel";
			// 
			// mButtonLayout
			// 
			resources.ApplyResources(this.mButtonLayout, "mButtonLayout");
			this.mButtonLayout.Controls.Add(this.mYesButton, 0, 0);
			this.mButtonLayout.Controls.Add(this.mNoButton, 1, 0);
			this.mButtonLayout.Name = "mButtonLayout";
			// 
			// mYesButton
			// 
			this.mYesButton.DialogResult = System.Windows.Forms.DialogResult.Yes;
			resources.ApplyResources(this.mYesButton, "mYesButton");
			this.mYesButton.Name = "mYesButton";
			this.mYesButton.UseVisualStyleBackColor = true;
			// 
			// mNoButton
			// 
			this.mNoButton.DialogResult = System.Windows.Forms.DialogResult.No;
			resources.ApplyResources(this.mNoButton, "mNoButton");
			this.mNoButton.Name = "mNoButton";
			this.mNoButton.UseVisualStyleBackColor = true;
			// 
			// QueueTransferDialog_t
			// 
			this.AcceptButton = mYesButton;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = mNoButton;
			this.Controls.Add(this.mTableLayoutPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "QueueTransferDialog_t";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.mTableLayoutPanel.ResumeLayout(false);
			this.mTableLayoutPanel.PerformLayout();
			this.mButtonLayout.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				try
				{
					if (components != null) 
					{
						components.Dispose();
					}				
				}
				finally
				{
					base.Dispose( disposing );
				}
			}
			else
			{
				base.Dispose( disposing );
			}
		}

		private System.ComponentModel.Container components;
		private System.Windows.Forms.TableLayoutPanel mTableLayoutPanel;
		private System.Windows.Forms.Label mExplanation;
		private System.Windows.Forms.ListBox mItemList;
		private System.Windows.Forms.Label mPrompt;
		private System.Windows.Forms.TableLayoutPanel mButtonLayout;
		private System.Windows.Forms.Button mYesButton;
		private System.Windows.Forms.Button mNoButton;
	}
}
