/*
 * Parses a bbcode string into WPF inlines: the static Parse wraps the input in a new BbcodeBuffer
 * and returns what a MixedContentParser over that buffer produces from ParseContent.
 */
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
			return new MixedContentParser(inputStream).ParseContent();
		}

		public static IEnumerable<Inline> Parse(string input)
		{
			return new BbcodeParser(input).Parse();
		}
	}
}
