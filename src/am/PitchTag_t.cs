/*
 * Holds a pitch value; ToString formats it into the localized string found under the resource key
 * "{0} Degrees".
 */
namespace am
{
  internal class PitchTag_t
  {
    private int mPitch;

    public PitchTag_t(int aPitch)
    {
      this.mPitch = aPitch;
    }

    public int Pitch
    {
      get
      {
        return this.mPitch;
      }
    }

    public override string ToString()
    {
      string text = string.Format(Module1.GetResManager2().GetString("{0} Degrees"), (object) this.mPitch);
      return text;
    }
  }
}
