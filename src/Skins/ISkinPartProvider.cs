namespace Ellemex.Framework.UXLibrary.Skins
{
    /// <summary>
    /// Interface to support along with ISkinProvider if needed.
    /// </summary>
    public interface ISkinPartProvider
    {
        ISkinPart GetSkinPart(string skinName);
    }
}
