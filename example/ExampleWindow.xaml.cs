/*
 * Shows a skinned message box when the window's handler runs and writes the chosen button into the
 * window title; the "never show this again" choice is kept only in a field of this window.
 */
using System.Windows;
using Ellemex.Framework.UXLibrary;
using Ellemex.Framework.UXLibrary.Controls;
using Ellemex.Framework.UXLibrary.Dialogs;
using MessageBox = Ellemex.Framework.UXLibrary.MessageBox;

namespace Elterix.UXLibrary.Example
{
    public partial class ExampleWindow : MainWindow
    {
        /// <summary>
        /// Backs the NeverShowThisAgain getter and setter callbacks below, so the choice lasts only
        /// as long as this window instance.
        /// </summary>
        private bool suppressQuestion;

        public ExampleWindow()
        {
            this.InitializeComponent();
        }

        private void ShowMessage(object sender, RoutedEventArgs e)
        {
            PredefinedButtonId answer = new MessageBox
            {
                Content = TextSource.Bbcode("Do you like [b]skinned[/b] dialogs?"),
                Title = TextSource.String("Question"),
                Buttons = new[] { PredefinedButtonId.Yes, PredefinedButtonId.No },
                NeverShowThisAgain = NeverShowThisAgain.FromCallbacks(() => this.suppressQuestion, v => this.suppressQuestion = v),
            }.Show();
            // The enum value concatenates as its name, for example "UX library example: Yes".
            this.Title = "UX library example: " + answer;
        }
    }
}
