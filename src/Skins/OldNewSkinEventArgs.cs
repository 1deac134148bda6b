/*
 * Event data for a skin switch, holding the previous skin, the new skin and a resource dictionary,
 * all fixed at construction. Only derived types can create it, and ToString shows the pair as old
 * -> new.
 */
using System;
using System.Globalization;
using System.Text;
using System.Windows;

namespace Ellemex.Framework.UXLibrary.Skins
{

    /// <summary>
    /// This class encapsulates the information about an old and a new skin.
    /// </summary>
    public class OldNewSkinEventArgs : EventArgs
    {
        public ISkinInfo OldSkin { get; private set; }

        public ISkinInfo NewSkin { get; private set; }

        public ResourceDictionary Resources { get; private set; }

        protected OldNewSkinEventArgs(ISkinInfo oldSkin, ISkinInfo newSkin, ResourceDictionary rd)
        {
            OldSkin = oldSkin;
            NewSkin = newSkin;
            Resources = rd;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            // A null skin formats as empty text.
            sb.AppendFormat(CultureInfo.InvariantCulture, "{0} -> {1}", OldSkin, NewSkin);
            return sb.ToString();
        }

    }//OldNewSkinEventArgs
}
