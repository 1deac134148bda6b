/*
 * Gives the parser a handler for [b], which shares the parser's buffer and wraps the inlines
 * parsed up to [/b] in a Bold element.
 */
using System.Collections.Generic;
using System.Windows.Documents;

namespace Ellemex.Framework.UXLibrary.Helper.Bbcode
{
	/// <summary>
	/// [b]text[/b]: bold text.
	/// </summary>
	public class BoldFactory : ITagHandlerFactory
	{
		public ITagHandler Create(BbcodeBuffer inputStream)
		{
			return new BoldHandler(inputStream);
		}
	}

	class BoldHandler : TagHandlerBase
	{
		/// <summary>
		/// The handler takes no argument and has content, so only "[b]" opens it and "[/b]" closes
		/// it.
		/// </summary>
		public BoldHandler(BbcodeBuffer inputStream) : base(inputStream, "b", false, true) { }

		protected override Inline Create(string argument, IEnumerable<Inline> content)
		{
			var bold = new Bold();
			bold.Inlines.AddRange(content);
			return bold;
		}
	}
}
