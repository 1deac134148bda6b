/*
 * Compiled XAML skin part bound to the one assembly name that it passes to its base constructor.
 */
namespace Ellemex.Framework.UXLibrary.Skins
{
    internal class CompiledUXLibXamlSkinPart : CompiledXamlSkinPart
    {
        internal CompiledUXLibXamlSkinPart(string name, string xamlFile)
            : base(name, xamlFile, "Elterix.UXLibrary")
        {
        }
    }
}
