using System;
using System.Windows.Forms;
using Native;

namespace bc
{
    /// <summary>
    /// Parse handlers for the name boxes of waypoints, tracks and overlays. A name is stored
    /// without surrounding whitespace and may not be empty: an empty name marks the box with an
    /// error and is refused, so the item keeps its name; ResetErrorValue clears the mark. One
    /// instance, through Singleton_t.
    /// </summary>
    internal class UserDataNamingConverter_t : Singleton_t<UserDataNamingConverter_t>
    {
        private UserDataNamingConverter_t()
        {
            mErrorProvider = new ErrorProvider();
            mErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
        }

        public void ResetErrorValue( Control aControl )
        {
            mErrorProvider.SetError( aControl, string.Empty );
        }

        /// <summary>
        /// Clears the error marks of every box (the pages do so before the active data changes).
        /// </summary>
        public void ResetErrorValue()
        {
            mErrorProvider.Clear();
        }

        public void HandleWptNameParse( object sender, ConvertEventArgs e )
        {
            ParseName( sender, e, "A waypoint must have a name." );
        }

        public void HandleTrkNameParse( object sender, ConvertEventArgs e )
        {
            ParseName( sender, e, "A track must have a name." );
        }

        public void HandleKovlNameParse( object sender, ConvertEventArgs e )
        {
            ParseName( sender, e, "A KML overlay must have a name." );
        }

        public void HandleJovlNameParse( object sender, ConvertEventArgs e )
        {
            ParseName( sender, e, "A BirdsEye overlay must have a name." );
        }

        private void ParseName( object sender, ConvertEventArgs e, string aEmptyMessage )
        {
            string lName = ( e.Value as string ?? string.Empty ).Trim();
            Binding lBinding = sender as Binding;
            Control lControl = lBinding != null ? lBinding.Control : null;
            if ( lName.Length == 0 )
            {
                string lMessage = Module1.GetResManager2().GetString( aEmptyMessage );
                if ( lControl != null )
                {
                    DataBindingConverter_t.ShowError( mErrorProvider, lControl, lMessage );
                }
                throw new FormatException( lMessage );
            }
            if ( lControl != null )
            {
                mErrorProvider.SetError( lControl, string.Empty );
            }
            e.Value = lName;
        }

        private readonly ErrorProvider mErrorProvider;
    }
}
