/*
 * Custom header control that lets its window be dragged, minimized, maximized or restored, and
 * closed, and that forwards a home button to both an event and a command. The static constructor
 * registers three class handlers once: left presses start a drag, left double-clicks toggle
 * maximize, and button clicks are routed by the button's Name. OnInitialized finds the containing
 * window, copies its maximized state into IsMaximized and keeps it current through StateChanged,
 * so the header must already be inside a window when it initializes. The home command reaches the
 * template button from both OnApplyTemplate and the property callback, whichever runs later.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace Ellemex.Framework.UXLibrary.Controls
{
  #region WindowHeader
  /// <summary>
  /// Represents custom header for the applications.
  /// </summary>
  [TemplatePart(Name = "PART_HomeButton", Type = typeof(Button))]
  public class WindowHeader : Control
  {
    #region [ Properties ]

    /// <summary>
    /// Determines if window drag is handled by this control instance.
    /// </summary>
    public static readonly DependencyProperty HandleDragWindowProperty = DependencyProperty.Register("HandleDragWindow", typeof(bool), typeof(WindowHeader), new UIPropertyMetadata(true));

    /// <summary>
    /// Determines if this control is showing minimize-restore-maximize buttons.
    /// </summary>
    public static readonly DependencyProperty ShowWindowControlButtonsProperty = DependencyProperty.Register("ShowWindowControlButtons", typeof(bool), typeof(WindowHeader), new UIPropertyMetadata(true));

    /// <summary>
    /// Determines that containing window is maximized.
    /// </summary>
    public static readonly DependencyProperty IsMaximizedProperty = DependencyProperty.Register("IsMaximized", typeof(bool), typeof(WindowHeader), new UIPropertyMetadata(false));

    /// <summary>
    /// Determines the main menu property
    /// </summary>
    public static readonly DependencyProperty MenuProperty = DependencyProperty.Register("Menu", typeof(Menu), typeof(WindowHeader));

    /// <summary>
    /// Template button that receives HomeButtonCommand; it is null until a template containing
    /// PART_HomeButton is applied.
    /// </summary>
    private Button homeButton;

    /// <summary>
    /// Determines if window drag is handled by this control instance.
    /// </summary>
    public bool HandleDragWindow
    {
      // When false, left presses on the header no longer start DragMove.
      get { return (bool)GetValue(HandleDragWindowProperty); }
      set { SetValue(HandleDragWindowProperty, value); }
    }

    /// <summary>
    /// Determines if this control is showing minimize-restore-maximize buttons.
    /// </summary>
    public bool ShowWindowControlButtons
    {
      // Also gates the maximize toggle in ButtonMaximize_Click, including the one triggered by
      // double-click.
      get { return (bool)GetValue(ShowWindowControlButtonsProperty); }
      set { SetValue(ShowWindowControlButtonsProperty, value); }
    }

    /// <summary>
    /// Determines that containing window is maximized.
    /// </summary>
    public bool IsMaximized
    {
      // Only mirrors the window. Writing it does not resize the window, and the next StateChanged
      // overwrites it.
      get { return (bool)GetValue(IsMaximizedProperty); }
      set { SetValue(IsMaximizedProperty, value); }
    }

    /// <summary>
    /// Determines the main menu property
    /// </summary>
    public Menu Menu
    {
      get { return (Menu)GetValue(MenuProperty); }
      set { SetValue(MenuProperty, value); }
    }

    /// <summary>
    /// Determines the main menu command.
    /// </summary>
    public static readonly DependencyProperty HomeButtonCommandProperty = DependencyProperty.Register("HomeButtonCommand",
                                                                                                          typeof(ICommand),
                                                                                                          typeof(WindowHeader),
                                                                                                          new PropertyMetadata(new PropertyChangedCallback((d, e) =>
                                                                                                          {
                                                                                                            // The callback pushes a changed command to the
                                                                                                            // template button at once. Before the template
                                                                                                            // exists, homeButton is null and OnApplyTemplate
                                                                                                            // does the push later.
                                                                                                            var c = (WindowHeader)d;
                                                                                                            if (c.homeButton != null) { c.homeButton.Command = c.HomeButtonCommand; }
                                                                                                          })));

    /// <summary>
    /// Determines the main menu command.
    /// </summary>
    [Localizability(LocalizationCategory.NeverLocalize)]
    public ICommand HomeButtonCommand
    {
      get { return (ICommand)GetValue(HomeButtonCommandProperty); }
      set { SetValue(HomeButtonCommandProperty, value); }
    }

    #endregion [ Properties ]

    #region [ Constructors ]

    /// <summary>
    /// Initializes static instance of the WindowHeader class and sets up default values for the control.
    /// </summary>
    static WindowHeader()
    {
      // Adding the event handler, which processes click on all header related buttons
      EventManager.RegisterClassHandler(typeof(WindowHeader), ButtonBase.ClickEvent, new RoutedEventHandler(OnButtonClick));
      // Adding avent handler, which processes double click to control itself
      EventManager.RegisterClassHandler(typeof(WindowHeader), Control.MouseDoubleClickEvent, new MouseButtonEventHandler(OnControlMouseDoubleClick));
      // Adding avent handler, which processes dragging the window by its header background
      EventManager.RegisterClassHandler(typeof(WindowHeader), UIElement.MouseLeftButtonDownEvent, new RoutedEventHandler(OnUIElementMouseLeftButtonDown));
    }
    #endregion [ Constructors ]

    #region [ Events ]
    /// <summary>
    /// Event raised when Home button is clicked.
    /// </summary>
    public event RoutedEventHandler HomeButtonClick = delegate { };

    #endregion

    #region [ Methods ]
    #region init
    /// <summary>
    /// Initializes link for further state and value change processing and sets up initial values for header properties, which are needed on initialization.
    /// </summary>
    /// <param name="e">The event data.</param>
    protected override void OnInitialized(EventArgs e)
    {
      base.OnInitialized(e);

      // GetWindow returns null when the header is not yet inside a window. In that case
      // IsMaximized stays false, and StateChanged is not subscribed, because this is the only
      // place that subscribes it.
      var wnd = Window.GetWindow(this);

      if (wnd == null) { return; }

      IsMaximized = wnd.WindowState == WindowState.Maximized; // Initializing the Is Maximized state

      // The subscription is never removed, so the window's event keeps a reference to this header
      // for as long as the window lives.
      wnd.StateChanged += window_StateChanged;
    }

    public override void OnApplyTemplate()
    {
      base.OnApplyTemplate();

      homeButton = GetTemplateChild("PART_HomeButton") as Button;
      // A null command is not pushed here, so a newly applied button keeps whatever Command its
      // template gave it.
      if (homeButton != null && HomeButtonCommand != null)
      {
        homeButton.Command = HomeButtonCommand;
      }
    }
    #endregion init

    #region state
    private void window_StateChanged(object sender, EventArgs e)
    {
      var wnd = Window.GetWindow(this);

      if (wnd == null) { return; }

      // Minimized and Normal both give false.
      IsMaximized = wnd.WindowState == WindowState.Maximized;
    }
    #endregion state

    #region event keel: dispatchers
    /// <summary>
    /// Routes drag event to the window
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The Event data.</param>
    private static void OnUIElementMouseLeftButtonDown(object sender, RoutedEventArgs e)
    {
      // The sender is the header the class handler fired on. The handler was registered without
      // handledEventsToo, so presses that a child button already handled never arrive here and do
      // not start a drag.
      var header = sender as WindowHeader;
      if (header == null) { return; }

      if (!header.HandleDragWindow) { return; }

      var wind = Window.GetWindow(header);
      if (wind == null) { return; }

      wind.DragMove();
      // DragMove returns once the button is released. Marking the press handled keeps it from
      // bubbling to the window's own handlers.
      e.Handled = true;
    }

    private static void OnControlMouseDoubleClick(object sender, MouseButtonEventArgs e)
    {
      // Only the left button toggles, and the toggle still depends on ShowWindowControlButtons.
      if (e.ChangedButton == MouseButton.Left)
      {
        ButtonMaximize_Click(sender, e);
      }
    }

    /// <summary>
    /// Processes button click from any instance of the header control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The Event data.</param>
    private static void OnButtonClick(object sender, RoutedEventArgs e)
    {
      var b = e.OriginalSource as FrameworkElement;
      if (b == null) { return; }

      // OriginalSource is the clicked element itself. Its Name must match one of the names below
      // exactly.
      switch (b.Name)
      {
        case "MinimizeButton": ButtonMinimize_Click(sender, e); break;
        case "MaximizeButton": ButtonMaximize_Click(sender, e); break;
        case "CloseButton": ButtonClose_Click(sender, e); break;
        // The home button is matched by its template part name, unlike the three window buttons.
        case "PART_HomeButton": ButtonHome_Click(sender, e); break;
        default: System.Diagnostics.Trace.TraceWarning("UX Library WindowHeader: button with name: " + b.Name + " is unknown."); break;
      }
    }
    #endregion event keel: dispatchers

    #region event keel: Button click handlers
    /// <summary>
    /// Handles close button click
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The Event data.</param>
    private static void ButtonClose_Click(object sender, RoutedEventArgs e)
    {
      // The sender is the header, so this closes the window that hosts it. Closing handlers on
      // that window can still cancel.
      Window window = Window.GetWindow(sender as DependencyObject);
      if (window == null) { return; }
      window.Close();
      e.Handled = true;
    }

    /// <summary>
    /// Handles minimize button click
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The Event data.</param>
    private static void ButtonMinimize_Click(object sender, RoutedEventArgs e)
    {
      var window = Window.GetWindow(sender as DependencyObject);
      if (window == null) { return; }
      window.WindowState = WindowState.Minimized;
      e.Handled = true;
    }

    /// <summary>
    /// Handles maximize button click
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The Event data.</param>
    private static void ButtonMaximize_Click(object sender, RoutedEventArgs e)
    {
      var header = sender as WindowHeader;
      if (header == null) { return; }

      // With the window buttons hidden, neither a button nor a double-click can change the window
      // size.
      if (!header.ShowWindowControlButtons) { return; }

      var wnd = Window.GetWindow(header);
      if (wnd == null) { return; }

      // Normal becomes Maximized; Maximized and also Minimized become Normal.
      if (wnd.WindowState == WindowState.Normal)
        wnd.WindowState = WindowState.Maximized;
      else
        wnd.WindowState = WindowState.Normal;

      e.Handled = true;
    }

    /// <summary>
    /// Handles home button click
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The Event data.</param>
    private static void ButtonHome_Click(object sender, RoutedEventArgs e)
    {
      var header = sender as WindowHeader;
      if (header == null) { return; }
      // HomeButtonClick starts as an empty delegate, so it is never null here. e.Handled is left
      // false, so the click keeps bubbling. The command set on the button runs independently of
      // this event.
      header.HomeButtonClick(sender, e);
    }
    #endregion event keel: Button click handlers
    #endregion
  }
  #endregion
}
