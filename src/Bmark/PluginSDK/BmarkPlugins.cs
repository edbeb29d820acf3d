/*
 * Keeps one static, mutable list of plugins that any code in the process can read or change.
 */
namespace Bmark.PluginSDK
{
    using System.Collections.Generic;

    public static class BmarkPlugins
    {
        public static List<IBmarkPlugin> Plugins = new List<IBmarkPlugin>();
    }
}
