namespace bc
{
	internal partial class AnalyticsConfirmationDialog_t
	{
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Disposes the components of the dialog, if any were made.
		/// </summary>
		private void ControlDestroyedHandler()
		{
			if (components != null)
			{
				components.Dispose();
			}
		}

		/// <summary>
		/// Usage analytics are not collected by this program (Module1.GetAnalyticsOption always
		/// answers no), so neither the answer nor the check box has a setting to be written to.
		/// </summary>
		protected override void SaveSettings()
		{
		}
	}
}
