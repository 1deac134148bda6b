/*
 * Base for skin parts whose resources depend on system colours. The colour dictionary is built on
 * first request and discarded when system colours change, so the next request rebuilds it from the
 * current values. A skin resource dictionary counts as belonging to the part only when its AddOn
 * is this very instance. NamedColor pairs a colour with a name that is fixed once it is
 * constructed.
 */
using System.Windows;
using System.Windows.Media;

namespace Ellemex.Framework.UXLibrary.Skins
{
    internal abstract class SystemColorSkinPart : SkinPartBase, ISystemColorSlave
    {
        protected ResourceDictionary _colorResources;

        internal SystemColorSkinPart(string name) : base(name) { }

        protected ResourceDictionary MyDictionary()
        {
            if (_colorResources == null)
            {
                _colorResources = CreateMyDictionary();
            }

            return _colorResources;
        }

        protected override bool IsMyResourceDictionary(ResourceDictionary rd)
        {
            bool ret = false;
            SkinResourceDictionary skinned = rd as SkinResourceDictionary;

            if (skinned != null && skinned.AddOn == this)
            {
                ret = true;
            }

            return ret;
        }

        public void SystemColorsChanged()
        {
            // Dropping the cache is enough; MyDictionary recreates it on the next call.
            _colorResources = null;
        }

        protected class NamedColor
        {
            public string Name { get; private set; }
            public Color Color { get; set; }

            internal NamedColor(string name, Color c)
            {
                Name = name;
                Color = c;
            }
        }
    }
}
