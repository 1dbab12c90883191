namespace bc {
/// <summary>
/// The end of an insert that no longer fits the active route.
/// </summary>
internal abstract partial class RouteInsert_t {
   /// <summary>
   /// Another route becomes the active one: the points drawn belong to the route before, so the
   /// drawing is abandoned.
   /// </summary>
   void RouteChanged ()
   {
      AbortDrawing ();
   }

   /// <summary>
   /// The tool drops the line being drawn (nothing happens before the tool is set).
   /// </summary>
   void AbortDrawing ()
   {
      if (mTool != null) {
         mTool.AbortDrawing ();
      }
   }
}
}
