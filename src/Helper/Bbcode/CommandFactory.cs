using System.Collections.Generic;
using System.Windows.Documents;

namespace Ellemex.Framework.UXLibrary.Helper.Bbcode
{
	/// <summary>
	/// [command=key]text[/command]: a link that executes the command found in the resources
	/// under the key.
	/// </summary>
	public class CommandFactory : ITagHandlerFactory
	{
		public ITagHandler Create(BbcodeBuffer inputStream)
		{
			return new CommandHandler(inputStream);
		}
	}

	class CommandHandler : TagHandlerBase
	{
		public CommandHandler(BbcodeBuffer inputStream) : base(inputStream, "command", true, true) { }

		protected override Inline Create(string argument, IEnumerable<Inline> content)
		{
			var link = new Hyperlink();
			link.SetResourceReference(Hyperlink.CommandProperty, argument);
			link.Inlines.AddRange(content);
			return link;
		}
	}
}
