/*
 * Base for skin parts that insert their own resource dictionary into a target dictionary's merged
 * list and later take it out again. Subclasses build the dictionary, and removal finds it by the
 * owning part's name.
 */
using System.Windows;

namespace Ellemex.Framework.UXLibrary.Skins
{
    public abstract class SkinPartBase : ISkinPart
    {

        /// <param name="name">Name of this skin.</param>
        protected SkinPartBase(string name)
        {
            Name = name;
        }

        /// <summary>
        /// Name of this skin.
        /// </summary>
        public string Name { get; protected set; }

        /// <summary>
        /// This method returns the name of this SkinPart (used for debugging).
        /// </summary>
        public override string ToString()
        {
            return Name;
        }

        protected abstract ResourceDictionary CreateMyDictionary();

        /// <summary>
        /// Matches only a SkinResourceDictionary whose AddOn part has the same Name, so two
        /// different parts with equal names count as the same part.
        /// </summary>
        protected virtual bool IsMyResourceDictionary(ResourceDictionary rd)
        {
            bool result = false;

            SkinResourceDictionary srd = rd as SkinResourceDictionary;
            if (srd != null)
            {
                ISkinPart sp = srd.AddOn;
                if (sp != null && sp.Name == this.Name)
                {
                    result = true;
                }
            }

            return result;
        }

        #region ISkinPart Members

        public void Add(ResourceDictionary rd)
        {
            var md = rd.MergedDictionaries;

            // A fresh dictionary is built on every call, so adding the same part twice merges two
            // copies.
            ResourceDictionary addRd = CreateMyDictionary();
            md.Add(addRd);

        }

        public void Remove(ResourceDictionary rd)
        {
            var md = rd.MergedDictionaries;
            // Only the first match is removed, and the loop stops right after the collection
            // changes.
            foreach (ResourceDictionary existing in md)
            {
                if (IsMyResourceDictionary(existing))
                {
                    md.Remove(existing);
                    break;
                }
            }
        }

        #endregion ISkinPart Members


    }
}
