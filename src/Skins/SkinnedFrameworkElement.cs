/*
 * Gives a single FrameworkElement its own skin by keeping a SkinnedResourceDictionary among the
 * element's merged resources. ActivateSkin finds that dictionary or creates one, after first
 * taking the application-wide skin dictionary out of the element's resources, and then hands the
 * skin to it. GetOwnSkin reports a skin only when it belongs to the element itself. Both methods
 * rely on GetCurrentSkinAndSkinnedRd, which locks on the instance. Because Monitor locks are
 * re-entrant, ActivateSkin can hold that lock while calling the search.
 */
using System;
using System.Windows;
using System.Windows.Threading;
using Ellemex.Framework.Toolkit;
using Ellemex.Framework.UXLibrary.Helper;

namespace Ellemex.Framework.UXLibrary.Skins
{
    internal class SkinnedFrameworkElement
    {
        /// <summary>
        /// Shared placeholder returned whenever the element has no skin of its own, so GetOwnSkin
        /// never returns null.
        /// </summary>
        internal static ISkinInfo NullSkin = new NullSkin();
        private ResourceDictionary rootResources;
        private FrameworkElement frameworkElement;

        internal SkinnedFrameworkElement(FrameworkElement fe)
        {
            frameworkElement = fe;
            // Captured once at construction; later searches and inserts use this dictionary even
            // if the element's Resources property is replaced afterwards.
            rootResources = fe.Resources;
        }

        internal ISkinInfo GetOwnSkin()
        {
            ISkinInfo ret = NullSkin;

            Logger.Debug(this);

            if (frameworkElement != null && frameworkElement.Resources != null)
            {
                SkinnedResourceDictionary skinnedResDict;
                ret = GetCurrentSkinAndSkinnedRd(out skinnedResDict);
                // A skinned dictionary equal to Skinning.CurrentResources is the global skin
                // shared by the application, not one owned by this element, so it is also reported
                // as NullSkin.
                if (skinnedResDict == null || skinnedResDict.Equals(Skinning.CurrentResources))
                {
                    ret = NullSkin;
                }
            }

            return ret;
        }

        internal void ActivateSkin(ISkinInfo newSkin)
        {
            lock (this)
            {
                SkinnedResourceDictionary skinnedResDict;
                ISkinInfo curSkin = GetCurrentSkinAndSkinnedRd(out skinnedResDict);

                // We have no skin resource dictionary, create one.
                if (skinnedResDict == null)
                {
                    // The global dictionary is taken out before the local one is inserted, so the
                    // element resolves its styles only through its own skin.
                    RemoveGlobalDictionary();

                    // The constructor activates newSkin at once, so the equality check below then
                    // finds both skins equal and does not activate a second time. A null newSkin
                    // at this point makes that constructor throw ArgumentNullException.
                    skinnedResDict = new SkinnedResourceDictionary("uxlibFWElementResources", newSkin);
                    ResourcesHelper.InsertAsMergedDictionaryZero(rootResources, skinnedResDict);
                }

                // newSkin could be null if we are incrementally building the skin.
                if (newSkin != null && !newSkin.Equals(curSkin))
                {
                    skinnedResDict.Skin = newSkin;
                }
            }
        }

        public override string ToString()
        {
            return rootResources.ToString();
        }

        /// <summary>
        /// Removes the current global skin dictionary entry if it is in the WPF root resource dictionary.
        /// </summary>
        private void RemoveGlobalDictionary()
        {
            ResourceDictionary global = Skinning.CurrentResources;

            foreach (var rd in frameworkElement.Resources.MergedDictionaries)
            {
                if (global.Equals(rd))
                {
                    frameworkElement.Resources.MergedDictionaries.Remove(rd);
                    // Leaving the loop right after Remove is required, because enumerating a
                    // collection that has just been modified would throw.
                    break;
                }
            }
        }

        /// <summary>
        /// Sets <paramref name="srd"/> to the first SkinnedResourceDictionary in
        /// FrameworkElement.Resources.MergedDictionaries or srd itself is FrameworkElement.Resources is one. 
        /// </summary>
        /// <param name="srd">The first ResourceDictionary in MergedDictionaries that is a SkinnedResourceDictionary.</param>
        /// <returns>The skin associated with the SkinnedResourceDictionary or null.</returns>
        private ISkinInfo GetCurrentSkinAndSkinnedRd(out SkinnedResourceDictionary srd)
        {
            ISkinInfo ret = NullSkin;
            srd = null;
            Logger.Debug(this);

            lock (this)
            {
                // Does FrameworkElement.Resources own a SkinnedResourceDictionary? Then we're done.
                srd = rootResources as SkinnedResourceDictionary;
                // If Resources is itself skinned, it is used directly and the merged dictionaries
                // are not searched.
                if (srd == null)
                {// no we have to search
                    // Scans from the last merged dictionary down to index zero, so when several
                    // skinned dictionaries are merged, the one with the highest index wins. With
                    // none, srd stays null and the result is NullSkin.
                    for (int i = rootResources.MergedDictionaries.Count - 1; i >= 0; i--)
                    {
                        var d = rootResources.MergedDictionaries[i];

                        srd = d as SkinnedResourceDictionary;
                        if (srd != null)
                        {
                            ret = srd.Skin;
                            break;
                        }
                    }
                }
                else
                {// alright this is known to be a srd and we can just query its skin
                    ret = srd.Skin;
                }
            }

            return ret;
        }
    }
}
