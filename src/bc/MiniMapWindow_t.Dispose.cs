namespace bc
{
    internal partial class MiniMapWindow_t
    {
        /// <summary>
        /// Shuts the minimap's display down and lets the control go.
        /// </summary>
        private void DisposeMiniMap()
        {
            if (mMiniMap != null)
            {
                mMiniMap.Shutdown();
                mMiniMap.Dispose();
                mMiniMap = null;
            }
        }
    }
}
