namespace Gdiplus
{
    /// <summary>GDI+ matrix orders, numbered as the flat API takes them.</summary>
    internal enum MatrixOrder
    {
        MatrixOrderPrepend = 0,
        MatrixOrderAppend = 1,
    }
}
