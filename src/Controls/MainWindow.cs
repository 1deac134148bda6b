/*
 * A Window subclass whose look comes entirely from a style found through its own type, used as the
 * default style key. It adds three dependency properties: a corner radius, whether resizing is
 * allowed, and a menu. This class only stores their values and never reads them, so their visible
 * effect depends on the style applied to the window. Being dependency properties, they can be set
 * by the skin's style setters, by bindings or directly. A locally set value takes precedence over
 * a style setter, as usual in WPF.
 */
using System.Windows;
using System.Windows.Controls;

namespace Ellemex.Framework.UXLibrary.Controls
{
    /// <summary>
    /// Using a MainWindow instead of a normal Window is not mandatory to properly initialize the
    /// UX library and configure your application. It merely simplifies the standard application
    /// layout typical for the ELLEMEX product line. All properties of MainWindow are configurable
    /// through the UX skining library. To reconfigure MainWindow, you would just need to change
    /// the definition of the UXMainWindow skin part.
    /// </summary>
    /// <example>
    /// A normal MainWindow XAML file, having a user defined main menu and icon added:
    /// <code>
    /// <u:MainWindow x:Class="Ellemex_Gui.Shell.MainWindow"
    ///              xmlns="http://schemas.microsoft.com/winfx/2006/xaml/presentation"
    ///              xmlns:x="http://schemas.microsoft.com/winfx/2006/xaml"
    ///              xmlns:u="clr-namespace:Ellemex.Framework.UXLibrary.Controls;assembly=Elterix.UXLibrary"
    ///              xmlns:res="clr-namespace:Ellemex_Gui.Shell.Resources"
    ///              Title="{x:Static res:Resources.Compilation_Window_Title}">
    ///     
    ///     <u:MainWindow.Menu>
    ///          <Menu>
    ///             <MenuItem Header="Action">
    ///                 <MenuItem x:Name="dramMenu" Header="Architecture">
    ///                     <MenuItem.Icon>
    ///                         <Image>
    ///                             <u:ResourceReference Path=".\Assets\Chipset_32.png" Relativity="Entity"/>
    ///                         </Image>
    ///                     </MenuItem.Icon>
    ///                     <RadioButton GroupName="DramArchitecture"
    ///                                 Checked="setDramArch" IsChecked="{Binding DramArchIsOne, Delay=100}">DRAM 1</RadioButton>
    ///                     <RadioButton GroupName="DramArchitecture"
    ///                                 Checked="setDramArch" IsChecked="{Binding DramArchIsTwo, Delay=100}">DRAM 2</RadioButton>
    ///                 </MenuItem>
    ///             </MenuItem>
    /// 
    ///             <MenuItem x:Name="settingsMenu" Header="Settings">
    ///                 <MenuItem.Icon>
    ///                     <Image>
    ///                         <u:ResourceReference Path=".\Assets\CompilationSettings_32.png" Relativity="Entity"/>
    ///                     </Image>
    ///                 </MenuItem.Icon>
    ///                 <MenuItem Header="_Open small cells file" Click="OpenCellsClick"/>
    ///                 <MenuItem Header="_Open bitmap library file" Click="OpenBitmapsClick"/>
    ///                 <CheckBox IsChecked="{Binding Path=Parameters.SkipCheckerPatternOptimization, Mode=TwoWay}"
    ///                           Click="CheckerPatternClick">No/Skip checker pattern optimization</CheckBox>
    ///             </MenuItem>
    ///         </Menu>
    ///     </u:MainWindow.Menu>
    ///     ... main window body
    ///     </u:MainWindow>
    /// </code>
    /// </example>
    public class MainWindow : Window
    {
        /// <summary>
        /// The corner radius property
        /// </summary>
        public static readonly DependencyProperty CornerRadiusProperty =
            DependencyProperty.Register("CornerRadius", typeof(CornerRadius), typeof(MainWindow));

        /// <summary>
        /// The allows resize property
        /// </summary>
        public static readonly DependencyProperty AllowsResizeProperty =
            DependencyProperty.Register("AllowsResize", typeof(bool), typeof(MainWindow), new UIPropertyMetadata(true));

        /// <summary>
        /// The menu property
        /// </summary>
        public static readonly DependencyProperty MenuProperty =
            DependencyProperty.Register("Menu", typeof(Menu), typeof(MainWindow));

        /// <summary>
        /// Initializes static members of the <see cref="MainWindow"/> class.
        /// </summary>
        static MainWindow()
        {
            // Without this override WPF would keep looking up the plain Window style, and a style
            // defined for MainWindow would never be applied as the default. The override runs
            // once, in the static constructor, before any instance exists.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MainWindow), new FrameworkPropertyMetadata(typeof(MainWindow)));
        }

        /// <summary>
        /// Gets or sets the corner radius.
        /// </summary>
        public CornerRadius CornerRadius
        {
            // Defaults to a CornerRadius of zero on every corner, because no default metadata is
            // registered for it.
            get { return (CornerRadius)GetValue(CornerRadiusProperty); }
            set { SetValue(CornerRadiusProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="MainWindow"/> is resizeable.
        /// </summary>
        public bool AllowsResize
        {
            // Defaults to true through the registered metadata, so the window counts as resizable
            // unless a local value or a style setter sets it to false.
            get { return (bool)GetValue(AllowsResizeProperty); }
            set { SetValue(AllowsResizeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the menu.
        /// </summary>
        public Menu Menu
        {
            // Holds the Menu assigned in markup, as in the example above, and is null when none is
            // given. The class only stores it; presenting it is left to the window's style.
            get { return (Menu)GetValue(MenuProperty); }
            set { SetValue(MenuProperty, value); }
        }
    }
}
