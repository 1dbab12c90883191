/*
 * Declares one delegate type that takes no arguments and returns nothing.
 */
namespace bl
{
  using System.Windows.Forms;

  internal delegate void ResizeChangedHandler_t();
}
