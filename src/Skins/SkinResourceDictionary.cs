using System.Globalization;

namespace Ellemex.Framework.UXLibrary.Skins
{
    /// <summary>
    /// Represents a resource dictionary of a skin part.
    /// 
    /// Cannot be used to process the dictionary itself.
    /// </summary>
    /// <remarks>Primary use of this dictionary is identification, i.e. name, uri ...</remarks>
    internal abstract class SkinResourceDictionary : NamedResourceDictionary
    {

        public override string ToString()
        {
            return "RD of: " + AddOn.ToString();
        }
 
        public override string Name
        {
            get
            {
                return "RD of: " + AddOn.ToString() + ":" + 
                        ObjectId.ToString(CultureInfo.InvariantCulture) +
                        " tid:" + ThreadId.ToString(CultureInfo.InvariantCulture) + ".";
            }
        }

        public ISkinPart AddOn{get; protected set;}
    }

}
