/*
 * A dialog that edits a longitude origin in one text box. On load, the held value is shown with a
 * W or E prefix and four decimals. When the dialog closes with OK, ValidateLon0 parses the text
 * and cancels the close unless the value is a longitude from -180 to 180. Lon0 and Modified then
 * give the kept value and whether it changed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace bc
{
   partial class Lon0Dialog_t : BaseAppForm_t
   {
      private Button mCancel;
      private Button mOK;
      private ErrorProvider mLonError;
      private TextBox mLonOriginText;
      private ToolTip mToolTip;
      private IContainer components;

      /// <summary>
      /// Longitude in degrees, negative for west; it is replaced only by a valid entry that differs
      /// from it.
      /// </summary>
      private double mLon0;
      /// <summary>
      /// Set to true by ValidateLon0 when a valid entry differs from mLon0; nothing here sets it
      /// back to false.
      /// </summary>
      private bool mModified;

      public double Lon0
      {
         get
         {
            return mLon0;
         }
      }
      public bool Modified
      {
         get
         {
            return mModified;
         }
      }

      protected override void Dispose(bool aDisposing)
      {
         if (aDisposing)
         {
            try
            {
               // Disposes the components container, which holds the error provider and the tool
               // tip, before the base form; the finally block runs the base dispose even if this
               // throws.
               destructor();
            }
            finally
            {
               base.Dispose(true);         //AutomaticallyGenerated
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
         Label theLonOriginLabel = null;
         TableLayoutPanel theTableLayoutPanel3;
         Label theLonDegreesLabel = null;

         theLonDegreesLabel = null;
         theTableLayoutPanel1 = null;
         theLonOriginLabel = null;
         theTableLayoutPanel3 = null;

         components = new Container();
         resources = new ComponentResourceManager(typeof(Lon0Dialog_t));
         mOK = new Button();
         mCancel = new Button();
         mLonOriginText = new TextBox();
         mLonError = new ErrorProvider(components);
         mToolTip = new ToolTip(components);
         theLonOriginLabel = new Label();
         theLonDegreesLabel = new Label();
         theTableLayoutPanel1 = new TableLayoutPanel();
         theTableLayoutPanel3 = new TableLayoutPanel();
         theTableLayoutPanel1.SuspendLayout();
         theTableLayoutPanel3.SuspendLayout();
         ((ISupportInitialize)(mLonError)).BeginInit();
         SuspendLayout();
         // 
         // theLonOriginLabel
         // 
         resources.ApplyResources(theLonOriginLabel, "theLonOriginLabel");
         theLonOriginLabel.Name = "theLonOriginLabel";
         // 
         // theLonDegreesLabel
         // 
         resources.ApplyResources(theLonDegreesLabel, "theLonDegreesLabel");
         theLonDegreesLabel.Name = "theLonDegreesLabel";
         // 
         // theTableLayoutPanel1
         // 
         resources.ApplyResources(theTableLayoutPanel1, "theTableLayoutPanel1");
         theTableLayoutPanel1.Controls.Add(theTableLayoutPanel3, 0, 4);
         theTableLayoutPanel1.Controls.Add(theLonOriginLabel, 0, 0);
         theTableLayoutPanel1.Controls.Add(theLonDegreesLabel, 2, 0);
         theTableLayoutPanel1.Controls.Add(mLonOriginText, 1, 0);
         theTableLayoutPanel1.Name = "theTableLayoutPanel1";
         // 
         // theTableLayoutPanel3
         // 
         resources.ApplyResources(theTableLayoutPanel3, "theTableLayoutPanel2");
         theTableLayoutPanel1.SetColumnSpan(theTableLayoutPanel3, 3);
         theTableLayoutPanel3.Controls.Add(mOK, 0, 0);
         theTableLayoutPanel3.Controls.Add(mCancel, 1, 0);
         theTableLayoutPanel3.Name = "theTableLayoutPanel2";
         // 
         // mOK
         // 
         resources.ApplyResources(mOK, "mOK");
         mOK.DialogResult = DialogResult.OK;
         mOK.Name = "mOK";
         mOK.UseVisualStyleBackColor = true;
         // 
         // mCancel
         // 
         resources.ApplyResources(mCancel, "mCancel");
         mCancel.DialogResult = DialogResult.Cancel;
         mCancel.Name = "mCancel";
         mCancel.UseVisualStyleBackColor = true;
         // 
         // mLonOriginText
         // 
         resources.ApplyResources(mLonOriginText, "mLonOriginText");
         mLonOriginText.Name = "mLonOriginText";
         mToolTip.SetToolTip(mLonOriginText, resources.GetString("mLonOriginText.ToolTip"));
         // 
         // mLonError
         // 
         mLonError.BlinkStyle = ErrorBlinkStyle.NeverBlink;
         mLonError.ContainerControl = this;
         // 
         // Lon0Dialog_t
         // 
         AcceptButton = mOK;
         resources.ApplyResources(this, "$this");
         AutoScaleMode = AutoScaleMode.Font;
         CancelButton = mCancel;
         Controls.Add(theTableLayoutPanel1);
         Name = "Lon0Dialog_t";
         SizeGripStyle = SizeGripStyle.Hide;
         Load += new EventHandler(HandleFormLoad);
         FormClosing += new FormClosingEventHandler(HandleFormClosing);
         theTableLayoutPanel1.ResumeLayout(false);
         theTableLayoutPanel1.PerformLayout();
         theTableLayoutPanel3.ResumeLayout(false);
         ((ISupportInitialize)(mLonError)).EndInit();
         ResumeLayout(false);
         PerformLayout();
      }

      #endregion

      private void HandleFormLoad(object aSender, EventArgs aEventArgs)
      {
         string lValue = null;

         // For example, -81.5 shows as W81.5000 and 12.25 as E12.2500; zero counts as east and
         // shows as E0.0000.
         if (mLon0 < 0.0) lValue = string.Format("W{0:0.0000}", -mLon0);
         else lValue = string.Format("E{0:0.0000}", mLon0);
         mLonOriginText.Text = lValue;
      }
      /// <summary>
      /// Reads the longitude as the dialog shows it ("W81.5000", "E0.0000") or as a signed number
      /// of degrees, west negative. A value that is no longitude from -180 to 180 is marked on the
      /// text box and refused; a good one is kept, and Modified tells whether it changed.
      /// </summary>
      private bool ValidateLon0()
      {
         string lText = mLonOriginText.Text.Trim();
         double lSign = 1.0;
         double lValue;

         if (lText.Length > 0 && (char.ToUpperInvariant(lText[0]) == 'W' || char.ToUpperInvariant(lText[0]) == 'E'))
         {
            // The prefix check ignores case, so "w 81.5" gives a sign of -1 and leaves "81.5" to
            // be parsed.
            lSign = (char.ToUpperInvariant(lText[0]) == 'W') ? -1.0 : 1.0;
            lText = lText.Substring(1).Trim();
         }

         // The current culture is tried first and the invariant culture second, so a point as the
         // decimal separator is still accepted where the culture uses a comma.
         if (!double.TryParse(lText, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.CurrentCulture, out lValue) &&
             !double.TryParse(lText, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out lValue))
         {
            mLonError.SetError(mLonOriginText, Module1.GetResManager2().GetString("Please enter a longitude between W180 and E180."));
            return false;
         }

         // For example, "W181" becomes -181 and is refused, while "E180" passes because both
         // bounds are inclusive.
         lValue *= lSign;
         if (lValue < -180.0 || lValue > 180.0)
         {
            mLonError.SetError(mLonOriginText, Module1.GetResManager2().GetString("Please enter a longitude between W180 and E180."));
            return false;
         }

         // An empty error string removes the mark from the text box.
         mLonError.SetError(mLonOriginText, string.Empty);
         if (lValue != mLon0)
         {
            mLon0 = lValue;
            mModified = true;
         }
         return true;
      }

      private void HandleFormClosing(object aSender, FormClosingEventArgs aEventArgs)
      {
         if (DialogResult == DialogResult.OK)
         {
            // A refused value cancels the close, so the dialog stays open with the error shown;
            // Cancel and other results close without any check.
            aEventArgs.Cancel = (!ValidateLon0());
         }
      }
   }
}
