// Stands in for the native graphics library's renderer over a window's drawing surface
// (gdi::RenderIntf_t), through which the profile views paint (bc.ProfileControl_t.OnPaint). The
// renderer is a native block that keeps the framework Graphics it is made over, for the plot
// stand-ins to draw with (stubs/plot/Module1.ProfileViews.cs), until it is destroyed.

using System.Collections.Generic;
using System.Drawing;

unsafe internal partial class Module1
{
    static readonly Dictionary<long, Graphics> sRenderGraphics = new Dictionary<long, Graphics>();

    /// <summary>
    /// A renderer (a native block) that draws with aGraphics until DestroyGraphicsRender.
    /// </summary>
    internal static gdi.RenderIntf_t* CreateGraphicsRender(Graphics aGraphics)
    {
        gdi.RenderIntf_t* lRender = (gdi.RenderIntf_t*)NewZeroedBlock((uint)sizeof(gdi.RenderIntf_t));
        sRenderGraphics[(long)lRender] = aGraphics;
        return lRender;
    }

    /// <summary>
    /// The Graphics a renderer made here draws with, or null.
    /// </summary>
    internal static Graphics RenderGraphicsOf(gdi.RenderIntf_t* aRender)
    {
        Graphics lGraphics;
        return aRender != null && sRenderGraphics.TryGetValue((long)aRender, out lGraphics) ? lGraphics : null;
    }

    internal static void DestroyGraphicsRender(gdi.RenderIntf_t* aRender)
    {
        sRenderGraphics.Remove((long)aRender);
        @delete(aRender);
    }
}
