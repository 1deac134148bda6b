/*
 * Gives the parser a handler for [i], which shares the parser's buffer and wraps the inlines
 * parsed up to [/i] in an Italic element.
 */
using System.Collections.Generic;
using System.Windows.Documents;

namespace Ellemex.Framework.UXLibrary.Helper.Bbcode
{
	/// <summary>
	/// [i]text[/i]: italic text.
	/// </summary>
	public class ItalicsFactory : ITagHandlerFactory
	{
		public ITagHandler Create(BbcodeBuffer inputStream)
		{
			return new ItalicsHandler(inputStream);
		}
	}

	class ItalicsHandler : TagHandlerBase
	{
		/// <summary>
		/// No argument and has content, so only "[i]" opens it and "[/i]" closes it.
		/// </summary>
		public ItalicsHandler(BbcodeBuffer inputStream) : base(inputStream, "i", false, true) { }

		protected override Inline Create(string argument, IEnumerable<Inline> content)
		{
			var italic = new Italic();
			italic.Inlines.AddRange(content);
			return italic;
		}
	}
}
