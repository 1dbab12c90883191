namespace bc
{
  internal unsafe partial class FatalError_t
  {
    /// <summary>
    /// For structured exceptions, the file name and line number come from the caller instead of the
    /// exception object.
    /// </summary>
    public FatalError_t
    (  sbyte* aFileName,
       ushort aLineNumber,
       Windows2.StructuredException_t* aException,
       Globals.PointerSlot* aOpenGLVersion,
       NativeStd.ElementVector* aFileList
    )
    {
      // The structured exception is read through the common exception type to get its position key
      // and sub id.
      Display( aFileName, aLineNumber, Module1.PositionKeyOf( (Globals.Exception_t*)aException ), Module1.GetExceptionSubId( (Globals.Exception_t*)aException ), aOpenGLVersion, aFileList );
    }

    public FatalError_t
    (
      Globals.Exception_t* aException,
      Globals.PointerSlot* aOpenGLVersion,
      NativeStd.ElementVector* aFileList
    )
    {
      // The message and code are taken from the exception itself, in the places where the file
      // name and line go in the other constructor.
      Display( Module1.GetExceptionMessage( aException ), Module1.GetExceptionCode( aException ), Module1.PositionKeyOf( aException ), Module1.GetExceptionSubId( aException ), aOpenGLVersion, aFileList );
    }

    /// <summary>
    /// Shows the fatal error dialog with where the error happened (file and line, or message and
    /// code), its position key and sub id. The OpenGL version and the file list belong to the
    /// error report, which nothing serves here.
    /// </summary>
    private void Display( sbyte* aFileName, ushort aLineNumber, NativeStd.NativeString* aPositionKey, NativeStd.IlBuffer* aSubId, Globals.PointerSlot* aOpenGLVersion, NativeStd.ElementVector* aFileList )
    {
      string lProblem = string.Format( "{0} ({1}) {2} {3}", new string( aFileName ), aLineNumber, Module1.ToManagedString( aPositionKey ), new string( Module1.GetBufferChars( aSubId ) ) );
      using( FatalErrorDialog_t lDialog = new FatalErrorDialog_t( Module1.GetProductName( Module1.GetAppMetaData() ), lProblem ) )
      {
        lDialog.ShowDialog();
      }
    }
  }
}
