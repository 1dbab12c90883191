using System;
using System.Globalization;
using System.Windows.Forms;
using Native;

namespace bc
{
    /// <summary>
    /// Format and Parse handlers for data bindings of measured values and positions. Bound
    /// objects keep their values in the native base units (metres, metres per second, degrees
    /// Celsius, square metres, litres, litres per hour) and positions as PositionTag_t; the
    /// handlers show them in the user's units and formats (Module1.Format… / Module1.Parse…, which
    /// follow the unit settings) and read typed text back. Text that does not parse marks the
    /// box with an error and is rejected, so the bound value stays; ResetErrorValue clears the
    /// mark. One instance, through Singleton_t.
    /// </summary>
    internal class DataBindingConverter_t : Singleton_t<DataBindingConverter_t>
    {
        /// <summary>
        /// The speed range a boat may be planned with, in metres per second (0 to about 97 knots).
        /// </summary>
        public const double mcBoatMinSpeed = 0.0;
        public const double mcBoatMaxSpeed = 50.0;

        /// <summary>
        /// The fuel amount range of a boat, in litres.
        /// </summary>
        public const double mcMinLiquidVolume = 0.0;
        public const double mcMaxLiquidVolume = 100000.0;

        private DataBindingConverter_t()
        {
            mErrorProvider = new ErrorProvider();
            mErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            mGrid = (geo.Grids_t)Module1.GetUserSettings().ApplicationOptions.LocalGridId;
        }

        /// <summary>
        /// The local grid that the local-grid position handlers use.
        /// </summary>
        public geo.Grids_t Grid
        {
            get { return mGrid; }
            set { mGrid = value; }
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

        public string ToDistanceString( double aMeters ) { return Module1.FormatDistance( aMeters ); }
        public string ToDepthString( double aMeters ) { return Module1.FormatDepth( aMeters ); }
        public string ToSpeedString( double aMetersPerSecond ) { return Module1.FormatSpeed( aMetersPerSecond ); }
        public string ToLiquidVolumeString( double aLiters ) { return Module1.FormatLiquidVolume( aLiters ); }
        public string ToLiquidFlowString( double aLitersPerHour ) { return Module1.FormatLiquidFlow( aLitersPerHour ); }

        public void HandleDistanceFormat( object sender, ConvertEventArgs e ) { FormatValue( e, Module1.FormatDistance ); }
        public void HandleDepthFormat( object sender, ConvertEventArgs e ) { FormatValue( e, Module1.FormatDepth ); }
        public void HandleElevationFormat( object sender, ConvertEventArgs e ) { FormatValue( e, Module1.FormatElevation ); }
        public void HandleSpeedFormat( object sender, ConvertEventArgs e ) { FormatValue( e, Module1.FormatSpeed ); }
        public void HandleTemperatureFormat( object sender, ConvertEventArgs e ) { FormatValue( e, Module1.FormatTemperature ); }
        public void HandleAreaFormat( object sender, ConvertEventArgs e ) { FormatValue( e, Module1.FormatArea ); }
        public void HandleLiquidFlowFormat( object sender, ConvertEventArgs e ) { FormatValue( e, Module1.FormatLiquidFlow ); }

        public void HandleDistanceParse( object sender, ConvertEventArgs e ) { ParseValue( sender, e, Module1.ParseDistance ); }
        public void HandleDepthParse( object sender, ConvertEventArgs e ) { ParseValue( sender, e, Module1.ParseDepth ); }
        public void HandleElevationParse( object sender, ConvertEventArgs e ) { ParseValue( sender, e, Module1.ParseElevation ); }
        public void HandleTemperatureParse( object sender, ConvertEventArgs e ) { ParseValue( sender, e, Module1.ParseTemperature ); }
        public void HandleLiquidFlowParse( object sender, ConvertEventArgs e ) { ParseValue( sender, e, Module1.ParseLiquidFlow ); }

        /// <summary>
        /// A boat speed must also lie within mcBoatMinSpeed and mcBoatMaxSpeed.
        /// </summary>
        public void HandleBoatSpeedParse( object sender, ConvertEventArgs e )
        {
            ParseValue( sender, e, delegate( string aText, out double aValue )
            {
                return Module1.ParseSpeed( aText, out aValue ) && aValue >= mcBoatMinSpeed && aValue <= mcBoatMaxSpeed;
            } );
        }

        /// <summary>
        /// Elapsed times show as hours, minutes and seconds ("1:05:09"); longer times lead with
        /// the days ("2.01:05:09").
        /// </summary>
        public void HandleTimeSpanFormat( object sender, ConvertEventArgs e )
        {
            if ( e.DesiredType == typeof( string ) && e.Value is TimeSpan )
            {
                TimeSpan lTime = (TimeSpan)e.Value;
                string lText = string.Format( CultureInfo.CurrentCulture, "{0}:{1:00}:{2:00}", (int)lTime.TotalHours % 24, Math.Abs( lTime.Minutes ), Math.Abs( lTime.Seconds ) );
                e.Value = lTime.Days != 0 ? lTime.Days.ToString( CultureInfo.CurrentCulture ) + "." + lText : lText;
            }
        }

        public unsafe void HandlePositionFormat( object sender, ConvertEventArgs e )
        {
            PositionTag_t lTag = e.Value as PositionTag_t;
            if ( e.DesiredType == typeof( string ) && lTag != null )
            {
                if ( !lTag.IsValid )
                {
                    e.Value = string.Empty;
                    return;
                }
                int* lPosition = stackalloc int[ 2 ];
                lPosition[ 0 ] = lTag.Latitude;
                lPosition[ 1 ] = lTag.Longitude;
                e.Value = Module1.PositionText( (geo.Position_t*)lPosition );
            }
        }

        public unsafe void HandlePositionParse( object sender, ConvertEventArgs e )
        {
            int* lPosition = stackalloc int[ 2 ];
            string lText = e.Value as string;
            if ( lText != null && Module1.ParsePositionText( lText, (geo.Position_t*)lPosition ) )
            {
                e.Value = new PositionTag_t( (geo.Position_t*)lPosition );
                SetError( sender, string.Empty );
            }
            else
            {
                Reject( sender, "Invalid position" );
            }
        }

        public unsafe void HandleLocalGridPositionFormat( object sender, ConvertEventArgs e )
        {
            PositionTag_t lTag = e.Value as PositionTag_t;
            if ( e.DesiredType == typeof( string ) && lTag != null )
            {
                if ( !lTag.IsValid )
                {
                    e.Value = string.Empty;
                    return;
                }
                int* lPosition = stackalloc int[ 2 ];
                lPosition[ 0 ] = lTag.Latitude;
                lPosition[ 1 ] = lTag.Longitude;
                e.Value = Module1.GridPositionText( (geo.Position_t*)lPosition, mGrid );
            }
        }

        public unsafe void HandleLocalGridPositionParse( object sender, ConvertEventArgs e )
        {
            int* lPosition = stackalloc int[ 2 ];
            string lText = e.Value as string;
            if ( lText != null && Module1.ParseGridPositionText( lText, mGrid, (geo.Position_t*)lPosition ) )
            {
                e.Value = new PositionTag_t( (geo.Position_t*)lPosition );
                SetError( sender, string.Empty );
            }
            else
            {
                Reject( sender, "Invalid position" );
            }
        }

        private delegate bool Parser_t( string aText, out double aValue );

        private static void FormatValue( ConvertEventArgs e, Func<double, string> aFormat )
        {
            if ( e.DesiredType == typeof( string ) && e.Value != null && !( e.Value is string ) )
            {
                e.Value = aFormat( Convert.ToDouble( e.Value, CultureInfo.InvariantCulture ) );
            }
        }

        private void ParseValue( object sender, ConvertEventArgs e, Parser_t aParse )
        {
            double lValue;
            string lText = e.Value as string;
            if ( lText != null && aParse( lText, out lValue ) )
            {
                e.Value = Convert.ChangeType( lValue, e.DesiredType, CultureInfo.InvariantCulture );
                SetError( sender, string.Empty );
            }
            else
            {
                Reject( sender, "Invalid value" );
            }
        }

        /// <summary>
        /// Marks the bound box and refuses the text; the binding then keeps the bound value.
        /// </summary>
        private void Reject( object sender, string aMessage )
        {
            string lMessage = Module1.GetResManager2().GetString( aMessage );
            SetError( sender, lMessage );
            throw new FormatException( lMessage );
        }

        private void SetError( object sender, string aMessage )
        {
            Binding lBinding = sender as Binding;
            if ( lBinding != null && lBinding.Control != null )
            {
                ShowError( mErrorProvider, lBinding.Control, aMessage );
            }
        }

        /// <summary>
        /// Sets the box's error. Mono's ErrorProvider shows its icon as a child control of the
        /// box's parent, which a layout panel would move into a cell of its own, out of sight: the
        /// parent does not lay it out as it shows, so it stays at the box's middle right.
        /// </summary>
        internal static void ShowError( ErrorProvider aErrorProvider, Control aControl, string aMessage )
        {
            aControl.Parent.SuspendLayout();
            aErrorProvider.SetError( aControl, aMessage );
            aControl.Parent.ResumeLayout( false );
        }

        private readonly ErrorProvider mErrorProvider;
        private geo.Grids_t mGrid;
    }
}
