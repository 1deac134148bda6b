/*
 * Defines a title bar that holds its title and its search box settings as dependency properties
 * for its XAML to use. In the designer it sets its own resource dictionary and a placeholder
 * title, so it shows something without the app's resources.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Ellemex.Framework.UXLibrary.Controls
{
    /// <summary>
    /// Interaction logic for TitleBar.xaml
    /// </summary>
    public partial class TitleBar : UserControl
    {
        /// <summary>
        /// None of these registrations pass metadata, so the defaults are null for strings and
        /// false for bools.
        /// </summary>
        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register("Title", typeof(string), typeof(TitleBar));

        public static readonly DependencyProperty UseSearchBoxProperty =
            DependencyProperty.Register("UseSearchBox", typeof(bool), typeof(TitleBar));

        public static readonly DependencyProperty IsSearchBoxEnabledProperty =
            DependencyProperty.Register("IsSearchBoxEnabled", typeof(bool), typeof(TitleBar));

        /// <summary>
        /// There is no metadata asking for two-way binding, so a binding to SearchText from outside
        /// is one-way unless it sets Mode=TwoWay.
        /// </summary>
        public static readonly DependencyProperty SearchTextProperty =
            DependencyProperty.Register("SearchText", typeof(string), typeof(TitleBar));

        public static readonly DependencyProperty DefaultSearchTextProperty =
            DependencyProperty.Register("DefaultSearchText", typeof(string), typeof(TitleBar));

        public TitleBar()
        {
            this.InitializeComponent();

            // This branch runs only in a XAML designer, never at run time.
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                // Replaces the whole Resources dictionary with one holding only a
                // SubHeaderBackgroundBrush.
                this.Resources = new ResourceDictionary() { { "SubHeaderBackgroundBrush", new SolidColorBrush(Colors.AntiqueWhite) } };
                // Only fills the title when none is set yet; attributes given on the element in
                // XAML are applied after the constructor, so they still replace it.
                if (this.Title == null)
                    this.Title = "<insert title here>";
            }
        }

        public string Title
        {
            get
            {
                return (string)this.GetValue(TitleProperty);
            }
            set
            {
                this.SetValue(TitleProperty, value);
            }
        }

        public bool UseSearchBox
        {
            get
            {
                return (bool)this.GetValue(UseSearchBoxProperty);
            }
            set
            {
                this.SetValue(UseSearchBoxProperty, value);
            }
        }

        public bool IsSearchBoxEnabled
        {
            get
            {
                return (bool)this.GetValue(IsSearchBoxEnabledProperty);
            }
            set
            {
                this.SetValue(IsSearchBoxEnabledProperty, value);
            }
        }

        public string SearchText
        {
            get
            {
                return (string)this.GetValue(SearchTextProperty);
            }
            set
            {
                this.SetValue(SearchTextProperty, value);
            }
        }

        public string DefaultSearchText
        {
            get
            {
                return (string)this.GetValue(DefaultSearchTextProperty);
            }
            set
            {
                this.SetValue(DefaultSearchTextProperty, value);
            }
        }
    }
}
