/*
 * Builds the resource dictionary that carries a skin and records which skin each such dictionary
 * carries. Each instance creates its own dictionary preloaded with the library's default styles.
 * ComposedSkin.AddSelf then adds the new skin's entries, and RemoveSelf takes the previous skin's
 * entries out. The skin recorded for each dictionary lives in two static tables keyed by weak
 * references, so lookups compare live targets by identity, and a dictionary that has been
 * garbage-collected no longer matches anything. GetCurrentSkin searches those tables through
 * nested merged dictionaries, depth first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Ellemex.Framework.Toolkit;
using Ellemex.Framework.UXLibrary.Helper;

namespace Ellemex.Framework.UXLibrary.Skins
{
    internal class SkinnedResourceDictionaryHelper
    {
        internal static ISkinInfo NullSkin = new NullSkin();
        /// <summary>
        /// the skin set for each resource dictionary.
        /// I'm not sure, that this is the actual skin, since activations are messed up, sometimes.
        /// </summary>
        private static Dictionary<WeakReference, ISkinInfo> currentlySetSkins = new Dictionary<WeakReference, ISkinInfo>();
        /// <summary>
        /// Remembers, for each dictionary, the skin that was active before the latest activation.
        /// </summary>
        private static Dictionary<WeakReference, ISkinInfo> previouslySetSkins = new Dictionary<WeakReference, ISkinInfo>();

        /// <summary>
        /// Created in the constructor and never replaced, so GetRd always returns the same
        /// dictionary for a given instance.
        /// </summary>
        private ResourceDictionary rd;

        internal SkinnedResourceDictionaryHelper(ISkinInfo skin)
        {
            rd = CreateResources();
            if (skin != null)
            {
                // Without a skin, the dictionary holds only the default styles and GetCurrentSkin
                // returns NullSkin.
                ActivateSkin(skin);
            }
        }

        internal ResourceDictionary GetRd()
        {
            return rd;
        }

        public override string ToString()
        {
            return ResourcesHelper.ToLogString(rd);
        }

        /// <summary>
        /// Gets the current skin.
        /// </summary>
        /// <returns></returns>
        internal ISkinInfo GetCurrentSkin()
        {
            ISkinInfo ret = null;

            // The lock is re-entrant, so ActivateSkin can call this method while already holding
            // it.
            lock (this)
            {
                ResourceDictionary ignore;
                ret = GetCurrentSkin(rd, out ignore);
            }

            // Null is not allowed here. Use NullSkin if you have to represent it.
            if (ret == null)
            {
                ret = NullSkin;
            }

            return ret;
        }

        /// <summary>
        /// ACTIVATES the new skin by adding it to <see cref="rd"/>.
        /// </summary>
        /// <param name="skinInfo">The skin info.</param>
        /// <exception cref="System.ArgumentNullException">skinInfo</exception>
        /// <exception cref="SkinException">Be careful, that the skin has not been started yet and the exception will be rethrown!</exception>
        /// <exception cref="ArgumentException">skinInfo is not a known type!</exception>
        internal void ActivateSkin(ISkinInfo skinInfo)
        {
            if (skinInfo == null)
            {
                throw new ArgumentNullException("skinInfo");
            }

            lock (this)
            {
                // Read before anything changes, so the old skin's entries can still be located and
                // removed once the new ones are in.
                ISkinInfo previousSkin = GetCurrentSkin();
                // Both skins must be ComposedSkin; otherwise SkinException is thrown before the
                // dictionary is touched, with the specific ArgumentNullException or
                // ArgumentException as its inner exception.
                CheckKnownSkinInfo(skinInfo);
                CheckKnownSkinInfo(previousSkin);

                ComposedSkin newSkin = skinInfo as ComposedSkin;
                ComposedSkin oldSkin = previousSkin as ComposedSkin;

                newSkin.AddSelf(rd);
                oldSkin.RemoveSelf(rd);

                // The tables are updated only after the dictionary itself has changed; the current
                // table is the one GetCurrentSkin consults. The tables are shared by all instances,
                // so they are written under the same static lock that GetCurrentSkin reads under.
                lock (currentlySetSkins)
                {
                    SetWeakDictValue(previouslySetSkins, rd, oldSkin);
                    SetWeakDictValue(currentlySetSkins, rd, newSkin); // is the real skin!
                }
            }
        }

        /// <summary>
        /// Gets the current skin and the resource dictionary that holds it, if searching been succesful.
        /// </summary>
        /// <param name="rd">The RD.</param>
        /// <param name="skinsRd">The SkinsRD.</param>
        /// <returns>
        /// the found skin or null
        /// </returns>
        private static ISkinInfo GetCurrentSkin(ResourceDictionary rd, out ResourceDictionary skinsRd)
        {
            ISkinInfo ret = null;
            skinsRd = null;

            lock (currentlySetSkins)
            {
                // A direct entry for rd wins; the search descends into merged dictionaries only
                // when there is none.
                ret = TryGetValue(currentlySetSkins, rd);
                if (ret == null)
                {
                    // Recurses into each merged dictionary in order and stops at the first one
                    // with a recorded skin, setting skinsRd to the dictionary that actually holds
                    // the entry. For example, if rd merges A and B and only B is recorded, skinsRd
                    // becomes B. Each recursive call re-enters the same lock.
                    foreach (var sub in rd.MergedDictionaries)
                    {
                        ret = GetCurrentSkin(sub, out skinsRd);
                        if (ret != null)
                        {
                            break;
                        }
                    }
                }
                else
                {
                    skinsRd = rd;
                }
            }

            return ret;
        }

        /// <summary>
        /// Checks if <paramref name="skinInfo"/> is a know implementation and throws appropriate exceptions if not.
        /// </summary>
        /// <param name="skinInfo">The skin info.</param>
        /// <exception cref="SkinException">skinInfo is not a known type</exception>
        private static void CheckKnownSkinInfo(ISkinInfo skinInfo)
        {
            Exception ex = null;

            if (skinInfo == null)
            {
                ex = new ArgumentNullException("skinInfo");
            }
            else if (!(skinInfo is ComposedSkin))
            {
                ex = new ArgumentException("Unknown ISkinInfo type: '" + skinInfo.Name + "'", "skinInfo");
            }

            // Null input and unknown types are reported the same way, as SkinException, with the
            // specific cause kept as the inner exception.
            if (ex != null)
            {
                throw new SkinException("skinInfo is not a ComposedSkin", ex);
            }
        }

        /// <summary>
        /// Tries to get the value, stored in <paramref name="dict"/> for <paramref name="rd"/>.
        /// </summary>
        /// <param name="dict">The dict.</param>
        /// <param name="rd">The key.</param>
        /// <returns>Returns null if there is no value specified, otherwise the correspondent value.</returns>
        private static ISkinInfo TryGetValue(Dictionary<WeakReference, ISkinInfo> dict, ResourceDictionary rd)
        {
            ISkinInfo ret = null;

            // A linear scan: a key matches when its live target is the same instance as rd. A
            // collected target reads as null and is skipped, unless rd itself is null.
            foreach (var key in dict.Keys)
            {
                ResourceDictionary target = key.Target as ResourceDictionary;

                if (target == rd)
                {
                    ret = dict[key];
                    break;
                }
            }

            return ret;
        }

        /// <summary>
        /// Sets the <paramref name="dict"/>[key] to <paramref name="newVal"/> regardless of the weak reference wrapping the key.
        /// </summary>
        /// <param name="dict">The dict.</param>
        /// <param name="key">the actual resource dictionary given as value.</param>
        /// <param name="newVal">The new val.</param>
        private static void SetWeakDictValue(Dictionary<WeakReference, ISkinInfo> dict, ResourceDictionary key, ISkinInfo newVal)
        {
            bool wasSet = false;

            foreach (var current in dict.Keys)
            {
                ResourceDictionary target = current.Target as ResourceDictionary;

                if (target == key)
                {
                    // Breaking right after the write is required, because assigning through the
                    // indexer invalidates the enumeration of Keys and the next step would throw.
                    dict[current] = newVal;
                    wasSet = true;
                    break;
                }
            }

            if (!wasSet)
            {
                // Entries whose dictionary has been collected are dropped first, so the table keeps
                // only live dictionaries.
                foreach (var dead in dict.Keys.Where(k => !k.IsAlive).ToList())
                {
                    dict.Remove(dead);
                }
                // A new weak key is added only when no live entry targets this dictionary, so the
                // function never creates a second entry for the same dictionary.
                dict[new WeakReference(key)] = newVal;
            }
        }

        private static ResourceDictionary CreateResources()
        {
            ResourceDictionary rd = new NamedResourceDictionary("ThreadsResourcesCreated");
            // Loading the default style dictionary here means every skin is layered over the same
            // base styles.
            AddResourceDictionary(rd, "pack://application:,,,/Elterix.UXLibrary;Component/UXStylesAsDefault.xaml");

            return rd;
        }

        private static void AddResourceDictionary(ResourceDictionary rd, string packUri)
        {
            Uri u = new Uri(packUri);
            // The dictionary is named after the last URI segment, here UXStylesAsDefault.xaml.
            // Assigning Source loads its content from the pack URI.
            var rs = new NamedResourceDictionary(u.Segments[u.Segments.Length - 1]);
            rs.Source = u;
            rd.MergedDictionaries.Add(rs);
        }
    }
}
