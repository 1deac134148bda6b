/*
 * Describes a skin by name, display name and high-contrast flag.
 */
namespace Ellemex.Framework.UXLibrary.Skins
{
    public interface ISkinInfo
    {
        string Name { get; }
        string UserFriendlyName { get; }

        bool Equals(ISkinInfo other);
        bool IsHighContrast { get; }
    }

}
