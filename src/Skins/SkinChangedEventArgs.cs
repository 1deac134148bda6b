using System.Windows;

namespace Ellemex.Framework.UXLibrary.Skins
{
    /// <summary>
    /// This class encapsulates the information about a skin changed event.
    /// </summary>
    public class SkinChangedEventArgs : OldNewSkinEventArgs
    {
        internal SkinChangedEventArgs(ISkinInfo oldSkin, ISkinInfo newSkin, ResourceDictionary rd)
            : base(oldSkin, newSkin, rd)
        {
        }

        // no members to expose yet...
    }
}
