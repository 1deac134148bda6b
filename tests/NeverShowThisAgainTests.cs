/*
 * Checks NeverShowThisAgain, which offers a SuppressShow flag and an optional remembered button
 * Choice. Both are backed either by getter and setter callbacks or by named properties of an
 * ApplicationSettingsBase. The tests cover reads and writes through each backing, a null Choice
 * when no choice source is given, refusal of settings properties of the wrong type, and refusal of
 * null arguments.
 */
using System;
using System.Configuration;
using Ellemex.Framework.UXLibrary.Dialogs;
using Xunit;

namespace Elterix.UXLibrary.Tests
{
    public class NeverShowThisAgainTests
    {
        /// <summary>
        /// SuppressOutput defaults to false, and OutputChoice has no default, so it starts null;
        /// Answer is a string that provokes the wrong-type checks.
        /// </summary>
        private class DialogSettings : ApplicationSettingsBase
        {
            [UserScopedSetting, DefaultSettingValue("False")]
            public bool SuppressOutput
            {
                get { return (bool)this["SuppressOutput"]; }
                set { this["SuppressOutput"] = value; }
            }

            [UserScopedSetting]
            public PredefinedButtonId? OutputChoice
            {
                get { return (PredefinedButtonId?)this["OutputChoice"]; }
                set { this["OutputChoice"] = value; }
            }

            [UserScopedSetting, DefaultSettingValue("yes")]
            public string Answer
            {
                get { return (string)this["Answer"]; }
            }
        }

        [Fact]
        public void FromCallbacksReadsAndWritesSuppressAndHasNoChoice()
        {
            bool show = true;
            // The callbacks invert the local show flag, so SuppressShow reads !show, and writing
            // true sets show to false.
            var suppress = NeverShowThisAgain.FromCallbacks(() => !show, v => show = !v);

            Assert.False(suppress.SuppressShow);
            suppress.SuppressShow = true;
            Assert.False(show);
            // Without choice callbacks, a written Choice is dropped, and reading it gives null.
            suppress.Choice = PredefinedButtonId.Yes;
            Assert.Null(suppress.Choice);
        }

        [Fact]
        public void FromCallbacksWithChoiceKeepsTheChoice()
        {
            PredefinedButtonId? choice = null;
            // With choice callbacks, writing Choice goes to the setter, and reading it comes back
            // through the getter.
            var suppress = NeverShowThisAgain.FromCallbacks(() => true, v => { }, () => choice, c => choice = c);

            suppress.Choice = PredefinedButtonId.No;
            Assert.Equal(PredefinedButtonId.No, choice);
            Assert.Equal(PredefinedButtonId.No, suppress.Choice);
        }

        [Fact]
        public void FromSettingsReadsAndWritesTheSettings()
        {
            var settings = new DialogSettings();
            // The one-name form is called on an instance, while the two-name form further down is
            // called on the type.
            var suppress = new NeverShowThisAgain().FromSettings(settings, "SuppressOutput");

            Assert.False(suppress.SuppressShow);
            suppress.SuppressShow = true;
            Assert.True(settings.SuppressOutput);
            // No choice property was named, so Choice reads null.
            Assert.Null(suppress.Choice);
        }

        [Fact]
        public void FromSettingsWithChoiceKeepsTheChoiceInTheSettings()
        {
            var settings = new DialogSettings();
            var suppress = NeverShowThisAgain.FromSettings(settings, "SuppressOutput", "OutputChoice");

            // OutputChoice has no default value, so Choice starts null.
            Assert.Null(suppress.Choice);
            suppress.Choice = PredefinedButtonId.Retry;
            Assert.Equal(PredefinedButtonId.Retry, settings.OutputChoice);
            Assert.Equal(PredefinedButtonId.Retry, suppress.Choice);
        }

        [Fact]
        public void ASettingOfTheWrongTypeIsRefused()
        {
            var settings = new DialogSettings();

            // Answer is a string, so it fits neither the bool suppress property nor the
            // PredefinedButtonId? choice property; both forms throw
            // SettingsPropertyWrongTypeException.
            Assert.Throws<SettingsPropertyWrongTypeException>(() => new NeverShowThisAgain().FromSettings(settings, "Answer"));
            Assert.Throws<SettingsPropertyWrongTypeException>(() => NeverShowThisAgain.FromSettings(settings, "SuppressOutput", "Answer"));
        }

        [Fact]
        public void AMissingArgumentIsRefused()
        {
            // Each call passes null in one place: the suppress setter, the choice getter, the
            // settings object or the choice property name.
            Assert.Throws<ArgumentNullException>(() => NeverShowThisAgain.FromCallbacks(() => true, null));
            Assert.Throws<ArgumentNullException>(() => NeverShowThisAgain.FromCallbacks(() => true, v => { }, null, c => { }));
            Assert.Throws<ArgumentNullException>(() => new NeverShowThisAgain().FromSettings(null, "SuppressOutput"));
            Assert.Throws<ArgumentNullException>(() => NeverShowThisAgain.FromSettings(new DialogSettings(), "SuppressOutput", null));
        }
    }
}
