/*
 * Skin resource dictionary tagged at construction with the skin part that owns it.
 */
namespace Ellemex.Framework.UXLibrary.Skins
{
    internal class SystemColorSkinResourceDictionary : SkinResourceDictionary
    {
        public SystemColorSkinResourceDictionary(ISkinPart addOn)
        {
            AddOn = addOn;
        }
    }
}
