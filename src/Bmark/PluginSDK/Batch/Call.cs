/*
 * Declares a class named Call in the batch namespace, with no members.
 */
namespace Bmark.PluginSDK.Batch
{
    public class Call
    {
    }
}
