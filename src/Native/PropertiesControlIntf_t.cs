/*
 * Declares a one-method interface for hiding a properties display.
 */
namespace Native
{
public interface PropertiesControlIntf_t
{
    void HideProperties();
}
}
