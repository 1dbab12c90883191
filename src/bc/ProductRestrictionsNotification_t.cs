/*
 * A notification telling the user that a product's data license has limitations, with a menu to
 * view them in a dialog or stop this notice for that product. ShouldDisplay gates showing it: the
 * product must have restrictions and the restrictions table must still allow showing for its id.
 * The constructor reads the id once for later table updates and keeps the raw product pointer for
 * the details dialog.
 */
using tdb;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using helpers;

namespace bc
{
	partial class ProductRestrictionsNotification_t : Notification_t
	{
		private ToolStripMenuItem  mShowDetails          = null;
		private ToolStripMenuItem  mDontShowMeAgain      = null;
		private uint               mProductId;
		/// <summary>
		/// The details handler passes this pointer to the dialog, so the product must stay valid
		/// for as long as the notification can be clicked.
		/// </summary>
		private unsafe Product_t*  mProduct;

		unsafe public ProductRestrictionsNotification_t( Product_t* aProduct ) : base()
		{
			// This id is the key into the restrictions table, the same key ShouldDisplay checks.
			mProductId = Module1.GetProductField156(aProduct);
			mProduct = aProduct;

			// The {0} placeholder is replaced with the product's data license file name, converted
			// to a managed string.
			Message = string.Format(Module1.GetResManager2().GetString("{0} has certain limitations. Click here for options..."), Module1.ToManagedString(Module1.GetDataLicenseFilename(aProduct)));
			mShowDetails       = new ToolStripMenuItem();
			mShowDetails.Text  = Module1.GetResManager2().GetString( "Show limitations" );
			mShowDetails.Click += new EventHandler(HandleShowDetailsClick);

			mDontShowMeAgain       = new ToolStripMenuItem();
			mDontShowMeAgain.Text  = Module1.GetResManager2().GetString( "Don't show this message again" );
			mDontShowMeAgain.Click += new EventHandler(HandleDontShowMeAgainClick);

			ToolStripItem[] lItemS = null;
			lItemS = new ToolStripItem[] { mShowDetails,
			                               new ToolStripSeparator(),
										   mDontShowMeAgain };
			
			// The menu order is show limitations, a separator, then don't show again.
			ContextMenuStrip.Items.AddRange( lItemS );
		}

		//******************************************************************************
		// ShouldDisplay
		//  
		unsafe static public bool ShouldDisplay( Product_t * aProduct )
		{
			// Because && short-circuits, the table is checked only for a product that has
			// restrictions.
			return (Module1.HasProductRestrictions(aProduct) && Module1.ShouldShowProductRestrictions(Module1.GetProductRestrictionsDbTable(), Module1.GetProductField156(aProduct)) ? true : false);
		}

		#region Object Death

		//******************************************************************************
		// Dispose
		//  
		protected override void Dispose(bool disposing)
		{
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
		#endregion

		#region Event/Delegate wire-up/Bindings

		//******************************************************************************
		// HandleDontShowMeAgainClick
		//  
		unsafe private void HandleDontShowMeAgainClick(object sender, EventArgs e)
		{
			// Stores false for this id so ShouldDisplay rejects the product from now on, then
			// closes the notification.
			Module1.SetShowProductRestrictions(Module1.GetProductRestrictionsDbTable(), mProductId, false);
			raise_Closing(this, EventArgs.Empty);
		}

		//******************************************************************************
		// HandleShowDetailsClick
		//  
		unsafe private void HandleShowDetailsClick(object sender, EventArgs e)
		{
			// The dialog lists the product's limitations.
			using (ProductRestrictionsDialog_t lDialog = new ProductRestrictionsDialog_t(Module1.GetMainForm(), mProduct))
			{
				// The dialog is shown modally, and the using block disposes it once it closes.
				lDialog.ShowDialog();
			}
		}

		#endregion

	}
}
