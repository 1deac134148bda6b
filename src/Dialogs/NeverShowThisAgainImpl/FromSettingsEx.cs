/*
 * Adds a second settings property that holds the user's choice as a nullable PredefinedButtonId.
 * It is checked after the base class has checked the suppress property.
 */
using System;
using System.Configuration;

namespace Ellemex.Framework.UXLibrary.Dialogs.NeverShowThisAgainImpl
{
    class FromSettingsEx : FromSettings
    {
        string ChoiceProperty;

        public FromSettingsEx(SettingsBase settings, string suppressProperty, string choiceProperty)
            : base(settings, suppressProperty)
        {
            if (choiceProperty == null) throw new ArgumentNullException("choiceProperty");

            ChoiceProperty = choiceProperty;

            CheckChoice();
        }

        private void CheckChoice()
        {
            object v = Settings[ChoiceProperty];

            // Unlike the suppress check, null is accepted here and means no choice is recorded;
            // only a non-null value of another type throws.
            if (v != null && v.GetType() != typeof(PredefinedButtonId))
            {
                throw new SettingsPropertyWrongTypeException(
                    "`" + ChoiceProperty + "' setting is not a \"PredefinedButtonId?\"");
            }
        }

        public override PredefinedButtonId? Choice
        {
            // A null setting casts to an empty PredefinedButtonId?.
            get { return (PredefinedButtonId?)Settings[ChoiceProperty]; } 
            set { Settings[ChoiceProperty] = value; }
        }
    }
}
