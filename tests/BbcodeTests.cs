/*
 * Checks the bbcode tag handlers against short markup strings. The tests cover which default
 * handler claims the text at the start of a buffer, which texts no handler claims, and how closing
 * tags are recognized. They also check that handler registration refuses duplicates, and that
 * unclosed or wrongly closed tags and non-http links raise BbcodeException.
 */
using System.Collections.Generic;
using System.Reflection;
using Ellemex.Framework.UXLibrary.Helper.Bbcode;
using Xunit;

namespace Elterix.UXLibrary.Tests
{
    public class BbcodeTests
    {
        /// <summary>
        /// Builds the default handler set over a fresh buffer, so each call looks at the first
        /// character of the given text.
        /// </summary>
        private static TagHandlers HandlersAt(string text)
        {
            return TagHandlers.GetDefaultHandlers(new BbcodeBuffer(text));
        }

        /// <summary>
        /// Each case expects exactly one handler, whose exclusive tags are the lowercase tag name;
        /// the "[B]" case shows that matching ignores case, and the url, click and command cases
        /// carry an argument after "=".
        /// </summary>
        [Theory]
        [InlineData("[b]x[/b]", "b")]
        [InlineData("[i]x[/i]", "i")]
        [InlineData("[br]", "br")]
        [InlineData("[url=https://example.com]x[/url]", "url")]
        [InlineData("[click=open]x[/click]", "click")]
        [InlineData("[command=Save]x[/command]", "command")]
        [InlineData("[B]x[/B]", "b")]
        public void TheHandlerOfTheTagIsChosen(string text, string tag)
        {
            Assert.Equal(new[] { tag }, HandlersAt(text).FindHandler().ExclusiveTags());
        }

        /// <summary>
        /// None of these is a tag at the buffer start: an unknown name, an argument on a tag that
        /// takes none, url without its address, a url argument running into another tag, an
        /// unterminated bracket, and "plain [b]", where the buffer sits at "p".
        /// </summary>
        [Theory]
        [InlineData("[bx]")]
        [InlineData("[b=1]")]
        [InlineData("[url]x[/url]")]
        [InlineData("[url=x [b]y[/b]")]
        [InlineData("[b")]
        [InlineData("plain [b]")]
        public void NoHandlerTakesWhatIsNoTag(string text)
        {
            Assert.Null(HandlersAt(text).FindHandler());
        }

        [Fact]
        public void OnlyTheClosingTagOfATagWithContentCloses()
        {
            Assert.True(HandlersAt("[/b]").IsClosingTag());
            Assert.True(HandlersAt("[/url]").IsClosingTag());
            Assert.False(HandlersAt("[b]").IsClosingTag());
            // "[/br]" does not count as closing, because br stands alone without content, and
            // "[/x]" names no known tag.
            Assert.False(HandlersAt("[/br]").IsClosingTag());
            Assert.False(HandlersAt("[/x]").IsClosingTag());
        }

        /// <summary>
        /// Exposes the protected AddHandler, so a test can register handlers one at a time instead
        /// of taking the default set.
        /// </summary>
        private class TestHandlers : TagHandlers
        {
            public void Add(ITagHandler handler)
            {
                this.AddHandler(handler);
            }
        }

        [Fact]
        public void ASecondHandlerMayNotClaimATakenTag()
        {
            var buffer = new BbcodeBuffer("[b]x[/b]");
            var handlers = new TestHandlers();
            handlers.Add(new BoldHandler(buffer));

            // The second BoldHandler claims "b" again, so registering it must throw.
            Assert.Throws<BbcodeException>(() => handlers.Add(new BoldHandler(buffer)));
        }

        [Fact]
        public void TwoHandlersForOnePlaceAreRefused()
        {
            var buffer = new BbcodeBuffer("[b]x[/b]");
            var handlers = TagHandlers.GetDefaultHandlers(buffer);
            // AddHandler refuses a second handler for a tag, so it goes into the list directly.
            ((List<ITagHandler>)typeof(TagHandlers).GetField("handlers", BindingFlags.NonPublic | BindingFlags.Instance)
                .GetValue(handlers)).Add(new BoldHandler(buffer));

            // With two handlers matching "[b]", FindHandler must throw the specific
            // multiple-handlers exception rather than pick one of them.
            Assert.Throws<BbcodeMultipleHandlersException>(() => handlers.FindHandler());
        }

        [Fact]
        public void AClosingTagWithNothingOpenIsBadMarkup()
        {
            var parser = new MixedContentParser(new BbcodeBuffer("[/i]"));

            // With false, a closing tag that nothing opened is an error; with true, the same tag
            // counts as the end of content.
            Assert.Throws<BbcodeException>(() => parser.IsContentEnd(false));
            Assert.True(parser.IsContentEnd(true));
        }

        [Theory]
        [InlineData("[b]")]
        [InlineData("[b][/i]")]
        public void ATagNeverClosedOrClosedByAnotherIsBadMarkup(string text)
        {
            var handler = (TagHandlerBase)HandlersAt(text).FindHandler();
            // The opening tag is consumed first, so ReadClosingTag then meets either the end of
            // input or a closing tag for another element.
            handler.ReadOpeningTag();

            Assert.Throws<BbcodeException>(() => handler.ReadClosingTag());
        }

        [Theory]
        [InlineData("[url=ftp://example.com]x[/url]")]
        [InlineData("[url=example]x[/url]")]
        public void ALinkToAnythingButHttpIsBadMarkup(string text)
        {
            // An ftp scheme and a bare word both fail in ReadOpeningTag, while the https link in
            // the first theory is accepted.
            Assert.Throws<BbcodeException>(() => ((TagHandlerBase)HandlersAt(text).FindHandler()).ReadOpeningTag());
        }
    }
}
