/*
 * Declares a ruler measurement component that keeps target panels, starts and cancels
 * measurements, and takes key and mouse input.
 */
namespace bc
{
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

interface RulerImplIntf_t
{
    void AddTarget(Tool_t.ToolTarget_t aTarget);
    void Deselect();
    void StartRulerMeasurement(Panel aControl, MouseEventArgs aMouseEventArgs);
    void CancelMeasurement();

    [return: MarshalAs(UnmanagedType.U1)]
    bool HasTarget(Panel aTarget);

    /// <summary>
    /// The Handle methods have the standard WinForms key, plain and mouse handler signatures, so
    /// they can be subscribed to a panel's events directly.
    /// </summary>
    void HandleKeyUp(Object sender, KeyEventArgs e);
    void HandleMouseEnter(Object sender, EventArgs e);
    void HandleMouseLeave(Object sender, EventArgs e);

    void HandleMouseDown(Object sender, MouseEventArgs e);
    void HandleMouseDoubleClick(Object sender, MouseEventArgs e);
    void HandleMouseMove(Object sender, System.Windows.Forms.MouseEventArgs e);

}
}
