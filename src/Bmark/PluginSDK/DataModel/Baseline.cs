/*
 * Declares a Baseline data-model class that has no fields or members.
 */
namespace Bmark.PluginSDK.DataModel
{
    public class Baseline
    {
    }
}
