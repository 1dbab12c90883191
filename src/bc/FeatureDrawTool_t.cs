using System.Windows;
using System.Windows.Forms; // for non-wpf functions
using System.Diagnostics; // for debugging

using trx;
using Globals;
using Native;

namespace bc
{
    // some tool stuff is in the FeatureInsertTool_t and FeatureDrawTool_t classes

    class FeatureDrawTool_t : FeatureInsertTool_t // pretty much just insert tool
    {
        /// <summary>
        /// Only the cursor is different from the insert tool; all drawing behaviour is inherited.
        /// </summary>
        protected override void SetCursor(Panel aControl)
        {
            aControl.Cursor = Module1.GetCursorFactory().FeatureDrawTool();
        }

		/// <summary>
		/// The draw interface is handed to the insert tool base, which does all the work.
		/// </summary>
		public FeatureDrawTool_t(FeatureDrawIntf_t aFeatureDraw)
			: base(aFeatureDraw)
		{
		}
    }
}
