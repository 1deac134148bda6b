namespace Ellemex.Framework.UXLibrary.Dialogs
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using Ellemex.Framework.UXLibrary.Controls;

    /// <summary>
    /// UI message box implementation to use with applications built along with
    /// or instead of the Windows message box function.<para/>
    /// Buttons are located inside the dialog and the message
    /// may be illustrated with an optional icon.
    /// </summary>
    public partial class MessageBoxDlg : ToolWindow
    {
        /// <summary>
        /// Default constructor adds defaults for `Title' and `Message' so
        /// when shown the dialog would look very basic.
        /// </summary>
        public MessageBoxDlg() : this("", "") { }

        /// <summary>
        /// Simplified constructor that creates an instance with a message being
        /// put on the message box control with Ok button on it.
        /// </summary>
        public MessageBoxDlg(string title, string message) :
            this(title, message, UseButtons.Ok, PredefinedButtonId.Ok) { }

        /// <summary>
        /// Constructor that sets raw message body text using simple string that comes as
        /// a part of text content and populates buttons along with caption and message.
        /// </summary>
        public MessageBoxDlg(string title, string message, PredefinedButtonId[] buttons, PredefinedButtonId defaultButton)
        {
            this.Initialize(title, message, defaultButton);
            PredefinedButtons = buttons;
        }

        internal MessageBoxDlg(PredefinedButtonId[] buttons, PredefinedButtonId defaultButton)
        {
            this.Initialize(null, null, defaultButton);
            PredefinedButtons = buttons;
        }

        /// <summary>
        /// A user's choice referrenced by constants declared in <seealso cref="PredefinedButtonId"/>.
        /// </summary>
        public PredefinedButtonId Result
        {
            get; protected set;
        }

        /// <summary>
        /// Define a message icon. If not set then no icon will be shown.
        /// </summary>
        public ImageSource MessageIcon
        {
            get { return this.IconElement.Source; }
            set
            {
                this.IconElement.Source = value;
                if (value != null)
                {
                    this.IconElement.Visibility = Visibility.Visible;
                }
                else
                {
                    this.IconElement.Visibility = Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Access to the Content area the derived class should populate with it's contents.
        /// </summary>
        public Grid ContentContainer
        {
            get { return this.ContentContainerInternal; }
        }

        void Initialize(string title, string message, PredefinedButtonId defaultButton)
        {
            Result = PredefinedButtonId.Cancel;
            DefaultPredefinedButton = defaultButton;

            InitializeComponent();

            if (title != null) Title = title;
            if (message != null)
            {
                ContentContainer.Children.Add(new TextBlock() { Text = message });
            }
            PredefinedButtonClick += delegate(object s, PredefinedButtonClickEventArgs e)
            {
                Result = e.Button;
            };
        }
    }
}
