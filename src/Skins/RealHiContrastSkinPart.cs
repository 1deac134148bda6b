using Ellemex.Framework.UXLibrary.Helper;

using System.Windows;

namespace Ellemex.Framework.UXLibrary.Skins
{
    /// <summary>
    /// Enables systemcolors based skins to have a skin that 
    /// is active when the system is in HighContrast mode.
    /// </summary>
    internal class RealHiContrastSkinPart : CompiledUXLibXamlSkinPart
    {
        /// <summary>
        /// Colors
        /// </summary>
        private HiContrastSkinPart highContrastPart = new HiContrastSkinPart();


        internal RealHiContrastSkinPart(string name, string xamlFile)
            : base(name, xamlFile)
        { }

        protected override ResourceDictionary CreateMyDictionary()
        {
            SkinResourceDictionary dictionary = new CompiledXamlSkinResourceDictionary(this);
            ResourceDictionary highContrastRD = ResourcesHelper.TryFindDictionary("HighContrastColors.xaml", dictionary);
            highContrastPart.Add(highContrastRD);

            return dictionary;
        }


    }// RealHiContrastSkinPart
}
