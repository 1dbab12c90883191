/*
 * Callback signature that receives a single error string and returns nothing.
 */
namespace ak {
using System.Windows.Forms;

internal delegate void ProductChangeErrorDelegate_t (string aErrorString);
}
