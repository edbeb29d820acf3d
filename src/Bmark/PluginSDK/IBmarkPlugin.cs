/*
 * Declares the plugin interface, which has no members, so every class meets it.
 */
namespace Bmark.PluginSDK
{
    public interface IBmarkPlugin
    {
    }
}
