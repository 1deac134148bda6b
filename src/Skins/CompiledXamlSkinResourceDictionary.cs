using System;

namespace Ellemex.Framework.UXLibrary.Skins
{
    internal class CompiledXamlSkinResourceDictionary : SkinResourceDictionary
    {

        public CompiledXamlSkinResourceDictionary(CompiledXamlSkinPart skin)
        {
            AddOn = skin;
            Uri uri = skin.PackUri;
            base.Source = uri ;
        }

    }
}
