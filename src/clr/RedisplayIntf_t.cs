namespace clr {
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Implementers redisplay the area given by aRect.
/// </summary>
internal interface RedisplayIntf_t {
    void RedisplayRect(System.Drawing.Rectangle aRect);
}
}
