using System;
using System.Linq;
using System.Runtime;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Threading;
using Ellemex.Framework.Toolkit;
using Ellemex.Framework.UXLibrary.Dialogs;
using Ellemex.Framework.UXLibrary.Skins;

namespace Ellemex.Framework.UXLibrary {
    /// <summary>
    /// Business logic of EllemexMessageBox class.
    /// Contains two variants of message box reffering the source of icon: predefined icon and user icon.
    /// </summary>
    public class MessageBox {

        #region Constructors
        public MessageBox() {
            var app = Application.Current;
            if (app != null) {
                this.Owner = app.MainWindow;

            }
        }

        public MessageBox(ITextSource content, IPlainTextSource title) : this() {
            this.Content = content;
            this.Title = title;
        }

        public MessageBox(string content, string title) : this() {
            this.Content = TextSource.String(content);
            this.Title = TextSource.String(title);
        }
        #endregion



        #region Properties

        /// <summary>
        /// Message box content. Can be defined with any source, which implements ITextSource interface.
        /// </summary>
        public ITextSource Content { get; set; }

        /// <summary>
        /// Custom message box content. Can be defined with any UIElement.
        /// </summary>
        public UIElement CustomContent { get; set; }

        /// <summary>
        /// ImageSource instance that is used as an icon of message box (optional)
        /// </summary>
        public ImageSource Icon { get; set; }
        /// <summary>
        /// Message box title. Can be defined with any source, which implements ITextSource interface.
        /// </summary>
        public IPlainTextSource Title { get; set; }

        /// <summary>
        /// Window that owns the ellemexMessageBox. This property can have null value.
        /// </summary>
        public Window Owner { get; set; }

        /// <summary>
        /// Defines buttons can be used by the user in the message box.
        /// </summary>
        public ButtonBase[] UserButtons { get; set; }

        /// <summary>
        /// Defines buttons can be used by the user in the message box.
        /// </summary>
        public PredefinedButtonId[] Buttons { get; set; }

        /// <summary>
        /// Defines a button ID, which will be pressed when the user hits 'Enter' key.
        /// </summary>
        public PredefinedButtonId? DefaultButton { get; set; }

        /// <summary>
        /// Text, visualized instead of standard 'Hit ESC to close' note
        /// </summary>
        public object HintText { get; set; }

        /// <summary>
        /// Provides a checkbox allowing user hide autobehavior of your dialog
        /// </summary>
        public INeverShowThisAgain NeverShowThisAgain { get; set; }

        /// <summary>
        /// Name of a dialog. This may be useful for analytics
        /// </summary>
        public string Name { get; set; }

#endregion 



        /// <summary>
        /// Shows message box.
        /// </summary>
        /// <param name="content">Message box content.</param>
        /// <param name="title">Message box title.</param>
        /// <param name="owner">Owner.</param>
        /// <returns>PredefinedButtonId.</returns>
        public static PredefinedButtonId Show(ITextSource content, IPlainTextSource title, Window owner) {
            return new MessageBox { Content = content, Title = title, Owner = owner }.Show();
        }

        /// <summary>
        /// Shows message box.
        /// </summary>
        /// <param name="content">Message box content.</param>
        /// <param name="title">Message box title.</param>
        /// <param name="name">Name of the dialog</param>
        /// <param name="owner">Owner.</param>
        /// <returns>PredefinedButtonId.</returns>
        public static PredefinedButtonId Show(ITextSource content, IPlainTextSource title, string name, Window owner) {
            return new MessageBox { Content = content, Title = title, Name = name, Owner = owner }.Show();
        }

        /// <summary>
        /// Shows message box.
        /// </summary>
        /// <param name="content">Message box content.</param>
        /// <param name="title">Message box title.</param>
        /// <returns>PredefinedButtonId.</returns>
        public static PredefinedButtonId Show(ITextSource content, IPlainTextSource title) {
            return new MessageBox { Content = content, Title = title }.Show();
        }

        /// <summary>
        /// Shows message box.
        /// </summary>
        /// <param name="content">Message box content.</param>
        /// <param name="title">Message box title.</param>
        /// <param name="name">Name of the dialog</param>
        /// <returns>PredefinedButtonId.</returns>
        public static PredefinedButtonId Show(ITextSource content, IPlainTextSource title, string name) {
            return new MessageBox { Content = content, Title = title, Name = name }.Show();
        }

        /// <summary>
        /// Shows message box.
        /// </summary>
        /// <param name="content">Message box content.</param>
        /// <param name="title">Message box title.</param>
        /// <param name="owner">Owner.</param>
        /// <returns>PredefinedButtonId.</returns>
        public static PredefinedButtonId Show(string content, string title, Window owner) {
            return new MessageBox { Content = TextSource.String(content), Title = TextSource.String(title), Owner = owner }.Show();
        }

        /// <summary>
        /// Shows message box.
        /// </summary>
        /// <param name="content">Message box content.</param>
        /// <param name="title">Message box title.</param>
        /// <param name="name">Name of the dialog</param>
        /// <param name="owner">Owner.</param>
        /// <returns>PredefinedButtonId.</returns>
        public static PredefinedButtonId Show(string content, string title, string name, Window owner) {
            return new MessageBox { Content = TextSource.String(content), Title = TextSource.String(title), Name = name, Owner = owner }.Show();
        }

        /// <summary>
        /// Shows message box.
        /// </summary>
        /// <param name="content">Message box content.</param>
        /// <param name="title">Message box title.</param>
        /// <returns>PredefinedButtonId.</returns>
        public static PredefinedButtonId Show(string content, string title) {
            return new MessageBox { Content = TextSource.String(content), Title = TextSource.String(title) }.Show();
        }

        /// <summary>
        /// Shows message box.
        /// </summary>
        /// <param name="content">Message box content.</param>
        /// <param name="title">Message box title.</param>
        /// <param name="name">Name of the dialog</param>
        /// <returns>PredefinedButtonId.</returns>
        public static PredefinedButtonId Show(string content, string title, string name) {
            return new MessageBox { Content = TextSource.String(content), Title = TextSource.String(title), Name = name }.Show();
        }


        /// <summary>
        /// Shows message box.
        /// </summary>
        /// <returns>PredefinedButtonId.</returns>
        public PredefinedButtonId Show() {

            var buttons = this.Buttons ?? (this.UserButtons == null ? UseButtons.Ok : null);
            var defaultBtn = this.DefaultButton;
            if (!defaultBtn.HasValue && buttons != null)
                defaultBtn = buttons.FirstOrDefault();

            if (!defaultBtn.HasValue && UserButtons != null) {
                foreach (var ub in UserButtons)
                    if (ub.Tag is PredefinedButtonId) {
                        defaultBtn = (PredefinedButtonId)ub.Tag;
                        break;
                    }
            }

            if (NeverShowThisAgain != null && NeverShowThisAgain.SuppressShow && defaultBtn.HasValue) {
                return NeverShowThisAgain.Choice ?? defaultBtn.Value;
            }


            var messageBoxWindow = new Dialogs.MessageBoxDlg {
                MessageIcon = this.Icon,
                Owner = this.Owner,
                IsCloseButtonHidden = false,
                DefaultPredefinedButton = defaultBtn,
                PredefinedButtons = buttons,
                HintText = this.HintText,
                Name = this.Name
            };

            if (this.UserButtons != null) {
                foreach (var userButton in this.UserButtons) {
                    messageBoxWindow.Buttons.Add(userButton);
                }
            }

            if (this.Content != null) {
                messageBoxWindow.ContentContainer.Children.Add(this.Content.Content);
                foreach (var fe in this.Content.AuxilliaryElements) {
                    messageBoxWindow.ContentContainer.Children.Add(fe);
                }
            }

            if (this.CustomContent != null) {
                messageBoxWindow.ContentContainer.Children.Add(this.CustomContent);
            }

            if (this.NeverShowThisAgain != null) {
                messageBoxWindow.NeverShowMeAgain.Visibility = Visibility.Visible;
                messageBoxWindow.NeverShowMeAgain.SetBinding(ToggleButton.IsCheckedProperty, new Binding("SuppressShow") { Source = NeverShowThisAgain });
            }

            if (this.Title != null) {
                this.Title.Assign(messageBoxWindow, Window.TitleProperty);
                foreach (var fe in this.Title.AuxilliaryElements) {
                    messageBoxWindow.ContentContainer.Children.Add(fe);
                }
            }

            messageBoxWindow.ShowDialog();
            if (NeverShowThisAgain != null) {
                NeverShowThisAgain.Choice = messageBoxWindow.Result;
            }
            return messageBoxWindow.Result;

        }




    }
}
