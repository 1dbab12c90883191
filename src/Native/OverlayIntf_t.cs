/*
 * Declares a screen overlay that can be moved to a System.Drawing Point.
 */
namespace Native
{
using System.Drawing;

interface OverlayIntf_t
{
    void Position(Point aPoint);
}
}
