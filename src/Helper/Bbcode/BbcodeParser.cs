using System.Collections.Generic;
using System.Windows.Documents;
using Ellemex.Framework.Toolkit;

namespace Ellemex.Framework.UXLibrary.Helper.Bbcode
{
	public class BbcodeParser
	{
		BbcodeBuffer inputStream;

		BbcodeParser(string input)
		{
			inputStream = new BbcodeBuffer(input);
		}

		IEnumerable<Inline> Parse()
		{
			var parser = new MixedContentParser(inputStream);
			return parser.ParseContent();
		}

		public static IEnumerable<Inline> Parse(string input)
		{
			var parser = new BbcodeParser(input);
			return parser.Parse();
		}
	}
}
