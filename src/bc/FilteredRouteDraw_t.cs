/*
 * A route-drawing type with no behaviour of its own. Its constructor and Dispose only pass on to
 * RouteDraw_t.
 */
namespace bc
{
	internal class FilteredRouteDraw_t : RouteDraw_t
	{
		public FilteredRouteDraw_t()
		{
		}
		#region IDisposable implementation

		protected override void Dispose(bool aDisposing)
		{
			if (aDisposing)
			{
				try
				{
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}
		#endregion IDisposable implementation
	} //class FilteredRouteDraw_t
} //namespace bc
