namespace Ellemex.Framework.UXLibrary.Dialogs
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.Collections.Generic;
    using System.ComponentModel;

    /// <summary>
    /// Enumeration used as return value for predefined buttons.
    /// </summary>
    public enum PredefinedButtonId
    {
        /// <summary>Ok (default) button.</summary>
        Ok,
        /// <summary>Cancel button.</summary>
        Cancel,
        /// <summary>Retry button.</summary>
        Retry,
        /// <summary>Yes button.</summary>
        Yes,
        /// <summary>No button.</summary>
        No,
        /// <summary>Abort button.</summary>
        Abort,
        /// <summary>Try again button.</summary>
        TryAgain,
        /// <summary>Continue button.</summary>
        Continue,
    }

    /// <summary>
    /// Delegate type of predefined button click handler.
    /// </summary>
    /// <param name="sender">The object where the event handler is attached.</param>
    /// <param name="e">The event data.</param>
    public delegate void PredefinedButtonClickEventHandler(object sender, PredefinedButtonClickEventArgs e);

    /// <summary>
    /// Event arguments class for the <see cref="WindowWithButtons.PredefinedButtonClick"/> event.
    /// </summary>
    public class PredefinedButtonClickEventArgs : RoutedEventArgs
    {
        /// <summary>
        /// Value returned indicating the button click.
        /// </summary>
        public PredefinedButtonId Button { get; set; }

        /// <summary>
        /// Constructor.
        /// </summary>
        public PredefinedButtonClickEventArgs() : base() { }

        /// <summary>
        /// Constructor that accepts the event information.
        /// </summary>
        /// <param name="routedEvent">The routed event to be handled.</param>
        public PredefinedButtonClickEventArgs(RoutedEvent routedEvent) : base(routedEvent) { }

        /// <summary>
        /// Constructor that accepts the event information and 
        /// sets the <see cref="RoutedEventArgs.Source"/> property to a new value. 
        /// </summary>
        /// <param name="routedEvent">The routed event to be handled.</param>
        /// <param name="source">New value for the source of the event.</param>
        public PredefinedButtonClickEventArgs(RoutedEvent routedEvent, object source)
            : base(routedEvent, source)
        { }
    }

    /// <summary>
    /// A window (Window derived class) that provides programmer with a pool of predefined buttons
    /// to use along with them.
    /// </summary>
    [TemplatePart(Name = "PART_ButtonBar", Type = typeof(Panel))]
    public class WindowWithButtons : Window
    {
        /// <summary>
        /// A simple object that can appear on the window and provide a user with
        /// visual hints to help understand the functionality purpose.
        /// </summary>
        public object HintText
        {
            get { return this.GetValue(HintTextProperty); }
            set { this.SetValue(HintTextProperty, value); }
        }

        /// <summary>
        /// Default instance constructor.
        /// </summary>
        public WindowWithButtons()
        {
            InternalButtons = new ObservableCollection<ButtonBase>();

            Buttons = new ObservableCollection<ButtonBase>();
            Buttons.CollectionChanged += ButtonCollectionChanged;
        }

        #region Public interface

        /// <summary>
        /// Custom buttons to be shown along with predefined ones.
        /// </summary>
        /// <remarks>
        /// If the button identifier (i.e. the &lt;Control&gt;.Tag property) is of type PredefinedButtonId
        /// then the button's click updates <see cref="DialogResultPredefined"/> property
        /// with the value from this button's Tag and closes the window.
        /// </remarks>
        public ObservableCollection<ButtonBase> Buttons
        {
            get { return (ObservableCollection<ButtonBase>)GetValue(ButtonsProperty); }
            private set { SetValue(ButtonsProperty, value); }
        }

        /// <summary>
        /// Predefined buttons requested by the caller.
        /// To be shown creating appropriate controls bar at the bottom of the window.
        /// </summary>
        [TypeConverter(typeof(PredefinedButtonsConverter))]
        public PredefinedButtonId[] PredefinedButtons
        {
            get { return (PredefinedButtonId[])GetValue(PredefinedButtonsProperty); }
            set { SetValue(PredefinedButtonsProperty, value); }
        }

        /// <summary>
        /// Tells to use this button as default one on the caller's request.
        /// </summary>
        public PredefinedButtonId? DefaultPredefinedButton { get; set; }

        #endregion

        #region Private implementation

        private static void OnButtonsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            WindowWithButtons dlg = (WindowWithButtons)d;

            dlg.UpdateInternalButtons();
        }

        void ButtonCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            UpdateInternalButtons();
        }

        void UpdateInternalButtons()
        {
            InternalButtons.Clear();
            if (Buttons != null)
            {
                foreach (ButtonBase b in Buttons)
                {
                    if (b.Tag is PredefinedButtonId)
                    {
                        b.Click -= new RoutedEventHandler(OnPredefinedButtonClick);
                        b.Click += new RoutedEventHandler(OnPredefinedButtonClick);
                    }
                    InternalButtons.Add(b);
                }
            }
            foreach (ButtonBase b in CreateDefaultButtons())
            {
                InternalButtons.Add(b);
            }

            InternalHasButtons = InternalButtons.Count > 0;
            FillButtonBar();
        }

        /// <summary>
        /// Puts the buttons into the template's PART_ButtonBar.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            if (buttonBar != null) buttonBar.Children.Clear();
            buttonBar = GetTemplateChild("PART_ButtonBar") as Panel;
            FillButtonBar();
        }

        void FillButtonBar()
        {
            if (buttonBar == null) return;
            buttonBar.Children.Clear();
            foreach (ButtonBase b in InternalButtons)
            {
                buttonBar.Children.Add(b);
            }
        }

        Panel buttonBar;

        internal ObservableCollection<ButtonBase> InternalButtons
        {
            get { return (ObservableCollection<ButtonBase>)GetValue(InternalButtonsProperty); }
            private set { SetValue(InternalButtonsProperty, value); }
        }

        public bool InternalHasButtons
        {
            get { return (bool)GetValue(InternalHasButtonsProperty); }
            set { SetValue(InternalHasButtonsProperty, value); }
        }

        IEnumerable<ButtonBase> CreateDefaultButtons()
        {
            if (PredefinedButtons == null) yield break;
            foreach (PredefinedButtonId id in PredefinedButtons)
            {
                Button button = new Button()
                {
                    Tag = id,
                    IsDefault = id == DefaultPredefinedButton,
                    IsCancel = id == PredefinedButtonId.Cancel
                };

                button.Click += new RoutedEventHandler(OnPredefinedButtonClick);

                button.SetResourceReference(ContentProperty, defaultButtonTexts[id]);

                yield return button;
            }
        }

        void OnPredefinedButtonClick(object sender, RoutedEventArgs e)
        {
            ButtonBase button = (ButtonBase)e.Source;
            PredefinedButtonId id = (PredefinedButtonId)button.Tag;

            RaisePredefinedButtonClickEvent(id);

            DialogResultPredefined = id;
            Close();
        }

        /// <summary>
        /// The predefined button the user has clicked to close the window.
        /// </summary>
        public PredefinedButtonId? DialogResultPredefined
        {
            get; protected set;
        }

        /// <summary>
        /// Adds or removes a handler for the PredefinedButtonClick event for this element.
        /// </summary>
        public event PredefinedButtonClickEventHandler PredefinedButtonClick
        {
            add { AddHandler(PredefinedButtonClickEvent, value); }
            remove { RemoveHandler(PredefinedButtonClickEvent, value); }
        }

        void RaisePredefinedButtonClickEvent(PredefinedButtonId id)
        {
            RaiseEvent(new PredefinedButtonClickEventArgs(PredefinedButtonClickEvent, this) { Button = id });
        }

        #endregion

        #region Private data

        public static readonly DependencyProperty HintTextProperty = DependencyProperty.Register(
            "HintText", typeof(object), typeof(WindowWithButtons), new UIPropertyMetadata(null));

        public static readonly DependencyProperty ButtonsProperty = DependencyProperty.Register(
            "Buttons", typeof(ObservableCollection<ButtonBase>), typeof(WindowWithButtons), new UIPropertyMetadata(OnButtonsChanged));

        public static readonly DependencyProperty PredefinedButtonsProperty = DependencyProperty.Register(
            "PredefinedButtons", typeof(PredefinedButtonId[]), typeof(WindowWithButtons), new UIPropertyMetadata(OnButtonsChanged));

        internal static readonly DependencyProperty InternalButtonsProperty = DependencyProperty.Register(
            "InternalButtons", typeof(ObservableCollection<ButtonBase>), typeof(WindowWithButtons));

        public static readonly DependencyProperty InternalHasButtonsProperty = DependencyProperty.Register(
            "InternalHasButtons", typeof(bool), typeof(WindowWithButtons));

        static Dictionary<PredefinedButtonId, string> defaultButtonTexts = new Dictionary<PredefinedButtonId, string>
        {
	        { PredefinedButtonId.Ok, "Ellemex.Framework.UXLibrary.OK" },
	        { PredefinedButtonId.Cancel, "Ellemex.Framework.UXLibrary.Cancel" },
            { PredefinedButtonId.Retry, "Ellemex.Framework.UXLibrary.Retry"},
            { PredefinedButtonId.Yes, "Ellemex.Framework.UXLibrary.Yes"},
            { PredefinedButtonId.No, "Ellemex.Framework.UXLibrary.No"},
            { PredefinedButtonId.Abort, "Ellemex.Framework.UXLibrary.Abort"},
            { PredefinedButtonId.TryAgain, "Ellemex.Framework.UXLibrary.TryAgain"},
            { PredefinedButtonId.Continue, "Ellemex.Framework.UXLibrary.Continue"},
        };

        // Using a RoutedEvent
        public static readonly RoutedEvent PredefinedButtonClickEvent = EventManager.RegisterRoutedEvent(
            "PredefinedButtonClick", RoutingStrategy.Bubble, typeof(PredefinedButtonClickEventHandler), typeof(WindowWithButtons));
        #endregion

    }
}
