namespace map
{
    /// <summary>Phases of drawing one map frame; the code also names phases 0 to 2 by number.</summary>
    internal enum RenderPhase_t
    {
        RenderPoi = 3,
        RenderLabel = 4,
        Overlay = 5,
        RENDER_PHASE_FINISH_DISPLAY_LIST = 6,
    }
}
