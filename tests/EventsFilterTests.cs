/*
 * Checks that cloning either events filter type keeps its TypeFilter and the blacklist of its
 * EventTextFilter, so each clone still rejects "LostFocus".
 */
using Ellemex.Framework.UXLibrary.Helper;
using Xunit;

namespace Elterix.UXLibrary.Tests
{
    public class EventsFilterTests
    {
        [Fact]
        public void AClonedTypeFilterKeepsItsTypeAndBlacklist()
        {
            var typeText = new TypeTextEventsFilter { TypeFilter = typeof(string) };
            typeText.EventTextFilter.AddToBlacklist(new[] { "LostFocus" });
            var textType = new TextTypeEventsFilter { TypeFilter = typeof(string) };
            textType.EventTextFilter.AddToBlacklist(new[] { "LostFocus" });

            var typeTextClone = (TypeTextEventsFilter)typeText.Clone();
            var textTypeClone = (TextTypeEventsFilter)textType.Clone();

            Assert.Equal(typeof(string), typeTextClone.TypeFilter);
            // Allow returning false shows that the blacklist entry reached the clone.
            Assert.False(typeTextClone.EventTextFilter.Allow("LostFocus"));
            Assert.Equal(typeof(string), textTypeClone.TypeFilter);
            Assert.False(textTypeClone.EventTextFilter.Allow("LostFocus"));
        }
    }
}
