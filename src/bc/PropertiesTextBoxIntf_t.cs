/*
 * Declares a text box that appends typed text and name-value pairs, with BeginUpdate and EndUpdate
 * around a batch of appends.
 */
namespace bc
{
using mpl;

unsafe interface PropertiesTextBoxIntf_t
{
    void BeginUpdate();
    void EndUpdate();

    void AppendText(string aString, TextEntity_t.Type_t aType);
    void AppendNameValuePairs(string aName, string aValue);
}
}
