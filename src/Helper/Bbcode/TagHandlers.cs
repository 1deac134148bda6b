/*
 * Holds the tag handlers for one parse, each made by a factory from a shared list and bound to the
 * same BbcodeBuffer. FindHandler returns the one handler whose CanHandle is true, or null if none
 * is, and throws BbcodeMultipleHandlersException if several are. AddHandler refuses a handler that
 * claims an exclusive tag another handler already holds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.Windows.Documents;
using System.Windows.Media.Effects;
using Ellemex.Framework.Toolkit;

namespace Ellemex.Framework.UXLibrary.Helper.Bbcode
{
	public class TagHandlers
	{
		/// <summary>
		/// Shared by every instance and locked on itself; factories added through
		/// RegisterDefaultHandler join handler sets built afterwards, after the six built-in ones.
		/// </summary>
		static List<ITagHandlerFactory> registeredFactories =
			new List<ITagHandlerFactory> {
				new LinebreakFactory(),
				new BoldFactory(),
				new ItalicsFactory(),
				new HttpLinkFactory(),
				new ClickFactory(),
				new CommandFactory(),
			};
		readonly List<ITagHandler> handlers = new List<ITagHandler>();
		readonly HashSet<string> exclusiveTags = new HashSet<string>();

		public ITagHandler FindHandler()
		{
			var matching = handlers.Where(handler => handler.CanHandle());
			// matching is a deferred query, so CanHandle is evaluated again for Count, again for
			// FirstOrDefault, and whenever the exception's handlers are enumerated.
			if (matching.Count() > 1) {
				throw new BbcodeMultipleHandlersException(matching);
			}
			return matching.FirstOrDefault();
		}

		public bool IsClosingTag()
		{
			return handlers.Any(handler => handler.IsClosing());
		}

		protected void AddHandler(ITagHandler handler)
		{
			foreach (var tag in handler.ExclusiveTags()) {
				if (exclusiveTags.Contains(tag))
					throw new BbcodeException("tag " + tag + " is already processed by other handler");
				exclusiveTags.Add(tag);
			}
			Logger.Debug("Adding BBCode handler with exclusive tags: " + string.Join(", ", handler.ExclusiveTags().ToArray()), handler);
			handlers.Add(handler);
		}

		public static void RegisterDefaultHandler(ITagHandlerFactory factory)
		{
			lock (registeredFactories)
				registeredFactories.Add(factory);
		}

		public static TagHandlers GetDefaultHandlers(BbcodeBuffer inputStream)
		{
			var result = new TagHandlers();
			lock (registeredFactories) {
				foreach (var factory in registeredFactories)
					result.AddHandler(factory.Create(inputStream));
			}
			return result;
		}
	}
}
