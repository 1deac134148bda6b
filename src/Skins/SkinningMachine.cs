/*
 * Owns the global skinned resource dictionary, switches its active skin, and remembers the skin
 * that was active before each switch. A high-contrast change switches to the first high-contrast
 * skin or back to the remembered skin. A system color change needs two calls in order:
 * PreSystemColorChanged saves the remembered skin and switches to the default, and
 * SystemColorsChanged switches back and restores the saved value.
 */
using System;

namespace Ellemex.Framework.UXLibrary.Skins
{

    /// <summary>
    /// This is the engine that creates a skinned resource dictionary
    /// and implements all the skinning rules.
    /// </summary>
    internal class SkinningMachine
    {
        /// <summary>
        /// Holds the PreviousSkin value saved by PreSystemColorChanged, so SystemColorsChanged can
        /// restore it after its own switches overwrite PreviousSkin.
        /// </summary>
        private ISkinInfo prevSkin;

        /// <value>Returns the skinned resource dictionary.</value>
        internal SkinnedResourceDictionary GetSkinnedResourceDictionary()
        {
            lock (this)
            {
                if (uxlibsResources == null)
                {
                    try
                    {
                        // Created lazily on first use with NullSkin; any failure is wrapped in
                        // HardSkinException.
                        uxlibsResources = new SkinnedResourceDictionary("uxlibsGlobalResources", Skinning.NullSkin);
                    }
                    catch (Exception ex)
                    {
                        throw new HardSkinException("Unable to create SkinnedResourceDictionary", ex);
                    }
                }
                return uxlibsResources;
            }
        }

        internal void ActivateSkin(ISkinInfo skin)
        {
            lock(this)
            {
                SkinnedResourceDictionary rd = GetSkinnedResourceDictionary();
                // Records the outgoing skin before assigning the new one; this is the skin that
                // later switch-backs return to.
                PreviousSkin = rd.Skin;
                rd.Skin = skin;
            }
        }


        internal void HiContrastChanged(bool isHiContrast)
        {
            lock (this)
            {
                // Switches only on a real mode change: entering high contrast from a normal skin,
                // or leaving high contrast back to PreviousSkin.
                ISkinInfo oldSkin = CurrentSkin;
                bool oldSkinIsHiContrast = oldSkin.IsHighContrast;
                if (isHiContrast)
                {
                    if (!oldSkinIsHiContrast)
                    {
                        ActivateHiContrastSkin();
                    }
                }
                else if (oldSkinIsHiContrast)
                {
                    // switch to previous
                    ActivateSkin(PreviousSkin);
                }
            }
        }

        internal void PreSystemColorChanged()
        {
            prevSkin = PreviousSkin;

            if (Skinning.DefaultSkin == null)
            {
                ActivateSkin(Skinning.NullSkin);
            }
            else
            {
                ActivateSkin(Skinning.DefaultSkin);
            }
        }


        internal void SystemColorsChanged()
        {
            // PreviousSkin now holds the skin replaced in PreSystemColorChanged. For example, with
            // Blue active, the default was activated and Blue is reactivated here; the next step
            // then restores the value saved before the sequence.
            if (PreviousSkin != null)
            {
                ActivateSkin(PreviousSkin);
            }

            PreviousSkin = prevSkin;
        }

        /// <value>Returns the skin that was used before.</value>
        internal ISkinInfo PreviousSkin { get; private set; }

        protected bool ActivateHiContrastSkin()
        {
            bool result = false;
            // Takes the first high-contrast skin in AvailableSkins order; if there is none, it
            // returns false and leaves the skin unchanged.
            foreach (ISkinInfo skinInfo in Skinning.AvailableSkins)
            {
                if (skinInfo.IsHighContrast)
                {
                    ActivateSkin(skinInfo);
                    result = true;
                    break;
                }
            }
            return result;
        }

        /// <value>Returns the skin that is currently active.</value>
        protected ISkinInfo CurrentSkin
        {
            get
            {
                return GetSkinnedResourceDictionary().Skin;
            }
        }


        private SkinnedResourceDictionary uxlibsResources;

    }//SkinningMachine

}
