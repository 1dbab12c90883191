// Stand-in for the native map engine's display layers, product views and renderers, whose code
// these sources don't hold: the parts of Module1 that tear those engine objects down. The engine
// objects here own nothing that the program handed them, so there is nothing to give back.

unsafe internal partial class Module1
{
    /// <summary>
    /// The engine's database display layer base destructor.
    /// </summary>
    internal static void axoj(map.GdbDisplayLayer_t* aLayer)
    {
    }
}
