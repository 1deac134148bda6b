/*
 * High-contrast skin part that maps each system color name to the first fixed substitute color
 * instead of the live system color.
 */
using System.Windows.Media;

namespace Ellemex.Framework.UXLibrary.Skins
{
    internal class HiContrastFakeSkinPart : HiContrastSkinPartBase
    {
        internal HiContrastFakeSkinPart() : base("HiContrastFakeSkin-nc")
        {
        }
        protected override Color GetColor(string shortName)
        {
            return sysColors[shortName].Fake;
        }
    }// HiContrastFakeSkinPart
}
