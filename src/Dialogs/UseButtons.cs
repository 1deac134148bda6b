namespace Ellemex.Framework.UXLibrary.Dialogs
{
    /// <summary>
    /// Predefined sets of buttons for <see cref="WindowWithButtons.PredefinedButtons"/>.
    /// </summary>
    public static class UseButtons
    {
        /// <summary>A single Ok button.</summary>
        public static readonly PredefinedButtonId[] Ok = { PredefinedButtonId.Ok };
    }
}
