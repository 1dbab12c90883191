namespace bc
{
    /// <summary>
    /// The cleanup of the print setup window: what the constructor attached to the controllers
    /// and the hand tool is detached, the tool and the designer's components go.
    /// </summary>
    partial class PrintSetupForm_t
    {
        private void DestroyManagedResources()
        {
            if ( mHandTool != null ) {
                mHandTool.ControlPanned -= new PrintHandTool_t.PanHandler_t( HandlePanning );
                mHandTool.Dispose();
                mHandTool = null;
            }
            if ( mController != null ) {
                mController.PageLayoutChanged -= new PrintSetupController_t.EventHandler_t( HandlePageLayoutChanged );
                mController.MapController.MapChanged -= new PrintMapController_t.EventHandler_t( HandleMapChanged );
                mController.MapController.MinimapChanged -= new PrintMapController_t.EventHandler_t( HandleMinimapChanged );
            }
            if ( components != null ) {
                components.Dispose();
            }
        }
    }
}
