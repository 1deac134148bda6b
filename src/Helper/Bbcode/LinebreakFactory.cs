/*
 * Gives the parser a handler for [br], which turns that tag into a LineBreak inline.
 */
using System.Collections.Generic;
using System.Windows.Documents;

namespace Ellemex.Framework.UXLibrary.Helper.Bbcode
{
	/// <summary>
	/// [br]: a line break.
	/// </summary>
	public class LinebreakFactory : ITagHandlerFactory
	{
		public ITagHandler Create(BbcodeBuffer inputStream)
		{
			return new LinebreakHandler(inputStream);
		}
	}

	class LinebreakHandler : TagHandlerBase
	{
		/// <summary>
		/// No argument and no content, so Handle passes null content and no [/br] is read.
		/// </summary>
		public LinebreakHandler(BbcodeBuffer inputStream) : base(inputStream, "br", false, false) { }

		protected override Inline Create(string argument, IEnumerable<Inline> content)
		{
			return new LineBreak();
		}
	}
}
