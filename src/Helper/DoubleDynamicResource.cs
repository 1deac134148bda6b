/*
 * Non-generic form of the helper that exposes its resolved resource as object.
 */
#pragma warning disable 1591
namespace Ellemex.Framework.UXLibrary.Helper
{
    public class DoubleDynamicResource : DoubleDynamicResourceBase<object>
    {
    }
}
