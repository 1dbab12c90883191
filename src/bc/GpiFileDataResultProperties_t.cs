/*
 * Pages between a details page and an optional contacts page, showing one page at a time inside a
 * table layout. The constructor always creates the details page. It adds the contacts page only
 * when at least one contact field is non-empty, sets the page count from the list (1 or 2), and
 * shows page 1. The Goto methods move a 1-based current page and call ShowProperties, which swaps
 * the displayed control.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;

namespace bc
{
	partial class GpiFileDataResultProperties_t : UserControl, PagingControlIntf_t
	{
		private System.ComponentModel.Container components;
		private TableLayoutPanel mMainLayout;
		/// <summary>
		/// Holds the page controls in page order, where page n is at index n - 1. Pages not
		/// currently shown stay alive here so they can be shown again.
		/// </summary>
		private List<Control> mControls = new List<Control>();
		/// <summary>
		/// Both fields start at 1, so the paging state is valid even before the constructor sets
		/// the real page count.
		/// </summary>
		private UInt32 mNumPages = 1;
		private UInt32 mCurrentPage = 1;

		#region Public functions
		public GpiFileDataResultProperties_t(string aDescription,
											 PositionTag_t aPosition,
											 string aStreet,
											 string aCity,
											 string aState,
											 string aZip,
											 string aCountry,
											 string aPhone,
											 string aPhone2,
											 string aFax,
											 string aEmail,
											 string aHomepage,
											 string aExtraInfo)
		{
			InitializeComponent();

			GpiFileDataResultDetails_t details = null;
			GpiFileDataResultContactsControl_t contacts = null;
			details = new GpiFileDataResultDetails_t(aDescription, aPosition);
			mControls.Add(details);
			// Any one non-empty field is enough to create the contacts page. For example, only a
			// phone number gives two pages, while all fields null or empty gives one page with no
			// contacts control.
			if(!String.IsNullOrEmpty(aStreet) || !String.IsNullOrEmpty(aCity) ||
			   !String.IsNullOrEmpty(aState)  || !String.IsNullOrEmpty(aZip)  ||
			   !String.IsNullOrEmpty(aCountry)|| !String.IsNullOrEmpty(aPhone)||
			   !String.IsNullOrEmpty(aPhone2) || !String.IsNullOrEmpty(aFax)  ||
			   !String.IsNullOrEmpty(aEmail)  || !String.IsNullOrEmpty(aHomepage) ||
			   !String.IsNullOrEmpty(aExtraInfo))
			{
				contacts = new GpiFileDataResultContactsControl_t();
				contacts.Display(aStreet, aCity, aState, aZip, aCountry, aPhone,
					aPhone2, aFax, aEmail, aHomepage, aExtraInfo);
				mControls.Add(contacts);
			}
			// The page count always equals the list length, which is 1 or 2, so the Goto methods
			// can never move past the last control.
			mNumPages = (UInt32)mControls.Count;
			ShowProperties();
		}

		[SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate", Justification="Use of events requires the implementation of AddEvent/RemoveEvent methods as members of this control class. These methods are used by the designer, but Microsoft has claimed that the use of events in this way is 'very bad'. Therefore AddEvent/RemoveEvent has not been implemented.")]
		public virtual event EventHandler NumberOfPagesChanged;

		public virtual void GotoMyPreviousPage()
		{
			// The check keeps the unsigned counter from dropping to 0, where ShowProperties would
			// compute index -1.
			if (MyCurrentPage > 1)
			{
				mCurrentPage--;
				ShowProperties();
			}
		}

		public virtual void GotoMyNextPage()
		{
			if (MyCurrentPage < MyNumPages)
			{
				mCurrentPage++;
				ShowProperties();
			}
		}

		public virtual void GotoMyFirstPage()
		{
			// Calling this when already on page 1 still re-shows that page, which re-adds the same
			// control.
			mCurrentPage = 1;
			ShowProperties();
		}

		public virtual void GotoMyLastPage()
		{
			mCurrentPage = MyNumPages;
			ShowProperties();
		}

		public virtual UInt32 MyNumPages
		{
			get
			{
				return mNumPages;
			}
		}

		public virtual UInt32 MyCurrentPage
		{
			get
			{
				return mCurrentPage;
			}
		}
		#endregion

		#region Private functions
		private void ShowProperties()
		{
			Control control = null;
			// With two pages, page 2 reads mControls[1]. Controls.Clear below only removes the old
			// page from the layout and does not dispose it, so it stays reusable.
			control = mControls[(Int32)(mCurrentPage - 1)];
			// Dock is set here because the control is re-added on every page change and must fill
			// the single layout cell.
			control.Dock = DockStyle.Fill;
			mMainLayout.Controls.Clear();
			mMainLayout.Controls.Add(control);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GpiFileDataResultProperties_t));
			mMainLayout = new TableLayoutPanel();
			this.SuspendLayout();
			// 
			// mMainLayout
			// 
			resources.ApplyResources(mMainLayout, "mMainLayout");
			mMainLayout.Name = "mMainLayout";
			// 
			// GpiFileDataResultProperties_t
			// 
			this.Controls.Add(mMainLayout);
			resources.ApplyResources(this, "$this");
			this.Name = "GpiFileDataResultProperties_t";
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Disposes the components the designer made.
		/// </summary>
		private void ReleaseResources()
		{
			if ( components != null )
			{
				components.Dispose();
			}
		}

		protected override void Dispose(bool disposing)
		{
			// The finally block ensures base.Dispose still runs if ReleaseResources throws. The
			// finalizer path leaves the managed components alone.
			if (disposing)
			{
				try
				{
					ReleaseResources();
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
