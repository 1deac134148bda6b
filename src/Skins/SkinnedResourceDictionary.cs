/*
 * A resource dictionary that holds one active skin at a time and swaps it on request, announcing
 * each swap through Skinning's changing and changed events. Every activation builds a fresh
 * SkinnedResourceDictionaryHelper, whose dictionary goes into merged dictionary zero of this one.
 * The Skin getter reads the skin back from that helper. Reading or setting Skin is allowed only on
 * the thread whose managed ID equals ThreadId; any other thread gets HardSkinException.
 */
using System;
using System.Windows;
using System.Windows.Threading;
using Ellemex.Framework.Toolkit;
using Ellemex.Framework.UXLibrary.Helper;

namespace Ellemex.Framework.UXLibrary.Skins
{
    /// <summary>
    /// ResourceDictionary containing the created skin entries.
    /// </summary>
    public class SkinnedResourceDictionary : NamedResourceDictionary
    {
        private SkinnedResourceDictionaryHelper mySkinnedRd;
        private Dispatcher dispatcher;

        /// <summary>
        /// Initializes a new instance of the <see cref="SkinnedResourceDictionary"/> class.
        /// </summary>
        /// <param name="name">The name for this dictionary.</param>
        /// <param name="skin">For initialization reasons skin must not be <c>null</c>.</param>
        internal SkinnedResourceDictionary(string name, ISkinInfo skin)
            : base(name)
        {
            dispatcher = Dispatcher.CurrentDispatcher;
            // Runs before mySkinnedRd exists, so the Skin getter inside ActivateSkin sees null and
            // the first skin is always activated. A null skin throws ArgumentNullException from
            // here.
            ActivateSkin(skin);
        }

        /// <summary>
        /// Gets or sets the current skin. The skin cannot be changed to <c>null</c>.
        /// </summary>
        /// <value>The current skin.</value>
        /// <exception cref="System.ArgumentNullException">value is null</exception>
        public ISkinInfo Skin
        {
            get
            {
                VerifyAccess();
                // Null only while the constructor's first activation is under way; after that, the
                // helper substitutes NullSkin for a missing skin.
                return mySkinnedRd == null ? null : GetCurrentSkin();
            }
            internal set
            {
                VerifyAccess();
                ActivateSkin(value);
            }
        }

        private ISkinInfo GetCurrentSkin()
        {
            return mySkinnedRd.GetCurrentSkin();
        }

        private void ActivateSkin(ISkinInfo newSkin)
        {
            Logger.Debug(newSkin);

            if (newSkin == null)
            {
                throw new ArgumentNullException("newSkin");
            }

            lock (this)
            {
                ISkinInfo curSkin = Skin;

                if (curSkin == null || !newSkin.Equals(curSkin))
                {
                    // Listeners always receive a non-null old skin; Skinning.NullSkin stands in
                    // for it on the first activation.
                    ISkinInfo realCurSkin = curSkin == null ? Skinning.NullSkin : curSkin;

                    // Does skinChanging cancel activation?
                    if (!FireSkinChangingEvent(realCurSkin, newSkin))
                    {
                        // A cancelled change leaves the previous helper and merged dictionary
                        // untouched and sends no changed event.
                        return;
                    }

                    // Finally ACTIVATE the new skin
                    mySkinnedRd = new SkinnedResourceDictionaryHelper(newSkin);

                    VerifyAccess();
                    // The new helper's dictionary is put in place before the changed event is
                    // raised, so handlers already resolve the new resources.
                    ResourcesHelper.SetAsMergedDictionaryZero(this, mySkinnedRd.GetRd());

                    // Skin is now changed, send events.
                    FireSkinChangedEvent(realCurSkin, newSkin);
                }
            }
        }

        /// <summary>
        /// Fires the skin changing event.
        /// </summary>
        /// <param name="oldSkin">The old skin.</param>
        /// <param name="newSkin">The new skin.</param>
        /// <returns>False if skin changing is canceled.</returns>
        private bool FireSkinChangingEvent(ISkinInfo oldSkin, ISkinInfo newSkin)
        {
            SkinChangingEventArgs args = new SkinChangingEventArgs(oldSkin, newSkin, this);
            Skinning.FireSkinChangingEvent(args);

            // Cancel is read back after Skinning has run the handlers, so any handler that sets it
            // vetoes the change.
            return !args.Cancel;
        }

        /// <summary>
        /// Fires the skin changed event.
        /// </summary>
        /// <param name="oldSkin">The old skin.</param>
        /// <param name="newSkin">The new skin.</param>
        private void FireSkinChangedEvent(ISkinInfo oldSkin, ISkinInfo newSkin)
        {
            SkinChangedEventArgs args = new SkinChangedEventArgs(oldSkin, newSkin, this);
            Skinning.FireSkinChangedEvent(args);
        }


        private void VerifyAccess()
        {
            if (!CheckAccess())
            {
                throw new HardSkinException("CheckAccess");
            }
        }

        private bool CheckAccess()
        {
            // Access is granted only when the calling thread's managed ID equals ThreadId.
            return ThreadId == System.Threading.Thread.CurrentThread.ManagedThreadId;
        }
    }
}
