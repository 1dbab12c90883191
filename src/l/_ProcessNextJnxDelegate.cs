/*
 * Declares a single delegate type that takes no arguments and returns nothing.
 */
namespace l
{
  using System.Windows.Forms;

  internal delegate void ProcessNextJnxDelegate_t();
}
