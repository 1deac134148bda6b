/*
 * Dictionary that records its owning compiled part, then loads that part's XAML from its pack URI.
 */
using System;

namespace Ellemex.Framework.UXLibrary.Skins
{
    internal class CompiledXamlSkinResourceDictionary : SkinResourceDictionary
    {

        public CompiledXamlSkinResourceDictionary(CompiledXamlSkinPart part)
        {
            AddOn = part;
            base.Source = part.PackUri;
        }

    }
}
