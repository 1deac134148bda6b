/*
 * High-contrast skin part that maps each system color name to the live WPF system color read by
 * SetColors.
 */
using System.Windows.Media;

namespace Ellemex.Framework.UXLibrary.Skins
{
    internal class HiContrastSkinPart : HiContrastSkinPartBase
    {
        internal HiContrastSkinPart() : base("HiContrastSkin-nc")
        {
        }

        protected override Color GetColor(string shortName)
        {
            return sysColors[shortName].Real;
        }
    }// HiContrastSkinPart
}
