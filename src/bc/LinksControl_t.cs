/*
 * Puts a ListEditingComboBox_t and an open-link button in one row to edit a list of file paths and
 * web links. The inner box's events become one LinksChanged event. Its operation item opens a file
 * dialog, and its add item leaves replace mode. Dropped files or links go before the existing ones
 * in add mode and take their place in replace mode. The button passes the box text to
 * Module1.OpenUrl and tints the box when that returns false.
 */
using System;


using System.ComponentModel;
using System.Collections.Generic;
using System.Data;

using System.Drawing;

using System.Windows.Forms;


namespace bc {
internal partial class LinksControl_t : System.Windows.Forms.TableLayoutPanel {


public event EventHandler LinksChanged  ;

protected void raise_LinksChanged(object value0, EventArgs value1)  {
    EventHandler handler = LinksChanged;
    if (handler != null) {
        handler(value0, value1);
    }
}
         




#region  Construction
public LinksControl_t() :base() {
    bool init_success = false;

    mReadOnly = false ;
    try {
        
        InitializeComponent();

        
        mLinks.Init();
        // Init runs before any message is set, so it adds no special items here.
        mLinks.EditableTextChanged += new Native.ListEditingComboBox_t.EditableTextChangedHandler_t(this.HandleLinkChanged);
        mLinks.OperationSelected += new Native.ListEditingComboBox_t.OperationSelectedHandler_t(this.HandleLinkBrowse);
        mLinks.AddSelected += new Native.ListEditingComboBox_t.AddSelectedHandler_t(this.HandleAddSelected);

        init_success = true;
    }
    finally {
        if ( !init_success) {
            base.Dispose(true);
        }
    }
}
#endregion
#region  Dispose
protected override void Dispose(bool disposing) {
    if (disposing) {
        try {
            FinalizeMembers();
        }
        finally {
            base.Dispose( true);
        }
    }
    else {
        base.Dispose( false);
    }
}




void FinalizeMembers() {
    if (components != null) {
        IDisposable __dispose_obj = components;
        if (__dispose_obj != null) {
            __dispose_obj.Dispose();
        }
    }
}
#endregion




public bool ReadOnly {
    
    get {
        bool RetVal = mReadOnly;
        return RetVal;
    }
    set {
        // Passing the value on resets the inner box's DropDownStyle, which would override the
        // style ReplaceMode chose; a repeated assignment leaves it alone.
        if (mReadOnly != value) {
            mReadOnly = value ;
            mLinks.ReadOnly = value ;
        }
    }
}

/// <summary>
/// Renames the existing special items in place and allows typing again unless the box is read-only.
/// </summary>
public void AddMode() {
    mLinks.AddMessage = Module1.GetResManager2().GetString("<Add New Link>");
    mLinks.OperationMessage = Module1.GetResManager2().GetString("<Browse for Link...>");

    mMode = LinksMode_t.eAdd ;
    if (!mLinks.ReadOnly) {
        mLinks.DropDownStyle = ComboBoxStyle.DropDown ;
    }
}

public void ReplaceMode() {
    mLinks.AddMessage = Module1.GetResManager2().GetString("<Replace Links>");
    mLinks.OperationMessage = Module1.GetResManager2().GetString("<Browse for Replacement...>");

    mMode = LinksMode_t.eReplace ;
    // Entries can only be picked; picking the add item switches back to AddMode.
    mLinks.DropDownStyle = ComboBoxStyle.DropDownList ;
}

public List<string> Links {
    
    // Text still being typed is left out until the inner box commits it.
    get {
        List<string> RetVal = mLinks.List;
        return RetVal;
    }
    set {
        mLinks.List = value;

        OnLinksChanged(EventArgs.Empty);
    }
}

#region  Private Methods
   
void InitializeComponent() {
    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LinksControl_t));
    
    this.components = new System.ComponentModel.Container();
    this.mLinks = new Native.ListEditingComboBox_t();
    this.mOpenLink = new System.Windows.Forms.Button();
    this.mToolTip = new System.Windows.Forms.ToolTip(this.components);
    this.SuspendLayout();
    // 
    // mLinks
    // 
    this.mLinks.AllowDrop = true;
    this.mLinks.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
    this.mLinks.Dock = System.Windows.Forms.DockStyle.Fill;
    this.mLinks.Location = new System.Drawing.Point(3, 3);
    this.mLinks.Name = "mLinks";
    this.mLinks.TabIndex = 0;
    this.mLinks.TabStop = true;
    this.mLinks.DragDrop += new System.Windows.Forms.DragEventHandler(this.HandleDragDrop);
    this.mLinks.DragEnter += new System.Windows.Forms.DragEventHandler(this.HandleDragEnter);
    this.mLinks.TextChanged += new System.EventHandler(this.HandleTextChanged);
    this.mToolTip.SetToolTip(this.mLinks, Module1.GetResManager2().GetString("Add file and web links"));
    // 
    // mOpenLink
    // 
    this.mOpenLink.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
    this.mOpenLink.AutoSize = true;
    this.mOpenLink.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
    this.mOpenLink.FlatAppearance.BorderSize = 0;
    this.mOpenLink.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
    this.mOpenLink.Image = ((System.Drawing.Image)(resources.GetObject("mOpenLink.Image")));
    this.mOpenLink.Location = new System.Drawing.Point(155, 0);
    this.mOpenLink.Margin = new System.Windows.Forms.Padding(0);
    this.mOpenLink.Name = "mOpenLink";
    this.mOpenLink.Size = new System.Drawing.Size(22, 22);
    this.mOpenLink.TabIndex = 1;
    this.mOpenLink.TabStop = true;
    this.mOpenLink.UseVisualStyleBackColor = true;
    this.mOpenLink.Click += new System.EventHandler(this.HandleOpenLinkClicked);
    this.mToolTip.SetToolTip(this.mOpenLink, Module1.GetResManager2().GetString("Open selected link"));
    // 
    // mLinksLayout
    // 
    this.AutoSize = true;
    this.ColumnCount = 2;
    this.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
    this.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
    this.Controls.Add(this.mLinks, 0, 0);
    this.Controls.Add(this.mOpenLink, 1, 0);
    this.Dock = System.Windows.Forms.DockStyle.Fill;
    this.Location = new System.Drawing.Point(86, 242);
    this.Margin = new System.Windows.Forms.Padding(0);
    this.Name = "mLinksLayout";
    this.Padding = new System.Windows.Forms.Padding(0);
    this.RowCount = 1;
    this.RowStyles.Add(new System.Windows.Forms.RowStyle());
    this.ResumeLayout(false);
    this.PerformLayout();
}

void HandleAddSelected() {
    if (mMode == LinksMode_t.eReplace) {
        AddMode();
    }
}

/// <summary>
/// Browsing picks a file to link: its path becomes the entry's text.
/// </summary>
void HandleLinkBrowse() {
    using (OpenFileDialog dialog = new OpenFileDialog()) {
        dialog.CheckFileExists = true;
        if (dialog.ShowDialog(FindForm()) == DialogResult.OK) {
            mLinks.EditText = dialog.FileName;
        }
    }
}

/// <summary>
/// Runs on each keystroke and selection change; the button is enabled only while the box text is
/// non-empty.
/// </summary>
void HandleLinkChanged() {
    mOpenLink.Enabled = mLinks.ValidEntry() ;

    OnLinksChanged(EventArgs.Empty);
}

void HandleOpenLinkClicked(object sender, System.EventArgs e) {
    Color errorCol;
    bool okayToClose = false;

    okayToClose = Module1.OpenUrl(mLinks.EditText) ;

    if (!okayToClose) {
        // The tint stays until HandleTextChanged resets it on the next text change.
        errorCol = Color.FromKnownColor(KnownColor.Tomato);
        mLinks.BackColor = errorCol ;
    }
}

void HandleTextChanged(object sender, System.EventArgs e) {
    mLinks.ResetBackColor();
}

void HandleDragEnter(object aSender, DragEventArgs aArgs) {
    Uri url = null;
    string item = null;

    url = null;

    // Link is offered only when the control is editable and the data holds files or a string that
    // Module1.GetAsUri turns into a Uri; otherwise the effect is left unchanged.
    if ( !mReadOnly ) {
        if (aArgs.Data.GetDataPresent(DataFormats.FileDrop)) {
            aArgs.Effect = DragDropEffects.Link;
        }
        else if (aArgs.Data.GetDataPresent(DataFormats.StringFormat)) {
            item = (string)aArgs.Data.GetData(DataFormats.StringFormat);

            url = Module1.GetAsUri(item);
            if (url != null) {
                aArgs.Effect = DragDropEffects.Link ;
            }
        }
    }
}

void HandleDragDrop(object aSender, DragEventArgs aArgs) {
    List<string> items = null;
    Uri url = null;
    string item = null;
    string[] files = null;

    url = null;
    item = null ;

    files = null;

    items = new List<string>();
    // A dropped string counts only if it gives a Uri: a file Uri keeps the string as dropped, and
    // any other Uri uses its Uri text.
    if (aArgs.Data.GetDataPresent(DataFormats.FileDrop)) {
        foreach ( string file in (files = (string[])aArgs.Data.GetData(DataFormats.FileDrop))) {
            items.Add(file);
        }
    }
    else if (aArgs.Data.GetDataPresent(DataFormats.StringFormat)) {
        item = (string)aArgs.Data.GetData(DataFormats.StringFormat);
        
        url = Module1.GetAsUri(item);
        if (url != null) {
            if (url.IsFile) {
                // Drag something from the file system, keep it as a path
                items.Add(item);
            }
            else {
                items.Add(url.ToString());
            }
        }
    }

    if (items.Count > 0) {
        // Example: links [a] and a drop of b and c give [b, c, a] in add mode and [b, c] in
        // replace mode.
        if (mMode == LinksMode_t.eAdd) {
            foreach ( string link in mLinks.List ) {
                items.Add(link);
            }
        }

        mLinks.List = items ;

        OnLinksChanged(EventArgs.Empty);
    }
}

/// <summary>
/// The sender is always this control, whichever inner event caused the change.
/// </summary>
protected void OnLinksChanged(EventArgs aArgs) {
    raise_LinksChanged(this, aArgs);
}
#endregion

#region  Member Variables
System.ComponentModel.IContainer components;
Native.ListEditingComboBox_t mLinks;
Button mOpenLink;
ToolTip mToolTip;
bool mReadOnly;

/// <summary>
/// Defaults to eAdd, the enum's zero value, until AddMode or ReplaceMode is called.
/// </summary>
LinksMode_t mMode;
enum LinksMode_t {
    eAdd,
    eReplace
}
#endregion
}
}
