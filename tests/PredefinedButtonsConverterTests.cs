/*
 * Checks that PredefinedButtonsConverter turns a comma-separated list of button names into
 * PredefinedButtonId values, ignoring case and surrounding spaces, and throws FormatException for
 * an unknown name or a number.
 */
using System;
using Ellemex.Framework.UXLibrary.Dialogs;
using Xunit;

namespace Elterix.UXLibrary.Tests
{
    public class PredefinedButtonsConverterTests
    {
        [Fact]
        public void ConvertsTheNamesWrittenInXaml()
        {
            var buttons = new PredefinedButtonsConverter().ConvertFrom("Ok, CANCEL");

            Assert.Equal(new[] { PredefinedButtonId.Ok, PredefinedButtonId.Cancel }, buttons);
        }

        [Fact]
        public void RefusesANameThatIsNoButton()
        {
            Assert.Throws<FormatException>(() => new PredefinedButtonsConverter().ConvertFrom("Ok,Maybe"));
            // A bare number is refused as well, so only button names are accepted.
            Assert.Throws<FormatException>(() => new PredefinedButtonsConverter().ConvertFrom("3"));
        }
    }
}
