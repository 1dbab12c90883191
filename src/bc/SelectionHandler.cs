/*
 * Declares a handler with the same shape as the standard EventHandler.
 */
namespace bc
{
using System;

delegate void SelectionHandler(Object sender, EventArgs e);
}
