/*
 * Turns a combo box into an editor for a list of strings, held as Tag_t items marked as user
 * entries and followed by special items: one that adds an entry and one that starts an operation.
 * Typed text is only marked pending. TextFinalized commits it when the drop-down opens, Up or Down
 * is pressed, focus leaves or EditText is set. An empty text removes the selected entry; otherwise
 * the text replaces the selected entry or is inserted after the last user entry. Picking a special
 * item raises AddSelected or OperationSelected, and List reads or rebuilds the user entries.
 */
using System;


using System.ComponentModel;
using System.Collections.Generic;


using System.Windows.Forms;


namespace Native {
internal class ListEditingComboBox_t : System.Windows.Forms.ComboBox {


/// <summary>
/// Raised on every keystroke, on each selection change and after List is set, so it can fire before
/// typed text is committed.
/// </summary>
public event EditableTextChangedHandler_t EditableTextChanged  ;

protected void raise_EditableTextChanged()  {
    // Copying the delegate to a local first means a handler removed between the check and the call
    // cannot leave a null to invoke.
    EditableTextChangedHandler_t handler = EditableTextChanged;
    if (handler != null) {
        handler();
    }
}
public event OperationSelectedHandler_t OperationSelected  ;

protected void raise_OperationSelected()  {
    OperationSelectedHandler_t handler = OperationSelected;
    if (handler != null) {
        handler();
    }
}
public event AddSelectedHandler_t AddSelected  ;

protected void raise_AddSelected()  {
    AddSelectedHandler_t handler = AddSelected;
    if (handler != null) {
        handler();
    }
}


public delegate void EditableTextChangedHandler_t();

public delegate void OperationSelectedHandler_t();

public delegate void AddSelectedHandler_t();


#region  Construction
/// <summary>
/// AddMessage and OperationMessage start null, so no special items exist until they are set and
/// List or Init adds them.
/// </summary>
public ListEditingComboBox_t() :base() {
    this. listHasChanged = false;
    this. pendingTextChange = false;
    this. mSelection = -1;
    this. mReadOnly = false;
}
#endregion
#region  Dispose
/// <summary>
/// FinalizeMembers runs only on explicit disposal, and the finally still disposes the base control
/// if it throws.
/// </summary>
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
}
#endregion






public string AddMessage {
    
    get {
        string RetVal = mAddMessage;
        return RetVal;
    }
    // Renames the first add item already present, which changes its shown text through
    // Tag_t.ToString, and repaints; with no add item yet, the value is only kept for
    // AddSpecialEntries.
    set {
        Tag_t addEntry = null;
        mAddMessage = value ;
        foreach ( object iter in Items ) {
            addEntry = iter as Tag_t;
            if (addEntry != null && (addEntry.Type == Tag_t.Type_t.eAdd)) {
                addEntry.Name = mAddMessage ;
                break;
            }
        }

        Invalidate();
    }
}
public string OperationMessage {
    
    get {
        string RetVal = mOperationMessage;
        return RetVal;
    }
    // Works like AddMessage, for the first operation item.
    set {
        Tag_t operationEntry = null;
        mOperationMessage = value ;
        foreach ( object iter in Items ) {
            operationEntry = iter as Tag_t;
            if (operationEntry != null && (operationEntry.Type == Tag_t.Type_t.eOperation)) {
                operationEntry.Name = mOperationMessage ;
                break;
            }
        }

        Invalidate();
    }
}

public string EditText {
    
    get {
        string RetVal = (string)Text;
        return RetVal;
    }
    // Marks the new text pending and commits it at once, so a value set from code enters the list
    // the same way typed text does.
    set {
        Text = value ;
        pendingTextChange = true ;
        TextFinalized();
    }
}
/// <summary>
/// Set by each commit, removal or added entry; nothing in this class clears it, not even the List
/// setter.
/// </summary>
public bool HasChanged  {
    
    get {
        bool RetVal = listHasChanged;
        return RetVal;
    }
}

public List<string> List {
    
    // Returns only user entries with non-empty names, in list order. Example: items [a, "", <add>,
    // <op>] give [a].
    get {
        Tag_t tagEntry = null;
        List<string> entries = null;

        entries = new List<string>() ;
        foreach ( object tagObj in Items ) {
            tagEntry = tagObj as Tag_t;
            if ((tagEntry != null) && (tagEntry.Type == Tag_t.Type_t.eUser)  && 
                 (!String.IsNullOrEmpty(tagEntry.Name))) {
                entries.Add(tagEntry.Name) ;
            }
        }

        return entries;
    }
    // Rebuilds all items: the special items are re-added last only when not ReadOnly. The old
    // selection index is kept if it still fits, else it becomes 0, which is always a user entry
    // because the special items come afterwards; an empty list clears the text and the selection.
    set {
        string item = null;

        Items.Clear();

        if (value != null)    {
            foreach ( string iter in value ) {
                item = iter;
                Items.Add(new Tag_t(item, Tag_t.Type_t.eUser));
            }
        }

        if (Items.Count == 0) {
            mSelection = -1 ;
            Text = "";
        }
        else {
            if ((mSelection == -1) || (mSelection >= Items.Count)) {
                mSelection = 0 ;
            }
        }
        SelectedIndex = mSelection ;

        if (!ReadOnly) {
            AddSpecialEntries();
        }

        raise_EditableTextChanged();
    }
}

public bool ReadOnly {
    
    get {
        bool RetVal = mReadOnly;
        return RetVal;
    }
    // DropDownList stops typing, so a read-only box can only pick entries; special items already
    // present stay.
    set {
        mReadOnly = value ;
        if (mReadOnly) {
            DropDownStyle = ComboBoxStyle.DropDownList ;
        }
        else {
            DropDownStyle = ComboBoxStyle.DropDown ;
        }
    }
}

/// <summary>
/// With both messages still null this adds nothing.
/// </summary>
public void Init() {
    if (!ReadOnly) {
        AddSpecialEntries();
    }
}

public bool ValidEntry() {
    bool RetVal = !String.IsNullOrEmpty(Text);
    return RetVal;
}

protected override void OnDropDown(System.EventArgs e) {
    TextFinalized();
    Module1.FitDropDownWidth(this) ;
    base.OnDropDown(e);
}

/// <summary>
/// Commits before the base handling moves the selection, so the edit is stored at the index it was
/// typed for.
/// </summary>
protected override void OnKeyDown(KeyEventArgs e) {
    switch (e.KeyCode) {
        case Keys.Up:
        case Keys.Down:
        TextFinalized();
        break ;
    }
    base.OnKeyDown(e);
}


/// <summary>
/// Typing closes the list and only marks the text pending; the items change in TextFinalized.
/// </summary>
protected override void OnTextUpdate(System.EventArgs e) {
    DroppedDown = false ;
    pendingTextChange = true ;
    raise_EditableTextChanged();
    base.OnTextUpdate(e);
}

protected override void OnLeave(System.EventArgs e) {
    TextFinalized();
    base.OnLeave(e);
}

/// <summary>
/// Setting SelectedIndex inside this method re-enters it. After the operation item, mSelection
/// therefore ends at -1. After the add item, it points at the new blank entry, which takes no
/// branch on re-entry because it is a user entry.
/// </summary>
protected override void OnSelectedIndexChanged(System.EventArgs e) {
    Tag_t tagEntry = null;

    mSelection = SelectedIndex ;
    if (mSelection != -1) {
        tagEntry = SelectedItem as Tag_t;
        if (tagEntry != null) {
            switch (tagEntry.Type) {
                case Tag_t.Type_t.eOperation:
                Text = "" ;
                SelectedIndex = -1 ;
                raise_OperationSelected();
                break ;
                case Tag_t.Type_t.eAdd:
                // Example: with items [a, <add>, <op>], picking <add> at index 1 inserts a blank
                // at 1, pushes <add> to 2 and selects the blank, so the next commit replaces it.
                Items.Insert(mSelection, new Tag_t("", Tag_t.Type_t.eUser));
                listHasChanged = true ;
                SelectedIndex = mSelection ;
                raise_AddSelected();
                break ;
            }
        }
    }

    raise_EditableTextChanged();
    
    base.OnSelectedIndexChanged(e);
}

#region  Private Methods
/// <summary>
/// Appended at the end; TextFinalized inserts new entries before them by scanning back from the
/// last item.
/// </summary>
void AddSpecialEntries() {
    if (mAddMessage != null) {
        Items.Add(new Tag_t(mAddMessage, Tag_t.Type_t.eAdd));
    }
    if (mOperationMessage != null) {
        Items.Add(new Tag_t(mOperationMessage, Tag_t.Type_t.eOperation));
    }
}

void TextFinalized() {
    Tag_t tagEntry = null;
    string newEntry = null;
    int fieldIndex = 0 ;

    newEntry = Text ;
    if ((mSelection != -1) && String.IsNullOrEmpty(newEntry)) {
        // The entry editing field has been emptied, this results
        // in that field being deleted from the list
        Items.RemoveAt(mSelection);
        listHasChanged = true ;
        mSelection = -1 ;
        pendingTextChange = false ;
    }
    else if (pendingTextChange) {
        if (mSelection != -1) {
            // Existing field being edited is finalized
            Items.RemoveAt(mSelection);
            Items.Insert(mSelection, new Tag_t(newEntry, Tag_t.Type_t.eUser));
            listHasChanged = true ;
            SelectedIndex = mSelection ;
        }
        else if (!String.IsNullOrEmpty(newEntry)) {
            // New entry added to the end of the list
            tagEntry = null ;
            // Scans back past special items to the last user entry. Example: [a, b, <add>, <op>]
            // stops at b (index 1), so the entry goes in at 2. An empty list, or one with only
            // special items, ends at -1 and inserts at 0.
            fieldIndex = Items.Count - 1 ;
            if (Items.Count != 0) {
                tagEntry = Items[fieldIndex] as Tag_t;
            }

            while ((tagEntry != null) && (tagEntry.Type != Tag_t.Type_t.eUser)) {
                --fieldIndex ;

                if (fieldIndex > -1) {
                    tagEntry = Items[fieldIndex] as Tag_t;
                }
                else {
                    tagEntry = null ;
                }
            }
            mSelection = fieldIndex + 1 ;
            Items.Insert(mSelection, new Tag_t(newEntry, Tag_t.Type_t.eUser));
            listHasChanged = true ;
            SelectedIndex = mSelection ;
        }

        pendingTextChange = false ;
    }
}
#endregion

#region  Nested Classes
// Nested class definition
public class Tag_t {
    //  Properties
   
    public Type_t Type {
        
        get {
            Type_t RetVal = mType;
            return RetVal;
        }
    }
    public string Name {
        
        get {
            string RetVal = mName;
            return RetVal;
        }
        set {
            mName = value ;
        }
    }

    /// <summary>
    /// Type is fixed here; only Name can change later, as the message setters do.
    /// </summary>
    public Tag_t(string aName, Type_t aType) {
        mName = aName;
        mType = aType ;
    }






    public override string ToString() {
        string RetVal = mName;
        return RetVal;
    }

    #region  Member Variables
   string mName;
    Type_t mType;
    #endregion

    #region  Nested Types
    /// <summary>
    /// eUser entries are the list's data; eAdd and eOperation mark the special items.
    /// </summary>
    public enum Type_t {
        eUser = 0,
        eAdd,
        eOperation
    }
    #endregion
}
#endregion

#region  Member Variables
bool listHasChanged;
/// <summary>
/// True between a text edit and its commit in TextFinalized.
/// </summary>
bool pendingTextChange;
/// <summary>
/// Index of the item being edited, -1 for none; TextFinalized replaces or removes the item at this
/// index.
/// </summary>
int mSelection;
string mAddMessage;
string mOperationMessage;
bool mReadOnly;
#endregion
}
}
