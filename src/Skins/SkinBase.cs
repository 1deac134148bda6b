/*
 * Holds the available skins, the default and null skins, and the single SkinningMachine, and
 * forwards high-contrast and system-color notifications to that machine.
 */
using System.Collections.Generic;

namespace Ellemex.Framework.UXLibrary.Skins
{
    internal abstract class SkinBase
    {
        internal void HiContrastChanged(bool isHiContrast)
        {
            SkinningMachine.HiContrastChanged(isHiContrast);
        }


        internal void SystemColorsChanged()
        {
            lock (this)
            {
                // The system-color refresh runs in three steps. The machine first switches to the
                // default skin, then every skin implementing ISystemColorSlave updates itself, and
                // finally the machine switches back to the skin that was active before.
                SkinningMachine.PreSystemColorChanged();

                foreach (ISkinInfo skin in AvailableSkins)
                {
                    ISystemColorSlave scSlave = skin as ISystemColorSlave;
                    if (scSlave != null)
                    {
                        scSlave.SystemColorsChanged();
                    }
                }

                SkinningMachine.SystemColorsChanged();
            }
        }

        /// <summary>
        /// Static, so the guard below admits a single instance for the whole type, across all
        /// subclasses.
        /// </summary>
        protected static bool isCreated;

        internal IEnumerable<ISkinInfo> AvailableSkins { get; set; }

        internal SkinnedResourceDictionary CurrentResources
        {
            get
            {
                return SkinningMachine.GetSkinnedResourceDictionary();
            }
        }

        internal ISkinInfo DefaultSkin { get; set; }

        internal ISkinInfo NullSkin { get; set; }

        internal SkinningMachine SkinningMachine { get; set; }

        protected SkinBase()
        {
            lock (this)
            {
                // A second construction throws SkinException, which leaves the machine created
                // here as the only one.
                if (isCreated)
                {
                    throw new SkinException("It is not allowed to create SkinBase multiple times.");
                }

                isCreated = true;
                SkinningMachine = new SkinningMachine();

            }
        }

    }//SkinBase
}
