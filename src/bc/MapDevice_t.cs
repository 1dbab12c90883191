/*
 * Represents a map card as a device tied to one map product id. The result of installing the card
 * arrives through CardInstallFailed or CardInstallSucceeded, which set the error, filtered and
 * indexing flags and reset the location handles. MapProductChanged remembers which product was
 * shown before this card's, so that UnloadMapProduct can switch back to it when the device is
 * disposed. Dispose then releases the selection observer and the location handles in a chain of
 * finally blocks.
 */
using System;
using System.Windows.Forms;

namespace bc
{
    internal abstract partial class MapDevice_t : Device_t
    {
        #region Constructors

        #endregion Constructors

        #region User events

        /// <summary>
        /// Raised by SetFiltered each time the card is marked filtered.
        /// </summary>
        public event EventHandler ProductFilteredChanged;

        #endregion user events

        #region User Methods

        public void CardInstallFailed()
        {
            // A failed install marks the card as both in error and filtered, and clears the
            // indexing request.
            mError = true;
            SetFiltered();
            mIndexingNeeded = false;
            mMapLocation.Reset();
            mBaseMapLocations.Reset();
        }

        public unsafe void CardInstallSucceeded()
        {
            mIndexingNeeded = false;
            // The install counts only if the product directory now lists the product; otherwise
            // the card is filtered as on failure, but without the error flag.
            if (Module1.ProductDirectoryHasProduct(Module1.GetProductDirectory(), mProductId))
            {
                // When the current product's id equals 133758977u, the display is asked to switch
                // to this card's product.
                if (Module1.GetProductField156(Module1.GetMapDisplayCollection().CurrentProduct()) == 133758977u)
                {
                    Module1.GetMapDisplayCollection().RequestProductChange(mProductId);
                }
                // The device takes the base map name registered for its product.
                Rename(Module1.ToManagedString(Module1.GetBasemapName(Module1.GetMapSetRegistry(), mProductId)));
            }
            else
            {
                SetFiltered();
            }

            // Both install outcomes end by resetting the two location handles.
            mMapLocation.Reset();
            mBaseMapLocations.Reset();
        }

        #endregion User Methods

        #region User Properties

        public override string DisplayId
        {
            set
            {
                // The product id goes in front of the given id: product 42 with "A" stores "42A".
                // Only the setter is overridden; reads go to the base class.
                base.DisplayId = mProductId.ToString() + value;
            }
        }

        public override bool CanCopy
        {
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                return false;
            }
        }

        public override unsafe bool HasPropertiesDialog
        {
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                // The properties dialog is offered only while the product directory lists this
                // card's product.
                return Module1.ProductDirectoryHasProduct(Module1.GetProductDirectory(), ProductId);
            }
        }

        public override bool CanCreateData
        {
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                return false;
            }
        }

        public bool CardError
        {
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                return mError;
            }
        }

        public mpl.CardMediaType_t CardMediaType
        {
            get
            {
                return (mpl.CardMediaType_t) mCardMediaType;
            }
        }

        public uint ProductId
        {
            get
            {
                return mProductId;
            }
        }

        public bool ProductFiltered
        {
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                return mFiltered;
            }
        }

        public bool IndexingNeeded
        {
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                return mIndexingNeeded;
            }
        }

        #endregion User Properties

        #region C++ Internal Members

        #region Methods

        public override Device_t.Class_t Class
        {
            get
            {
                return Class_t.eMap;
            }
        }

        #region Events

        protected void raise_ProductFilteredChanged(object value0, global::System.EventArgs value1)
        {
            System.EventHandler handler = null;
            handler = ProductFilteredChanged;
            if (handler != null)
                handler(value0, value1);
        }

        #endregion Events

        #region Initialization

        #endregion Initialization

        #endregion Methods

        #region Helpers

        public unsafe void MapProductChanged()
        {
            if (Module1.IsSelectionValid(Module1.GetMapDisplayCollection().ProductSelection()))
            {
                // Only a product other than this card's is remembered, so the previous id never
                // points back at this card.
                if (mProductId != Module1.GetProductField156(Module1.GetMapDisplayCollection().CurrentProduct()))
                {
                    mPreviousProductId = Module1.GetProductField156(Module1.GetMapDisplayCollection().CurrentProduct());
                }
            }
        }

        private void SetFiltered()
        {
            mFiltered = true;
            // Raised on every call, even when the card was already filtered.
            raise_ProductFilteredChanged(this, EventArgs.Empty);
        }

        private unsafe void UnloadMapProduct()
        {
            if (Module1.IsSelectionValid(Module1.GetMapDisplayCollection().MasterProductSelection()))
            {
                // Nothing changes unless this card's product is the one selected in the master
                // selection.
                if (mProductId == Module1.GetProductField156(Module1.GetSelectedProduct(Module1.GetMapDisplayCollection().MasterProductSelection())))
                {
                    // The remembered product is chosen only if the directory still lists it;
                    // otherwise the selection goes to product id 133758977u.
                    if (Module1.ProductDirectoryHasProduct(Module1.GetProductDirectory(), mPreviousProductId))
                    {
                        Module1.GetMapDisplayCollection().SelectProduct(mPreviousProductId, true);
                    }
                    else
                    {
                        Module1.GetMapDisplayCollection().SelectProduct(133758977u, true);
                    }
                }
            }
        }

        #endregion Helpers

        #region Dispose

        #region C++ Methods

        #region Destructors

        #endregion Destructors

        #region Accessors

        #endregion Accessors

        #endregion C++ Methods

        #region Protected Methods

        /// <summary>
        /// A card that goes away takes its map with it: the selection returns from its product.
        /// </summary>
        private void ReleaseMapResources()
        {
            UnloadMapProduct();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    // The map selection is moved off this card's product first; each later step
                    // sits in a finally, so a step that throws does not stop the rest.
                    ReleaseMapResources();
                }
                finally
                {
                    try
                    {
                        base.Dispose(true);
                    }
                    finally
                    {
                        try
                        {
                            mSelectionObserver.Dispose();
                        }
                        finally
                        {
                            try
                            {
                                mTrailLocations.Dispose();
                            }
                            finally
                            {
                                try
                                {
                                    mJcvLocations.Dispose();
                                }
                                finally
                                {
                                    try
                                    {
                                        mBaseMapLocations.Dispose();
                                    }
                                    finally
                                    {
                                        mMapLocation.Dispose();
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Without disposing, only the base class runs and the fields' handles are left
                // alone.
                base.Dispose(false);
            }
        }

        #endregion Protected Methods

        #endregion Dispose

        #region Member declarations

        private readonly Native.DeviceIdentifier mMapLocation;
        private readonly Native.NeHandle mBaseMapLocations;
        private int mCardMediaType;
        private readonly Native.NeHandle mJcvLocations;
        private readonly Native.NeHandle mTrailLocations;
        private uint mProductId;
        /// <summary>
        /// The product shown before this card's, set by MapProductChanged and read by
        /// UnloadMapProduct.
        /// </summary>
        private uint mPreviousProductId;
        private bool mError;
        private bool mFiltered;
        /// <summary>
        /// Cleared by both install outcomes.
        /// </summary>
        private bool mIndexingNeeded;
        private readonly Native.SelectionObserver mSelectionObserver;

        #endregion Member declarations

        #endregion C++ Internal Members
    }
}
