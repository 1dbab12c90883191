/*
 * Declares a callback that reports a product change error as text.
 */
namespace DataTypes.Product
{
    internal delegate void ProductChangeErrorDelegate_t(string aErrorString);
}
