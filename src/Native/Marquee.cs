/*
 * Declares two progress callback delegate types and a marquee interface that is set from two
 * screen points through UpdateBox and read back as a Rectangle through Box.
 */
namespace Native
{
using System;
using System.Drawing;
using System.Windows.Forms;

public delegate void ProgressHandler_t(ProgressControl_t p0);
/// <summary>
/// When this delegate is marshaled to native code, the bool is passed as a single byte.
/// </summary>
public delegate void ProgressMessageHandler_t(ProgressControl_t p0, string p1, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p2);

interface MarqueeIntf_t
{
    void UpdateBox(Point aStartPoint, Point aEndPoint);

    Rectangle Box();

    event EventHandler MarqueeChanged;
}
}
