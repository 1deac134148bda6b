/*
 * Describes a skin part kept as a compiled XAML file in an assembly. Its dictionary is a
 * CompiledXamlSkinResourceDictionary that loads from the part's pack URI and points back at this
 * part.
 */
using System;
using System.Globalization;
using System.Windows;

namespace Ellemex.Framework.UXLibrary.Skins
{
    public class CompiledXamlSkinPart : SkinPartBase
    {
        public CompiledXamlSkinPart(string skinName, string xamlFile, String assemblyName)
            : base(skinName)
        {
            XamlFile = xamlFile;
            AssemblyName = assemblyName;
        }

        public Uri PackUri
        {
            get
            {
                string locPath = string.Format(CultureInfo.InvariantCulture, "pack://application:,,,/{0};Component/{1}", AssemblyName, XamlFile);
                return new Uri(locPath);
            }
        }

        public override string ToString()
        {
            return Name + ", " + AssemblyName;
        }

        public string XamlFile { get; protected set; }

        public string AssemblyName { get; protected set; }

        protected override ResourceDictionary CreateMyDictionary()
        {
            return new CompiledXamlSkinResourceDictionary(this);
        }
    }//CompiledXamlSkinPart

}
