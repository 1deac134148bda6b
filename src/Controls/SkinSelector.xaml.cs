/*
 * Keeps a combo box of skins and the active skin held by Skinning in step, both ways: picking an
 * item sets Skinning.ActiveSkin, and skin-change events move the selection. The constructor
 * subscribes on Skinning's dispatcher thread. If the control was built on another thread, it
 * subscribes a handler that re-posts each event to this control's own dispatcher. The
 * isInReactOnChange flag keeps a selection set by ReactOnChange from being sent back as a new
 * active skin. When the combo box loads, the current state is replayed so the selection matches.
 * Unloading the control detaches its handler and loading attaches it again.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Ellemex.Framework.UXLibrary.Skins;

namespace Ellemex.Framework.UXLibrary.Controls
{
    /// <summary>
    /// Interaction logic for SkinSelector.xaml
    /// </summary>
    public partial class SkinSelector : UserControl
    {
        public SkinSelector()
        {
            // Which handler gets attached depends on the thread: a direct one on Skinning's
            // thread, a marshalling one otherwise.
            if (Skinning.CheckAccess())
            {
                Skinning.SkinChangedEvent += Skinning_SkinChangedEvent;
            }
            else
            {
                // Invoke waits for the subscription, so it is in place before InitializeComponent
                // runs.
                Skinning.Dispatcher.Invoke(new Action(
                                               () =>
                                               {
                                                   Skinning.SkinChangedEvent += Skinning_SkinChangedEvent_ToMarshal;
                                               }));
            }

            this.InitializeComponent();

            PART_SkinSelection.Loaded += combobox_Loaded;
            Loaded += (s, e) => SetSubscription(true);
            Unloaded += (s, e) => SetSubscription(false);
        }

        /// <summary>
        /// Takes the handler that the constructor attached off the static event when the selector
        /// is unloaded, so a discarded selector is not kept alive, and attaches it again on load.
        /// </summary>
        void SetSubscription(bool subscribe)
        {
            EventHandler<SkinChangedEventArgs> handler = Skinning.CheckAccess()
                ? (EventHandler<SkinChangedEventArgs>)Skinning_SkinChangedEvent
                : Skinning_SkinChangedEvent_ToMarshal;
            Action change = () =>
            {
                Skinning.SkinChangedEvent -= handler;
                if (subscribe)
                    Skinning.SkinChangedEvent += handler;
            };
            if (Skinning.CheckAccess())
                change();
            else
                Skinning.Dispatcher.Invoke(change);
        }

        void Skinning_SkinChangedEvent(object sender, SkinChangedEventArgs e)
        {
            ReactOnChange(e);
        }

        void Skinning_SkinChangedEvent_ToMarshal(object sender, SkinChangedEventArgs e)
        {
            // The event arrives on Skinning's thread, so the work is queued onto this control's
            // thread, where ReactOnChange can touch the combo box.
            this.Dispatcher.BeginInvoke(new Action(() => ReactOnChange(e)));
        }

        private bool isInReactOnChange = false;

        private void ReactOnChange(SkinChangedEventArgs e)
        {
            // Throws if called off this control's thread, so both paths above must end up here on
            // the UI thread.
            this.VerifyAccess();
            if (isInReactOnChange == false)
            {
                isInReactOnChange = true;
                // Changes for a resource set other than the current one are ignored, and the
                // selection is only written when it differs, which avoids a needless
                // SelectionChanged.
                if (ReferenceEquals(e.Resources, Skinning.CurrentResources)
                    && !e.NewSkin.Equals(PART_SkinSelection.SelectedItem))
                {
                    PART_SkinSelection.SelectedItem = e.NewSkin;
                }
                isInReactOnChange = false;
            }
        }

        private void SkinSelectionChanged(object sender, RoutedEventArgs e)
        {
            if (isInReactOnChange == false)
            {
                var selectionChangedArgs = e as SelectionChangedEventArgs;
                var addedItems = selectionChangedArgs.AddedItems;
                if (addedItems.Count > 0)
                {
                    // An added item that is not an ISkinInfo gives null, and that null is still
                    // assigned as the active skin.
                    ISkinInfo selectedSkin = addedItems[0] as ISkinInfo;

                    // force application of the style
                    if (Skinning.Dispatcher.CheckAccess())
                    {
                        Skinning.ActiveSkin = selectedSkin;
                    }
                    else
                    {
                        Skinning.Dispatcher.BeginInvoke(new Action(() => Skinning.ActiveSkin = selectedSkin));
                    }
                }
            }
        }

        /// <summary>
        /// A style set here is passed straight to the inner combo box by OnComboBoxStyleChanged.
        /// </summary>
        public static readonly DependencyProperty ComboBoxStyleProperty =
            DependencyProperty.Register("ComboBoxStyle", typeof(Style), typeof(SkinSelector), new UIPropertyMetadata(OnComboBoxStyleChanged));

        public Style ComboBoxStyle
        {
            get { return (Style)GetValue(ComboBoxStyleProperty); }
            set { SetValue(ComboBoxStyleProperty, value); }
        }

        private static void OnComboBoxStyleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var skinSelector = d as SkinSelector;
            if (skinSelector != null)
                skinSelector.PART_SkinSelection.Style = e.NewValue as Style;
        }

        private void combobox_Loaded(object sender, RoutedEventArgs e)
        {
            // Built from the current selection, the active skin and the current resources, so the
            // resource check in ReactOnChange passes.
            var args = new SkinChangedEventArgs(PART_SkinSelection.SelectedItem as ISkinInfo, Skinning.ActiveSkin, Skinning.CurrentResources);
            ReactOnChange(args);
        }

        public System.Collections.Generic.IEnumerable<ISkinInfo> Skins
        {
            get
            {
                return Skinning.AvailableSkins;
            }
        }
    }
}
