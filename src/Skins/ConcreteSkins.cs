/*
 * The skins of the UX library: the default skin of compiled XAML, then the high-contrast skins,
 * the one that follows the live system colours first.
 */
namespace Ellemex.Framework.UXLibrary.Skins
{
    internal class ConcreteSkins : SkinBase
    {
        internal ConcreteSkins()
        {
            this.DefaultSkin = new ComposedSkin("UXDefaultSkin", "Default", false,
                new CompiledUXLibXamlSkinPart("UXDefaultSkin", "Skins/UXDefaultSkin.xaml"));
            this.NullSkin = SkinnedResourceDictionaryHelper.NullSkin;
            this.AvailableSkins = new ISkinInfo[]
            {
                this.DefaultSkin,
                new HiContrastSkin("UXHiContrastSkin", "High contrast",
                    new RealHiContrastSkinPart("UXHiContrastSkin", "Skins/UXHiContrastSkin.xaml")),
                new HiContrastSkin("UXHiContrastFakeSkin", "High contrast black", new HiContrastFakeSkinPart()),
                new HiContrastSkin("UXHiContrastFake2Skin", "High contrast white", new HiContrastFake2SkinPart()),
            };
        }

        /// <summary>
        /// A high-contrast skin whose parts follow the system colours.
        /// </summary>
        private class HiContrastSkin : SystemColorSkin
        {
            internal HiContrastSkin(string name, string userFriendlyName, ISkinPart part)
            {
                this.Name = name;
                this.UserFriendlyName = userFriendlyName;
                this.IsHighContrast = true;
                this.skinParts.Add(part);
            }
        }
    }
}
