/*
 * Checks that ObjectParseHelper turns the properties of an anonymous object into text sources
 * keyed by property name. The plain form makes string sources but passes an existing
 * IPlainTextSource through unchanged. The AsString form makes every value a string source. The
 * AsDynamic form uses each value as a resource key.
 */
using System.Globalization;
using System.Reflection;
using Ellemex.Framework.UXLibrary;
using Xunit;

namespace Elterix.UXLibrary.Tests
{
    public class ObjectParseHelperTests
    {
        /// <summary>
        /// Asserts the type first, then reads the private text field by reflection to get the
        /// string the StringImpl holds.
        /// </summary>
        private static string TextOf(IPlainTextSource source)
        {
            Assert.IsType<StringImpl>(source);
            return (string)typeof(StringImpl).GetField("text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(source);
        }

        [Fact]
        public void TurnsEachPropertyIntoAnArgument()
        {
            // Invariant culture makes 2.5 format as "2.5" and not with a comma as the decimal
            // separator.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            var link = TextSource.String("here");

            var arguments = ObjectParseHelper.ParseObjectParameter(new { Name = "Ann", Count = 2.5, Link = link }, null);

            // The keys come back in the order the properties are declared.
            Assert.Equal(new[] { "Name", "Count", "Link" }, arguments.Keys);
            Assert.Equal("Ann", TextOf(arguments["Name"]));
            Assert.Equal("2.5", TextOf(arguments["Count"]));
            // The existing source is passed through as the same instance, not wrapped.
            Assert.Same(link, arguments["Link"]);
        }

        [Fact]
        public void AsStringMakesEveryValueAStringSource()
        {
            var arguments = ObjectParseHelper.ParseObjectParameterAsString(new { Count = 3, Link = TextSource.Empty });

            Assert.Equal("3", TextOf(arguments["Count"]));
            // Even TextSource.Empty, which is already a source, is turned into a StringImpl by
            // this form.
            Assert.IsType<StringImpl>(arguments["Link"]);
        }

        [Fact]
        public void AsDynamicMakesEveryValueAResourceKey()
        {
            var arguments = ObjectParseHelper.ParseObjectParameterAsDynamic(new { Caption = "Ellemex.Framework.UXLibrary.OK" });

            Assert.Equal("Ellemex.Framework.UXLibrary.OK",
                typeof(DynamicResourceImpl).GetField("key", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(arguments["Caption"]));
        }
    }
}
