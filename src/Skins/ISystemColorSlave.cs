namespace Ellemex.Framework.UXLibrary.Skins
{
    using System.Windows;

    /// <summary>
    /// System color embedded declared slave.<para/>
    /// Implementors of this interface are ready to process WM_SYSCOLORCHANGE notifications.
    /// </summary>
    interface ISystemColorSlave
    {
        void SystemColorsChanged();
    }
}
