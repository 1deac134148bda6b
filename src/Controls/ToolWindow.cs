/*
 * Custom-drawn tool window built on WindowWithButtons. It turns off the standard frame and lets
 * its template supply a title bar for dragging and a caption element that derived classes can
 * react to. It also records in CloseReason how the window was closed. The constructor sets
 * ByExplicitClose, and the predefined button click, the Esc key binding and the Close command each
 * overwrite it. A Win32 message hook added on Loaded flags a system-menu close, and two private
 * fields carry that flag from the hook through OnClosing to OnClosed, which then reports
 * BySystemMenu.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Interop;
using Ellemex.Framework.UXLibrary.Dialogs;

namespace Ellemex.Framework.UXLibrary.Controls
{
  /// <summary>
  /// Both template parts are looked up by name in OnApplyTemplate. Either may be absent, and then
  /// its drag or caption behaviour is simply not wired.
  /// </summary>
  [TemplatePart(Name = "PART_TitleBar", Type = typeof(Grid))]
  [TemplatePart(Name = "PART_Caption", Type = typeof(Grid))]
  public class ToolWindow : WindowWithButtons
  {
    #region [ Fields ]
    /// <summary>
    /// These template elements are kept so their MouseLeftButtonDown handlers can be removed when a
    /// new template is applied.
    /// </summary>
    private FrameworkElement titleBar;
    private FrameworkElement windowCaption;

    public static readonly DependencyProperty IsShowIconProperty;

    public static readonly DependencyProperty CaptionToolTipProperty;

    public static readonly DependencyProperty ShadowPositionProperty;

    public static readonly DependencyProperty CustomButtonsContentProperty;

    public static readonly DependencyProperty IsCloseButtonHiddenProperty;

    public static readonly DependencyProperty IsMinimizeButtonHiddenProperty;

    public static readonly DependencyProperty HasResizeBorderProperty;

    public static readonly DependencyProperty CornerRadiusProperty;

    /// <summary>
    /// Set by the message hook when a system close command arrives; OnClosing consumes it.
    /// </summary>
    private bool SystemMenuCloseInitiated;

    /// <summary>
    /// Carries a system-menu close from OnClosing to OnClosed. The next OnClosing also clears it,
    /// so a cancelled system-menu close does not mark a later close.
    /// </summary>
    private bool SystemMenuClosePending;
    #endregion [ Fields ]

    #region [ Properties ]

    /// <summary>
    /// Shared routed command created once in the static constructor. Executing it with a
    /// ToolWindowCloseReason parameter stores that reason before closing, as the Esc key binding
    /// does.
    /// </summary>
    public static RoutedUICommand ToolWindowClose { get; protected set; }
    #endregion [ Properties ]

    #region [ Constructors ]

    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "WPF will call it automatically")]
    [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "Probably a bug in FxCop")]
    static ToolWindow()
    {
      // Defaults are: icon hidden, shadow around, and minimize button hidden. The close button,
      // resize border and corner radius get the type defaults of false, false and zero.
      IsShowIconProperty = DependencyProperty.Register("IsShowIcon", typeof(bool), typeof(ToolWindow), new PropertyMetadata(false));

      CaptionToolTipProperty = DependencyProperty.Register("CaptionToolTip", typeof(string), typeof(ToolWindow));

      ShadowPositionProperty = DependencyProperty.Register("ShadowPosition", typeof(ShadowPosition), typeof(ToolWindow), new PropertyMetadata(ShadowPosition.Around));

      CustomButtonsContentProperty = DependencyProperty.Register("CustomButtonsContent", typeof(FrameworkElement), typeof(ToolWindow), new PropertyMetadata(null));

      IsCloseButtonHiddenProperty = DependencyProperty.Register("IsCloseButtonHidden", typeof(bool), typeof(ToolWindow));

      IsMinimizeButtonHiddenProperty = DependencyProperty.Register("IsMinimizeButtonHidden", typeof(bool), typeof(ToolWindow), new PropertyMetadata(true));

      HasResizeBorderProperty = DependencyProperty.Register("HasResizeBorder", typeof(bool), typeof(ToolWindow));

      CornerRadiusProperty = DependencyProperty.Register("CornerRadius", typeof(CornerRadius), typeof(ToolWindow));

      // The default template is looked up under the ToolWindow type key.
      DefaultStyleKeyProperty.OverrideMetadata(typeof(ToolWindow), new FrameworkPropertyMetadata(typeof(ToolWindow)));

      ToolWindowClose = new RoutedUICommand("ToolWindowClose", "Ellemex.Framework.UXLibrary.ToolWindow.CloseCommand", typeof(ToolWindow));

      // Adding the event handler, which processes click on all header related buttons
      EventManager.RegisterClassHandler(typeof(ToolWindow), ButtonBase.ClickEvent, new RoutedEventHandler(OnButtonClick));
    }

    public ToolWindow()
    {
      // This default reason is kept when Close is called from code without going through any of
      // the paths below.
      CloseReason = ToolWindowCloseReason.ByExplicitClose;

      // With no standard frame and a transparent surface, the template draws the whole window.
      // AllowsTransparency may only be set before the window is first shown.
      WindowStyle = WindowStyle.None;
      AllowsTransparency = true;

      // PredefinedButtonClick comes from the base class. This handler only stores the reason and
      // does not close the window itself.
      PredefinedButtonClick += (s, e) => {   CloseReason = ToolWindowCloseReason.ByPredefinedButtonAccept;  };

      // The hook needs the native window handle, which exists only once the window is shown, so it
      // is added on Loaded. The cast assumes the presentation source is an HwndSource.
      Loaded += (s, e) => ((HwndSource)PresentationSource.FromDependencyObject(this)).AddHook(ToolWindowProc);
    }
    #endregion [ Constructors ]

    #region [ WindowHeader properties ]

    public bool IsShowIcon
    {
      get
      {
        return (bool)GetValue(IsShowIconProperty);
      }
      set
      {
        SetValue(IsShowIconProperty, value);
      }
    }
    public string CaptionToolTip
    {
      get
      {
        return (string)GetValue(CaptionToolTipProperty);
      }
      set
      {
        SetValue(CaptionToolTipProperty, value);
      }
    }

    public ShadowPosition ShadowPosition
    {
      get
      {
        return (ShadowPosition)GetValue(ShadowPositionProperty);
      }
      set
      {
        SetValue(ShadowPositionProperty, value);
      }
    }

    public FrameworkElement CustomButtonsContent
    {
      get
      {
        return (FrameworkElement)GetValue(CustomButtonsContentProperty);
      }
      set
      {
        SetValue(CustomButtonsContentProperty, value);
      }
    }

    public bool IsCloseButtonHidden
    {
      get
      {
        return (bool)GetValue(IsCloseButtonHiddenProperty);
      }
      set
      {
        SetValue(IsCloseButtonHiddenProperty, value);
      }
    }

    public bool IsMinimizeButtonHidden
    {
      get
      {
        return (bool)GetValue(IsMinimizeButtonHiddenProperty);
      }
      set
      {
        SetValue(IsMinimizeButtonHiddenProperty, value);
      }
    }

    public bool HasResizeBorder
    {
      get
      {
        return (bool)GetValue(HasResizeBorderProperty);
      }
      set
      {
        SetValue(HasResizeBorderProperty, value);
      }
    }

    public CornerRadius CornerRadius
    {
      get
      {
        return (CornerRadius)GetValue(CornerRadiusProperty);
      }
      set
      {
        SetValue(CornerRadiusProperty, value);
      }
    }

    public ToolWindowCloseReason CloseReason { get; protected set; }

    #endregion [ WindowHeader properties ]

    #region [ Overriden ]

    /// <summary>
    /// Initializes this window.
    /// </summary>
    /// <param name="e"> The event data. </param>
    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "WPF will call it automatically")]
    protected override void OnInitialized(EventArgs e)
    {
      base.OnInitialized(e);

      // Esc, through the key binding below, and any other source of ToolWindowClose go to DoClose.
      // ApplicationCommands.Close goes to DoCloseByMenu, which always reports BySystemMenu.
      CommandBindings.Add(new CommandBinding(ToolWindowClose, DoClose, CanClose));
      CommandBindings.Add(new CommandBinding(ApplicationCommands.Close, DoCloseByMenu, CanClose));
      // Esc carries ByEsc as the command parameter, and DoClose copies it into CloseReason before
      // closing.
      InputBindings.Add(new KeyBinding {
        Command = ToolWindowClose,
        CommandTarget = this,
        CommandParameter = ToolWindowCloseReason.ByEsc,
        Key = Key.Escape
      });
    }

    public override void OnApplyTemplate()
    {
      base.OnApplyTemplate();

      // Templates can be reapplied, so the handler is taken off the previous title bar before the
      // element is looked up again. Otherwise the old element would keep calling DragMove.
      if (titleBar != null)
      {
        titleBar.MouseLeftButtonDown -= _TitleBar_MouseLeftButtonDown;
      }

      titleBar = GetTemplateChild("PART_TitleBar") as FrameworkElement;

      if (titleBar != null)
      {
        titleBar.MouseLeftButtonDown += _TitleBar_MouseLeftButtonDown;
      }

      // Same swap for the caption element. If it is absent, windowCaption stays null and no
      // handler is attached.
      if (windowCaption != null)
      {
        windowCaption.MouseLeftButtonDown -= _WindowCaption_MouseLeftButtonDown;
      }

      windowCaption = GetTemplateChild("PART_Caption") as FrameworkElement;

      if (windowCaption != null)
      {
        windowCaption.MouseLeftButtonDown += _WindowCaption_MouseLeftButtonDown;
      }
    }

    private void _TitleBar_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
      // Moves the window with the mouse while the left button stays down; it is reached only from
      // the title bar's MouseLeftButtonDown.
      DragMove();
    }

    private void _WindowCaption_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
      // A true result from the override marks the press handled. Ancestors such as the title bar,
      // if the caption sits inside it, then do not receive the bubbling event, so no drag starts.
      if (OnCaptionMouseLeftButtonDown() == true)
      {
        e.Handled = true;
      }
    }

      /// <summary>
      /// Override point for derived windows. The base returns false, so caption presses pass on
      /// unchanged.
      /// </summary>
      protected virtual bool OnCaptionMouseLeftButtonDown()
      {
          return false;
      }

    #endregion [ Overriden ]

    #region [ Event keel: dispatching ]

    /// <summary>
    /// Processes button click from an instance of the tool window.
    /// </summary>
    /// <param name="sender"> The source of the event. </param>
    /// <param name="e"> The event data. </param>
    [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "May not create the whole application fail, just to write to trace.")]
    private static void OnButtonClick(object sender, RoutedEventArgs e)
    {
      // Registered as a class handler, so it sees every bubbling button click inside a ToolWindow.
      // The sender is the ToolWindow, and the button is identified by the Name of OriginalSource.
      var b = e.OriginalSource as FrameworkElement;
      if (b == null) { return; }

      switch (b.Name)
      {
        case "MinimizeButton": ButtonMinimize_Click(sender, e); break;
        // Any other name only writes a trace warning and leaves the click unhandled.
        default: System.Diagnostics.Trace.TraceWarning("UX Library WindowHeader: button with name: " + b.Name + " is unknown."); break;
      }
    }

    #endregion [ Event keel: dispatching ]

    #region [ Event keel: Button click handler ]

    /// <summary>
    /// Handles button click on the header behavior configured as minimize.
    /// </summary>
    /// <param name="sender"> The source of the event. </param>
    /// <param name="e"> The event data. </param>
    [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "May not create the whole application fail, just to write to trace.")]
    private static void ButtonMinimize_Click(object sender, RoutedEventArgs e)
    {
      // The sender is the window the class handler fired on, so GetWindow resolves to that
      // ToolWindow. Marking the click handled stops it from bubbling further.
      var window = Window.GetWindow(sender as DependencyObject);
      if (window == null) { return; }
      window.WindowState = WindowState.Minimized;
      e.Handled = true;
    }
    #endregion [ Event keel: Button click handler ]

    #region [ Events impl. ]

    private IntPtr ToolWindowProc(IntPtr hwnd, Int32 msg, IntPtr wParam, IntPtr lParam, ref Boolean handled)
    {
      // The hook runs for every message to the window, but only a system close command is noted.
      if (msg == 0x112) // It's WM_SYSCOMMAND message
      {
        // Masking clears the low four bits of wParam before the comparison with the close command
        // value.
        var wmsc = wParam.ToInt32() & 0xFFF0;
        if (wmsc == 0xF060) // SC_CLOSE
        {
          SystemMenuCloseInitiated = true;
        }
      }

      // Returning zero with handled left false lets the message continue to normal processing, so
      // the close itself still happens.
      return IntPtr.Zero;
    }

    protected override void OnClosing(CancelEventArgs e)
    {
      // base.OnClosing raises Closing, where handlers may cancel. The flags below do not look at
      // e.Cancel.
      base.OnClosing(e);

      // A system-menu close sets Initiated in the hook; this step turns it into Pending, and
      // OnClosed then reports BySystemMenu.
      if (SystemMenuCloseInitiated)
      {
        SystemMenuCloseInitiated = false;
        SystemMenuClosePending = true;
        return;
      }

      // Reached when an earlier system-menu close was cancelled and left Pending set. This close
      // came from elsewhere, so the stale flag is dropped and CloseReason is left as it is.
      if (SystemMenuClosePending)
      {
        SystemMenuClosePending = false;
        return;
      }
    }

    protected override void OnClosed(EventArgs e)
    {
      base.OnClosed(e);

      // This runs only after the window has really closed, so a cancelled system-menu close never
      // sets BySystemMenu.
      if (SystemMenuClosePending)
      {
        CloseReason = ToolWindowCloseReason.BySystemMenu;
        SystemMenuClosePending = false;
      }
    }

    private void DoCloseByMenu(object sender, ExecutedRoutedEventArgs e)
    {
      // ApplicationCommands.Close always counts as a system-menu close, whatever its parameter.
      CloseReason = ToolWindowCloseReason.BySystemMenu;

      this.Close();
      e.Handled = true;
    }

    private void DoClose(object sender, ExecutedRoutedEventArgs e)
    {
      // A parameter of another type, or no parameter, keeps the current CloseReason.
      if (e.Parameter is ToolWindowCloseReason)
      {
        CloseReason = (ToolWindowCloseReason)e.Parameter;
      }

      this.Close();
      e.Handled = true;
    }

    private void CanClose(object sender, CanExecuteRoutedEventArgs e)
    {
      // Closing is always allowed. Marking the query handled keeps it from routing further.
      e.CanExecute = true;
      e.Handled = true;
    }
    #endregion [ Events impl. ]
  }

  /// <summary>
  /// Builds a Thickness that keeps only Left from the source, replacing Left with 10 when it is 0;
  /// top, right and bottom are fixed. For example, Left 0 gives (10, -1, 9, 0) and Left 4 gives (4,
  /// -1, 9, 0). A value that is not a boxed Thickness makes the unboxing cast throw.
  /// </summary>
  internal class ToolWindowTopThicknessConverter : IValueConverter
  {
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      Thickness th = (Thickness)value;
      double left = th.Left;
      if (left == 0)
      {
        left = 10;
      }
      return new Thickness(left, -1, 9, 0);
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      // One-way only.
      throw new NotSupportedException();
    }
  }
}
