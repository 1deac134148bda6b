using System.Collections.Generic;
using System.Text;
using System.Windows.Documents;

namespace Ellemex.Framework.UXLibrary.Helper.Bbcode
{
	/// <summary>
	/// Turns text with tags into inlines: plain text becomes runs, and each tag the inline of the
	/// handler that takes it. Brackets that no handler takes stay as text.
	/// </summary>
	public class MixedContentParser
	{
		readonly BbcodeBuffer inputStream;
		readonly TagHandlers handlers;

		public MixedContentParser(BbcodeBuffer inputStream)
		{
			this.inputStream = inputStream;
			handlers = TagHandlers.GetDefaultHandlers(inputStream);
		}

		/// <summary>
		/// Parses the whole text; a closing tag with nothing open is a <see cref="BbcodeException"/>.
		/// </summary>
		public IEnumerable<Inline> ParseContent()
		{
			return Parse(false);
		}

		/// <summary>
		/// Parses a tag's content, stopping at the first closing tag or at the end of the text.
		/// </summary>
		public IEnumerable<Inline> ParseUntilClosingTag()
		{
			return Parse(true);
		}

		List<Inline> Parse(bool nested)
		{
			var inlines = new List<Inline>();
			var text = new StringBuilder();
			while (!IsContentEnd(nested)) {
				var handler = handlers.FindHandler();
				if (handler == null) {
					text.Append(inputStream.Current);
					inputStream.Advance(1);
					continue;
				}
				AddText(inlines, text);
				inlines.Add(handler.Handle());
			}
			AddText(inlines, text);
			return inlines;
		}

		/// <summary>
		/// Tells whether the content ends here: at the end of the text, or at a closing tag when the
		/// content is a tag's. A closing tag with nothing open is a <see cref="BbcodeException"/>.
		/// </summary>
		internal bool IsContentEnd(bool nested)
		{
			if (inputStream.IsAtEnd)
				return true;
			if (!handlers.IsClosingTag())
				return false;
			if (!nested)
				throw new BbcodeException("closing tag with nothing open at " + inputStream.Position);
			return true;
		}

		static void AddText(List<Inline> inlines, StringBuilder text)
		{
			if (text.Length > 0) {
				inlines.Add(new Run(text.ToString()));
				text.Clear();
			}
		}
	}
}
