/*
 * Declares an interface with no members; BmarkWindow implements it, so the window can be passed as
 * this type.
 */
namespace Bmark.PluginSDK
{
    public interface IBmarkWindow
    {
    }
}
