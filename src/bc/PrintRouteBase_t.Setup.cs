namespace bc
{
   abstract partial class PrintRouteBase_t
   {
      /// <summary>
      /// A route section of the print job that aController runs, printed with its properties.
      /// </summary>
      protected PrintRouteBase_t(PrintController_t aController)
         : base(aController)
      {
      }

      protected PrintRouteBase_t()
      {
      }
   }
}
