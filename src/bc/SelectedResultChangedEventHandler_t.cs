/*
 * Declares a sender-and-args handler for changes to the selected result.
 */
namespace bc
{
using System;

delegate void SelectedResultChangedEventHandler_t(Object p0, SelectedResultChangedEventArgs_t p1);
}
