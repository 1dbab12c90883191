/*
 * A dialog for Loran TD settings, with a chain list, two station lists, an offset text box for
 * each station, and OK and Cancel buttons. It takes ownership of the native LoranTD_t passed in,
 * through a LoranTdHandle that deletes it when the dialog is disposed. Each offset validator
 * parses its text box, checks it against Configuration_t's range, stores the value and sets
 * Modified when it differs from the held object's offset. Picking a station resets that station's
 * offset to 0.0 and sets Modified.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using geo;
using Native;

namespace bc
{
   partial class LoranTDDialog_t : BaseAppForm_t
   {
      /// <summary>
      /// Owns the native object: Dispose deletes it, and Reset deletes any object held before.
      /// </summary>
      private readonly LoranTdHandle mLoranTD;
      private Button mCancel;
      private Button mOK;
      private ComboBox mChainCombo;
      private ComboBox mStation1Combo;
      private ComboBox mStation2Combo;
      private ErrorProvider mOffset1Error;
      private ErrorProvider mOffset2Error;
      private TextBox mOffset1Text;
      private TextBox mOffset2Text;
      /// <summary>
      /// Last accepted offsets; each is compared with the held object's Station1Offset or
      /// Station2Offset to decide Modified.
      /// </summary>
      private double mOffsetOne;
      private double mOffsetTwo;
      private ToolTip mToolTip;
      private IContainer components;

      /// <summary>
      /// After construction it is only ever set to true, by an offset that differs from the held
      /// object or by a change of station.
      /// </summary>
      private bool mModified;

      public bool Modified
      {
         get
         {
            return mModified;
         }
      }

      /// <summary>
      /// The dialog edits the Loran TD settings it is handed and owns (a copy the caller makes);
      /// after OK, Modified tells whether the caller should take the copy's values.
      /// </summary>
      public unsafe LoranTDDialog_t(Form aOwner, LoranTD_t* aLoranTD)
         : base(aOwner)
      {
         mLoranTD = new LoranTdHandle();
         // The new handle holds null, so Reset deletes nothing here and simply takes ownership of
         // aLoranTD.
         mLoranTD.Reset(aLoranTD);
         mModified = false;
         InitializeComponent();
      }

      protected override void Dispose(bool aDisposing)
      {
         if (aDisposing)
         {
            try
            {
               destructor();
            }
            finally
            {
               try
               {
                  base.Dispose(true);        //AutomaticallyGenerated
               }
               finally
               {
                  // Disposed last, inside nested finally blocks, so the native object is deleted
                  // even if the components dispose or the base dispose throws; only the disposing
                  // path releases it.
                  mLoranTD.Dispose();
               }
            }
         }
         else
         {
            base.Dispose(false);            //AutomaticallyGenerated
         }
      }
      private void destructor()
      {
         if (components != null) components.Dispose();
      }

      #region VisualStudioGenerated
      //VisualStudioGenerated
      private void InitializeComponent()
      {
         ComponentResourceManager resources = null;
         TableLayoutPanel theTableLayoutPanel1;
         TableLayoutPanel theTableLayoutPanel2;
         TableLayoutPanel theTableLayoutPanel3;
         Label label1;
         Label label2;
         Label label3;
         Label label4;
         Label label5;

         label5 = null;
         label4 = null;
         label3 = null;
         label2 = null;
         label1 = null;
         theTableLayoutPanel1 = null;
         theTableLayoutPanel2 = null;
         theTableLayoutPanel3 = null;

         components = new Container();
         resources = new ComponentResourceManager(typeof(LoranTDDialog_t));
         mCancel = new Button();
         mOK = new Button();
         mOffset2Text = new TextBox();
         mChainCombo = new ComboBox();
         mOffset1Text = new TextBox();
         mStation2Combo = new ComboBox();
         mStation1Combo = new ComboBox();
         mOffset1Error = new ErrorProvider(components);
         mOffset2Error = new ErrorProvider(components);
         mToolTip = new ToolTip(components);
         label1 = new Label();
         label2 = new Label();
         label3 = new Label();
         label4 = new Label();
         label5 = new Label();
         theTableLayoutPanel1 = new TableLayoutPanel();
         theTableLayoutPanel2 = new TableLayoutPanel();
         theTableLayoutPanel3 = new TableLayoutPanel();
         theTableLayoutPanel1.SuspendLayout();
         theTableLayoutPanel2.SuspendLayout();
         ((ISupportInitialize)(mOffset1Error)).BeginInit();
         ((ISupportInitialize)(mOffset2Error)).BeginInit();
         theTableLayoutPanel3.SuspendLayout();
         SuspendLayout();
         // 
         // label1
         // 
         resources.ApplyResources(label1, "label1");
         label1.Name = "label1";
         // 
         // label2
         // 
         resources.ApplyResources(label2, "label2");
         label2.Name = "label2";
         // 
         // label3
         // 
         resources.ApplyResources(label3, "label3");
         label3.Name = "label3";
         // 
         // label4
         // 
         resources.ApplyResources(label4, "label4");
         label4.Name = "label4";
         // 
         // label5
         // 
         resources.ApplyResources(label5, "label5");
         label5.Name = "label5";
         // 
         // theTableLayoutPanel1
         // 
         resources.ApplyResources(theTableLayoutPanel1, "theTableLayoutPanel1");
         theTableLayoutPanel1.Controls.Add(theTableLayoutPanel3, 0, 0);
         theTableLayoutPanel1.Controls.Add(theTableLayoutPanel2, 0, 4);
         theTableLayoutPanel1.Controls.Add(mOffset2Text, 4, 3);
         theTableLayoutPanel1.Controls.Add(label5, 3, 3);
         theTableLayoutPanel1.Controls.Add(mOffset1Text, 4, 2);
         theTableLayoutPanel1.Controls.Add(label2, 0, 2);
         theTableLayoutPanel1.Controls.Add(mStation2Combo, 1, 3);
         theTableLayoutPanel1.Controls.Add(label4, 3, 2);
         theTableLayoutPanel1.Controls.Add(mStation1Combo, 1, 2);
         theTableLayoutPanel1.Controls.Add(label3, 0, 3);
         theTableLayoutPanel1.Name = "theTableLayoutPanel1";
         // 
         // theTableLayoutPanel2
         // 
         resources.ApplyResources(theTableLayoutPanel2, "theTableLayoutPanel2");
         theTableLayoutPanel1.SetColumnSpan(theTableLayoutPanel2, 5);
         theTableLayoutPanel2.Controls.Add(mCancel, 1, 0);
         theTableLayoutPanel2.Controls.Add(mOK, 0, 0);
         theTableLayoutPanel2.Name = "theTableLayoutPanel2";
         // 
         // mCancel
         // 
         resources.ApplyResources(mCancel, "mCancel");
         mCancel.DialogResult = DialogResult.Cancel;
         mCancel.Name = "mCancel";
         mCancel.UseVisualStyleBackColor = true;
         // 
         // mOK
         // 
         resources.ApplyResources(mOK, "mOK");
         mOK.DialogResult = DialogResult.OK;
         mOK.Name = "mOK";
         mOK.UseVisualStyleBackColor = true;
         // 
         // mOffset2Text
         // 
         resources.ApplyResources(mOffset2Text, "mOffset2Text");
         mOffset2Text.Name = "mOffset2Text";
         mToolTip.SetToolTip(mOffset2Text, resources.GetString("mOffset2Text.ToolTip"));
         // 
         // mChainCombo
         // 
         resources.ApplyResources(mChainCombo, "mChainCombo");
         mChainCombo.DropDownStyle = ComboBoxStyle.DropDownList;
         mChainCombo.FormattingEnabled = true;
         mChainCombo.Name = "mChainCombo";
         mToolTip.SetToolTip(mChainCombo, resources.GetString("mChainCombo.ToolTip"));
         mChainCombo.SelectedIndexChanged += new EventHandler(HandleChainChanged);
         // 
         // mOffset1Text
         // 
         resources.ApplyResources(mOffset1Text, "mOffset1Text");
         mOffset1Text.Name = "mOffset1Text";
         mToolTip.SetToolTip(mOffset1Text, resources.GetString("mOffset1Text.ToolTip"));
         // 
         // mStation2Combo
         // 
         resources.ApplyResources(mStation2Combo, "mStation2Combo");
         mStation2Combo.DropDownStyle = ComboBoxStyle.DropDownList;
         mStation2Combo.FormattingEnabled = true;
         mStation2Combo.Name = "mStation2Combo";
         mToolTip.SetToolTip(mStation2Combo, resources.GetString("mStation2Combo.ToolTip"));
         mStation2Combo.SelectedIndexChanged += new EventHandler(HandleStation2Changed);
         // 
         // mStation1Combo
         // 
         resources.ApplyResources(mStation1Combo, "mStation1Combo");
         mStation1Combo.DropDownStyle = ComboBoxStyle.DropDownList;
         mStation1Combo.FormattingEnabled = true;
         mStation1Combo.Name = "mStation1Combo";
         mToolTip.SetToolTip(mStation1Combo, resources.GetString("mStation1Combo.ToolTip"));
         mStation1Combo.SelectedIndexChanged += new EventHandler(HandleStation1Changed);
         // 
         // mOffset1Error
         // 
         mOffset1Error.BlinkStyle = ErrorBlinkStyle.NeverBlink;
         mOffset1Error.ContainerControl = this;
         // 
         // mOffset2Error
         // 
         mOffset2Error.BlinkStyle = ErrorBlinkStyle.NeverBlink;
         mOffset2Error.ContainerControl = this;
         // 
         // theTableLayoutPanel3
         // 
         resources.ApplyResources(theTableLayoutPanel3, "theTableLayoutPanel3");
         theTableLayoutPanel1.SetColumnSpan(theTableLayoutPanel3, 5);
         theTableLayoutPanel3.Controls.Add(label1, 0, 0);
         theTableLayoutPanel3.Controls.Add(mChainCombo, 1, 0);
         theTableLayoutPanel3.Name = "theTableLayoutPanel3";
         // 
         // LoranTDDialog_t
         // 
         AcceptButton = mOK;
         resources.ApplyResources(this, "$this");
         AutoScaleMode = AutoScaleMode.Font;
         CancelButton = mCancel;
         Controls.Add(theTableLayoutPanel1);
         Name = "LoranTDDialog_t";
         Load += new EventHandler(HandleFormLoad);
         FormClosing += new FormClosingEventHandler(HandleFormClosing);
         theTableLayoutPanel1.ResumeLayout(false);
         theTableLayoutPanel1.PerformLayout();
         theTableLayoutPanel2.ResumeLayout(false);
         theTableLayoutPanel2.PerformLayout();
         ((ISupportInitialize)(mOffset1Error)).EndInit();
         ((ISupportInitialize)(mOffset2Error)).EndInit();
         theTableLayoutPanel3.ResumeLayout(false);
         theTableLayoutPanel3.PerformLayout();
         ResumeLayout(false);
         PerformLayout();
      }

      #endregion
      private bool ValidateStation1Offset()
      {
         bool lReturnValue;
         double lValue;
         string lMessage = null;

         // The text is parsed with the current culture; a failed parse or an out-of-range value
         // leaves mOffsetOne unchanged and puts an error mark on the text box.
         if (!(double.TryParse(mOffset1Text.Text, out lValue)))
         {
            mOffset1Error.SetError(mOffset1Text, StringTable_t.GetData("Please enter a number"));
            lReturnValue = false;
         }
         else if ((lValue < Configuration_t.LoranOffsetMin) || (lValue > Configuration_t.LoranOffsetMax))
         {
            lMessage = string.Format(StringTable_t.GetData("Value must be between Minimum and Maximum"), Configuration_t.LoranOffsetMin, Configuration_t.LoranOffsetMax);
            mOffset1Error.SetError(mOffset1Text, lMessage);
            lReturnValue = false;
         }
         else
         {
            mOffset1Error.Clear();
            mOffsetOne = lValue;
            // The |= keeps any earlier change recorded, so entering a value equal to the held
            // offset does not clear Modified.
            mModified |= (mOffsetOne != mLoranTD.Station1Offset);
            lReturnValue = true;
         }
         return lReturnValue;
      }
      /// <summary>
      /// Runs the same checks as ValidateStation1Offset, but on the second station's text box,
      /// error provider and mOffsetTwo.
      /// </summary>
      private bool ValidateStation2Offset()
      {
         bool lReturnValue;
         double lValue;
         string lMessage = null;

         if (!(double.TryParse(mOffset2Text.Text, out lValue)))
         {
            mOffset2Error.SetError(mOffset2Text, StringTable_t.GetData("Please enter a number"));
            lReturnValue = false;
         }
         else if ((lValue < Configuration_t.LoranOffsetMin) || (lValue > Configuration_t.LoranOffsetMax))
         {
            lMessage = string.Format(StringTable_t.GetData("Value must be between Minimum and Maximum"), Configuration_t.LoranOffsetMin, Configuration_t.LoranOffsetMax);
            mOffset2Error.SetError(mOffset2Text, lMessage);
            lReturnValue = false;
         }
         else
         {
            mOffset2Error.Clear();
            mOffsetTwo = lValue;
            mModified |= (mOffsetTwo != mLoranTD.Station2Offset);
            lReturnValue = true;
         }
         return lReturnValue;
      }

      private void HandleStation1Changed(object aSender, EventArgs aEventArgs)
      {
         // The offset text is reset for the new station. SelectedIndexChanged also fires when code
         // changes the selection, and that sets Modified as well.
         mOffset1Text.Text = "0.0";
         mModified = true;
      }
      private void HandleStation2Changed(object aSender, EventArgs aEventArgs)
      {
         mOffset2Text.Text = "0.0";
         mModified = true;
      }
   }
}
