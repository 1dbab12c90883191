/*
 * A toolbar combo box lists map products and keeps its choice in step with the master product
 * selection of the map display collection. UpdateProductListing rebuilds the items from the
 * directory's products and then calls MapProductChanged, which selects the item whose ProductId
 * matches the selected product. Choosing an item sends its id to SelectProduct only when that id
 * differs from the selected one. Shutdown empties both observer handles, and Dispose disposes them
 * after the components and the base control.
 */
using map;
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace bc {
  internal class MapProductCombo_t : ToolStripComboBox {

    /// <summary>
    /// Reset with no argument deletes the native observer each handle holds and leaves the handle
    /// empty.
    /// </summary>
    public void Shutdown() {
      mDirObserver.Reset();
      mSelectionObserver.Reset();
    }

    /// <summary>
    /// Does nothing when the master selection is invalid or no item matches, and stops at the first
    /// match.
    /// </summary>
    public unsafe void MapProductChanged() {
      foreach (object lItem in this.Items) {
        MapProductTag_t lMapProduct = lItem as MapProductTag_t;

        if (lMapProduct != null && Module1.IsSelectionValid(Module1.GetMapDisplayCollection().MasterProductSelection()) && lMapProduct.ProductId == Module1.GetProductField156(Module1.GetSelectedProduct(Module1.GetMapDisplayCollection().MasterProductSelection()))) {
          this.SelectedItem = lMapProduct;
          break;
        }

      }
    }

    /// <summary>
    /// The product directory changed: lists its products again and selects the one shown.
    /// </summary>
    public unsafe void UpdateProductListing() {
      System.Collections.Generic.List<IntPtr> lProducts = new System.Collections.Generic.List<IntPtr>();
      Module1.CollectDirectoryProducts(lProducts);

      // BeginUpdate and EndUpdate hold off repainting while the items are cleared and re-added.
      this.BeginUpdate();
      this.Items.Clear();
      foreach (IntPtr lProduct in lProducts) {
        this.Items.Add(new MapProductTag_t((tdb.Product_t*)lProduct));
      }
      this.EndUpdate();

      MapProductChanged();
    }

    private readonly Native.SelectionObserverHandle mSelectionObserver;

    private readonly Native.DirectoryObserverHandle mDirObserver;

    private Container components = null;

    private void DisposeComponents() {
      if(this.components != null) {
         this.components.Dispose();
      }
    }

    private void InitializeComponent() {
      this.DropDownStyle = ComboBoxStyle.DropDownList;
      FlatStyle = FlatStyle.System;

      ToolTipText = Module1.GetResManager().GetString("Select a map product to display");

      SelectedIndexChanged += new EventHandler(HandleMapProductComboSelection);
    }


    private unsafe void HandleMapProductComboSelection(object sender, EventArgs e){
      MapProductTag_t lMapProduct = this.SelectedItem as MapProductTag_t;
    // The inequality check means a selection made by MapProductChanged, whose ids already match,
    // does not select the same product again.
    if (lMapProduct != null && Module1.IsSelectionValid(Module1.GetMapDisplayCollection().MasterProductSelection()) && lMapProduct.ProductId != Module1.GetProductField156(Module1.GetSelectedProduct(Module1.GetMapDisplayCollection().MasterProductSelection()))){
      Module1.GetMapDisplayCollection().SelectProduct(lMapProduct.ProductId);
    }
}

/// <summary>
/// The nested finally blocks run each later step even if an earlier one throws.
/// </summary>
protected override void Dispose([In] [MarshalAs(UnmanagedType.U1)] bool aDisposing) {
         if (aDisposing) {
            try {
               this.DisposeComponents();
            } finally {
               try {
                  base.Dispose(true);
               } finally {
                  try {
                     this.mDirObserver.Dispose();
                  } finally {
                    try {
                      this.mSelectionObserver.Dispose();
                    } finally{
                      
                    }
                  }
               }
            }
         } else {
            base.Dispose(false);
         }

   }

  }

}
