/*
 * Gives the parser a handler for [url=address]. The handler accepts only absolute http or https
 * addresses and makes a Hyperlink that opens the address through the shell when it is clicked.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Documents;

namespace Ellemex.Framework.UXLibrary.Helper.Bbcode
{
	/// <summary>
	/// [url=http://address]text[/url]: a link that opens an http or https address in the browser.
	/// </summary>
	public class HttpLinkFactory : ITagHandlerFactory
	{
		public ITagHandler Create(BbcodeBuffer inputStream)
		{
			return new HttpLinkHandler(inputStream);
		}
	}

	class HttpLinkHandler : TagHandlerBase
	{
		public HttpLinkHandler(BbcodeBuffer inputStream) : base(inputStream, "url", true, true) { }

		protected override void CheckArgument(string argument)
		{
			Uri uri;
			if (!Uri.TryCreate(argument, UriKind.Absolute, out uri) || (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps))
				throw new BbcodeException("not an http or https address: " + argument);
		}

		protected override Inline Create(string argument, IEnumerable<Inline> content)
		{
			// The argument was already validated by CheckArgument, so this Uri construction gets
			// an absolute http or https address.
			var link = new Hyperlink { NavigateUri = new Uri(argument) };
			link.Inlines.AddRange(content);
			link.RequestNavigate += (sender, e) => {
				// UseShellExecute opens the address with the system's default handler for it, and
				// Handled stops further handling of the event.
				Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri) { UseShellExecute = true });
				e.Handled = true;
			};
			return link;
		}
	}
}
