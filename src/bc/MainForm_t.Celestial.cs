using System;

namespace bc
{
	/// <summary>
	/// View > Celestial: sunrise, sunset, moonrise, moonset and the moon's phase.
	/// </summary>
	internal partial class MainForm_t
	{
		partial void AddCelestialMenuItem()
		{
			AddMenuItem( mViewMenu, Module1.GetResManager2().GetString( "Celestial" ), HandleCelestialClicked );
		}

		private void HandleCelestialClicked( object aSender, EventArgs aArgs )
		{
			using ( CelestialDialog_t lDialog = new CelestialDialog_t( this ) )
			{
				lDialog.ShowDialog( this );
			}
		}
	}
}
