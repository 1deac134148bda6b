using Ellemex.Framework.Toolkit;
using Ellemex.Framework.UXLibrary.Controls;
using Ellemex.Framework.UXLibrary.Helper;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Threading;

namespace Ellemex.Framework.UXLibrary.Skins
{
    /// <summary>
    /// Provides access to UXLibrary skinning functonality.
    /// </summary>
    public static class Skinning
    {

        /// <summary>
        /// Returns true if the calling thread has access to this object.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static bool CheckAccess()
        {
            return _dispatcher.CheckAccess();
        }

        /// <summary>
        /// A method that is called to ensure the calling thread has access to this object.
        /// </summary>
        /// <exception cref="InvalidOperationException">- The calling thread has no access to this object.</exception>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void VerifyAccess()
        {
            _dispatcher.VerifyAccess();
        }

        /// <summary>
        /// The dispatcher that this object is associated with.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static Dispatcher Dispatcher
        {
            get { return _dispatcher; }
        }

        static Skinning()
        {
            _skinChangedEvent = delegate { };
            _skinChangingEvent = delegate { };
            SkinPartProviders = new List<ISkinPartProvider>();
            skins = new ConcreteSkins();
            _dispatcher = Dispatcher.CurrentDispatcher;
            ActiveSkin = skins.DefaultSkin;
        }

        /// <summary>
        /// The resource dictionary containing the current skin.
        /// </summary>
        public static SkinnedResourceDictionary CurrentResources
        {
            get { return skins.CurrentResources; }
        }

        /// <summary>
        /// Creates a ToolWindow.
        /// </summary>
        /// <returns>The ToolWindow.</returns>
        public static Window CreateToolWindow()
        {
            try
            {
                return new ToolWindow();
            }
            catch (Exception ex)
            {
                throw new FrameworkException("Can't create ToolWindow", ex);
            }
        }

        /// <value>An IEnumerable that exposes all the skins that are available to the UXLibrary.</value>
        public static IEnumerable<ISkinInfo> AvailableSkins
        {
            get { return skins.AvailableSkins; }
        }

        /// <value>The ISkinInfo object for the skin that is currently active.</value>
        public static ISkinInfo ActiveSkin
        {
            get
            {
                VerifyAccess();
                return CurrentResources.Skin;
            }
            set
            {
                VerifyAccess();
                skins.SkinningMachine.ActivateSkin(value);
            }
        }

        /// <summary>
        /// Supports fine-tuning of skinning specific to a FrameworkElement.
        /// </summary>
        /// <param name="fe">The element to apply the skin to.</param>
        /// <param name="skin">The skin to apply to the element.</param>
        public static void ApplySkinAt(FrameworkElement fe, ISkinInfo skin)
        {
            SkinnedFrameworkElement wrapper = new SkinnedFrameworkElement(fe);
            wrapper.ActivateSkin(skin);
        }


        /// <summary>
        /// Returns the ISkinInfo object applied to the given FrameworkElement.
        /// </summary>
        /// <param name="fe">The FrameworkElement to return the skin for.</param>
        /// <returns>The applied skin for the FrameworkElement.</returns>
        public static ISkinInfo GetLocalSkinAt(FrameworkElement fe)
        {
            SkinnedFrameworkElement wrapper = new SkinnedFrameworkElement(fe);
            return wrapper.GetOwnSkin();
        }

        /// <summary>
        /// This method is called when Windows HighContrast mode is turned on
        /// in this framework. It informs the UXLibrary about the system 
        /// color mode and triggers appropriate actions like activating 
        /// High Contrast Skin.
        /// </summary>
        /// <param name="isHighContrast">true, if user prefers HighContrast mode, false incase of any other color mode.</param>
        public static void HighContrastChanged(bool isHighContrast)
        {
            VerifyAccess();
            skins.HiContrastChanged(isHighContrast);
        }

        /// <summary>
        /// This method is called when ever Windows system color mode is changed.
        /// It informs the UXLibrary about the system 
        /// color mode and triggers appropriate actions like activating 
        /// system color depending Skin.
        /// </summary>
        public static void SystemColorsChanged()
        {
            VerifyAccess();
            skins.SystemColorsChanged();
        }

        /// <summary>
        /// Returns the available skin with the given name.
        /// </summary>
        public static ISkinInfo GetSkin(string skinName)
        {
            VerifyAccess();
            foreach (ISkinInfo si in AvailableSkins)
            {
                if (si.Name.Equals(skinName, StringComparison.InvariantCultureIgnoreCase))
                {
                    return si;
                }
            }

            throw new ArgumentException("Skin with the given name not found", "skinName");
        }

        /// <value>Gets the ISkinInfo object which is applied by default.</value>
        public static ISkinInfo DefaultSkin
        {
            get
            {
                VerifyAccess();
                return skins.DefaultSkin;
            }
        }

        /// <value>Gets the ISkinInfo object which is NullSkin.</value>
        public static ISkinInfo NullSkin
        {
            get
            {
                VerifyAccess();
                return skins.NullSkin;
            }
        }

        /// <summary>
        /// Adds a skin part provider to the UXLibrary. Its part for the active skin is added at once.
        /// </summary>
        /// <param name="spp">The skin part provider to add.</param>
        public static void AddSkinPartProvider(ISkinPartProvider spp)
        {
            SkinPartProviders.Add(spp);
            // The active skin's dictionary is merged dictionary zero; the next switch replaces it.
            ISkinPart part = spp.GetSkinPart(ActiveSkin.Name);
            if (part != null)
            {
                part.Add(CurrentResources.MergedDictionaries[0]);
            }
        }

        /// <summary>
        /// This event fires whenever the active skin has changed.
        /// </summary>
        public static event EventHandler<SkinChangedEventArgs> SkinChangedEvent
        {
            add 
            {
                VerifyAccess();
                _skinChangedEvent += value; 
            }
            remove 
            {
                VerifyAccess();
                _skinChangedEvent -= value; 
            }
        }

        /// <summary>
        /// This event fires whenever the active skin is about to be changed.
        /// </summary>
        public static event EventHandler<SkinChangingEventArgs> SkinChangingEvent
        {
            add 
            {
                VerifyAccess();
                _skinChangingEvent += value; 
            }
            remove 
            {
                VerifyAccess();
                _skinChangingEvent -= value; 
            }
        }
     
        internal static void FireSkinChangedEvent(SkinChangedEventArgs e)
        {
            VerifyAccess();
            try
            {
                _skinChangedEvent(skins, e);
            }
            catch (Exception ex)
            {
                throw new SkinChangeHandlerException(ex);
            }
        }

        internal static void FireSkinChangingEvent(SkinChangingEventArgs e)
        {
            VerifyAccess();
            try
            {
                _skinChangingEvent(skins, e);
            }
            catch (Exception ex)
            {
                throw new SkinChangeHandlerException(ex);
            }
        }

        private static Dispatcher _dispatcher;
        private static EventHandler<SkinChangedEventArgs> _skinChangedEvent;
        private static EventHandler<SkinChangingEventArgs> _skinChangingEvent;
        // innerList of skin providers used by this skin machine
        internal static List<ISkinPartProvider> SkinPartProviders;
        // actual skin machine
        private static ConcreteSkins skins;

    }

}
