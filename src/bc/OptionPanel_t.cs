namespace bc
{
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


/// <summary>
/// Base class for application option panels. Derived panels may override
/// the Icon and Description properties.
/// </summary>
internal abstract class OptionPanel_t : UserControl
{

/// <summary>Required designer variable.</summary>
private Container components;


public OptionPanel_t()
{
bool success = false;


// If InitializeComponent throws, the partly built control is disposed before the exception leaves
// the constructor.
try
{
InitializeComponent();

success = true;

}
finally
{
if (!success)
{
base.Dispose(true);
}
}
}


public abstract void UpdateAppOptions(ApplicationOptions_t aOptions, CancelEventArgs e);


public virtual string Description
{
get
{
// Defaults to the runtime type name, so subclasses show their own class name unless they override
// this.
string value = this.GetType().Name;
return value;
}
}


public virtual Image Icon
{
get
{
// A new resource manager is made on every read, and the image is loaded again each time.
ComponentResourceManager resources = new ComponentResourceManager(typeof(OptionPanel_t));
Image value = (Image)(resources.GetObject("icon"));
return value;
}
}


public override string Text
{
get
{
string value = this.GetType().Name;
return value;
}
}


/// <summary>
/// Clean up any resources being used.
/// </summary>
void DisposeComponents()
{
if (components != null)
{
components.Dispose();
}
}


private void InitializeComponent()
{
this.AutoSize = true;
this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
this.BackColor = System.Drawing.SystemColors.Window;
this.Dock = System.Windows.Forms.DockStyle.Top;
this.Padding = new Padding(9, 3, 9, 9);
this.ResumeLayout(false);
this.PerformLayout();
}
/// <summary>
/// Owned components are released only on explicit disposal; base disposal runs even if that throws.
/// </summary>
protected override void Dispose(bool disposing){ try{if (disposing) {this.DisposeComponents();}}finally {base.Dispose(disposing);}}

    } // End of Class: OptionPanel_t
} // End of Namespace: bc
