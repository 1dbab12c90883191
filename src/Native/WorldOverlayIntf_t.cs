/*
 * Declares an image overlay that is positioned by a native Position_t pointer rather than a screen
 * Point.
 */
namespace Native
{
using gdi;
using geo;

unsafe interface WorldOverlayIntf_t
{
    void Position(Position_t* aPoint);
}
}
