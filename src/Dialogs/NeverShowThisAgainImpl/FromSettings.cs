/*
 * Backs SuppressShow with a named bool property of a SettingsBase object. The constructor confirms
 * that the value is currently a bool, so later reads can unbox it directly. Choice is fixed at
 * null.
 */
using System;
using System.Configuration;

namespace Ellemex.Framework.UXLibrary.Dialogs.NeverShowThisAgainImpl
{
    class FromSettings : INeverShowThisAgain
    {
        protected SettingsBase Settings;
        protected string SuppressProperty;

        public FromSettings(SettingsBase settings, string suppressProperty)
        {
            if (settings == null) throw new ArgumentNullException("settings");
            if (suppressProperty == null) throw new ArgumentNullException("suppressProperty");

            Settings = settings;
            SuppressProperty = suppressProperty;

            CheckSuppressProperty();
        }

        private void CheckSuppressProperty()
        {
            object v = Settings[SuppressProperty];
            // The exact type is compared, so a null value is rejected, and so is a value of
            // another type such as the string "true".
            if (v == null || v.GetType() != typeof(bool))
            {
                throw new SettingsPropertyWrongTypeException(
                    "`" + SuppressProperty + "' setting is not a bool");
            }
        }

        public virtual bool SuppressShow
        {
            // The unboxing cast relies on the value still being a bool, which the constructor
            // checked once.
            get { return (bool)Settings[SuppressProperty]; }
            // Writes change only the in-memory settings object; nothing here calls Save.
            set { Settings[SuppressProperty] = value; }
        }

        public virtual PredefinedButtonId? Choice
        {
            get { return null; }
            set { }
        }
    }
}
