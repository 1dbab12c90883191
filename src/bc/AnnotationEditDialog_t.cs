/*
 * Modal form for entering an annotation's description, name and position. The position box is
 * bound to the Position property through the shared DataBindingConverter_t format and parse
 * handlers, and it writes back on validation. Save is enabled only while the description is
 * non-empty. Closing with OK sets AnnotationName to the entered name, or to the default name when
 * the box is blank; any other result resets the converters' error values on the name and position
 * boxes. Dispose(true) removes the binding and the handler through Destroy, then disposes the base
 * form.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace bc
{
    internal partial class AnnotationEditDialog_t : BaseAppForm_t
    {
        private string mDefaultName;

        private string mName;

        private Binding mNameBinding;

        private PositionTag_t mPositionTag;

        private Binding mPositionBinding;

        private IContainer components;

        private PictureBox mAnnotationIcon;

        private Label mAnnotationLabel;

        private TextBox mAnnotationTextBox;

        private Label mNameLabel;

        private TextBox mNameTextbox;

        private Label mPositionLabel;

        private TextBox mPositionTextBox;

        private Button mSaveButton;

        private Button mCancelButton;

        /// <summary>
        /// The name falls back to aDefaultName when left empty; the position box shows and edits
        /// aPosition as the other position boxes do; Save waits for a description.
        /// </summary>
        public AnnotationEditDialog_t(string aDefaultName, PositionTag_t aPosition)
        {
            InitializeComponent();
            mDefaultName = aDefaultName;
            mPositionTag = aPosition;
            // Binds the box's Text to this form's Position property with formatting on; with
            // OnValidation the tag changes only when the box is validated, not on every keystroke.
            mPositionBinding = new Binding("Text", this, "Position", true, DataSourceUpdateMode.OnValidation);
            mPositionBinding.Format += new ConvertEventHandler(Native.Singleton_t<DataBindingConverter_t>.Instance.HandlePositionFormat);
            mPositionBinding.Parse += new ConvertEventHandler(Native.Singleton_t<DataBindingConverter_t>.Instance.HandlePositionParse);
            mPositionTextBox.DataBindings.Add(mPositionBinding);
            // Called once directly, so Save starts disabled while the description is empty.
            HandleAnnotationTextBoxTextChanged(this, System.EventArgs.Empty);
        }

        /// <summary>
        /// Null until the form closes with OK; after that it is the entered name or the default
        /// name.
        /// </summary>
        public string AnnotationName
        {
            get
            {
                return mName;
            }
            set
            {
            }
        }

        public string Description
        {
            get
            {
                return mAnnotationTextBox.Text;
            }
        }

        public PositionTag_t Position
        {
            get
            {
                return mPositionTag;
            }
            set
            {
                mPositionTag = value;
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Any non-OK result leaves mName as it was and clears the error values the converters
            // track for both boxes.
            if (base.DialogResult != DialogResult.OK)
            {
                Native.Singleton_t<UserDataNamingConverter_t>.Instance.ResetErrorValue(mNameTextbox);
                Native.Singleton_t<DataBindingConverter_t>.Instance.ResetErrorValue(mPositionTextBox);
            }
            else if (!string.IsNullOrEmpty(mNameTextbox.Text))
            {
                mName = mNameTextbox.Text;
            }
            else
            {
                mName = mDefaultName;
            }
            base.OnFormClosing(e);
        }

        private void InitializeComponent()
        {
            TableLayoutPanel component = null;
            ComponentResourceManager component1 = null;
            TableLayoutPanel component2;
            TableLayoutPanel component3 = null;
            component2 = null;
            component = null;
            component1 = new ComponentResourceManager(typeof(AnnotationEditDialog_t));
            mSaveButton = new Button();
            mCancelButton = new Button();
            mAnnotationLabel = new Label();
            mAnnotationTextBox = new TextBox();
            mNameLabel = new Label();
            mNameTextbox = new TextBox();
            mPositionLabel = new Label();
            mPositionTextBox = new TextBox();
            mAnnotationIcon = new PictureBox();
            component3 = new TableLayoutPanel();
            component2 = new TableLayoutPanel();
            component = new TableLayoutPanel();
            component3.SuspendLayout();
            component2.SuspendLayout();
            component.SuspendLayout();
            ((ISupportInitialize)mAnnotationIcon).BeginInit();
            SuspendLayout();
            component1.ApplyResources(component3, "theMainLayout");
            Color systemColor = SystemColors.Window;
            component3.BackColor = systemColor;
            component3.Controls.Add(component2, 0, 1);
            component3.Controls.Add(component, 0, 0);
            component3.Name = "theMainLayout";
            component1.ApplyResources(component2, "theButtonsLayout");
            systemColor = SystemColors.Control;
            component2.BackColor = systemColor;
            component2.CausesValidation = false;
            component2.Controls.Add(mSaveButton, 1, 0);
            component2.Controls.Add(mCancelButton, 2, 0);
            component2.Name = "theButtonsLayout";
            component1.ApplyResources(mSaveButton, "mSaveButton");
            mSaveButton.DialogResult = DialogResult.OK;
            mSaveButton.Name = "mSaveButton";
            mSaveButton.UseVisualStyleBackColor = true;
            component1.ApplyResources(mCancelButton, "mCancelButton");
            mCancelButton.CausesValidation = false;
            mCancelButton.DialogResult = DialogResult.Cancel;
            mCancelButton.Name = "mCancelButton";
            mCancelButton.UseVisualStyleBackColor = true;
            component1.ApplyResources(component, "theInnerLayout");
            component.Controls.Add(mAnnotationLabel, 1, 0);
            component.Controls.Add(mAnnotationTextBox, 1, 1);
            component.Controls.Add(mNameLabel, 1, 2);
            component.Controls.Add(mNameTextbox, 1, 3);
            component.Controls.Add(mPositionLabel, 1, 4);
            component.Controls.Add(mPositionTextBox, 1, 5);
            component.Controls.Add(mAnnotationIcon, 0, 0);
            component.Name = "theInnerLayout";
            component1.ApplyResources(mAnnotationLabel, "mAnnotationLabel");
            mAnnotationLabel.Name = "mAnnotationLabel";
            component1.ApplyResources(mAnnotationTextBox, "mAnnotationTextBox");
            mAnnotationTextBox.Name = "mAnnotationTextBox";
            mAnnotationTextBox.TextChanged += HandleAnnotationTextBoxTextChanged;
            component1.ApplyResources(mNameLabel, "mNameLabel");
            mNameLabel.Name = "mNameLabel";
            component1.ApplyResources(mNameTextbox, "mNameTextbox");
            mNameTextbox.Name = "mNameTextbox";
            component1.ApplyResources(mPositionLabel, "mPositionLabel");
            mPositionLabel.Name = "mPositionLabel";
            component1.ApplyResources(mPositionTextBox, "mPositionTextBox");
            mPositionTextBox.Name = "mPositionTextBox";
            component1.ApplyResources(mAnnotationIcon, "mAnnotationIcon");
            mAnnotationIcon.Name = "mAnnotationIcon";
            component.SetRowSpan(mAnnotationIcon, 4);
            mAnnotationIcon.TabStop = false;
            component1.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(component3);
            Name = "AnnotationEditDialog_t";
            component3.ResumeLayout(false);
            component3.PerformLayout();
            component2.ResumeLayout(false);
            component2.PerformLayout();
            component.ResumeLayout(false);
            component.PerformLayout();
            ((ISupportInitialize)mAnnotationIcon).EndInit();
            ResumeLayout(false);
        }

        /// <summary>
        /// Runs on every description change and once from the constructor; any non-empty text, even
        /// spaces alone, enables Save.
        /// </summary>
        private void HandleAnnotationTextBoxTextChanged(object sender, System.EventArgs e)
        {
            int num;
            if (!string.IsNullOrEmpty(mAnnotationTextBox.Text))
            {
                num = 1;
            }
            else
            {
                num = 0;
            }
            mSaveButton.Enabled = (byte)num != 0;
        }

        /// <summary>
        /// Drops the name and position bindings and the handler, then the designer components.
        /// </summary>
        private void Destroy()
        {
            mAnnotationTextBox.TextChanged -= HandleAnnotationTextBoxTextChanged;
            if (mNameBinding != null)
            {
                mNameTextbox.DataBindings.Remove(mNameBinding);
                mNameBinding = null;
            }
            if (mPositionBinding != null)
            {
                mPositionTextBox.DataBindings.Remove(mPositionBinding);
                mPositionBinding = null;
            }
            if (components != null)
            {
                components.Dispose();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    Destroy();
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
