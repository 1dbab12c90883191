/*
 * Declares a callback type that takes no arguments and returns nothing.
 */
namespace DataTypes.Sys
{
    internal delegate void InvokeDelegate();
}
