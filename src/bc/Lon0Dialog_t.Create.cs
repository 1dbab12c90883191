namespace bc
{
   using System.Windows.Forms;

   /// <summary>
   /// The dialog edits the central longitude of a Lon0 grid (degrees, west negative); after OK,
   /// Modified tells whether the caller should take Lon0.
   /// </summary>
   partial class Lon0Dialog_t
   {
      public Lon0Dialog_t(Form aOwner, double aLon0)
         : base(aOwner)
      {
         mLon0 = aLon0;
         mModified = false;
         InitializeComponent();
      }
   }
}
