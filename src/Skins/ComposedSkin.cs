/*
 * A skin made of skin parts. AddSelf merges each part into a resource dictionary, followed by the
 * part that each registered ISkinPartProvider gives for this skin's name; RemoveSelf takes them out
 * again. Skins are equal when their names are.
 */
using System;
using System.Collections.Generic;
using System.Windows;

namespace Ellemex.Framework.UXLibrary.Skins
{
    internal class ComposedSkin : ISkinInfo
    {
        /// <summary>
        /// Protected so subclasses built with the parameterless constructor, such as
        /// HiContrastSkin, can add their parts directly.
        /// </summary>
        protected List<ISkinPart> skinParts = new List<ISkinPart>();

        /// <summary>
        /// Leaves Name and the other properties unset; a subclass must set them.
        /// </summary>
        protected ComposedSkin()
        {
        }

        internal ComposedSkin(string name, string userFriendlyName, bool isHighContrast, params ISkinPart[] parts)
        {
            this.Name = name;
            this.UserFriendlyName = userFriendlyName;
            this.IsHighContrast = isHighContrast;
            this.skinParts.AddRange(parts);
        }

        public string Name { get; protected set; }

        public string UserFriendlyName { get; protected set; }

        public bool IsHighContrast { get; protected set; }

        internal void AddSelf(ResourceDictionary rd)
        {
            // Own parts go in list order, then provider parts in the order
            // Skinning.SkinPartProviders yields them.
            foreach (ISkinPart part in this.AllParts())
            {
                part.Add(rd);
            }
        }

        internal void RemoveSelf(ResourceDictionary rd)
        {
            // Provider parts are asked for again at this call rather than remembered from AddSelf.
            foreach (ISkinPart part in this.AllParts())
            {
                part.Remove(rd);
            }
        }

        /// <summary>
        /// A lazy iterator, so the providers are read at each enumeration, and a provider returning
        /// null for this name adds nothing.
        /// </summary>
        private IEnumerable<ISkinPart> AllParts()
        {
            foreach (ISkinPart part in this.skinParts)
            {
                yield return part;
            }
            foreach (ISkinPartProvider provider in Skinning.SkinPartProviders)
            {
                ISkinPart part = provider.GetSkinPart(this.Name);
                if (part != null)
                {
                    yield return part;
                }
            }
        }

        public bool Equals(ISkinInfo other)
        {
            // Compares names only, ordinally and case-sensitively, so any ISkinInfo with the same
            // name is equal; null is never equal.
            return other != null && string.Equals(this.Name, other.Name, StringComparison.Ordinal);
        }

        public override bool Equals(object obj)
        {
            return this.Equals(obj as ISkinInfo);
        }

        public override int GetHashCode()
        {
            // Uses the same key as Equals, so equal skins hash alike; a null name hashes to 0.
            return this.Name == null ? 0 : this.Name.GetHashCode();
        }

        public override string ToString()
        {
            return this.Name;
        }
    }
}
