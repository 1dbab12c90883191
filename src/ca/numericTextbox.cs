/*
 * Declares ProductChangeErrorDelegate_t, a void delegate type that takes one string, aErrorString.
 */
using System.Windows.Forms;

namespace ca
{
	delegate void ProductChangeErrorDelegate_t(string aErrorString);
}
