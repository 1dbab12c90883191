/*
 * Copies a native product's id and name into managed fields; ToString returns the name, which list
 * controls display.
 */
using tdb;

namespace bc
{
internal class MapProductTag_t
{
  private uint mId;
  private string mName;

  public unsafe MapProductTag_t(Product_t* aProduct)
  {
    this.mId = Module1.GetProductField156(aProduct);
    this.mName = Module1.ToManagedString(Module1.GetProductName(aProduct));
  }

  public uint ProductId
  {
    get => this.mId;
  }

  public override string ToString() => this.mName;
}
}
