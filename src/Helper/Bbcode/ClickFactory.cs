using System.Collections.Generic;
using System.Windows.Documents;

namespace Ellemex.Framework.UXLibrary.Helper.Bbcode
{
	/// <summary>
	/// [click=name]text[/click]: a link whose Hyperlink.Click event bubbles to the host with the
	/// name in the link's Tag.
	/// </summary>
	public class ClickFactory : ITagHandlerFactory
	{
		public ITagHandler Create(BbcodeBuffer inputStream)
		{
			return new ClickHandler(inputStream);
		}
	}

	class ClickHandler : TagHandlerBase
	{
		public ClickHandler(BbcodeBuffer inputStream) : base(inputStream, "click", true, true) { }

		protected override Inline Create(string argument, IEnumerable<Inline> content)
		{
			var link = new Hyperlink { Tag = argument };
			link.Inlines.AddRange(content);
			return link;
		}
	}
}
