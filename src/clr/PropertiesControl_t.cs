namespace clr
{
    using System.Windows.Forms;

    /// <summary>
    /// Properties control base class
    /// </summary>
    internal abstract class PropertiesControl_t : UserControl
    {
        public abstract void HideProperties();
    }
}
