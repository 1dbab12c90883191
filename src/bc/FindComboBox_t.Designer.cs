using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Native;


namespace bc
{
	public class FindComboBox_t : UserControl
	{

		#region Class Member Declarations

		//--------------------------------------------------------------
		public delegate void InitiateSearchHandler();

		public delegate void FindComboTextChanged();

		//--------------------------------------------------------------
		private Container components = null;
		private ComboBox mComboBox;
		private Button mSearchButton;
		private TableLayoutPanel mTableLayoutPanel;

		#endregion Class Member Declarations

		//--------------------------------------------------------------
		public FindComboBox_t()
		{
			bool bSucceeded = false;
			try
			{
				InitializeComponent();
				Tag = mComboBox;
				bSucceeded = true;
			}
			finally
			{
				if (!bSucceeded)
					base.Dispose(true);
			}
		}

		//--------------------------------------------------------------
		private void DisposeComponents()
		{
			if (components != null)
				components.Dispose();
		}
	
	
	
		//--------------------------------------------------------------
		public void UpdateMRUContents(
			List<string> aMruList)
		{
			string vSearchText = null;
			
			string vMruItem = null;
			
			vSearchText = mComboBox.Text;
			
			Detach_t vLockOut = new Detach_t(mComboBox, "SelectedIndexChanged", HandleSelectedIndexChanged);
			try
			{
				if (aMruList.Count == 0)
				{
					mComboBox.Items.Clear();
					mComboBox.Text = string.Empty;
					return;
				}
				
				mComboBox.SuspendLayout();
				mComboBox.Items.Clear();
				foreach (string vCurrentItem in aMruList)
				{
					vMruItem = vCurrentItem;
					mComboBox.Items.Add(vMruItem);
				}
				mComboBox.ResumeLayout();
				
				if (string.IsNullOrEmpty(vSearchText))
				{
					return;
				}
				
				mComboBox.SelectedIndex = 0; // top item, the last search item
			}
			finally
			{
				((IDisposable)(vLockOut)).Dispose();
			}
		}

		//--------------------------------------------------------------
		public void UpdateSearchString(
			string aSearchText)
		{
			if (mComboBox.Text.Trim() != aSearchText)
			{
				mComboBox.Text = aSearchText;
			}
		}

		//--------------------------------------------------------------
		public string SearchText
		{
			get
			{
				string vSearchText = mComboBox.Text;
				return vSearchText;
			}
		}

		//--------------------------------------------------------------
		protected override void OnPaint(
			PaintEventArgs eArgs)
		{
			base.OnPaint(eArgs);
			
			Rectangle vRect = mTableLayoutPanel.Bounds;
			eArgs.Graphics.DrawRectangle(new Pen(Brushes.LightGray, 2), vRect);
		}

		//--------------------------------------------------------------
		public event InitiateSearchHandler SearchInitiated;

		//--------------------------------------------------------------
		protected void OnSearchInitiated()
		{
			InitiateSearchHandler vHandler = SearchInitiated;
			if (vHandler != null)
			{
				vHandler();
			}
		}

		//--------------------------------------------------------------
		public new event FindComboTextChanged TextChanged;

		//--------------------------------------------------------------
		protected void OnTextChanged()
		{
			FindComboTextChanged vHandler = TextChanged;
			if (vHandler != null)
			{
				vHandler();
			}
		}
		
		//--------------------------------------------------------------
		public void InitializeComponent()
		{
			ComponentResourceManager vResources = null;

			vResources = new ComponentResourceManager(typeof(FindComboBox_t));
			
			mTableLayoutPanel = new TableLayoutPanel();
			mComboBox = new ComboBox();
			mSearchButton = new Button();
			mTableLayoutPanel.SuspendLayout();
			SuspendLayout();

			//
			// mTableLayoutPanel
			//
			mTableLayoutPanel.AutoSize = true;
			mTableLayoutPanel.BackColor = Color.Transparent;
			mTableLayoutPanel.ColumnCount = 2;
			mTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			mTableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
			mTableLayoutPanel.Controls.Add(mComboBox, 0, 0);
			mTableLayoutPanel.Controls.Add(mSearchButton, 1, 0);
			mTableLayoutPanel.Dock = DockStyle.Fill;
			mTableLayoutPanel.Location = new Point(0, 0);
			mTableLayoutPanel.Margin = new Padding(0);
			mTableLayoutPanel.Name = "mTableLayoutPanel";
			mTableLayoutPanel.Padding = new Padding(1);
			mTableLayoutPanel.RowCount = 1;
			mTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			mTableLayoutPanel.Size = new Size(397, 26);
			mTableLayoutPanel.TabIndex = 0;

			//
			// mComboBox
			//
			mComboBox.FlatStyle = FlatStyle.Flat;
			mComboBox.Location = new Point(1, 1);
			mComboBox.Margin = new Padding(0, 0, 0, 1);
			mComboBox.Name = "mComboBox";
			mComboBox.Size = new Size(369, 21);
			mComboBox.TabIndex = 1;
			mComboBox.SelectedIndexChanged += HandleSelectedIndexChanged;
			mComboBox.KeyUp += HandleComboBoxKeyUp;
			mComboBox.TextChanged += HandleTextChanged;

			//
			// mSearchButton
			//
			mSearchButton.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			mSearchButton.BackgroundImage = (Image)(vResources.GetObject("mSearchButton.BackgroundImage"));
			mSearchButton.BackgroundImageLayout = ImageLayout.Center;
			mSearchButton.FlatAppearance.BorderColor = Color.White;
			mSearchButton.FlatAppearance.MouseDownBackColor = Color.Transparent;
			mSearchButton.FlatAppearance.MouseOverBackColor = Color.Transparent;
			mSearchButton.FlatStyle = FlatStyle.Flat;
			mSearchButton.Location = new Point(374, 1);
			mSearchButton.Margin = new Padding(0);
			mSearchButton.Name = "mSearchButton";
			mSearchButton.Size = new System.Drawing.Size(22, 24);
			mSearchButton.TabIndex = 0;
			mSearchButton.TextImageRelation = TextImageRelation.ImageBeforeText;
			mSearchButton.UseVisualStyleBackColor = true;
			mSearchButton.Click += HandleSearchButtonClick;

			//
			// FindComboBox
			//
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			BackColor = Color.Transparent;
			Controls.Add(mTableLayoutPanel);
			Margin = new Padding(0);
			Name = "FindComboBox_t";
			Size = new System.Drawing.Size(397, 26);
			mTableLayoutPanel.ResumeLayout(false);
			ResumeLayout(false);
			this.PerformLayout();

		} // InitializeComponent()


		//--------------------------------------------------------------
		private void HandleSearchButtonClick(
			object sender, 
			EventArgs e)
		{
			OnSearchInitiated();
		}
		
		//--------------------------------------------------------------
		private void HandleComboBoxKeyUp(
			object sender, 
			KeyEventArgs aArgs)
		{
			if (aArgs.KeyCode == Keys.Enter)
			{
				OnSearchInitiated();
			}
		}
		
		//--------------------------------------------------------------
		private void HandleSelectedIndexChanged(
			object sender, 
			EventArgs e)
		{
			OnSearchInitiated();
		}

		//--------------------------------------------------------------
		private void HandleTextChanged(
			object sender, 
			EventArgs e)
		{
			OnTextChanged();
		}
		
		//--------------------------------------------------------------
		protected override void Dispose(
			bool aDisposing)
		{
			if (aDisposing)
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
				base.Dispose(false);
		}

	} // class FindComboBox_t
} // namespace bc
