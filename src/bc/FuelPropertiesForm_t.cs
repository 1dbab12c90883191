/*
 * Edits a boat speed and a fuel flow, both held as doubles and starting from the boat defaults.
 * Each text box is bound to one property through a Binding whose Format and Parse handlers come
 * from the shared DataBindingConverter_t instance, so text is converted in both directions. The
 * property setters raise PropertyChanged, and the bindings use it to refresh the boxes. Each
 * tooltip's resource text is used as a format string that receives the name of the current unit.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Native;

namespace bc
{
    /// <summary>
    /// Dialog used to edit the boat's speed and fuel flow.
    /// </summary>
    internal class FuelPropertiesForm_t : BaseAppForm_t, INotifyPropertyChanged
    {
        public unsafe FuelPropertiesForm_t(Form aOwner)
            : base(aOwner)
        {
            // Initialize fields.

            mSpeed = Module1.GetBoatDefaultCruisingSpeed();
            mFuelFlow = Module1.GetBoatDefaultFuelFlow();

            // Stays true until the last step succeeds, so if designer setup or binding throws, the
            // half-built form is disposed in the finally block and the exception still propagates.
            Boolean lDisposeSelf = true;
            try
            {
                InitializeComponent();

                // Bind the dialog values

                Binding lSpeedBinder = new System.Windows.Forms.Binding("Text", this, "Speed", true, DataSourceUpdateMode.OnPropertyChanged);
                lSpeedBinder.Format += Singleton_t<DataBindingConverter_t>.Instance.HandleSpeedFormat;
                lSpeedBinder.Parse += Singleton_t<DataBindingConverter_t>.Instance.HandleBoatSpeedParse;
                this.mSpeedText.DataBindings.Add(lSpeedBinder);
                // Must run after InitializeComponent, which loads the tooltip text that is used
                // here as a format string.
                mToolTip.SetToolTip(mSpeedText, String.Format(mToolTip.GetToolTip(mSpeedText),
                    Module1.GetUnitName(Module1.GetSpeedUnit(Module1.GetUnitsSettings()))));

                Binding lFlowBinder = new System.Windows.Forms.Binding("Text", this, "FuelFlow", true, DataSourceUpdateMode.OnPropertyChanged);
                lFlowBinder.Format += Singleton_t<DataBindingConverter_t>.Instance.HandleLiquidFlowFormat;
                lFlowBinder.Parse += Singleton_t<DataBindingConverter_t>.Instance.HandleLiquidFlowParse;
                this.mFlowText.DataBindings.Add(lFlowBinder);
                mToolTip.SetToolTip(mFlowText, String.Format(mToolTip.GetToolTip(mFlowText),
                    Module1.GetUnitName(Module1.GetLiquidVolumeUnits(Module1.GetUnitsSettings()))));

                // Construction is done.

                lDisposeSelf = false;
            }
            finally
            {
                if (lDisposeSelf)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Fuel flow rate.
        /// </summary>
        public Double FuelFlow
        {
            get
            {
                return mFuelFlow;
            }
            set
            {
                mFuelFlow = value;
                // Raised on every set, even when the value is unchanged; the binding listens for
                // it to redisplay the text.
                OnPropertyChanged(new PropertyChangedEventArgs("FuelFlow"));
            }
        }

        /// <summary>
        /// Boat speed.
        /// </summary>
        public Double Speed
        {
            get
            {
                return mSpeed;
            }
            set
            {
                mSpeed = value;
                OnPropertyChanged(new PropertyChangedEventArgs("Speed"));
            }
        }

        /// <summary>
        /// This event notifies when a property changes.
        /// </summary>
        public virtual event PropertyChangedEventHandler PropertyChanged;

        private void InitializeComponent()
        {
            TableLayoutPanel theMainLayout;

            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FuelPropertiesForm_t));
            mSpeedText = new System.Windows.Forms.TextBox();
            mFlowText = new System.Windows.Forms.TextBox();
            mToolTip = new System.Windows.Forms.ToolTip(components);
            theMainLayout = new System.Windows.Forms.TableLayoutPanel();
            Label theSpeedLabel = new System.Windows.Forms.Label();
            Label theFlowLabel = new System.Windows.Forms.Label();
            FlowLayoutPanel theButtonLayout = new FlowLayoutPanel();
            Button theOkButton = new Button();
            Button lCancelButton = new Button();
            theMainLayout.SuspendLayout();
            theButtonLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // theMainLayout
            // 
            resources.ApplyResources(theMainLayout, "theMainLayout");
            theMainLayout.Controls.Add(theSpeedLabel, 0, 0);
            theMainLayout.Controls.Add(theFlowLabel, 0, 1);
            theMainLayout.Controls.Add(mSpeedText, 1, 0);
            theMainLayout.Controls.Add(mFlowText, 1, 1);
            theMainLayout.Controls.Add(theButtonLayout, 0, 2);
            theMainLayout.Name = "theMainLayout";
            // 
            // theSpeedLabel
            // 
            resources.ApplyResources(theSpeedLabel, "theSpeedLabel");
            theSpeedLabel.Name = "theSpeedLabel";
            // 
            // theFlowLabel
            // 
            resources.ApplyResources(theFlowLabel, "theFlowLabel");
            theFlowLabel.Name = "theFlowLabel";
            // 
            // mSpeedText
            // 
            resources.ApplyResources(mSpeedText, "mSpeedText");
            mSpeedText.Name = "mSpeedText";
            mToolTip.SetToolTip(mSpeedText, resources.GetString("mSpeedText.ToolTip"));
            // 
            // mFlowText
            // 
            resources.ApplyResources(mFlowText, "mFlowText");
            mFlowText.Name = "mFlowText";
            mToolTip.SetToolTip(mFlowText, resources.GetString("mFlowText.ToolTip"));
            // 
            // theButtonLayout
            // 
            resources.ApplyResources(theButtonLayout, "theButtonLayout");
            theButtonLayout.CausesValidation = false;
            theMainLayout.SetColumnSpan(theButtonLayout, 2);
            theButtonLayout.Controls.Add(theOkButton);
            theButtonLayout.Controls.Add(lCancelButton);
            theButtonLayout.Name = "theButtonLayout";
            // 
            // theOkButton
            // 
            theOkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(theOkButton, "theOkButton");
            theOkButton.Name = "theOkButton";
            theOkButton.UseVisualStyleBackColor = true;
            // 
            // theCancelButton
            // 
            lCancelButton.CausesValidation = false;
            lCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(lCancelButton, "theCancelButton");
            lCancelButton.Name = "theCancelButton";
            lCancelButton.UseVisualStyleBackColor = true;
            // 
            // FuelPropertiesForm_t
            // 
            AcceptButton = theOkButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            CancelButton = lCancelButton;
            this.Controls.Add(theMainLayout);
            this.Name = "FuelPropertiesForm_t";
            SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            theMainLayout.ResumeLayout(false);
            theMainLayout.PerformLayout();
            theButtonLayout.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Components are released first, and the finally block makes sure the base form is
        /// disposed even if that throws.
        /// </summary>
        protected override void Dispose(Boolean aDisposing)
        {
            if (aDisposing)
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
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        /// <summary>
        /// Raises the property changed event.
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            // With no subscribers the event is null and nothing is raised.
            if (PropertyChanged != null)
            {
                this.PropertyChanged(this, e);
            }
        }

        private Double mSpeed;
        private Double mFuelFlow;
        private TextBox mSpeedText;
        private TextBox mFlowText;
        private ToolTip mToolTip;
        private System.ComponentModel.IContainer components;
    }
}
