using System.Drawing;
using System.Resources;

namespace Native
{
	/// <summary>
	/// Base of the program's resource managers. A derived class names the embedded resources in
	/// mManager. Strings are looked up by their English text; where the resources hold no entry,
	/// the text itself is returned.
	/// </summary>
	internal class ResManagerBase_t
	{
		protected ResourceManager mManager;

		public string GetString( string aText )
		{
			string lText = mManager.GetString( aText );
			return lText ?? aText;
		}

		public Image Image( string aName )
		{
			return (Image)mManager.GetObject( aName );
		}

		public Icon Icon( string aName )
		{
			return (Icon)mManager.GetObject( aName );
		}
	}
}
