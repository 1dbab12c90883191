namespace Native
{
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;


/// <summary>
/// Implementation of a numeric only text box control.
/// </summary>
internal partial class NumericTextBox_t : TextBox
{

public event System.EventHandler ValueChanged;

decimal mMax;
decimal mMin;
decimal mValue;
int mDecimalPlaces;
bool mAllowEmpty;
ToolTip mToolTip;


public void ClearValue()
{
if (this.mAllowEmpty)
{
this.Text = string.Empty;
}
}


/// <summary>
/// Gets/sets the tool tip used to show input warnings.
/// </summary>
public ToolTip ToolTip
{
get
{
var value = mToolTip;
return value;
}
set
{
mToolTip = value;
}
}


/// <summary>
/// Gets/sets the minimum value.
/// </summary>
public decimal Minimum
{
get
{
decimal dd = this.mMin;
return dd;
}
set
{
this.mMin = value;

// Raising Minimum pulls the current value up through the Value setter, which also refreshes the
// text and raises ValueChanged.
if (this.Value < this.mMin)
{
this.Value = this.mMin;
}
}
}


/// <summary>
/// Gets/sets the maximum value.
/// </summary>
public decimal Maximum
{
get
{
decimal cc = this.mMax;
return cc;
}
set
{
this.mMax = value;

if (this.Value > this.mMax)
{
this.Value = this.mMax;
}
}
}


/// <summary>
/// Gets/sets the value.
/// </summary>
public decimal Value
{
get
{
decimal bb = this.mValue;
return bb;
}
set
{
if (value != this.mValue)
{
// The equality check uses the unrounded input, so a value that rounds to the current one still
// passes and rewrites the text. Example: 2 places, 1.005 gives 1.00 with banker's rounding.
this.mValue = decimal.Round(value, this.DecimalPlaces);

// Clamping runs after rounding, so the stored value always lies in [Minimum, Maximum] when Minimum
// is not above Maximum.
if (this.mValue < this.Minimum)
{
this.mValue = this.Minimum;
}
else if (this.mValue > this.Maximum)
{
this.mValue = this.Maximum;
}

this.UpdateText();

var handler = this.ValueChanged;
if (handler != null)
{
handler(this, System.EventArgs.Empty);
}
}
}
}


/// <summary>
/// Gets/sets the decimal places to display.
/// </summary>
public int DecimalPlaces
{
get
{
var zz = this.mDecimalPlaces;
return zz;
}
set
{
this.mDecimalPlaces = value;

if (this.mDecimalPlaces < 0)
{
this.mDecimalPlaces = 0;
}
}
}


/// <summary>
/// Gets/sets whether or not this text box can be empty.
/// If set to true then whenever the Value = 0 then no text will be in this box
/// as opposed to the default "0.00".
/// </summary>
public bool AllowEmpty
{
get
{
var yy = this.mAllowEmpty;
return yy;
}
set
{
this.mAllowEmpty = value;
}
}


protected override void OnKeyPress(KeyPressEventArgs e)
{
base.OnKeyPress(e);

// Every key is rejected unless one branch below accepts it: digits and control keys, a negative
// sign only at the start when negatives are allowed, and one decimal separator.
e.Handled = true;

var numberInfo = NumberFormatInfo.CurrentInfo;
// The currency separator is used here, while the text formatting uses the number format; the two
// can differ by culture.
string decimalSeperator = numberInfo.CurrencyDecimalSeparator;
string negativeSign = numberInfo.NegativeSign;

if (char.IsDigit(e.KeyChar) || char.IsControl(e.KeyChar))
{
e.Handled = false;
}
else if (this.SelectionStart == 0 && this.Minimum < 0 && negativeSign.IndexOf(e.KeyChar) != -1)
{
e.Handled = false;
}
else if (decimalSeperator.IndexOf(e.KeyChar) != -1 &&  !this.Text.Contains(decimalSeperator))
{
e.Handled = false;
}

if (e.Handled)
{
InvalidInputWarning();
}
else
{
if (mToolTip != null)
{
mToolTip.Hide(this);
}
}
}


protected override void OnKeyUp(KeyEventArgs e)
{
this.CustomValidation();

base.OnKeyUp(e);
}


protected override void OnValidating(CancelEventArgs e)
{
if (this.CustomValidation())
{
this.UpdateText();
}
else if (this.Visible && this.Enabled)
{
this.OutOfRangeWarning();
e.Cancel = true;
}

if (!e.Cancel)
{
if (mToolTip != null)
{
mToolTip.Hide(this);
}
}

base.OnValidating(e);
}


/// <summary>
/// Reads the typed text: a number within [Minimum, Maximum], or an empty text when AllowEmpty
/// (read as 0), becomes the value (raising ValueChanged when it changes) and true is returned;
/// otherwise the value stays and false is returned. The text itself is left as typed.
/// </summary>
bool CustomValidation()
{
decimal lValue = 0;
if (this.Text.Length == 0)
{
if (!this.mAllowEmpty)
{
return false;
}
}
else if (!decimal.TryParse(this.Text, NumberStyles.Number, NumberFormatInfo.CurrentInfo, out lValue))
{
return false;
}

lValue = decimal.Round(lValue, this.DecimalPlaces);
if (lValue < this.Minimum || lValue > this.Maximum)
{
return false;
}

if (lValue != this.mValue)
{
this.mValue = lValue;
var handler = this.ValueChanged;
if (handler != null)
{
handler(this, System.EventArgs.Empty);
}
}
return true;
}


void InvalidInputWarning()
{
if (mToolTip != null)
{
mToolTip.ToolTipIcon = ToolTipIcon.Warning;
mToolTip.ToolTipTitle = Module1.GetResourceManager().GetString("Invalid input");
mToolTip.Show(Module1.GetResourceManager().GetString ("Please enter a number"), this, 6000);
}
}


void OutOfRangeWarning()
{
if (mToolTip != null)
{
mToolTip.ToolTipIcon = ToolTipIcon.Warning;
mToolTip.ToolTipTitle = Module1.GetResourceManager().GetString("Invalid input");
string message = string.Format(Module1.GetResourceManager().GetString("Value must be between Minimum and Maximum"), this.Minimum, this.Maximum);
mToolTip.Show(message, this, 6000);
}
}


void UpdateText()
{
// With AllowEmpty, a zero value shows as empty text instead of, for example, 0.00.
if (this.mAllowEmpty && this.mValue == 0)
{
this.Text = string.Empty;
}
else
{
// Example: 2 decimal places gives format F2, so 3.5 shows as 3.50.
this.Text = this.mValue.ToString(string.Format("F{0}", this.DecimalPlaces));
}
}


protected override void Dispose(bool disposing){ base.Dispose(disposing);}

    } // End of Class: NumericTextBox_t
} // End of Namespace: Native
