using System;
using System.Windows;

namespace Ellemex.Framework.UXLibrary.Dialogs
{
    /// <summary>
    /// Allows to declare what happens on the attempt to show dialog again.<para/>
    /// If <see cref="SuppressShow"/> is unset (false) then dialog is being requested.<br/>
    /// Dependent on its <see cref="Choice"/> this caller could take an action
    /// (for example, to invoke modal dialog) or just ignore this request
    /// (in case randomly selected <see cref="Choice"/> specified).<para/>
    /// Dialog must update this value according to user's choice - if `don't show again'
    /// checkbox was checked - if user has selected well-known choice at all.
    /// </summary>
    public interface INeverShowThisAgain
    {
        /// <summary>
        /// Tells caller whether a dialog should be presented to an user or not.<para/>
        /// This role is also known as `Don't show this message again'.<br/>
        /// If value returned is set then dialog's `Choice' property value
        /// needs taken in account.
        /// </summary>
        bool SuppressShow { get; set; }

        /// <summary>
        /// Holds an user's well-known choice selected.<para/>
        /// If set along with `SuppressShow' then this value tells caller what user's
        /// choice was on the last attempt to invoke to invoke dialog.
        /// If unset though `SuppressShow' is set, the user's choice is being
        /// ignored and caller is supposed to invoke a well-known process.<para/>
        /// This feature is optional and be used or not, especially if the message box
        /// only performs `Informaion Inline' method with `Ok' button available.
        /// </summary>
        PredefinedButtonId? Choice { get; set; }
    }

    /// <summary>
    /// Provides `Allow/Disallow' mechanism respecting user's choice to a message box dialog.<para/>
    /// Intention is to avoid an unobtrusive sequence such as:<br/>
    /// `Click -> MessageBoxDialog -> Accept -> Proceed'
    /// that may be ineffective, tiresome and breaking user pace of work by taking lots of time
    /// in e.g. repeatitive operations that involve taking confirmation from the user.<br/>
    /// A common practice, here decomposed to a set of classes and interfaces, allows
    /// to extend this confirmation process with the ability to hide the message box
    /// via instantating a simple data object and checking in client code whether or not such
    /// object was set on an event/action in regard.
    /// </summary>
    public class NeverShowThisAgain
    {
        /// <summary>
        /// Static helper method to create the `supress' object out of the callbacks passed in.<para/>
        /// Example: <code>
        /// NeverShowThisAgain.FromCallbacks(
        ///	delegate() { return !ShowOOutputDlg; },	// get
        ///	delegate(bool v) { ShowOOutputDlg = !v; }	// set
        /// );
        /// </code>
        /// </summary>
        public static INeverShowThisAgain FromCallbacks(Func<bool> getSuppress, Action<bool> setSuppress)
        {
            return new NeverShowThisAgainImpl.FromCallbacks(getSuppress, setSuppress);
        }

        /// <summary>
        /// Static helper method to create the `supress' object out of the callbacks passed in.<para/>
        /// Example: <code>
        /// NeverShowThisAgain.FromCallbacks(
        ///		delegate() { return !ShowOOutputDlg; }, // get
        ///		delegate(bool v){ ShowOOutputDlg = !v; }, // set
        ///		delegate() { return MyApp.Settings.ShowOOutputChoice; }, // get
        ///		delegate(PredefinedButtonId? mbb) { MyApp.Settings.ShowOOutputChoice = mbb; } // set
        /// );
        /// </code>
        /// </summary>
        public static INeverShowThisAgain FromCallbacks(Func<bool> getSuppress, Action<bool> setSuppress, Func<PredefinedButtonId?> getChoice, Action<PredefinedButtonId?> setChoice)
        {
            return new NeverShowThisAgainImpl.FromCallbacksEx(getSuppress, setSuppress, getChoice, setChoice);
        }

        /// <summary>
        /// Helper method to create the `supress' object out of the settings property passed in.
        /// Settings property has to be of `bool' type. When on it means `Suppress'.<para/>
        /// Example: <code>
        /// new NeverShowThisAgain().FromSettings(MyApp.Settings, "SuppressOOutput");
        /// </code>
        /// </summary>
        public INeverShowThisAgain FromSettings(System.Configuration.SettingsBase settings, string suppressProperty)
        {
            return new NeverShowThisAgainImpl.FromSettings(settings, suppressProperty);
        }

        /// <summary>
        /// Static helper method to create the `supress' object out of the settings properties passed in.
        /// Settings properties have one to be of `bool' type to indicate `Suppress' behavior and
        /// one to be of <see cref="PredefinedButtonId"/> nullable type to indicate the choice made by user.<para/>
        /// Example: <code>
        /// NeverShowThisAgain.FromSettings(
        ///		MyApp.Settings, "SuppressOOutput", // these are `SuppressProperty' and `ChoiceProperty'
        ///		"ShowOOutputChoice");
        /// </code>
        /// </summary>
        public static INeverShowThisAgain FromSettings(System.Configuration.SettingsBase settings, string suppressProperty, string choiceProperty)
        {
            return new NeverShowThisAgainImpl.FromSettingsEx(settings, suppressProperty, choiceProperty);
        }
    }
}
