/*
 * Collects WPF helpers: a routed-event usage logger, attached properties for button icons and text
 * formatting, value converters, size and vector math, and small framework elements. The logger has
 * three stages. EventsListener registers class handlers for the routed events owned by a list of
 * control types and their base types. On each raise it asks an IEventsFilter whether to log. Each
 * IEventsLogger then turns the event into text through a printer and a string filter. One static
 * listener instance receives all events, so a listener's Filter must be set before Initialize
 * runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Xml.Linq;
using System.Xml.XPath;
using Ellemex.Framework.Toolkit;

namespace Ellemex.Framework.UXLibrary.Helper
{
    /// <summary>
    /// Narrows events by sender type: for senders of TypeFilter or a subclass, the name filter
    /// decides, and all other senders pass.
    /// </summary>
    class TypeTextEventsFilter : IEventsFilter
    {
        #region Constructor

        public TypeTextEventsFilter()
        {
            this.EventTextFilter = new BlackWhiteNameTextEventsFilter();
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Always allows, so at class-handler registration this filter never removes an event; it
        /// only acts per raise, in the two-argument overload.
        /// </summary>
        public bool Allow(RoutedEvent e)
        {
            return true;
        }

        /// <summary>
        /// Example: with TypeFilter set to TextBoxBase, an event from a TextBox goes to
        /// EventTextFilter, and the same event from a Button returns true without consulting it.
        /// </summary>
        public bool Allow(Object sender, RoutedEventArgs e)
        {
            bool allow = true;

            // Matches the exact type or any derived type.
            if (sender.GetType() == this.TypeFilter || sender.GetType().IsSubclassOf(this.TypeFilter))
            {
                allow = this.EventTextFilter.Allow(e.RoutedEvent);
            }

            return allow;
        }

        /// <summary>
        /// Copies TypeFilter by reference and clones the name filter, so the copy's lists can
        /// change without touching the source.
        /// </summary>
        public virtual IEventsFilter Clone()
        {
            TypeTextEventsFilter cloned = new TypeTextEventsFilter();
            cloned.TypeFilter = this.TypeFilter;
            cloned.EventTextFilter = (BlackWhiteNameTextEventsFilter)this.EventTextFilter.Clone();

            return cloned;
        }

        #endregion

        #region Public Properties

        public BlackWhiteNameTextEventsFilter EventTextFilter
        {
            get;
            set;
        }

        public Type TypeFilter
        {
            get;
            set;
        }

        #endregion
    }

    /// <summary>
    /// Inverse of TypeTextEventsFilter: the name filter decides for every sender, but an event it
    /// rejects is still kept when the sender is TypeFilter or a subclass.
    /// </summary>
    class TextTypeEventsFilter : IEventsFilter
    {
        #region Constructor

        public TextTypeEventsFilter()
        {
            this.EventTextFilter = new BlackWhiteNameTextEventsFilter();
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Always allows, so registration is never narrowed here and only the per-raise overload
        /// filters.
        /// </summary>
        public bool Allow(RoutedEvent e)
        {
            return true;
        }

        /// <summary>
        /// Example: if the name filter rejects "LostFocus", a LostFocus from a TextBox passes
        /// because TextBox derives from TextBoxBase, and one from a Button is dropped. Events the
        /// name filter accepts pass for any sender.
        /// </summary>
        public bool Allow(Object sender, RoutedEventArgs e)
        {
            bool allow = true;

            if (this.EventTextFilter.Allow(e.RoutedEvent) == false)
            {
                if (sender.GetType() == this.TypeFilter || sender.GetType().IsSubclassOf(this.TypeFilter))
                {
                    allow = true;
                }
                else
                {
                    allow = false;
                }
            }

            return allow;
        }

        /// <summary>
        /// Clones the name filter and shares the Type reference, mirroring
        /// TypeTextEventsFilter.Clone.
        /// </summary>
        public virtual IEventsFilter Clone()
        {
            TextTypeEventsFilter cloned = new TextTypeEventsFilter();
            cloned.TypeFilter = this.TypeFilter;
            cloned.EventTextFilter = (BlackWhiteNameTextEventsFilter)this.EventTextFilter.Clone();

            return cloned;
        }

        #endregion

        #region Public Properties

        public BlackWhiteNameTextEventsFilter EventTextFilter
        {
            get;
            set;
        }

        public Type TypeFilter
        {
            get;
            set;
        }

        #endregion
    }

    /// <summary>
    /// Combines filters with logical AND, in the order they were added.
    /// </summary>
    public class CompositeEventsFilter : IEventsFilter
    {
        #region Private Data Members

        private List<IEventsFilter> filters = new List<IEventsFilter>();

        #endregion

        #region Public methods

        /// <summary>
        /// Stops at the first filter that rejects, so later filters are not called. With no
        /// filters, every event is allowed.
        /// </summary>
        public virtual bool Allow(object sender, RoutedEventArgs e)
        {

            bool result = true;
            foreach (IEventsFilter filter in this.filters)
            {
                if (filter.Allow(sender, e) == false)
                {
                    result = false;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Same AND rule for the registration-time check; filters whose single-argument Allow
        /// always returns true have no effect here.
        /// </summary>
        public virtual bool Allow(RoutedEvent e)
        {
            bool result = true;
            foreach (IEventsFilter filter in this.filters)
            {
                if (filter.Allow(e) == false)
                {
                    result = false;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Deep copy through each child's Clone. The result is always a plain
        /// CompositeEventsFilter, so a subclass such as UserStatisticsEventsFilter clones into a
        /// composite that holds copies of its filters, and the subclass constructor does not run
        /// again.
        /// </summary>
        public virtual IEventsFilter Clone()
        {
            CompositeEventsFilter cloned = new CompositeEventsFilter();
            foreach( IEventsFilter filter in this.filters)
            {
                cloned.AddFilter(filter.Clone());
            }

            return cloned; 
        }

        /// <summary>
        /// Null filters are ignored, so the list never holds null and Allow needs no null check.
        /// </summary>
        public void AddFilter(IEventsFilter filter)
        {
            if (filter != null)
            {
                this.filters.Add(filter);
            }
        }
        
        #endregion

    }

    /// <summary>
    /// Fixed filter set for usage statistics: a global name blacklist, then a text-box rule for
    /// LostFocus.
    /// </summary>
    class UserStatisticsEventsFilter : CompositeEventsFilter
    {
        #region Constructor

        public UserStatisticsEventsFilter()
        {
            // At registration this is the only child whose single-argument Allow can reject, so it
            // decides which routed events get class handlers at all.
            BlackWhiteNameTextEventsFilter globalFilter = new BlackWhiteNameTextEventsFilter();
            List<string> blackList = new List<string>();
            blackList.Add("GotFocus");
            blackList.Add("ContextMenu");
            blackList.Add("IsSelectedChanged");
            blackList.Add("Key");
            blackList.Add("KeyboardFocus");
            blackList.Add("Mouse");
            blackList.Add("QueryCursor");
            blackList.Add("Preview");
            blackList.Add("RequestBringIntoView");
            blackList.Add("SelectionChanged");
            blackList.Add("SizeChanged");
            blackList.Add("Stylus");
            blackList.Add("TextInput");
            blackList.Add("ToolTip");
            blackList.Add("Unloaded");
            blackList.Add("Unselected");
            blackList.Add("Loaded");
            // What counts as a match for these entries is up to BlackWhiteNameTextEventsFilter;
            // this code only hands it the names.
            globalFilter.AddToBlacklist(blackList);

            AddFilter(globalFilter);
            // Blacklists LostFocus for all senders except TextBoxBase and subclasses, which still
            // have it logged. It runs after the global filter, so it only sees events that filter
            // kept.
            TextTypeEventsFilter textBoxesEventsFilter = new TextTypeEventsFilter();
            textBoxesEventsFilter.TypeFilter = typeof(TextBoxBase);
            List<String> textBoxEventsBlackList = new List<string>();
            textBoxEventsBlackList.Add("LostFocus");
            textBoxesEventsFilter.EventTextFilter.AddToBlacklist(textBoxEventsBlackList);
            AddFilter(textBoxesEventsFilter);
        }

        #endregion
    }

    /// <summary>
    /// Logs an event as text: the printer produces an id and text, and a string filter can drop the
    /// text before the abstract Log(UIEventId, string) receives it.
    /// </summary>
    public abstract class PrinterEventsLogger : IEventsLogger
    {
        /// <summary>
        /// Starts with a UniqFilter as the string filter; set Filter to null to pass every printed
        /// event.
        /// </summary>
        protected PrinterEventsLogger(IEventsPrinter printer, int componentId)
        {
            this.Printer = printer;
            this.Filter = new UniqFilter();
            this.ComponentId = componentId;
        }

        /// <summary>
        /// Prints first because the string filter works on the printed text, not on the event. The
        /// printer must return a non-null builder through data, since ToString is called on it
        /// without a check.
        /// </summary>
        public void Log(Object sender, RoutedEventArgs evt)
        {
            StringBuilder data;
            UIEventId eventId = this.Printer.Print(sender, evt, out data);
            string strdata = data.ToString();

            // Null Filter means no filtering; otherwise only text the filter allows reaches the
            // subclass.
            if (this.Filter == null || this.Filter.Allow(strdata))
            {
                Log(eventId, strdata);
            }
        }

        /// <summary>
        /// Subclass hook that receives the event id and its printed text once filtering is done.
        /// </summary>
        public abstract void Log(UIEventId eventId, string eventData);

        #region Public Properties

        public IStringFilter Filter
        {
            get;
            set;
        }

        public int ComponentId
        {
            get;
            protected set;
        }

        #endregion

        #region Protected Properties

        protected IEventsPrinter Printer
        {
            get;
            private set;
        }

        #endregion
    }

    /// <summary>
    /// Fixes the printer to UserStatisticsEventsPrinter, so subclasses only choose where the text
    /// goes.
    /// </summary>
    public abstract class UsageStatisticsEventsLogger : PrinterEventsLogger
    {
        protected UsageStatisticsEventsLogger(int componentId)
            : base(new UserStatisticsEventsPrinter(), componentId)
        {
        }
    }

    public class LoggerEventsLogger : UsageStatisticsEventsLogger
    {
        public LoggerEventsLogger(int componentId)
            : base(componentId)
        {
        }

        /// <summary>
        /// Writes one semicolon-separated line: current local time in the current culture's default
        /// format, then the event id, then the printed data.
        /// </summary>
        public override void Log(UIEventId eventId, string eventData)
        {
            Logger.Debug(DateTime.Now.ToString() + ";" + eventId + ";" + eventData);
        }
    }

    /// <summary>
    /// Hooks WPF routed events through class handlers and sends allowed ones to its Loggers. Only
    /// one instance may ever be constructed in a process, and the static field current holds it.
    /// </summary>
    public class EventsListener : DependencyObject
    {
        #region Constants

        /// <summary>
        /// Backs SetUserStatisticsId and GetUserStatisticsId, which store a string on any element.
        /// </summary>
        public static readonly DependencyProperty UserStatisticsIdProperty =
            DependencyProperty.Register("UsageStatisticsId", typeof(string), typeof(EventsListener), null);

        #endregion
        #region Private Data Members

        /// <summary>
        /// The instance that static handlers forward events to. Null means events are ignored.
        /// </summary>
        private static EventsListener current = null;
        /// <summary>
        /// Set by the first constructor and never cleared, so a second construction throws even
        /// after Stop.
        /// </summary>
        private static bool isCreated = false;
        /// <summary>
        /// Types whose owned routed events already have handlers, used as a set. It is static, so
        /// registration survives Stop because class handlers stay on their types.
        /// </summary>
        private static Dictionary<Type, Type> registeredTypes = new Dictionary<Type, Type>();

        #endregion

        #region Constructor

        public EventsListener()
        {
            // The lock covers the once-only check and setting current, so two threads cannot both
            // pass the isCreated test.
            lock (registeredTypes)
            {
                if (!isCreated)
                {
                    isCreated = true;
                }
                else
                {
                    throw new FrameworkException("Tried to create EventsListener twice.");
                }

                // Set before any registration because the static Allow(RoutedEvent) reads
                // current.Filter while Initialize runs.
                current = this;
                this.Loggers = new List<IEventsLogger>();
                this.Types = new List<Type>();

                // Listed types are walked with all their base types. Button already reaches
                // ButtonBase, Control, FrameworkElement and UIElement, so entries such as
                // ButtonBase add nothing new and only make the intent explicit.
                this.Types.Add(typeof(Button));
                this.Types.Add(typeof(ButtonBase));

                this.Types.Add(typeof(ComboBox));
                this.Types.Add(typeof(ComboBoxItem));

                this.Types.Add(typeof(ListBox));
                this.Types.Add(typeof(Menu));
                this.Types.Add(typeof(MenuBase));
                this.Types.Add(typeof(MenuItem));

                this.Types.Add(typeof(Selector));
                this.Types.Add(typeof(Slider));

                this.Types.Add(typeof(TextBlock));
                this.Types.Add(typeof(TextBox));

                this.Types.Add(typeof(TabControl));
                this.Types.Add(typeof(ToggleButton));
                this.Types.Add(typeof(TreeView));
                this.Types.Add(typeof(TreeViewItem));

                this.Types.Add(typeof(Window));
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Registers class handlers for every listed type. Set Filter before calling it: events
        /// rejected by Filter.Allow(RoutedEvent) at this point are never hooked, and a later filter
        /// change cannot add them back.
        /// </summary>
        public void Initialize()
        {
            if (this.Types != null)
            {
                foreach (var type in this.Types)
                {
                    AddEventsForType(type);
                }
            }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Used twice: once per routed event at registration, then per raise with sender and args.
        /// Null allows everything.
        /// </summary>
        public IEventsFilter Filter
        {
            get;
            set;
        }

        public List<IEventsLogger> Loggers
        {
            get;
            private set;
        }

        public List<Type> Types
        {
            get;
            private set;
        }

        #endregion

        #region Operations

        /// <summary>
        /// Only detaches forwarding. Class handlers remain registered, and a new EventsListener
        /// still cannot be created.
        /// </summary>
        public static void Stop()
        {
            current = null;
        }

        public static void SetUserStatisticsId(DependencyObject element, string value)
        {
            element.SetValue(UserStatisticsIdProperty, value);
        }

        public static string GetUserStatisticsId(DependencyObject element)
        {
            return (string)element.GetValue(UserStatisticsIdProperty);
        }

        #endregion

        #region Private Static Methods

        /// <summary>
        /// Reads current without a null check, so it is only valid while an instance exists, as
        /// during Initialize.
        /// </summary>
        private static bool Allow(RoutedEvent e)
        {
            return current.Filter == null || (current.Filter.Allow(e));
        }

        private static bool Allow(Object sender, RoutedEventArgs e)
        {
            return current.Filter == null || (current.Filter.Allow(sender, e));
        }

        #endregion
        #region Private Methods

        /// <summary>
        /// Returns early with no loggers, before the per-raise filter runs; otherwise every logger
        /// gets the same event in list order.
        /// </summary>
        private void PrivateHandleEvent(Object sender, RoutedEventArgs e)
        {
            if (Loggers != null && Loggers.Count != 0 && Allow(sender, e))
            {
                foreach (var logger in Loggers)
                {
                    logger.Log(sender, e);
                }
            }
        }

        /// <summary>
        /// Static target of all class handlers. It forwards to the current instance, which makes
        /// Stop effective without unregistering.
        /// </summary>
        static void HandleEvent(Object sender, RoutedEventArgs e)
        {
            if (current != null)
            {
                current.PrivateHandleEvent(sender, e);
            }
        }

        /// <summary>
        /// Walks from the given type up to Object. Each type is registered once for the events it
        /// owns, and a handler on a base class also fires for derived instances.
        /// </summary>
        private static void AddEventsForType(Type type)
        {
            for (Type currentType = type; currentType != null; currentType = currentType.BaseType)
            {
                if (registeredTypes.ContainsKey(currentType) == false)
                {
                    // Marked before registering, so a type is never visited again even if none of
                    // its events pass the filter.
                    registeredTypes[currentType] = currentType;

                    RoutedEvent[] evts = EventManager.GetRoutedEventsForOwner(currentType);
                    if (evts != null)
                    {
                        foreach (RoutedEvent evt in evts)
                        {
                            if (Allow(evt))
                            {
                                // The last argument true asks WPF to call the handler even for
                                // events already marked handled, so those are logged too.
                                EventManager.RegisterClassHandler(currentType, evt, new RoutedEventHandler(HandleEvent), true);
                                Logger.Debug("Logger", currentType, evt);
                            }
                            else
                            {
                                Logger.Debug("Logger NOT ALLOWED", currentType, evt);
                            }
                        }
                    }
                }
            }
        }

        #endregion

    }

    public class OnlineServicesEventsLogger : UsageStatisticsEventsLogger
    {
        public OnlineServicesEventsLogger(int componentId)
            : base(componentId)
        {
        }

        /// <summary>
        /// Writes only the printed data, without timestamp or id.
        /// </summary>
        public override void Log(UIEventId eventId, string eventData)
        {
            Logger.Debug(eventData);
        }
    }

    /// <summary>
    /// Ready-made listener: statistics filter, one debug-log logger, then immediate registration.
    /// </summary>
    public class UsageStatisticsEventsListener : EventsListener
    {
        public UsageStatisticsEventsListener(int componentId)
        {
            // Must come before Initialize so the registration-time filter removes blacklisted
            // events before handlers are added. The base constructor has already set current and
            // Types.
            this.Filter = new UserStatisticsEventsFilter();
            Loggers.Add(new LoggerEventsLogger(componentId));
            Initialize();
        }
    }

    /// <summary>
    /// Allows to use as an element in the logical tree with no UI and no size.
    /// </summary>
    public class InvisibleHelperElement : FrameworkElement
    {
        #region Construction

        /// <summary>
        /// Default width and height become 0 and focus is off for this type and subclasses, unless
        /// they are set explicitly.
        /// </summary>
        static InvisibleHelperElement()
        {
            WidthProperty.OverrideMetadata(typeof(InvisibleHelperElement), new FrameworkPropertyMetadata(0d));
            HeightProperty.OverrideMetadata(typeof(InvisibleHelperElement), new FrameworkPropertyMetadata(0d));
            FocusableProperty.OverrideMetadata(typeof(InvisibleHelperElement), new FrameworkPropertyMetadata(false));
        }

        #endregion
    }
    /// <summary>
    /// Returning null from GetLayoutClip removes the layout clip, so content larger than its slot
    /// is drawn past it instead of being cut off.
    /// </summary>
    public class NoClipContentPresenter : ContentPresenter
    {
        protected override Geometry GetLayoutClip(Size layoutSlotSize)
        {
            return null;
        }
    }

    /// <summary>
    /// Same no-clip rule for an Image, so rendered pixels outside the arranged slot stay visible.
    /// </summary>
    public class NoClipImage : Image
    {
        protected override Geometry GetLayoutClip(Size layoutSlotSize)
        {
            return null;
        }
    }
    /// <summary>
    /// Exposes attached behaviors that can be used with a button or any other content control
    /// to place the icon depending on the current state.
    /// </summary>
    public static class ButtonIcon
    {
        #region Counterpart for Default

        /// <summary>
        /// Each image property has a change callback that keeps a matching read-only IsXSupplied
        /// flag equal to "new value is not null", which a style or trigger can test.
        /// </summary>
        public static readonly DependencyProperty DefaultProperty =
            DependencyProperty.RegisterAttached("Default", typeof(ImageSource), typeof(ButtonIcon),
                new UIPropertyMetadata(null,
                    delegate (DependencyObject d, DependencyPropertyChangedEventArgs e)
                    {
                        // Clearing the image back to null sets the flag to false again.
                        d.SetValue(IsDefaultSuppliedPropertyKey, e.NewValue != null);
                    }));

        public static ImageSource GetDefault(DependencyObject obj)
        {
            return (ImageSource)obj.GetValue(DefaultProperty);
        }

        public static void SetDefault(DependencyObject obj, ImageSource value)
        {
            obj.SetValue(DefaultProperty, value);
        }

        /// <summary>
        /// The key is public, so code outside this class can also write the flag directly.
        /// </summary>
        public static readonly DependencyPropertyKey IsDefaultSuppliedPropertyKey =
            DependencyProperty.RegisterAttachedReadOnly("IsDefaultSupplied", typeof(bool), typeof(ButtonIcon),
                new UIPropertyMetadata(false));

        public static readonly DependencyProperty IsDefaultSuppliedProperty =
            IsDefaultSuppliedPropertyKey.DependencyProperty;

        public static bool GetIsDefaultSupplied(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsDefaultSuppliedProperty);
        }

        #endregion

        #region Counterpart for Hovered

        /// <summary>
        /// Same pairing as Default: setting Hovered also updates IsHoveredSupplied.
        /// </summary>
        public static readonly DependencyProperty HoveredProperty =
            DependencyProperty.RegisterAttached("Hovered", typeof(ImageSource), typeof(ButtonIcon),
                new UIPropertyMetadata(null,
                    delegate (DependencyObject d, DependencyPropertyChangedEventArgs e)
                    {
                        d.SetValue(IsHoveredSuppliedPropertyKey, e.NewValue != null);
                    }));

        public static ImageSource GetHovered(DependencyObject obj)
        {
            return (ImageSource)obj.GetValue(HoveredProperty);
        }

        public static void SetHovered(DependencyObject obj, ImageSource value)
        {
            obj.SetValue(HoveredProperty, value);
        }

        public static readonly DependencyPropertyKey IsHoveredSuppliedPropertyKey =
            DependencyProperty.RegisterAttachedReadOnly("IsHoveredSupplied", typeof(bool), typeof(ButtonIcon),
                new UIPropertyMetadata(false));

        public static readonly DependencyProperty IsHoveredSuppliedProperty =
            IsHoveredSuppliedPropertyKey.DependencyProperty;

        public static bool GetIsHoveredSupplied(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsHoveredSuppliedProperty);
        }

        #endregion

        #region Counterpart for Disabled

        /// <summary>
        /// Same pairing: setting Disabled also updates IsDisabledSupplied.
        /// </summary>
        public static readonly DependencyProperty DisabledProperty =
            DependencyProperty.RegisterAttached("Disabled", typeof(ImageSource), typeof(ButtonIcon),
                new UIPropertyMetadata(null,
                    delegate (DependencyObject d, DependencyPropertyChangedEventArgs e)
                    {
                        d.SetValue(IsDisabledSuppliedPropertyKey, e.NewValue != null);
                    }));

        public static ImageSource GetDisabled(DependencyObject obj)
        {
            return (ImageSource)obj.GetValue(DisabledProperty);
        }

        public static void SetDisabled(DependencyObject obj, ImageSource value)
        {
            obj.SetValue(DisabledProperty, value);
        }

        public static readonly DependencyPropertyKey IsDisabledSuppliedPropertyKey =
            DependencyProperty.RegisterAttachedReadOnly("IsDisabledSupplied", typeof(bool), typeof(ButtonIcon),
                new UIPropertyMetadata(false));

        public static readonly DependencyProperty IsDisabledSuppliedProperty =
            IsDisabledSuppliedPropertyKey.DependencyProperty;

        public static bool GetIsDisabledSupplied(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsDisabledSuppliedProperty);
        }

        #endregion

        #region Counterpart for Checked

        /// <summary>
        /// Same pairing: setting Checked also updates IsCheckedSupplied.
        /// </summary>
        public static readonly DependencyProperty CheckedProperty =
            DependencyProperty.RegisterAttached("Checked", typeof(ImageSource), typeof(ButtonIcon),
                new UIPropertyMetadata(null,
                    delegate (DependencyObject d, DependencyPropertyChangedEventArgs e)
                    {
                        d.SetValue(IsCheckedSuppliedPropertyKey, e.NewValue != null);
                    }));

        public static ImageSource GetChecked(DependencyObject obj)
        {
            return (ImageSource)obj.GetValue(CheckedProperty);
        }

        public static void SetChecked(DependencyObject obj, ImageSource value)
        {
            obj.SetValue(CheckedProperty, value);
        }

        public static readonly DependencyPropertyKey IsCheckedSuppliedPropertyKey =
            DependencyProperty.RegisterAttachedReadOnly("IsCheckedSupplied", typeof(bool), typeof(ButtonIcon),
                new UIPropertyMetadata(false));

        public static readonly DependencyProperty IsCheckedSuppliedProperty =
            IsCheckedSuppliedPropertyKey.DependencyProperty;

        public static bool GetIsCheckedSupplied(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsCheckedSuppliedProperty);
        }

        #endregion

        #region Counterpart for Pressed

        /// <summary>
        /// Same pairing: setting Pressed also updates IsPressedSupplied.
        /// </summary>
        public static readonly DependencyProperty PressedProperty =
            DependencyProperty.RegisterAttached("Pressed", typeof(ImageSource), typeof(ButtonIcon),
                new UIPropertyMetadata(null,
                    delegate (DependencyObject d, DependencyPropertyChangedEventArgs e)
                    {
                        d.SetValue(IsPressedSuppliedPropertyKey, e.NewValue != null);
                    }));

        public static ImageSource GetPressed(DependencyObject obj)
        {
            return (ImageSource)obj.GetValue(PressedProperty);
        }

        public static void SetPressed(DependencyObject obj, ImageSource value)
        {
            obj.SetValue(PressedProperty, value);
        }

        public static readonly DependencyPropertyKey IsPressedSuppliedPropertyKey =
            DependencyProperty.RegisterAttachedReadOnly("IsPressedSupplied", typeof(bool), typeof(ButtonIcon),
                new UIPropertyMetadata(false));

        public static readonly DependencyProperty IsPressedSuppliedProperty =
            IsPressedSuppliedPropertyKey.DependencyProperty;

        public static bool GetIsPressedSupplied(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsPressedSuppliedProperty);
        }

        #endregion

        #region Counterpart for InternalEffectiveSource

        /// <summary>
        /// Follows the same pattern as the state images, and its flag tracks whether an effective
        /// source is currently set.
        /// </summary>
        public static readonly DependencyProperty InternalEffectiveSourceProperty =
            DependencyProperty.RegisterAttached("InternalEffectiveSource", typeof(ImageSource), typeof(ButtonIcon),
                new UIPropertyMetadata(null,
                    delegate (DependencyObject d, DependencyPropertyChangedEventArgs e)
                    {
                        d.SetValue(IsInternalEffectiveSourceSuppliedPropertyKey, e.NewValue != null);
                    }));

        public static ImageSource GetInternalEffectiveSource(DependencyObject obj)
        {
            return (ImageSource)obj.GetValue(InternalEffectiveSourceProperty);
        }

        public static void SetInternalEffectiveSource(DependencyObject obj, ImageSource value)
        {
            obj.SetValue(InternalEffectiveSourceProperty, value);
        }

        public static readonly DependencyPropertyKey IsInternalEffectiveSourceSuppliedPropertyKey =
            DependencyProperty.RegisterAttachedReadOnly("IsInternalEffectiveSourceSupplied", typeof(bool), typeof(ButtonIcon),
                new UIPropertyMetadata(false));

        public static readonly DependencyProperty IsInternalEffectiveSourceSuppliedProperty =
            IsInternalEffectiveSourceSuppliedPropertyKey.DependencyProperty;

        public static bool GetIsInternalEffectiveSourceSupplied(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsInternalEffectiveSourceSuppliedProperty);
        }

        #endregion

        #region Counterpart for VerticalPlacement

        /// <summary>
        /// Defaults to Inline when not set on an element.
        /// </summary>
        public static readonly DependencyProperty VerticalPlacementProperty =
            DependencyProperty.RegisterAttached("VerticalPlacement", typeof(ButtonIconVerticalPlacement), typeof(ButtonIcon),
                new UIPropertyMetadata(ButtonIconVerticalPlacement.Inline));

        public static ButtonIconVerticalPlacement GetVerticalPlacement(DependencyObject obj)
        {
            return (ButtonIconVerticalPlacement)obj.GetValue(VerticalPlacementProperty);
        }

        public static void SetVerticalPlacement(DependencyObject obj, ButtonIconVerticalPlacement value)
        {
            obj.SetValue(VerticalPlacementProperty, value);
        }

        #endregion

        #region Counterpart for HorizontalAlignment

        /// <summary>
        /// Defaults to Left when not set on an element.
        /// </summary>
        public static readonly DependencyProperty HorizontalAlignmentProperty =
            DependencyProperty.RegisterAttached("HorizontalAlignment", typeof(ButtonIconHorizontalAlignment), typeof(ButtonIcon),
                new UIPropertyMetadata(ButtonIconHorizontalAlignment.Left));

        public static ButtonIconHorizontalAlignment GetHorizontalAlignment(DependencyObject obj)
        {
            return (ButtonIconHorizontalAlignment)obj.GetValue(HorizontalAlignmentProperty);
        }

        public static void SetHorizontalAlignment(DependencyObject obj, ButtonIconHorizontalAlignment value)
        {
            obj.SetValue(HorizontalAlignmentProperty, value);
        }

        #endregion
    }

    /// <summary>
    /// Attached behavior that writes String.Format(Format, FormatTarget) into FormattedText
    /// whenever either input changes.
    /// </summary>
    public static class DynamicFormatter
    {
        // Using a DependencyProperty as the backing store for Format.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty FormatProperty =
            DependencyProperty.RegisterAttached("Format", typeof(string), typeof(DynamicFormatter), new PropertyMetadata(FormatParametersChanged));

        public static string GetFormat(DependencyObject obj)
        {
            return (string)obj.GetValue(FormatProperty);
        }

        public static void SetFormat(DependencyObject obj, string value)
        {
            obj.SetValue(FormatProperty, value);
        }
        // Using a DependencyProperty as the backing store for FormatTarget.  This enables animation, styling, binding, etc...

        public static readonly DependencyProperty FormatTargetProperty =
            DependencyProperty.RegisterAttached("FormatTarget", typeof(string), typeof(DynamicFormatter), new PropertyMetadata(FormatParametersChanged));

        public static string GetFormatTarget(DependencyObject obj)
        {
            return (string)obj.GetValue(FormatTargetProperty);
        }

        public static void SetFormatTarget(DependencyObject obj, string value)
        {
            obj.SetValue(FormatTargetProperty, value);
        }

        // Using a DependencyProperty as the backing store for FormattedText.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty FormattedTextProperty =
            DependencyProperty.RegisterAttached("FormattedText", typeof(string), typeof(DynamicFormatter));

        public static string GetFormattedText(DependencyObject obj)
        {
            return (string)obj.GetValue(FormattedTextProperty);
        }

        public static void SetFormattedText(DependencyObject obj, string value)
        {
            obj.SetValue(FormattedTextProperty, value);
        }

        /// <summary>
        /// Runs for changes to either Format or FormatTarget and reads both current values, so the
        /// order in which they are set does not matter. Example: Format "Total: {0}" with target
        /// "5" gives "Total: 5".
        /// </summary>
        private static void FormatParametersChanged(DependencyObject d, DependencyPropertyChangedEventArgs args)
        {
            string formatString = GetFormat(d);
            string target = GetFormatTarget(d);
            string formattedText = "";
            // A null format gives an empty string rather than leaving the previous text.
            if (formatString != null)
            {
                try
                {
                    // Uses the current culture. The target is a string, so culture affects only
                    // format items that could apply to it, and a null target renders as empty
                    // text.
                    formattedText = String.Format(CultureInfo.CurrentCulture, formatString, target);
                }
                catch (System.FormatException)
                {
                    // A malformed pattern such as "{1}", which refers to an argument that does not
                    // exist, yields an empty string instead of an exception.
                    formattedText = "";
                }
            }
            // Always written, even when empty, so FormattedText never keeps stale text after an
            // input change.
            SetFormattedText(d, formattedText);
        }
    }

    /// <summary>
    /// Maps true to Hidden and false to Visible, so a hidden element still takes up layout space.
    /// </summary>
    public class HiddenToVisibilityConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The value must be a boxed bool; null or another type makes the cast throw.
            return (System.Boolean)value ? System.Windows.Visibility.Hidden : System.Windows.Visibility.Visible;
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Everything other than Visible, including Collapsed, converts back to true.
            System.Windows.Visibility visibility = (System.Windows.Visibility)value;
            if (visibility == System.Windows.Visibility.Visible)
                return false;
            return true;
        }
    }

    /// <summary>
    /// Maps true to Visible and false to Collapsed, so a hidden element takes no layout space.
    /// </summary>
    public class BooleanCollapseToVisibilityConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return (System.Boolean)value ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Both Hidden and Collapsed convert back to false.
            System.Windows.Visibility visibility = (System.Windows.Visibility)value;
            if (visibility == System.Windows.Visibility.Visible)
                return true;
            return false;
        }
    }

    /// <summary>
    /// One-way: null hides the element without reserving space, and any other value shows it.
    /// </summary>
    public class NullToCollapseVisibilityConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return (value == null) ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new FrameworkException("Can not convert back.");
        }
    }

    [System.Windows.Data.ValueConversion(typeof(string), typeof(System.Windows.Visibility))]
    public class StringToVisibilityConverter : System.Windows.Data.IValueConverter
    {
        /// <summary>
        /// A null, empty or non-string value collapses; "as" turns non-strings into null.
        /// Whitespace such as " " counts as text and shows the element.
        /// </summary>
        public object Convert(object value, Type targetType,
                             object parameter, System.Globalization.CultureInfo culture)
        {
            string s = value as string;
            return string.IsNullOrEmpty(s)
               ? Visibility.Collapsed : Visibility.Visible;
        }

        public object ConvertBack(object value, Type targetType,
                                  object parameter, System.Globalization.CultureInfo culture)
        {
            throw new FrameworkException("Not implemented");
        }
    }

    [System.Windows.Data.ValueConversion(typeof(string), typeof(System.Windows.Visibility))]
    public class StringToVisibilityConverter2 : System.Windows.Data.IValueConverter
    {
        /// <summary>
        /// Parses a Visibility name such as "Hidden". The match is case-sensitive by default, and
        /// an unknown name makes Enum.Parse throw.
        /// </summary>
        public object Convert(object value, Type targetType,
                             object parameter, System.Globalization.CultureInfo culture)
        {
            string s = (string)value;
            return (Visibility)Enum.Parse(typeof(System.Windows.Visibility), s);
        }

        public object ConvertBack(object value, Type targetType,
                                  object parameter, System.Globalization.CultureInfo culture)
        {
            // Round-trips through the enum name, so ConvertBack(Convert("Collapsed")) returns
            // "Collapsed".
            return ((Visibility)value).ToString();
        }
    }

    /// <summary>
    /// Layout rounding helpers that work on copies of value types, so callers' values are never
    /// changed.
    /// </summary>
    public static class MathExtensions
    {
        #region Size

        /// <summary>
        /// Returns new <see cref="Size"/> which is created from input <paramref name="value"/> by ceiling its horizontal and vertical components.
        /// It's used to prevent blurring when element is contained within clipped scroll viewer.
        /// </summary>
        public static Size Ceiling(this Size value)
        {
            // Example: 10.2 by 3.0 becomes 11 by 3.
            return new Size(Math.Ceiling(value.Width), Math.Ceiling(value.Height));
        }

        /// <summary>
        /// Returns fractional rest of a <paramref name="value"/>.
        /// </summary>
        /// <example>0.75.FloorRest() == 0.75</example>
        /// <example>0.FloorRest() == 0.0</example>
        /// <example>(-0.25).FloorRest() == 0.75</example>
        public static double FloorRest(this double value)
        {
            return value - Math.Floor(value);
        }

        /// <summary>
        /// Returns new <see cref="Point"/> which is created from input <paramref name="value"/> by "FloorRest" its horizontal and vertical components.
        /// It's used to prevent blurring when element is contained within clipped scroll viewer.
        /// </summary>
        public static Point FloorRest(this Point value)
        {
            // Example: (1.25, -0.5) becomes (0.25, 0.5); each component lands in the range 0
            // inclusive to 1 exclusive.
            return new Point(FloorRest(value.X), FloorRest(value.Y));
        }

        /// <summary>
        /// Returns new <see cref="Size"/> which is created from input <paramref name="value"/> by flooring its horizontal and vertical components.
        /// It's used to avoid obscuring part of an element when element is located near clipping boundary.
        /// </summary>
        public static Size Floor(this Size value)
        {
            // Example: 10.8 by 3.0 becomes 10 by 3.
            return new Size(Math.Floor(value.Width), Math.Floor(value.Height));
        }

        /// <summary>
        /// Returns new <see cref="Vector"/> which is created from input <paramref name="value"/> by flooring its horizontal and vertical components.
        /// It's used to avoid obscuring part of an element when element is located near clipping boundary.
        /// </summary>
        public static Vector Floor(this Vector value)
        {
            // Rounds toward negative infinity, so (-0.5, 1.5) becomes (-1, 1).
            return new Vector(Math.Floor(value.X), Math.Floor(value.Y));
        }

        /// <summary>
        /// Returns <see cref="Size"/> obtained by adding <paramref name="offset"/> to <paramref name="value"/>.
        /// </summary>
        public static Size Add(this Size value, Vector offset)
        {
            return value.Add(offset.X, offset.Y);
        }

        /// <summary>
        /// Returns <see cref="Size"/> obtained by adding <paramref name="offsetX"/> and <paramref name="offsetY"/> to <paramref name="value"/>.
        /// </summary>
        public static Size Add(this Size value, double offsetX, double offsetY)
        {
            // Size rejects negative dimensions, so an offset that takes a width or height below
            // zero throws instead of clamping.
            return new Size(value.Width + offsetX, value.Height + offsetY);
        }

        #endregion

        #region Rect

        /// <summary>
        /// Returns this <paramref name="value"/>, but translated by an offset
        /// </summary>
        public static Rect OffsetBy(this Rect value, Vector offset)
        {
            // Rect is a struct, so Offset changes this local copy and the caller's value stays as
            // it was. Rect.Empty cannot be offset and throws.
            var result = value;
            result.Offset(offset);
            return result;
        }

        #endregion

        #region Vector

        /// <summary>
        /// Compares two vectors according to the X and Y axis, with the given tolerance when comparing their values.
        /// </summary>
        public static bool IsWithinTolerance(this Vector self, Vector value, double delta)
        {
            // Uses strict less-than on each axis: (1,1) against (1.05,0.98) with delta 0.1 gives
            // true, and delta 0 always gives false.
            return Math.Abs(self.X - value.X) < delta &&
                    Math.Abs(self.Y - value.Y) < delta;
        }

        #endregion
    }
    /// <summary>
    /// One-way converter that yields true for any non-null value and false for null.
    /// </summary>
    public class NotNullConverter: System.Windows.Data.IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value != null;
        }
        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new System.NotImplementedException();
        }
    }
    /// <summary>
    /// Exposes Value as Source, or Fallback when Source is null. As an invisible element it can sit
    /// in the logical tree and bind without drawing.
    /// </summary>
    public class NullFallback : InvisibleHelperElement
    {
        public static readonly DependencyProperty SourceProperty = DependencyProperty.Register("Source", typeof(string), typeof(NullFallback), new PropertyMetadata(UpdateValue));
        public string Source
        {
            get
            {
                return (string)GetValue(SourceProperty);
            }
            set
            {
                SetValue(SourceProperty, value);
            }

        }

        public static readonly DependencyProperty FallbackProperty = DependencyProperty.Register("Fallback", typeof(string), typeof(NullFallback), new PropertyMetadata(UpdateValue));
        public string Fallback
        {
            get
            {
                return (string)GetValue(FallbackProperty);
            }
            set
            {
                SetValue(FallbackProperty, value);
            }
        }

        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(string), typeof(NullFallback));
        public string Value
        {
            get
            {
                return (string)GetValue(ValueProperty);
            }
            set
            {
                SetValue(ValueProperty, value);
            }
        }

        /// <summary>
        /// Both Source and Fallback trigger this, so Value follows whichever changes. An empty
        /// string counts as non-null, so Source "" wins over Fallback. A value written to Value
        /// directly is replaced on the next change.
        /// </summary>
        private static void UpdateValue(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var fallback = (NullFallback)d;
            fallback.Value = fallback.Source ?? fallback.Fallback;
        }
    }
    /// <summary>
    /// Gives a non-generic name for the string case of the generic base, and adds no members.
    /// </summary>
    public class LocalizedDynamicString : DoubleDynamicResourceBase<string>
    {
    }
}
