/*
 * High-contrast skin part that maps each system color name to the second fixed substitute color
 * instead of the live system color.
 */
using System.Windows.Media;

namespace Ellemex.Framework.UXLibrary.Skins
{
    internal class HiContrastFake2SkinPart : HiContrastSkinPartBase
    {
        internal HiContrastFake2SkinPart() : base("HiContrastFake2Skin-nc")
        {
        }

        protected override Color GetColor(string shortName)
        {
            return sysColors[shortName].Fake2;
        }

    }// HiContrastFake2SkinPart
}
